-- Saving offers, orders and delivery notes (the editors Angebot, Auftrag and Lieferschein, through
-- DBAccess.AngeboteUpdateTable / AuftraegeUpdateTable / LieferscheinUpdateTable), their numbers
-- (DBAccess.*SelectMaxNr) and turning an invoice into an offer (Rechnungen, tab "Rechnung weiterverarbeiten").
-- Insert and Update take one parameter per column of *SelectById, as BaseDataTable.Insert/Update send them
-- (Insert: all but Id, gesperrt, DDatum, CreateDate and the hidden columns; Update: the same plus Id and
-- LastUpdateOld). Update returns INT 1 when the row was changed, 0 when @LastUpdateOld is stale; Delete returns
-- INT 0 when the row was deleted (with its positions), -1 when Id and LastUpdate match no row. SelectMaxNr gives
-- the highest number of the number range: all documents (Gesamt), those of the year @NummernZeit (Jahr, yyyy) or
-- of the month (Monat, yyyyMM).

-- Angebote
CREATE PROCEDURE AngeboteSelectMaxNr
    @NummernKreis NVARCHAR(50) = NULL,
    @NummernZeit INT = 0
AS
BEGIN
    SELECT CAST(ISNULL(MAX(Nummer), 0) AS BIGINT) AS MaxNr FROM Angebote
    WHERE ISNULL(@NummernKreis, '') NOT IN ('Jahr', 'Monat')
        OR (@NummernKreis = 'Jahr' AND YEAR(Datum) = @NummernZeit)
        OR (@NummernKreis = 'Monat' AND YEAR(Datum) * 100 + MONTH(Datum) = @NummernZeit)
END
GO

CREATE PROCEDURE AngeboteInsert
    @LastUpdate BIGINT = NULL,
    @UpdateDate DATETIME = NULL,
    @Nummer BIGINT = NULL,
    @ANummer NVARCHAR(50) = NULL,
    @Datum DATETIME = NULL,
    @StatusId INT = NULL,
    @KundenId BIGINT = NULL,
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
    @ExterneNr NVARCHAR(50) = NULL,
    @Vorwort NVARCHAR(MAX) = NULL,
    @Nachwort NVARCHAR(MAX) = NULL,
    @RechnungWId BIGINT = NULL,
    @LieferscheinWId BIGINT = NULL,
    @Nettoan BIT = NULL
AS
BEGIN
    INSERT INTO Angebote (LastUpdate, UpdateDate, Nummer, ANummer, Datum, StatusId, KundenId, AnsprechpartnerId,
        SachbearbeiterId, ZahlungsbedingungId, LieferbedingungId, Firmenkunde, Anrede, Titel, Vorname, Name1, Name2,
        Strasse, Plz, Ort, ExterneNr, Vorwort, Nachwort, RechnungWId, LieferscheinWId, Nettoan)
    VALUES (@LastUpdate, @UpdateDate, @Nummer, @ANummer, @Datum, @StatusId, @KundenId, @AnsprechpartnerId,
        @SachbearbeiterId, @ZahlungsbedingungId, @LieferbedingungId, @Firmenkunde, @Anrede, @Titel, @Vorname,
        @Name1, @Name2, @Strasse, @Plz, @Ort, @ExterneNr, @Vorwort, @Nachwort, @RechnungWId, @LieferscheinWId, @Nettoan)
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

CREATE PROCEDURE AngeboteUpdate
    @Id BIGINT,
    @LastUpdateOld BIGINT,
    @LastUpdate BIGINT = NULL,
    @UpdateDate DATETIME = NULL,
    @Nummer BIGINT = NULL,
    @ANummer NVARCHAR(50) = NULL,
    @Datum DATETIME = NULL,
    @StatusId INT = NULL,
    @KundenId BIGINT = NULL,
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
    @ExterneNr NVARCHAR(50) = NULL,
    @Vorwort NVARCHAR(MAX) = NULL,
    @Nachwort NVARCHAR(MAX) = NULL,
    @RechnungWId BIGINT = NULL,
    @LieferscheinWId BIGINT = NULL,
    @Nettoan BIT = NULL
AS
BEGIN
    UPDATE Angebote SET
        LastUpdate = @LastUpdate,
        UpdateDate = @UpdateDate,
        Nummer = @Nummer,
        ANummer = @ANummer,
        Datum = @Datum,
        StatusId = @StatusId,
        KundenId = @KundenId,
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
        ExterneNr = @ExterneNr,
        Vorwort = @Vorwort,
        Nachwort = @Nachwort,
        RechnungWId = @RechnungWId,
        LieferscheinWId = @LieferscheinWId,
        Nettoan = @Nettoan
    WHERE Id = @Id AND LastUpdate = @LastUpdateOld
    IF @@ROWCOUNT = 1
        SELECT CAST(1 AS INT)
    ELSE
        SELECT CAST(0 AS INT)
END
GO

CREATE PROCEDURE AngeboteDelete
    @Id BIGINT,
    @LastUpdate BIGINT
AS
BEGIN
    DELETE FROM Angebote WHERE Id = @Id AND LastUpdate = @LastUpdate
    IF @@ROWCOUNT = 0
        SELECT CAST(-1 AS INT)
    ELSE
    BEGIN
        DELETE FROM AngeboteDetails WHERE AngebotId = @Id
        SELECT CAST(0 AS INT)
    END
END
GO

-- Auftraege
CREATE PROCEDURE AuftraegeSelectMaxNr
    @NummernKreis NVARCHAR(50) = NULL,
    @NummernZeit INT = 0
AS
BEGIN
    SELECT CAST(ISNULL(MAX(Nummer), 0) AS BIGINT) AS MaxNr FROM Auftraege
    WHERE ISNULL(@NummernKreis, '') NOT IN ('Jahr', 'Monat')
        OR (@NummernKreis = 'Jahr' AND YEAR(Datum) = @NummernZeit)
        OR (@NummernKreis = 'Monat' AND YEAR(Datum) * 100 + MONTH(Datum) = @NummernZeit)
END
GO

CREATE PROCEDURE AuftraegeInsert
    @LastUpdate BIGINT = NULL,
    @SachbearbeiterId BIGINT = NULL,
    @RechnungWId BIGINT = NULL,
    @UnterLW VARBINARY(MAX) = NULL,
    @UpdateDate DATETIME = NULL,
    @Nummer BIGINT = NULL,
    @AuNummer NVARCHAR(50) = NULL,
    @Datum DATETIME = NULL,
    @StatusId INT = NULL,
    @KundenId BIGINT = NULL,
    @AnsprechpartnerId BIGINT = NULL,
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
    @ExterneNr NVARCHAR(50) = NULL,
    @Vorwort NVARCHAR(MAX) = NULL,
    @Nachwort NVARCHAR(MAX) = NULL,
    @LieferscheinWId BIGINT = NULL,
    @Nettoau BIT = NULL
AS
BEGIN
    INSERT INTO Auftraege (LastUpdate, SachbearbeiterId, RechnungWId, UnterLW, UpdateDate, Nummer, AuNummer, Datum,
        StatusId, KundenId, AnsprechpartnerId, ZahlungsbedingungId, LieferbedingungId, Firmenkunde, Anrede, Titel,
        Vorname, Name1, Name2, Strasse, Plz, Ort, ExterneNr, Vorwort, Nachwort, LieferscheinWId, Nettoau)
    VALUES (@LastUpdate, @SachbearbeiterId, @RechnungWId, @UnterLW, @UpdateDate, @Nummer, @AuNummer, @Datum,
        @StatusId, @KundenId, @AnsprechpartnerId, @ZahlungsbedingungId, @LieferbedingungId, @Firmenkunde, @Anrede,
        @Titel, @Vorname, @Name1, @Name2, @Strasse, @Plz, @Ort, @ExterneNr, @Vorwort, @Nachwort, @LieferscheinWId, @Nettoau)
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

CREATE PROCEDURE AuftraegeUpdate
    @Id BIGINT,
    @LastUpdateOld BIGINT,
    @LastUpdate BIGINT = NULL,
    @SachbearbeiterId BIGINT = NULL,
    @RechnungWId BIGINT = NULL,
    @UnterLW VARBINARY(MAX) = NULL,
    @UpdateDate DATETIME = NULL,
    @Nummer BIGINT = NULL,
    @AuNummer NVARCHAR(50) = NULL,
    @Datum DATETIME = NULL,
    @StatusId INT = NULL,
    @KundenId BIGINT = NULL,
    @AnsprechpartnerId BIGINT = NULL,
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
    @ExterneNr NVARCHAR(50) = NULL,
    @Vorwort NVARCHAR(MAX) = NULL,
    @Nachwort NVARCHAR(MAX) = NULL,
    @LieferscheinWId BIGINT = NULL,
    @Nettoau BIT = NULL
AS
BEGIN
    UPDATE Auftraege SET
        LastUpdate = @LastUpdate,
        SachbearbeiterId = @SachbearbeiterId,
        RechnungWId = @RechnungWId,
        UnterLW = @UnterLW,
        UpdateDate = @UpdateDate,
        Nummer = @Nummer,
        AuNummer = @AuNummer,
        Datum = @Datum,
        StatusId = @StatusId,
        KundenId = @KundenId,
        AnsprechpartnerId = @AnsprechpartnerId,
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
        ExterneNr = @ExterneNr,
        Vorwort = @Vorwort,
        Nachwort = @Nachwort,
        LieferscheinWId = @LieferscheinWId,
        Nettoau = @Nettoau
    WHERE Id = @Id AND LastUpdate = @LastUpdateOld
    IF @@ROWCOUNT = 1
        SELECT CAST(1 AS INT)
    ELSE
        SELECT CAST(0 AS INT)
END
GO

CREATE PROCEDURE AuftraegeDelete
    @Id BIGINT,
    @LastUpdate BIGINT
AS
BEGIN
    DELETE FROM Auftraege WHERE Id = @Id AND LastUpdate = @LastUpdate
    IF @@ROWCOUNT = 0
        SELECT CAST(-1 AS INT)
    ELSE
    BEGIN
        DELETE FROM AuftraegeDetails WHERE AuftragId = @Id
        SELECT CAST(0 AS INT)
    END
END
GO

-- Lieferscheine
CREATE PROCEDURE LieferscheinSelectMaxNr
    @NummernKreis NVARCHAR(50) = NULL,
    @NummernZeit INT = 0
AS
BEGIN
    SELECT CAST(ISNULL(MAX(Nummer), 0) AS BIGINT) AS MaxNr FROM Lieferscheine
    WHERE ISNULL(@NummernKreis, '') NOT IN ('Jahr', 'Monat')
        OR (@NummernKreis = 'Jahr' AND YEAR(Datum) = @NummernZeit)
        OR (@NummernKreis = 'Monat' AND YEAR(Datum) * 100 + MONTH(Datum) = @NummernZeit)
END
GO

CREATE PROCEDURE LieferscheinInsert
    @LastUpdate BIGINT = NULL,
    @UpdateDate DATETIME = NULL,
    @Nummer BIGINT = NULL,
    @LNummer NVARCHAR(50) = NULL,
    @Datum DATETIME = NULL,
    @StatusId INT = NULL,
    @KundenId BIGINT = NULL,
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
    @ExterneNr NVARCHAR(50) = NULL,
    @Vorwort NVARCHAR(MAX) = NULL,
    @Nachwort NVARCHAR(MAX) = NULL,
    @RechnungWId BIGINT = NULL,
    @Nettoli BIT = NULL
AS
BEGIN
    INSERT INTO Lieferscheine (LastUpdate, UpdateDate, Nummer, LNummer, Datum, StatusId, KundenId,
        AnsprechpartnerId, SachbearbeiterId, ZahlungsbedingungId, LieferbedingungId, Firmenkunde, Anrede, Titel,
        Vorname, Name1, Name2, Strasse, Plz, Ort, ExterneNr, Vorwort, Nachwort, RechnungWId, Nettoli)
    VALUES (@LastUpdate, @UpdateDate, @Nummer, @LNummer, @Datum, @StatusId, @KundenId, @AnsprechpartnerId,
        @SachbearbeiterId, @ZahlungsbedingungId, @LieferbedingungId, @Firmenkunde, @Anrede, @Titel, @Vorname,
        @Name1, @Name2, @Strasse, @Plz, @Ort, @ExterneNr, @Vorwort, @Nachwort, @RechnungWId, @Nettoli)
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

CREATE PROCEDURE LieferscheinUpdate
    @Id BIGINT,
    @LastUpdateOld BIGINT,
    @LastUpdate BIGINT = NULL,
    @UpdateDate DATETIME = NULL,
    @Nummer BIGINT = NULL,
    @LNummer NVARCHAR(50) = NULL,
    @Datum DATETIME = NULL,
    @StatusId INT = NULL,
    @KundenId BIGINT = NULL,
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
    @ExterneNr NVARCHAR(50) = NULL,
    @Vorwort NVARCHAR(MAX) = NULL,
    @Nachwort NVARCHAR(MAX) = NULL,
    @RechnungWId BIGINT = NULL,
    @Nettoli BIT = NULL
AS
BEGIN
    UPDATE Lieferscheine SET
        LastUpdate = @LastUpdate,
        UpdateDate = @UpdateDate,
        Nummer = @Nummer,
        LNummer = @LNummer,
        Datum = @Datum,
        StatusId = @StatusId,
        KundenId = @KundenId,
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
        ExterneNr = @ExterneNr,
        Vorwort = @Vorwort,
        Nachwort = @Nachwort,
        RechnungWId = @RechnungWId,
        Nettoli = @Nettoli
    WHERE Id = @Id AND LastUpdate = @LastUpdateOld
    IF @@ROWCOUNT = 1
        SELECT CAST(1 AS INT)
    ELSE
        SELECT CAST(0 AS INT)
END
GO

CREATE PROCEDURE LieferscheinDelete
    @Id BIGINT,
    @LastUpdate BIGINT
AS
BEGIN
    DELETE FROM Lieferscheine WHERE Id = @Id AND LastUpdate = @LastUpdate
    IF @@ROWCOUNT = 0
        SELECT CAST(-1 AS INT)
    ELSE
    BEGIN
        DELETE FROM LieferscheineDetails WHERE LieferscheinId = @Id
        SELECT CAST(0 AS INT)
    END
END
GO

-- The positions of an invoice to pick from when it is turned into another document; DBAccess adds Auswahl.
CREATE PROCEDURE RechnungenDetailsSelectByRechnungenIdU
    @RechnungenId BIGINT
AS
BEGIN
    SELECT RechnungenDetails.Id, RechnungenDetails.SetId, RechnungenDetails.SetIdd, RechnungenDetails.Position,
        Artikel.ArtikelId AS artikelnr, RechnungenDetails.Text, RechnungenDetails.Menge, RechnungenDetails.Preis,
        CAST(RechnungenDetails.Summe * (1 + ISNULL(RechnungenDetails.MwStSatz, 0) / 100) AS REAL) AS Bruttosumme
    FROM RechnungenDetails
        LEFT OUTER JOIN Artikel ON Artikel.Id = RechnungenDetails.ArtikelId
    WHERE RechnungenDetails.RechnungId = @RechnungenId
    ORDER BY RechnungenDetails.Position, RechnungenDetails.Id
END
GO

-- A new offer of today for the invoice's customer, net as the invoice is, made by the clerk @sa; returns its Id.
-- It gets its number when it is saved in the offer window.
CREATE PROCEDURE RechnungenUmwandelnAn
    @Id BIGINT,
    @LastUpdate BIGINT = 0,
    @sa NVARCHAR(50) = NULL
AS
BEGIN
    INSERT INTO Angebote (LastUpdate, Datum, StatusId, KundenId, AnsprechpartnerId, SachbearbeiterId,
        ZahlungsbedingungId, LieferbedingungId, Firmenkunde, Anrede, Titel, Vorname, Name1, Name2, Strasse, Plz, Ort,
        ExterneNr, Vorwort, Nachwort, Nettoan)
    SELECT @LastUpdate, CAST(CONVERT(NVARCHAR(8), GETDATE(), 112) AS DATETIME), 0, KundenId, AnsprechpartnerId,
        CAST(ISNULL(@sa, '0') AS BIGINT), ISNULL(ZahlungsbedingungId, 0), ISNULL(LieferbedingungId, 0), Firmenkunde,
        Anrede, Titel, Vorname, Name1, Name2, Strasse, Plz, Ort, ExterneNr, Vorwort, Nachwort, Nettore
    FROM Rechnungen WHERE Id = @Id
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

-- Copies the invoice position @Id into the offer @n (@nr is the invoice); returns the new position's Id.
CREATE PROCEDURE RechnungenUmwandelnDetailsAn
    @Id BIGINT,
    @n BIGINT,
    @nr BIGINT
AS
BEGIN
    INSERT INTO AngeboteDetails (LastUpdate, AngebotId, Position, ArtikelId, Text, Menge, Einkaufspreis, Preis, Rabatt,
        MwStSatz, Summe, Listenpreis, Einheit, SetId, SetIdd)
    SELECT LastUpdate, @n, Position, ArtikelId, Text, Menge, Einkaufspreis, Preis, Rabatt, MwStSatz, Summe, Listenpreis, Einheit, SetId, SetIdd
    FROM RechnungenDetails WHERE Id = @Id AND RechnungId = @nr
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO
