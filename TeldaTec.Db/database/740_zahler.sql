-- The heat meters of the cooperative's members (Mitglied dialog of "Mitglieder"): meter number, the reading at the
-- start of the billing period (Anfangmw) and the last one (endemw) in MWh with its day. A heat invoice bills what was
-- used since the last reading (Zahlerwerneu). Protokoll: the picture of the reading protocol.

CREATE TABLE Zahler (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LastUpdate BIGINT NOT NULL DEFAULT 0,
    KundenId BIGINT NULL,
    Zahlernummer NVARCHAR(50) NULL,
    Anfangmw REAL NULL,
    endemw REAL NULL,
    Ablesedatum DATETIME NULL,
    Protokoll VARBINARY(MAX) NULL
)
GO

-- DBAccess.ZahlerId: the meters of customer @Id.
CREATE PROCEDURE ZahlerSelectById
    @Id BIGINT
AS
BEGIN
    SELECT Id, LastUpdate, KundenId, Zahlernummer, Anfangmw, endemw, Ablesedatum FROM Zahler WHERE KundenId = @Id ORDER BY Zahlernummer, Id
END
GO

CREATE PROCEDURE ZahlerInsert
    @LastUpdate BIGINT = NULL,
    @KundenId BIGINT = NULL,
    @Zahlernummer NVARCHAR(50) = NULL,
    @Anfangmw REAL = NULL,
    @endemw REAL = NULL,
    @Ablesedatum DATETIME = NULL
AS
BEGIN
    INSERT INTO Zahler (LastUpdate, KundenId, Zahlernummer, Anfangmw, endemw, Ablesedatum)
    VALUES (ISNULL(@LastUpdate, 0), @KundenId, @Zahlernummer, @Anfangmw, @endemw, @Ablesedatum)
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

CREATE PROCEDURE ZahlerUpdate
    @Id BIGINT,
    @LastUpdateOld BIGINT,
    @LastUpdate BIGINT = NULL,
    @KundenId BIGINT = NULL,
    @Zahlernummer NVARCHAR(50) = NULL,
    @Anfangmw REAL = NULL,
    @endemw REAL = NULL,
    @Ablesedatum DATETIME = NULL
AS
BEGIN
    UPDATE Zahler SET LastUpdate = @LastUpdate, KundenId = @KundenId, Zahlernummer = @Zahlernummer, Anfangmw = @Anfangmw,
        endemw = @endemw, Ablesedatum = @Ablesedatum
    WHERE Id = @Id AND LastUpdate = @LastUpdateOld
    IF @@ROWCOUNT = 1 SELECT CAST(1 AS INT) ELSE SELECT CAST(0 AS INT)
END
GO

CREATE PROCEDURE ZahlerDelete
    @Id BIGINT,
    @LastUpdate BIGINT
AS
BEGIN
    DELETE FROM Zahler WHERE Id = @Id AND LastUpdate = @LastUpdate
    IF @@ROWCOUNT = 0 SELECT CAST(-1 AS INT) ELSE SELECT CAST(0 AS INT)
END
GO

-- DBAccess.Warmerechnungerneu: the heat invoice of meter @Id read on @Datum at @Stand MWh: an invoice of that day to
-- the meter's customer with the heat used since the last reading at @Betrag per MWh (20 % VAT); the reading becomes
-- the meter's last one. Returns the invoice (Id, RNummer, Datum, Rechnungsbetrag).
CREATE PROCEDURE Zahlerwerneu
    @Id BIGINT,
    @Datum DATETIME,
    @Stand REAL,
    @Betrag REAL
AS
BEGIN
    DECLARE @neu BIGINT, @nr BIGINT, @verbrauch REAL, @text NVARCHAR(255)
    SELECT @verbrauch = @Stand - ISNULL(endemw, 0),
        @text = 'Wärme Zähler ' + ISNULL(Zahlernummer, '') + ': ' + CAST(ISNULL(endemw, 0) AS NVARCHAR(30)) + ' - ' + CAST(@Stand AS NVARCHAR(30)) + ' MWh'
    FROM Zahler WHERE Id = @Id
    SET @nr = (SELECT ISNULL(MAX(Nummer), 0) + 1 FROM Rechnungen)
    INSERT INTO Rechnungen (LastUpdate, Nummer, RNummer, Datum, StatusId, KundenId, SachbearbeiterId, ZahlungsbedingungId,
        LieferbedingungId, Firmenkunde, Anrede, Titel, Vorname, Name1, Name2, Strasse, Plz, Ort, Rechnungsbetrag)
    SELECT 0, @nr, CAST(@nr AS NVARCHAR(50)), @Datum, 1, k.Id, 0, ISNULL(k.ZahlungsbedingungId, 0), ISNULL(k.LieferbedingungId, 0),
        k.Firmenkunde, k.Anrede, k.Titel, k.Vorname, k.Name1, k.Name2, k.Strasse, k.Plz, k.Ort, ROUND(@verbrauch * @Betrag * 1.2, 2)
    FROM Zahler z JOIN Kunden k ON k.Id = z.KundenId WHERE z.Id = @Id
    SET @neu = CAST(SCOPE_IDENTITY() AS BIGINT)
    INSERT INTO RechnungenDetails (LastUpdate, RechnungId, Position, Text, Menge, Einkaufspreis, Preis, Rabatt, MwStSatz, Summe, Einheit)
    VALUES (0, @neu, 1, @text, @verbrauch, 0, @Betrag, 0, 20, ROUND(@verbrauch * @Betrag, 2), 'MWh')
    UPDATE Zahler SET Anfangmw = endemw, endemw = @Stand, Ablesedatum = @Datum WHERE Id = @Id
    SELECT Id, RNummer, Datum, Rechnungsbetrag FROM Rechnungen WHERE Id = @neu
END
GO

-- DBAccess.protokollspeichern: the picture @ValueImage as the reading protocol of meter @Id; returns 1 when stored.
CREATE PROCEDURE Zahlerprotokollspeichern
    @Id BIGINT,
    @ValueImage VARBINARY(MAX)
AS
BEGIN
    UPDATE Zahler SET Protokoll = @ValueImage WHERE Id = @Id
    SELECT CAST(@@ROWCOUNT AS BIGINT)
END
GO

-- DBAccess.protokollladenr: the reading protocol of meter @Id (NULL when none is stored).
CREATE PROCEDURE Zahlerprotokollladenr
    @Id BIGINT
AS
BEGIN
    SELECT Protokoll FROM Zahler WHERE Id = @Id
END
GO
