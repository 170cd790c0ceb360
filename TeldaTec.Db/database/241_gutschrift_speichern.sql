-- Making a credit note from an invoice (the invoice window's "Gutschrift" button: RechnungenUmwandelnG, then
-- RechnungenUmwandelnDetailsG for each chosen position), saving it in the credit note window (Gutschrift and its
-- positions grid, through DBAccess.GutschriftUpdateTable / GutschriftDetailsUpdateTable) and its number.

-- Highest credit note number of the number range: all (Gesamt), of the year @NummernZeit (Jahr, yyyy) or of the
-- month @NummernZeit (Monat, yyyyMM).
CREATE PROCEDURE GutschriftSelectMaxNr
    @NummernKreis NVARCHAR(50) = NULL,
    @NummernZeit INT = 0
AS
BEGIN
    SELECT CAST(ISNULL(MAX(Nummer), 0) AS BIGINT) AS MaxNr FROM Gutschrift
    WHERE ISNULL(@NummernKreis, '') NOT IN ('Jahr', 'Monat')
        OR (@NummernKreis = 'Jahr' AND YEAR(Datum) = @NummernZeit)
        OR (@NummernKreis = 'Monat' AND YEAR(Datum) * 100 + MONTH(Datum) = @NummernZeit)
END
GO

-- A new credit note for the invoice @Id with the invoice's customer and address, dated today, with the next
-- number of all credit notes (GNummer as Utils.CreateGNummer writes it without a pattern); @sa is the id of the
-- clerk. Returns the new Id.
CREATE PROCEDURE RechnungenUmwandelnG
    @Id BIGINT,
    @LastUpdate BIGINT = 0,
    @sa NVARCHAR(50) = NULL
AS
BEGIN
    DECLARE @nr BIGINT
    DECLARE @sb BIGINT
    SET @sb = NULL
    IF ISNULL(@sa, '') <> ''
        SET @sb = CAST(@sa AS BIGINT)
    SELECT @nr = ISNULL(MAX(Nummer), 0) + 1 FROM Gutschrift
    INSERT INTO Gutschrift (LastUpdate, UpdateDate, Nummer, GNummer, Datum, StatusId, KundenId, AnsprechpartnerId,
        SachbearbeiterId, ZahlungsbedingungId, LieferbedingungId, Firmenkunde, Anrede, Titel, Vorname, Name1, Name2,
        Strasse, Plz, Ort, ExterneNr, Vorwort, Nachwort, Provision, RechnungId)
    SELECT @LastUpdate, GETDATE(), @nr, CAST(@nr AS NVARCHAR(50)), GETDATE(), 1, KundenId, AnsprechpartnerId,
        ISNULL(@sb, SachbearbeiterId), ZahlungsbedingungId, LieferbedingungId, Firmenkunde, Anrede, Titel, Vorname,
        Name1, Name2, Strasse, Plz, Ort, ExterneNr, '', '', Provision, Id
    FROM Rechnungen WHERE Id = @Id
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

-- Copies the invoice position @Id into the credit note @n (@nr is the invoice); returns the new position's Id.
CREATE PROCEDURE RechnungenUmwandelnDetailsG
    @Id BIGINT,
    @n BIGINT,
    @nr BIGINT = NULL
AS
BEGIN
    INSERT INTO GutschriftDetails (LastUpdate, GutschriftId, Position, ArtikelId, Text, Menge, Einkaufspreis, Preis,
        Rabatt, MwStSatz, Summe, Listenpreis, Einheit, SetId, SetIdd, Kontierung)
    SELECT 0, @n, Position, ArtikelId, Text, Menge, Einkaufspreis, Preis, Rabatt, MwStSatz, Summe, Listenpreis, Einheit, SetId, SetIdd, Kontierung
    FROM RechnungenDetails WHERE Id = @Id
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

CREATE PROCEDURE GutschriftDetailsSelectByRechnungenId
    @GutschriftId BIGINT
AS
BEGIN
    SELECT Id, LastUpdate, GutschriftId, Position, ArtikelId, Text, Menge, ISNULL(Einkaufspreis, 0) AS Einkaufspreis,
        ISNULL(Preis, 0) AS Preis, ISNULL(Rabatt, 0) AS Rabatt, ISNULL(MwStSatz, 0) AS MwStSatz, ISNULL(Summe, 0) AS Summe,
        ISNULL(Listenpreis, 0) AS Listenpreis, ISNULL(Einheit, '') AS Einheit, SetId, SetIdd, Kontierung
    FROM GutschriftDetails WHERE GutschriftId = @GutschriftId ORDER BY Position, Id
END
GO

-- Insert and Update take one parameter per column of GutschriftSelectById as BaseDataTable.Insert/Update send
-- them; the invoice, order and delivery note columns of GutschriftSelectById are not stored with the credit note.
CREATE PROCEDURE GutschriftInsert
    @LastUpdate BIGINT = NULL,
    @UpdateDate DATETIME = NULL,
    @Nummer BIGINT = NULL,
    @GNummer NVARCHAR(50) = NULL,
    @Datum DATETIME = NULL,
    @StatusId INT = NULL,
    @LieferId BIGINT = NULL,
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
    @Provision REAL = NULL,
    @ZDatum DATETIME = NULL,
    @Bank BIT = NULL,
    @Bar BIT = NULL,
    @Druckart NVARCHAR(50) = NULL,
    @RechnungId BIGINT = NULL,
    @Lieferant BIT = NULL,
    @RNummer NVARCHAR(50) = NULL,
    @rDatum DATETIME = NULL,
    @RStatusId INT = NULL,
    @AuNummer NVARCHAR(50) = NULL,
    @AuDatum DATETIME = NULL,
    @AuStatusId INT = NULL,
    @LiNummer NVARCHAR(50) = NULL,
    @LiDatum DATETIME = NULL,
    @LiStatusId INT = NULL
AS
BEGIN
    INSERT INTO Gutschrift (LastUpdate, UpdateDate, Nummer, GNummer, Datum, StatusId, LieferId, KundenId, AnsprechpartnerId, SachbearbeiterId, ZahlungsbedingungId, LieferbedingungId, Firmenkunde, Anrede, Titel, Vorname, Name1, Name2, Strasse, Plz, Ort, ExterneNr, Vorwort, Nachwort, Provision, ZDatum, Bank, Bar, Druckart, RechnungId, Lieferant)
    VALUES (@LastUpdate, @UpdateDate, @Nummer, @GNummer, @Datum, @StatusId, @LieferId, @KundenId, @AnsprechpartnerId, @SachbearbeiterId, @ZahlungsbedingungId, @LieferbedingungId, @Firmenkunde, @Anrede, @Titel, @Vorname, @Name1, @Name2, @Strasse, @Plz, @Ort, @ExterneNr, @Vorwort, @Nachwort, @Provision, @ZDatum, @Bank, @Bar, @Druckart, @RechnungId, @Lieferant)
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

CREATE PROCEDURE GutschriftUpdate
    @Id BIGINT,
    @LastUpdateOld BIGINT,
    @LastUpdate BIGINT = NULL,
    @UpdateDate DATETIME = NULL,
    @Nummer BIGINT = NULL,
    @GNummer NVARCHAR(50) = NULL,
    @Datum DATETIME = NULL,
    @StatusId INT = NULL,
    @LieferId BIGINT = NULL,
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
    @Provision REAL = NULL,
    @ZDatum DATETIME = NULL,
    @Bank BIT = NULL,
    @Bar BIT = NULL,
    @Druckart NVARCHAR(50) = NULL,
    @RechnungId BIGINT = NULL,
    @Lieferant BIT = NULL,
    @RNummer NVARCHAR(50) = NULL,
    @rDatum DATETIME = NULL,
    @RStatusId INT = NULL,
    @AuNummer NVARCHAR(50) = NULL,
    @AuDatum DATETIME = NULL,
    @AuStatusId INT = NULL,
    @LiNummer NVARCHAR(50) = NULL,
    @LiDatum DATETIME = NULL,
    @LiStatusId INT = NULL
AS
BEGIN
    UPDATE Gutschrift SET
        LastUpdate = @LastUpdate,
        UpdateDate = @UpdateDate,
        Nummer = @Nummer,
        GNummer = @GNummer,
        Datum = @Datum,
        StatusId = @StatusId,
        LieferId = @LieferId,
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
        Provision = @Provision,
        ZDatum = @ZDatum,
        Bank = @Bank,
        Bar = @Bar,
        Druckart = @Druckart,
        RechnungId = @RechnungId,
        Lieferant = @Lieferant
    WHERE Id = @Id AND LastUpdate = @LastUpdateOld
    IF @@ROWCOUNT = 1
        SELECT CAST(1 AS INT)
    ELSE
        SELECT CAST(0 AS INT)
END
GO

-- Deletes the credit note with its positions: INT 0, or -1 when Id and LastUpdate match no row.
CREATE PROCEDURE GutschriftDelete
    @Id BIGINT,
    @LastUpdate BIGINT
AS
BEGIN
    DELETE FROM Gutschrift WHERE Id = @Id AND LastUpdate = @LastUpdate
    IF @@ROWCOUNT = 0
        SELECT CAST(-1 AS INT)
    ELSE
    BEGIN
        DELETE FROM GutschriftDetails WHERE GutschriftId = @Id
        SELECT CAST(0 AS INT)
    END
END
GO


-- One parameter per column of GutschriftDetailsSelectByRechnungenId, which gives every amount (0 for none).
CREATE PROCEDURE GutschriftDetailsInsert
    @LastUpdate BIGINT = NULL,
    @GutschriftId BIGINT = NULL,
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
    INSERT INTO GutschriftDetails (LastUpdate, GutschriftId, Position, ArtikelId, Text, Menge, Einkaufspreis, Preis, Rabatt,
        MwStSatz, Summe, Listenpreis, Einheit, SetId, SetIdd, Kontierung)
    VALUES (@LastUpdate, @GutschriftId, @Position, @ArtikelId, @Text, @Menge, @Einkaufspreis, @Preis,
        @Rabatt, @MwStSatz, @Summe, @Listenpreis, @Einheit, @SetId, @SetIdd, @Kontierung)
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

CREATE PROCEDURE GutschriftDetailsUpdate
    @Id BIGINT,
    @LastUpdateOld BIGINT,
    @LastUpdate BIGINT = NULL,
    @GutschriftId BIGINT = NULL,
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
    UPDATE GutschriftDetails SET
        SetId = @SetId,
        LastUpdate = @LastUpdate,
        GutschriftId = @GutschriftId,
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

CREATE PROCEDURE GutschriftDetailsDelete
    @Id BIGINT,
    @LastUpdate BIGINT
AS
BEGIN
    DELETE FROM GutschriftDetails WHERE Id = @Id AND LastUpdate = @LastUpdate
    IF @@ROWCOUNT = 0
        SELECT CAST(-1 AS INT)
    ELSE
        SELECT CAST(0 AS INT)
END
GO

