-- A receipt of the till paid by invoice or by delivery note (Kassa_system.rechlief): the receipt becomes a delivery
-- note, which the delivery note window then numbers and the till prints.

-- A new delivery note of today from receipt @Id with its customer, address and positions, made by the clerk @sa;
-- RechnungWId keeps the receipt. Returns the note's Id.
CREATE PROCEDURE RechnungenUmwandelnLkassa
    @Id BIGINT,
    @LastUpdate BIGINT = 0,
    @sa NVARCHAR(50) = NULL
AS
BEGIN
    DECLARE @neu BIGINT
    INSERT INTO Lieferscheine (LastUpdate, Datum, StatusId, KundenId, AnsprechpartnerId, SachbearbeiterId,
        ZahlungsbedingungId, LieferbedingungId, Firmenkunde, Anrede, Titel, Vorname, Name1, Name2, Strasse, Plz, Ort,
        ExterneNr, Vorwort, Nachwort, RechnungWId)
    SELECT @LastUpdate, CAST(CONVERT(NVARCHAR(8), GETDATE(), 112) AS DATETIME), 1, KundenId, AnsprechpartnerId,
        CAST(ISNULL(@sa, '0') AS BIGINT), ISNULL(ZahlungsbedingungId, 0), ISNULL(LieferbedingungId, 0), Firmenkunde,
        Anrede, Titel, Vorname, Name1, Name2, Strasse, Plz, Ort, ExterneNr, Vorwort, Nachwort, @Id
    FROM Rechnungen WHERE Id = @Id
    SET @neu = CAST(SCOPE_IDENTITY() AS BIGINT)
    INSERT INTO LieferscheineDetails (LastUpdate, LieferscheinId, Position, ArtikelId, Text, Menge, Einkaufspreis, Preis,
        Rabatt, MwStSatz, Summe)
    SELECT LastUpdate, @neu, Position, ArtikelId, Text, Menge, Einkaufspreis, Preis, Rabatt, MwStSatz, Summe
    FROM RechnungenDetails WHERE RechnungId = @Id
    SELECT @neu
END
GO
