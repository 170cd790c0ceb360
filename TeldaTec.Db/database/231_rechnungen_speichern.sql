-- Saving an invoice and its positions (the invoice window Rechnungen and its positions grid
-- GridArtikel, through DBAccess.RechnungenUpdateTable / RechnungenDetailsUpdateTable), its number and
-- the positions of a customer's invoices in the customer list.
-- Insert and Update take one parameter per column of RechnungenSelectById / RechnungenDetailsSelectByRechnungenId,
-- as BaseDataTable.Insert/Update send them (Insert: all but Id, gesperrt, DDatum, CreateDate and the hidden
-- columns; Update: the same plus Id and LastUpdateOld). LiDatum is the date of the delivery note the invoice was
-- made from (RechnungenSelectById), not a column of the invoice. Buchhaltung (the bookkeeping mark) and report
-- are set and cleared elsewhere; the window's copies of them are taken and not written back.

-- Highest invoice number of the number range: all invoices (Gesamt), those of the year @NummernZeit (Jahr, yyyy)
-- or of the month @NummernZeit (Monat, yyyyMM); with @kassa only those of that till.
CREATE PROCEDURE RechnungenSelectMaxNr
    @NummernKreis NVARCHAR(50) = NULL,
    @NummernZeit INT = 0,
    @kassa INT = NULL
AS
BEGIN
    SELECT CAST(ISNULL(MAX(Nummer), 0) AS BIGINT) AS MaxNr FROM Rechnungen
    WHERE (ISNULL(@NummernKreis, '') NOT IN ('Jahr', 'Monat')
            OR (@NummernKreis = 'Jahr' AND YEAR(Datum) = @NummernZeit)
            OR (@NummernKreis = 'Monat' AND YEAR(Datum) * 100 + MONTH(Datum) = @NummernZeit))
        AND (@kassa IS NULL OR ISNULL(kassa, 0) = @kassa)
END
GO

CREATE PROCEDURE RechnungenDetailsSelectByRechnungenId
    @RechnungenId BIGINT
AS
BEGIN
    SELECT * FROM RechnungenDetails WHERE RechnungId = @RechnungenId ORDER BY Position, Id
END
GO

-- The positions of the customer's invoices; Idr is the invoice the customer list opens.
CREATE PROCEDURE RechnungSelectByIdkunde
    @Kunde BIGINT
AS
BEGIN
    SELECT RechnungenDetails.*, Rechnungen.Id AS Idr, Rechnungen.RNummer AS Rnummer, Rechnungen.Datum, Rechnungen.StatusId
    FROM RechnungenDetails INNER JOIN Rechnungen ON Rechnungen.Id = RechnungenDetails.RechnungId
    WHERE Rechnungen.KundenId = @Kunde
    ORDER BY Rechnungen.Datum DESC, RechnungenDetails.Position
END
GO

-- Update returns INT 1 when the row was changed, 0 when @LastUpdateOld is stale; Delete returns INT 0 when the
-- row was deleted, -1 when Id and LastUpdate match no row.
CREATE PROCEDURE RechnungenInsert
    @LastUpdate BIGINT = NULL,
    @KundenId BIGINT = NULL,
    @StatusId INT = NULL,
    @Druckart NVARCHAR(50) = NULL,
    @ZDatum DATETIME = NULL,
    @Bank BIT = NULL,
    @Bar BIT = NULL,
    @ZahlungsbedingungId BIGINT = NULL,
    @UpdateDate DATETIME = NULL,
    @Nummer BIGINT = NULL,
    @RNummer NVARCHAR(50) = NULL,
    @Datum DATETIME = NULL,
    @LieferId BIGINT = NULL,
    @AnsprechpartnerId BIGINT = NULL,
    @SachbearbeiterId BIGINT = NULL,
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
    @Termindatum DATETIME = NULL,
    @MonatsRechnung BIT = NULL,
    @MonatsrechnungId BIGINT = NULL,
    @geprüft BIT = NULL,
    @Benutzer BIGINT = NULL,
    @kassa INT = NULL,
    @MahnDatum1 DATETIME = NULL,
    @MahnDatum2 DATETIME = NULL,
    @MahnDatum3 DATETIME = NULL,
    @MahnDatum4 DATETIME = NULL,
    @Rechnungsbetrag REAL = NULL,
    @Rechnungsbetragsk REAL = NULL,
    @Nettore BIT = NULL,
    @LiDatum DATETIME = NULL,
    @Buchhaltung NVARCHAR(50) = NULL,
    @report NVARCHAR(255) = NULL
AS
BEGIN
    INSERT INTO Rechnungen (LastUpdate, KundenId, StatusId, Druckart, ZDatum, Bank, Bar, ZahlungsbedingungId,
        UpdateDate, Nummer, RNummer, Datum, LieferId, AnsprechpartnerId, SachbearbeiterId, LieferbedingungId,
        Firmenkunde, Anrede, Titel, Vorname, Name1, Name2, Strasse, Plz, Ort, LFirmenkunde, LAnrede, LTitel,
        LVorname, LName1, LName2, LStrasse, LPlz, LOrt, ExterneNr, Vorwort, Nachwort, Provision, Termindatum,
        MonatsRechnung, MonatsrechnungId, geprüft, Benutzer, kassa, MahnDatum1, MahnDatum2, MahnDatum3, MahnDatum4,
        Rechnungsbetrag, Rechnungsbetragsk, Nettore)
    VALUES (@LastUpdate, @KundenId, @StatusId, @Druckart, @ZDatum, @Bank, @Bar, @ZahlungsbedingungId, @UpdateDate,
        @Nummer, @RNummer, @Datum, @LieferId, @AnsprechpartnerId, @SachbearbeiterId, @LieferbedingungId,
        @Firmenkunde, @Anrede, @Titel, @Vorname, @Name1, @Name2, @Strasse, @Plz, @Ort, @LFirmenkunde, @LAnrede,
        @LTitel, @LVorname, @LName1, @LName2, @LStrasse, @LPlz, @LOrt, @ExterneNr, @Vorwort, @Nachwort, @Provision,
        @Termindatum, @MonatsRechnung, @MonatsrechnungId, @geprüft, @Benutzer, @kassa, @MahnDatum1, @MahnDatum2,
        @MahnDatum3, @MahnDatum4, @Rechnungsbetrag, @Rechnungsbetragsk, @Nettore)
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

CREATE PROCEDURE RechnungenUpdate
    @Id BIGINT,
    @LastUpdateOld BIGINT,
    @LastUpdate BIGINT = NULL,
    @KundenId BIGINT = NULL,
    @StatusId INT = NULL,
    @Druckart NVARCHAR(50) = NULL,
    @ZDatum DATETIME = NULL,
    @Bank BIT = NULL,
    @Bar BIT = NULL,
    @ZahlungsbedingungId BIGINT = NULL,
    @UpdateDate DATETIME = NULL,
    @Nummer BIGINT = NULL,
    @RNummer NVARCHAR(50) = NULL,
    @Datum DATETIME = NULL,
    @LieferId BIGINT = NULL,
    @AnsprechpartnerId BIGINT = NULL,
    @SachbearbeiterId BIGINT = NULL,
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
    @Termindatum DATETIME = NULL,
    @MonatsRechnung BIT = NULL,
    @MonatsrechnungId BIGINT = NULL,
    @geprüft BIT = NULL,
    @Benutzer BIGINT = NULL,
    @kassa INT = NULL,
    @MahnDatum1 DATETIME = NULL,
    @MahnDatum2 DATETIME = NULL,
    @MahnDatum3 DATETIME = NULL,
    @MahnDatum4 DATETIME = NULL,
    @Rechnungsbetrag REAL = NULL,
    @Rechnungsbetragsk REAL = NULL,
    @Nettore BIT = NULL,
    @LiDatum DATETIME = NULL,
    @Buchhaltung NVARCHAR(50) = NULL,
    @report NVARCHAR(255) = NULL
AS
BEGIN
    UPDATE Rechnungen SET
        LastUpdate = @LastUpdate,
        KundenId = @KundenId,
        StatusId = @StatusId,
        Druckart = @Druckart,
        ZDatum = @ZDatum,
        Bank = @Bank,
        Bar = @Bar,
        ZahlungsbedingungId = @ZahlungsbedingungId,
        UpdateDate = @UpdateDate,
        Nummer = @Nummer,
        RNummer = @RNummer,
        Datum = @Datum,
        LieferId = @LieferId,
        AnsprechpartnerId = @AnsprechpartnerId,
        SachbearbeiterId = @SachbearbeiterId,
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
        Termindatum = @Termindatum,
        MonatsRechnung = @MonatsRechnung,
        MonatsrechnungId = @MonatsrechnungId,
        geprüft = @geprüft,
        Benutzer = @Benutzer,
        kassa = @kassa,
        MahnDatum1 = @MahnDatum1,
        MahnDatum2 = @MahnDatum2,
        MahnDatum3 = @MahnDatum3,
        MahnDatum4 = @MahnDatum4,
        Rechnungsbetrag = @Rechnungsbetrag,
        Rechnungsbetragsk = @Rechnungsbetragsk,
        Nettore = @Nettore
    WHERE Id = @Id AND LastUpdate = @LastUpdateOld
    IF @@ROWCOUNT = 1
        SELECT CAST(1 AS INT)
    ELSE
        SELECT CAST(0 AS INT)
END
GO

CREATE PROCEDURE RechnungenDelete
    @Id BIGINT,
    @LastUpdate BIGINT
AS
BEGIN
    DELETE FROM Rechnungen WHERE Id = @Id AND LastUpdate = @LastUpdate
    IF @@ROWCOUNT = 0
        SELECT CAST(-1 AS INT)
    ELSE
        SELECT CAST(0 AS INT)
END
GO

CREATE PROCEDURE RechnungenDetailsInsert
    @LastUpdate BIGINT = NULL,
    @RechnungId BIGINT = NULL,
    @Position INT = NULL,
    @ArtikelId BIGINT = NULL,
    @Text NVARCHAR(MAX) = NULL,
    @Menge REAL = NULL,
    @Einkaufspreis REAL = NULL,
    @Preis REAL = NULL,
    @Rabatt REAL = NULL,
    @MwStSatz REAL = NULL,
    @Summe REAL = NULL,
    @Listenpreis REAL = NULL,
    @Einheit NVARCHAR(50) = NULL,
    @SetId BIGINT = NULL,
    @SetIdd BIGINT = NULL,
    @Kontierung NVARCHAR(20) = NULL
AS
BEGIN
    INSERT INTO RechnungenDetails (LastUpdate, RechnungId, Position, ArtikelId, Text, Menge, Einkaufspreis, Preis,
        Rabatt, MwStSatz, Summe, Listenpreis, Einheit, SetId, SetIdd, Kontierung)
    VALUES (@LastUpdate, @RechnungId, @Position, @ArtikelId, @Text, @Menge, @Einkaufspreis, @Preis, @Rabatt,
        @MwStSatz, @Summe, @Listenpreis, @Einheit, @SetId, @SetIdd, @Kontierung)
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

CREATE PROCEDURE RechnungenDetailsUpdate
    @Id BIGINT,
    @LastUpdateOld BIGINT,
    @LastUpdate BIGINT = NULL,
    @RechnungId BIGINT = NULL,
    @Position INT = NULL,
    @ArtikelId BIGINT = NULL,
    @Text NVARCHAR(MAX) = NULL,
    @Menge REAL = NULL,
    @Einkaufspreis REAL = NULL,
    @Preis REAL = NULL,
    @Rabatt REAL = NULL,
    @MwStSatz REAL = NULL,
    @Summe REAL = NULL,
    @Listenpreis REAL = NULL,
    @Einheit NVARCHAR(50) = NULL,
    @SetId BIGINT = NULL,
    @SetIdd BIGINT = NULL,
    @Kontierung NVARCHAR(20) = NULL
AS
BEGIN
    UPDATE RechnungenDetails SET
        LastUpdate = @LastUpdate,
        RechnungId = @RechnungId,
        Position = @Position,
        ArtikelId = @ArtikelId,
        Text = @Text,
        Menge = @Menge,
        Einkaufspreis = @Einkaufspreis,
        Preis = @Preis,
        Rabatt = @Rabatt,
        MwStSatz = @MwStSatz,
        Summe = @Summe,
        Listenpreis = @Listenpreis,
        Einheit = @Einheit,
        SetId = @SetId,
        SetIdd = @SetIdd,
        Kontierung = @Kontierung
    WHERE Id = @Id AND LastUpdate = @LastUpdateOld
    IF @@ROWCOUNT = 1
        SELECT CAST(1 AS INT)
    ELSE
        SELECT CAST(0 AS INT)
END
GO

CREATE PROCEDURE RechnungenDetailsDelete
    @Id BIGINT,
    @LastUpdate BIGINT
AS
BEGIN
    DELETE FROM RechnungenDetails WHERE Id = @Id AND LastUpdate = @LastUpdate
    IF @@ROWCOUNT = 0
        SELECT CAST(-1 AS INT)
    ELSE
        SELECT CAST(0 AS INT)
END
GO
