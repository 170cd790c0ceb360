-- Price requests (Art 1) and orders (Art 2) in the document editor (Bestellung): the record
-- (LieferungenSelectById, saved through LieferungenUpdateTable: one parameter per column of the record), its
-- number (LieferungSelectMaxNr per kind), the kinds' states (LieferungStatusSelect), its positions
-- (LieferungenDetails, 343), the positions to pick when it is turned into another document (LieferungenSelectByIdU),
-- a price request turned into an order (BestellungUmwandlungByIdPR/ByDetailsPR) and an order's goods received
-- (preisanfrageUmwandlungBy/-ByDetails: the picked positions become the goods receipt's, booked when Lieferung
-- saves them).

-- The states of each kind.
CREATE TABLE LieferungStatus (
    Id INT NOT NULL,
    Art INT NOT NULL,
    Text NVARCHAR(100) NULL
)
GO

INSERT INTO LieferungStatus (Id, Art, Text) VALUES (1, 1, 'offen')
INSERT INTO LieferungStatus (Id, Art, Text) VALUES (2, 1, 'angefragt')
INSERT INTO LieferungStatus (Id, Art, Text) VALUES (3, 1, 'bestellt')
INSERT INTO LieferungStatus (Id, Art, Text) VALUES (1, 2, 'offen')
INSERT INTO LieferungStatus (Id, Art, Text) VALUES (2, 2, 'bestellt')
INSERT INTO LieferungStatus (Id, Art, Text) VALUES (3, 2, 'geliefert')
GO

CREATE PROCEDURE LieferungStatusId
    @Art INT
AS
BEGIN
    SELECT Id, Text FROM LieferungStatus WHERE Art = @Art ORDER BY Id
END
GO

CREATE PROCEDURE LieferungenSelectById
    @Id BIGINT,
    @Art INT = NULL
AS
BEGIN
    SELECT * FROM Lieferungen WHERE Id = @Id
END
GO

-- The highest Nummer of kind @Art in the number range: 'Jahr' and 'Monat' give @NummernZeit as yyyy or yyyymm,
-- 'Gesamt' 0.
CREATE PROCEDURE LieferungenSelectMaxNr
    @NummernKreis NVARCHAR(50) = NULL,
    @NummernZeit INT = 0,
    @Art INT = NULL
AS
BEGIN
    SELECT CAST(ISNULL(MAX(Nummer), 0) AS BIGINT) AS MaxNr FROM Lieferungen
    WHERE Art = @Art AND (@NummernZeit = 0
        OR (@NummernKreis = 'Jahr' AND YEAR(Datum) = @NummernZeit)
        OR (@NummernKreis = 'Monat' AND YEAR(Datum) * 100 + MONTH(Datum) = @NummernZeit))
END
GO

CREATE PROCEDURE LieferungenInsert
    @LastUpdate BIGINT = 0,
    @Nummer BIGINT = NULL,
    @LNummer NVARCHAR(50) = NULL,
    @Datum DATETIME = NULL,
    @Art INT = NULL,
    @LieferantenId BIGINT = NULL,
    @Name1 NVARCHAR(255) = NULL,
    @Vorname NVARCHAR(100) = NULL,
    @Strasse NVARCHAR(255) = NULL,
    @Plz NVARCHAR(20) = NULL,
    @Ort NVARCHAR(100) = NULL,
    @SachbearbeiterId BIGINT = NULL,
    @StatusId INT = NULL,
    @ZahlungsbedingungId BIGINT = NULL,
    @LieferbedingungId BIGINT = NULL,
    @Vorwort NVARCHAR(MAX) = NULL,
    @Nachwort NVARCHAR(MAX) = NULL,
    @SummeNetto REAL = NULL,
    @SummeBrutto REAL = NULL,
    @Anmerkung NVARCHAR(MAX) = NULL
AS
BEGIN
    INSERT INTO Lieferungen (LastUpdate, Nummer, LNummer, Datum, Art, LieferantenId, Name1, Vorname, Strasse, Plz, Ort, SachbearbeiterId, StatusId, ZahlungsbedingungId, LieferbedingungId, Vorwort, Nachwort, SummeNetto, SummeBrutto, Anmerkung)
    VALUES (ISNULL(@LastUpdate, 0), @Nummer, @LNummer, @Datum, @Art, @LieferantenId, @Name1, @Vorname, @Strasse, @Plz, @Ort, @SachbearbeiterId, @StatusId, @ZahlungsbedingungId, @LieferbedingungId, @Vorwort, @Nachwort, @SummeNetto, @SummeBrutto, @Anmerkung)
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

CREATE PROCEDURE LieferungenUpdate
    @Id BIGINT,
    @LastUpdateOld BIGINT,
    @LastUpdate BIGINT = NULL,
    @Nummer BIGINT = NULL,
    @LNummer NVARCHAR(50) = NULL,
    @Datum DATETIME = NULL,
    @Art INT = NULL,
    @LieferantenId BIGINT = NULL,
    @Name1 NVARCHAR(255) = NULL,
    @Vorname NVARCHAR(100) = NULL,
    @Strasse NVARCHAR(255) = NULL,
    @Plz NVARCHAR(20) = NULL,
    @Ort NVARCHAR(100) = NULL,
    @SachbearbeiterId BIGINT = NULL,
    @StatusId INT = NULL,
    @ZahlungsbedingungId BIGINT = NULL,
    @LieferbedingungId BIGINT = NULL,
    @Vorwort NVARCHAR(MAX) = NULL,
    @Nachwort NVARCHAR(MAX) = NULL,
    @SummeNetto REAL = NULL,
    @SummeBrutto REAL = NULL,
    @Anmerkung NVARCHAR(MAX) = NULL
AS
BEGIN
    UPDATE Lieferungen SET
        LastUpdate = @LastUpdate,
        Nummer = @Nummer,
        LNummer = @LNummer,
        Datum = @Datum,
        Art = @Art,
        LieferantenId = @LieferantenId,
        Name1 = @Name1,
        Vorname = @Vorname,
        Strasse = @Strasse,
        Plz = @Plz,
        Ort = @Ort,
        SachbearbeiterId = @SachbearbeiterId,
        StatusId = @StatusId,
        ZahlungsbedingungId = @ZahlungsbedingungId,
        LieferbedingungId = @LieferbedingungId,
        Vorwort = @Vorwort,
        Nachwort = @Nachwort,
        SummeNetto = @SummeNetto,
        SummeBrutto = @SummeBrutto,
        Anmerkung = @Anmerkung
    WHERE Id = @Id AND LastUpdate = @LastUpdateOld
    IF @@ROWCOUNT = 1
        SELECT CAST(1 AS INT)
    ELSE
        SELECT CAST(0 AS INT)
END
GO

CREATE PROCEDURE LieferungenDetailsSelectByLieferungId
    @LieferungId BIGINT
AS
BEGIN
    SELECT Id, LastUpdate, SetId, SetIdd, Position, LieferungId, ArtikelId, Text, Menge, Einheit, Einkaufspreis, Listenpreis,
        Preis, Rabatt, MwStSatz, Summe, Anmerkung
    FROM LieferungenDetails WHERE LieferungId = @LieferungId ORDER BY Position, Id
END
GO

CREATE PROCEDURE LieferungenDetailsInsert
    @LastUpdate BIGINT = 0,
    @SetId BIGINT = NULL,
    @SetIdd BIGINT = NULL,
    @Position INT = NULL,
    @LieferungId BIGINT = NULL,
    @ArtikelId BIGINT = NULL,
    @Text NVARCHAR(MAX) = NULL,
    @Menge REAL = NULL,
    @Einheit NVARCHAR(20) = NULL,
    @Einkaufspreis REAL = NULL,
    @Listenpreis REAL = NULL,
    @Preis REAL = NULL,
    @Rabatt REAL = NULL,
    @MwStSatz REAL = NULL,
    @Summe REAL = NULL,
    @Anmerkung NVARCHAR(MAX) = NULL
AS
BEGIN
    INSERT INTO LieferungenDetails (LastUpdate, SetId, SetIdd, Position, LieferungId, ArtikelId, Text, Menge, Einheit, Einkaufspreis, Listenpreis, Preis, Rabatt, MwStSatz, Summe, Anmerkung)
    VALUES (ISNULL(@LastUpdate, 0), @SetId, @SetIdd, @Position, @LieferungId, @ArtikelId, @Text, @Menge, @Einheit, @Einkaufspreis, @Listenpreis, @Preis, @Rabatt, @MwStSatz, @Summe, @Anmerkung)
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

CREATE PROCEDURE LieferungenDetailsUpdate
    @Id BIGINT,
    @LastUpdateOld BIGINT,
    @LastUpdate BIGINT = NULL,
    @SetId BIGINT = NULL,
    @SetIdd BIGINT = NULL,
    @Position INT = NULL,
    @LieferungId BIGINT = NULL,
    @ArtikelId BIGINT = NULL,
    @Text NVARCHAR(MAX) = NULL,
    @Menge REAL = NULL,
    @Einheit NVARCHAR(20) = NULL,
    @Einkaufspreis REAL = NULL,
    @Listenpreis REAL = NULL,
    @Preis REAL = NULL,
    @Rabatt REAL = NULL,
    @MwStSatz REAL = NULL,
    @Summe REAL = NULL,
    @Anmerkung NVARCHAR(MAX) = NULL
AS
BEGIN
    UPDATE LieferungenDetails SET
        LastUpdate = @LastUpdate,
        SetId = @SetId,
        SetIdd = @SetIdd,
        Position = @Position,
        LieferungId = @LieferungId,
        ArtikelId = @ArtikelId,
        Text = @Text,
        Menge = @Menge,
        Einheit = @Einheit,
        Einkaufspreis = @Einkaufspreis,
        Listenpreis = @Listenpreis,
        Preis = @Preis,
        Rabatt = @Rabatt,
        MwStSatz = @MwStSatz,
        Summe = @Summe,
        Anmerkung = @Anmerkung
    WHERE Id = @Id AND LastUpdate = @LastUpdateOld
    IF @@ROWCOUNT = 1
        SELECT CAST(1 AS INT)
    ELSE
        SELECT CAST(0 AS INT)
END
GO

CREATE PROCEDURE LieferungenDetailsDelete
    @Id BIGINT,
    @LastUpdate BIGINT
AS
BEGIN
    DELETE FROM LieferungenDetails WHERE Id = @Id AND LastUpdate = @LastUpdate
    IF @@ROWCOUNT = 0
        SELECT CAST(-1 AS INT)
    ELSE
        SELECT CAST(0 AS INT)
END
GO

-- The positions of document @Id to pick (all picked) when it is turned into another one.
CREATE PROCEDURE LieferungenSelectByIdU
    @Id BIGINT,
    @Art INT = NULL
AS
BEGIN
    SELECT LieferungenDetails.Id, LieferungenDetails.LieferungId, LieferungenDetails.Position, Artikel.ArtikelId AS artikelnr,
        LieferungenDetails.Text, LieferungenDetails.Menge, LieferungenDetails.Einkaufspreis, CAST(1 AS BIT) AS Auswahl
    FROM LieferungenDetails LEFT OUTER JOIN Artikel ON Artikel.Id = LieferungenDetails.ArtikelId
    WHERE LieferungenDetails.LieferungId = @Id
    ORDER BY LieferungenDetails.Position, LieferungenDetails.Id
END
GO

-- Document @Id of kind @Art as a new document of kind @Artneu (numbered when the editor saves it; the same
-- kind makes a copy); a source of another kind is set to its last state. Returns the new Id.
CREATE PROCEDURE BEUmwandlungByIdPR
    @Id BIGINT,
    @LastUpdate BIGINT = 0,
    @Art INT = 1,
    @Artneu INT = 2
AS
BEGIN
    INSERT INTO Lieferungen (LastUpdate, Datum, Art, LieferantenId, Name1, Vorname, Strasse, Plz, Ort, SachbearbeiterId, StatusId,
        ZahlungsbedingungId, LieferbedingungId, Vorwort, Nachwort, Anmerkung)
    SELECT 0, GETDATE(), @Artneu, LieferantenId, Name1, Vorname, Strasse, Plz, Ort, SachbearbeiterId, 1,
        ZahlungsbedingungId, LieferbedingungId, Vorwort, Nachwort, Anmerkung
    FROM Lieferungen WHERE Id = @Id
    DECLARE @neu BIGINT
    SET @neu = CAST(SCOPE_IDENTITY() AS BIGINT)
    IF @Art <> @Artneu
        UPDATE Lieferungen SET StatusId = 3 WHERE Id = @Id
    SELECT @neu
END
GO

-- Position @Id of document @nr into the new document @n; returns the new position's Id.
CREATE PROCEDURE BEUmwandlungByDetailsPR
    @Id BIGINT,
    @n BIGINT,
    @nr BIGINT,
    @Art INT = 1,
    @Artneu INT = 2
AS
BEGIN
    INSERT INTO LieferungenDetails (LastUpdate, Position, LieferungId, ArtikelId, Text, Menge, Einheit, Einkaufspreis, Listenpreis,
        Preis, Rabatt, MwStSatz, Summe, Anmerkung)
    SELECT 0, Position, @n, ArtikelId, Text, Menge, Einheit, Einkaufspreis, Listenpreis, Preis, Rabatt, MwStSatz, Summe, Anmerkung
    FROM LieferungenDetails WHERE Id = @Id AND LieferungId = @nr
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

-- The goods of order @Id arrive: its goods receipt is the order's own (Lieferung opens it by the order's Id),
-- and the order is set to 'geliefert'. Returns the order's Id.
CREATE PROCEDURE LieferungenUmwandelnL
    @Id BIGINT,
    @Art INT = 2
AS
BEGIN
    UPDATE Lieferungen SET StatusId = 3 WHERE Id = @Id
    SELECT @Id
END
GO

-- Position @Id of an order arrives with quantity @Menge into the goods receipt of document @n (not yet booked:
-- Lieferung books it when it is saved). @ArtikelId 0 keeps the position's article. Returns the new Id.
CREATE PROCEDURE LieferungenUmwandelnDetailsL
    @Id BIGINT,
    @n BIGINT,
    @Menge REAL,
    @ArtikelId BIGINT = 0
AS
BEGIN
    INSERT INTO LieferungenDetails1 (LastUpdate, Position, LieferungId, ArtikelId, Text, Menge, Einheit, Einkaufspreis, Listenpreis,
        Preis, Rabatt, MwStSatz, Summe)
    SELECT 0, Position, @n, CASE WHEN @ArtikelId = 0 THEN ArtikelId ELSE @ArtikelId END, Text, @Menge, Einheit, Einkaufspreis,
        Listenpreis, Preis, Rabatt, MwStSatz, Summe
    FROM LieferungenDetails WHERE Id = @Id
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

-- A new article numbered @artikelnr from position @Id of a price request or order (Belegeditor "Artikel
-- anlegen"); the position refers to it. Returns the article's Id.
CREATE PROCEDURE LieferungenArtikelnrneu
    @artikelnr NVARCHAR(50),
    @Id BIGINT
AS
BEGIN
    DECLARE @neu BIGINT
    INSERT INTO Artikel (LastUpdate, ArtikelId, Text, Einheit, MwStSatz, Einkaufspreis, Listenpreis, Rabatt, Preis)
    SELECT 0, @artikelnr, Text, Einheit, MwStSatz, Einkaufspreis, Listenpreis, 0, Preis FROM LieferungenDetails WHERE Id = @Id
    SET @neu = SCOPE_IDENTITY()
    UPDATE LieferungenDetails SET ArtikelId = @neu WHERE Id = @Id
    SELECT @neu
END
GO
