-- The invoice list's "Anrufen" (RechnungenListe.OpenTelefon, through DBAccess.Telefon): the customer's numbers, dialled
-- by a request to the URL of the settings Tel1s<clerk> + number + Tel2s<clerk>.

-- The dial link of the clerk 1 (Settings.Sa of a new install): the telephone stand-in on this machine (stubs/Telefon,
-- started by start.sh and tests/run.sh).
INSERT INTO Einstellungen (Schluessel, ValueString) VALUES ('Tel1s1', 'http://127.0.0.1:8030/anrufen?nummer=')
GO

-- The phone numbers of the customer @Id.
CREATE PROCEDURE Telefon
    @Id BIGINT
AS
BEGIN
    SELECT ISNULL(Telefon1, '') AS Telefon1, ISNULL(Telefon2, '') AS Telefon2, ISNULL(Telefon3, '') AS Telefon3
    FROM Kunden WHERE Id = @Id
END
GO
