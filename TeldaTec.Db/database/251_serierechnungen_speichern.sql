-- Saving a serial invoice in its window (SerieRechnung.Save: DBAccess.SerieRechnungenUpdateTable, then
-- DBAccess.SerieUpdateTable for its schedule).

-- Of the serial invoice @Id: with @r 1 its schedule (SerieRechnung), with @r 0 the invoices made from it
-- (SerienRechnungen, and SerieRechnung's tab Rechnungen: gnummer the number of the credit note made of one).
CREATE PROCEDURE SerieSelectById
    @Id BIGINT,
    @r INT = 1
AS
BEGIN
    IF @r = 0
        SELECT r.Id, r.RNummer, r.Nummer, r.Datum, r.Name1, r.Vorname, r.Ort, r.Termindatum AS Monat,
            CAST((SELECT SUM(Summe * (1 + ISNULL(MwStSatz, 0) / 100)) FROM RechnungenDetails WHERE RechnungId = r.Id) AS REAL) AS Bruttosumme,
            (SELECT MAX(GNummer) FROM Gutschrift WHERE RechnungId = r.Id) AS gnummer
        FROM Rechnungen r WHERE r.MonatsrechnungId = @Id ORDER BY r.Datum, r.Id
    ELSE
        SELECT * FROM Serie WHERE SerieId = @Id
END
GO

-- The serial invoice (table SerieRechnungen; DBAccess.SerieRechnungenUpdateTable stores it as TabSerieRechnung
-- "SerieRechnung"): one parameter per column of SerieRechnungenSelectById as BaseDataTable.Insert/Update send them.
CREATE PROCEDURE SerieRechnungInsert
    @LastUpdate BIGINT = NULL,
    @KundenId BIGINT = NULL,
    @UpdateDate DATETIME = NULL,
    @Datum DATETIME = NULL,
    @StatusId INT = NULL,
    @LieferId BIGINT = NULL,
    @AnsprechpartnerId BIGINT = NULL,
    @SachbearbeiterId BIGINT = NULL,
    @ZahlungsbedingungId BIGINT = NULL,
    @LieferbedingungId BIGINT = NULL,
    @Firmenkunde BIT = NULL,
    @Anrede NVARCHAR(50) = NULL,
    @Titel NVARCHAR(50) = NULL,
    @Vorname NVARCHAR(100) = NULL,
    @Name1 NVARCHAR(255) = NULL,
    @Name2 NVARCHAR(255) = NULL,
    @Strasse NVARCHAR(255) = NULL,
    @Plz NVARCHAR(20) = NULL,
    @Ort NVARCHAR(100) = NULL,
    @LFirmenkunde BIT = NULL,
    @LAnrede NVARCHAR(50) = NULL,
    @LTitel NVARCHAR(50) = NULL,
    @LVorname NVARCHAR(100) = NULL,
    @LName1 NVARCHAR(255) = NULL,
    @LName2 NVARCHAR(255) = NULL,
    @LStrasse NVARCHAR(255) = NULL,
    @LPlz NVARCHAR(20) = NULL,
    @LOrt NVARCHAR(100) = NULL,
    @ExterneNr NVARCHAR(50) = NULL,
    @Vorwort NVARCHAR(MAX) = NULL,
    @Nachwort NVARCHAR(MAX) = NULL,
    @Provision REAL = NULL,
    @MonatsRechnung BIT = NULL
AS
BEGIN
    INSERT INTO SerieRechnungen (LastUpdate, KundenId, UpdateDate, Datum, StatusId, LieferId, AnsprechpartnerId, SachbearbeiterId, ZahlungsbedingungId, LieferbedingungId, Firmenkunde, Anrede, Titel, Vorname, Name1, Name2, Strasse, Plz, Ort, LFirmenkunde, LAnrede, LTitel, LVorname, LName1, LName2, LStrasse, LPlz, LOrt, ExterneNr, Vorwort, Nachwort, Provision, MonatsRechnung)
    VALUES (@LastUpdate, @KundenId, @UpdateDate, @Datum, @StatusId, @LieferId, @AnsprechpartnerId, @SachbearbeiterId, @ZahlungsbedingungId, @LieferbedingungId, @Firmenkunde, @Anrede, @Titel, @Vorname, @Name1, @Name2, @Strasse, @Plz, @Ort, @LFirmenkunde, @LAnrede, @LTitel, @LVorname, @LName1, @LName2, @LStrasse, @LPlz, @LOrt, @ExterneNr, @Vorwort, @Nachwort, @Provision, @MonatsRechnung)
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

CREATE PROCEDURE SerieRechnungUpdate
    @Id BIGINT,
    @LastUpdateOld BIGINT,
    @LastUpdate BIGINT = NULL,
    @KundenId BIGINT = NULL,
    @UpdateDate DATETIME = NULL,
    @Datum DATETIME = NULL,
    @StatusId INT = NULL,
    @LieferId BIGINT = NULL,
    @AnsprechpartnerId BIGINT = NULL,
    @SachbearbeiterId BIGINT = NULL,
    @ZahlungsbedingungId BIGINT = NULL,
    @LieferbedingungId BIGINT = NULL,
    @Firmenkunde BIT = NULL,
    @Anrede NVARCHAR(50) = NULL,
    @Titel NVARCHAR(50) = NULL,
    @Vorname NVARCHAR(100) = NULL,
    @Name1 NVARCHAR(255) = NULL,
    @Name2 NVARCHAR(255) = NULL,
    @Strasse NVARCHAR(255) = NULL,
    @Plz NVARCHAR(20) = NULL,
    @Ort NVARCHAR(100) = NULL,
    @LFirmenkunde BIT = NULL,
    @LAnrede NVARCHAR(50) = NULL,
    @LTitel NVARCHAR(50) = NULL,
    @LVorname NVARCHAR(100) = NULL,
    @LName1 NVARCHAR(255) = NULL,
    @LName2 NVARCHAR(255) = NULL,
    @LStrasse NVARCHAR(255) = NULL,
    @LPlz NVARCHAR(20) = NULL,
    @LOrt NVARCHAR(100) = NULL,
    @ExterneNr NVARCHAR(50) = NULL,
    @Vorwort NVARCHAR(MAX) = NULL,
    @Nachwort NVARCHAR(MAX) = NULL,
    @Provision REAL = NULL,
    @MonatsRechnung BIT = NULL
AS
BEGIN
    UPDATE SerieRechnungen SET
        LastUpdate = @LastUpdate,
        KundenId = @KundenId,
        UpdateDate = @UpdateDate,
        Datum = @Datum,
        StatusId = @StatusId,
        LieferId = @LieferId,
        AnsprechpartnerId = @AnsprechpartnerId,
        SachbearbeiterId = @SachbearbeiterId,
        ZahlungsbedingungId = @ZahlungsbedingungId,
        LieferbedingungId = @LieferbedingungId,
        Firmenkunde = @Firmenkunde,
        Anrede = @Anrede,
        Titel = @Titel,
        Vorname = @Vorname,
        Name1 = @Name1,
        Name2 = @Name2,
        Strasse = @Strasse,
        Plz = @Plz,
        Ort = @Ort,
        LFirmenkunde = @LFirmenkunde,
        LAnrede = @LAnrede,
        LTitel = @LTitel,
        LVorname = @LVorname,
        LName1 = @LName1,
        LName2 = @LName2,
        LStrasse = @LStrasse,
        LPlz = @LPlz,
        LOrt = @LOrt,
        ExterneNr = @ExterneNr,
        Vorwort = @Vorwort,
        Nachwort = @Nachwort,
        Provision = @Provision,
        MonatsRechnung = @MonatsRechnung
    WHERE Id = @Id AND LastUpdate = @LastUpdateOld
    IF @@ROWCOUNT = 1
        SELECT CAST(1 AS INT)
    ELSE
        SELECT CAST(0 AS INT)
END
GO

CREATE PROCEDURE SerieRechnungDelete
    @Id BIGINT,
    @LastUpdate BIGINT
AS
BEGIN
    DELETE FROM SerieRechnungen WHERE Id = @Id AND LastUpdate = @LastUpdate
    IF @@ROWCOUNT = 0
        SELECT CAST(-1 AS INT)
    ELSE
        SELECT CAST(0 AS INT)
END
GO


-- The schedule of a serial invoice (SerieId = the serial invoice), as SerieSelectById returns it.
CREATE PROCEDURE SerieInsert
    @LastUpdate BIGINT = NULL,
    @SerieId BIGINT = NULL,
    @Email NVARCHAR(255) = NULL,
    @Aktiv BIT = NULL,
    @Datum DATETIME = NULL,
    @Endedatum DATETIME = NULL,
    @Druckart NVARCHAR(50) = NULL,
    @Janner BIT = NULL,
    @Feb BIT = NULL,
    @Marz BIT = NULL,
    @April BIT = NULL,
    @Mai BIT = NULL,
    @Juni BIT = NULL,
    @Juli BIT = NULL,
    @August BIT = NULL,
    @Sept BIT = NULL,
    @Okt BIT = NULL,
    @Nov BIT = NULL,
    @Dez BIT = NULL
AS
BEGIN
    INSERT INTO Serie (LastUpdate, SerieId, Email, Aktiv, Datum, Endedatum, Druckart, Janner, Feb, Marz, April, Mai, Juni, Juli, August, Sept, Okt, Nov, Dez)
    VALUES (@LastUpdate, @SerieId, @Email, @Aktiv, @Datum, @Endedatum, @Druckart, @Janner, @Feb, @Marz, @April, @Mai, @Juni, @Juli, @August, @Sept, @Okt, @Nov, @Dez)
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

CREATE PROCEDURE SerieUpdate
    @Id BIGINT,
    @LastUpdateOld BIGINT,
    @LastUpdate BIGINT = NULL,
    @SerieId BIGINT = NULL,
    @Email NVARCHAR(255) = NULL,
    @Aktiv BIT = NULL,
    @Datum DATETIME = NULL,
    @Endedatum DATETIME = NULL,
    @Druckart NVARCHAR(50) = NULL,
    @Janner BIT = NULL,
    @Feb BIT = NULL,
    @Marz BIT = NULL,
    @April BIT = NULL,
    @Mai BIT = NULL,
    @Juni BIT = NULL,
    @Juli BIT = NULL,
    @August BIT = NULL,
    @Sept BIT = NULL,
    @Okt BIT = NULL,
    @Nov BIT = NULL,
    @Dez BIT = NULL
AS
BEGIN
    UPDATE Serie SET
        LastUpdate = @LastUpdate,
        SerieId = @SerieId,
        Email = @Email,
        Aktiv = @Aktiv,
        Datum = @Datum,
        Endedatum = @Endedatum,
        Druckart = @Druckart,
        Janner = @Janner,
        Feb = @Feb,
        Marz = @Marz,
        April = @April,
        Mai = @Mai,
        Juni = @Juni,
        Juli = @Juli,
        August = @August,
        Sept = @Sept,
        Okt = @Okt,
        Nov = @Nov,
        Dez = @Dez
    WHERE Id = @Id AND LastUpdate = @LastUpdateOld
    IF @@ROWCOUNT = 1
        SELECT CAST(1 AS INT)
    ELSE
        SELECT CAST(0 AS INT)
END
GO

CREATE PROCEDURE SerieDelete
    @Id BIGINT,
    @LastUpdate BIGINT
AS
BEGIN
    DELETE FROM Serie WHERE Id = @Id AND LastUpdate = @LastUpdate
    IF @@ROWCOUNT = 0
        SELECT CAST(-1 AS INT)
    ELSE
        SELECT CAST(0 AS INT)
END
GO

