-- The article editor's details: its suppliers (Artikellieferant: the supplier's order number and purchase
-- price), its parts (Artikelunterdetails: the articles it is made of, as positions) and its EAN code; and the
-- order proposal (Bestellvorschlag) that they give per supplier.

CREATE TABLE Artikellieferant (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LastUpdate BIGINT NOT NULL DEFAULT 0,
    ArtikelId BIGINT NULL,
    LieferantId BIGINT NULL,
    Bestellnr NVARCHAR(50) NULL,
    Einkaufspreis REAL NULL,
    CreateDate DATETIME NULL DEFAULT GETDATE()
)
GO

CREATE TABLE Artikelunterdetails (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LastUpdate BIGINT NOT NULL DEFAULT 0,
    SetId BIGINT NULL,
    SetIdd BIGINT NULL,
    Position INT NULL,
    HauptartikelId BIGINT NULL,
    ArtikelId BIGINT NULL,
    Text NVARCHAR(MAX) NULL,
    Menge REAL NULL,
    Einheit NVARCHAR(20) NULL,
    Einkaufspreis REAL NULL,
    Listenpreis REAL NULL,
    Preis REAL NULL,
    Rabatt REAL NULL,
    MwStSatz REAL NULL,
    Summe REAL NULL,
    CreateDate DATETIME NULL DEFAULT GETDATE()
)
GO

-- Every supplier row of every article with the supplier's name and the article's text
-- (LieferantenartikelSelect); the article editor shows those of its article, the supplier editor those of
-- its supplier.
CREATE PROCEDURE SelectLieferantenartikel
AS
BEGIN
    SELECT Artikellieferant.Id, Artikellieferant.LastUpdate, Artikellieferant.ArtikelId, Artikellieferant.LieferantId,
        Lieferanten.Name1, Artikel.Text, Artikellieferant.Bestellnr, Artikellieferant.Einkaufspreis
    FROM Artikellieferant LEFT OUTER JOIN Lieferanten ON Lieferanten.Id = Artikellieferant.LieferantId
        LEFT OUTER JOIN Artikel ON Artikel.Id = Artikellieferant.ArtikelId
END
GO

CREATE PROCEDURE ArtikellieferantInsert
    @LastUpdate BIGINT = 0,
    @ArtikelId BIGINT = NULL,
    @LieferantId BIGINT = NULL,
    @Bestellnr NVARCHAR(50) = NULL,
    @Einkaufspreis REAL = NULL
AS
BEGIN
    INSERT INTO Artikellieferant (LastUpdate, ArtikelId, LieferantId, Bestellnr, Einkaufspreis)
    VALUES (ISNULL(@LastUpdate, 0), @ArtikelId, @LieferantId, @Bestellnr, @Einkaufspreis)
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

CREATE PROCEDURE ArtikellieferantUpdate
    @Id BIGINT,
    @LastUpdateOld BIGINT,
    @LastUpdate BIGINT = NULL,
    @ArtikelId BIGINT = NULL,
    @LieferantId BIGINT = NULL,
    @Bestellnr NVARCHAR(50) = NULL,
    @Einkaufspreis REAL = NULL
AS
BEGIN
    UPDATE Artikellieferant SET LastUpdate = @LastUpdate, ArtikelId = @ArtikelId, LieferantId = @LieferantId,
        Bestellnr = @Bestellnr, Einkaufspreis = @Einkaufspreis
    WHERE Id = @Id AND LastUpdate = @LastUpdateOld
    IF @@ROWCOUNT = 1
        SELECT CAST(1 AS INT)
    ELSE
        SELECT CAST(0 AS INT)
END
GO

CREATE PROCEDURE ArtikellieferantDelete
    @Id BIGINT,
    @LastUpdate BIGINT
AS
BEGIN
    DELETE FROM Artikellieferant WHERE Id = @Id AND LastUpdate = @LastUpdate
    IF @@ROWCOUNT = 0
        SELECT CAST(-1 AS INT)
    ELSE
        SELECT CAST(0 AS INT)
END
GO

-- The parts of article @ArtikelId (ArtikelunternDetailsSelectByRechnungenId).
CREATE PROCEDURE ArtikelDetailsSelectByunterId
    @ArtikelId BIGINT
AS
BEGIN
    SELECT Id, LastUpdate, SetId, SetIdd, Position, HauptartikelId, ArtikelId, Text, Menge, Einheit, Einkaufspreis,
        Listenpreis, Preis, Rabatt, MwStSatz, Summe
    FROM Artikelunterdetails WHERE HauptartikelId = @ArtikelId ORDER BY Position, Id
END
GO

CREATE PROCEDURE ArtikelunterdetailsInsert
    @LastUpdate BIGINT = 0,
    @SetId BIGINT = NULL,
    @SetIdd BIGINT = NULL,
    @Position INT = NULL,
    @HauptartikelId BIGINT = NULL,
    @ArtikelId BIGINT = NULL,
    @Text NVARCHAR(MAX) = NULL,
    @Menge REAL = NULL,
    @Einheit NVARCHAR(20) = NULL,
    @Einkaufspreis REAL = NULL,
    @Listenpreis REAL = NULL,
    @Preis REAL = NULL,
    @Rabatt REAL = NULL,
    @MwStSatz REAL = NULL,
    @Summe REAL = NULL
AS
BEGIN
    INSERT INTO Artikelunterdetails (LastUpdate, SetId, SetIdd, Position, HauptartikelId, ArtikelId, Text, Menge, Einheit,
        Einkaufspreis, Listenpreis, Preis, Rabatt, MwStSatz, Summe)
    VALUES (ISNULL(@LastUpdate, 0), @SetId, @SetIdd, @Position, @HauptartikelId, @ArtikelId, @Text, @Menge, @Einheit,
        @Einkaufspreis, @Listenpreis, @Preis, @Rabatt, @MwStSatz, @Summe)
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

CREATE PROCEDURE ArtikelunterdetailsUpdate
    @Id BIGINT,
    @LastUpdateOld BIGINT,
    @LastUpdate BIGINT = NULL,
    @SetId BIGINT = NULL,
    @SetIdd BIGINT = NULL,
    @Position INT = NULL,
    @HauptartikelId BIGINT = NULL,
    @ArtikelId BIGINT = NULL,
    @Text NVARCHAR(MAX) = NULL,
    @Menge REAL = NULL,
    @Einheit NVARCHAR(20) = NULL,
    @Einkaufspreis REAL = NULL,
    @Listenpreis REAL = NULL,
    @Preis REAL = NULL,
    @Rabatt REAL = NULL,
    @MwStSatz REAL = NULL,
    @Summe REAL = NULL
AS
BEGIN
    UPDATE Artikelunterdetails SET LastUpdate = @LastUpdate, SetId = @SetId, SetIdd = @SetIdd, Position = @Position,
        HauptartikelId = @HauptartikelId, ArtikelId = @ArtikelId, Text = @Text, Menge = @Menge, Einheit = @Einheit,
        Einkaufspreis = @Einkaufspreis, Listenpreis = @Listenpreis, Preis = @Preis, Rabatt = @Rabatt, MwStSatz = @MwStSatz,
        Summe = @Summe
    WHERE Id = @Id AND LastUpdate = @LastUpdateOld
    IF @@ROWCOUNT = 1
        SELECT CAST(1 AS INT)
    ELSE
        SELECT CAST(0 AS INT)
END
GO

CREATE PROCEDURE ArtikelunterdetailsDelete
    @Id BIGINT,
    @LastUpdate BIGINT
AS
BEGIN
    DELETE FROM Artikelunterdetails WHERE Id = @Id AND LastUpdate = @LastUpdate
    IF @@ROWCOUNT = 0
        SELECT CAST(-1 AS INT)
    ELSE
        SELECT CAST(0 AS INT)
END
GO

-- artikelean: the scanned code @ean becomes the EAN of article @nr; returns it as text.
CREATE PROCEDURE Artikeleaninsert
    @nr BIGINT,
    @ean NVARCHAR(50)
AS
BEGIN
    UPDATE Artikel SET EAN = CAST(@ean AS BIGINT) WHERE Id = @nr
    SELECT CAST(EAN AS NVARCHAR(50)) FROM Artikel WHERE Id = @nr
END
GO

-- Bestellvorschlag: the articles of supplier @Id whose stock (the sum of Lagerbewegung) is below their
-- Mindestbestand, with the quantity that brings them back to it.
CREATE PROCEDURE ArtikelSelectByIdLieferant
    @Id BIGINT
AS
BEGIN
    SELECT Artikel.Id, ISNULL(Artikel.ArtikelId, '') AS ArtikelId, Artikel.Text, Artikellieferant.Bestellnr,
        ISNULL(Artikellieferant.Einkaufspreis, Artikel.Einkaufspreis) AS Einkaufspreis, Bestand.Lager, Artikel.Mindestbestand,
        Artikel.Mindestbestand - Bestand.Lager AS Bestellmenge
    FROM Artikellieferant
        INNER JOIN Artikel ON Artikel.Id = Artikellieferant.ArtikelId
        INNER JOIN (SELECT Artikel.Id AS ArtikelId, (SELECT CAST(ISNULL(SUM(Menge), 0) AS REAL) FROM Lagerbewegung
            WHERE Lagerbewegung.ArtikelId = Artikel.Id) AS Lager FROM Artikel) AS Bestand ON Bestand.ArtikelId = Artikel.Id
    WHERE Artikellieferant.LieferantId = @Id AND Bestand.Lager < ISNULL(Artikel.Mindestbestand, 0)
    ORDER BY Artikel.Text
END
GO

-- The articles whose supplier order number contains @String, with the supplier's name.
CREATE PROCEDURE ArtikelSuchenLieferNr
    @String NVARCHAR(255) = NULL
AS
BEGIN
    SELECT Artikel.Id, ISNULL(Artikel.ArtikelId, '') AS ArtikelId, Artikel.Text, Artikellieferant.Bestellnr,
        Artikellieferant.LieferantId, Lieferanten.Name1, Artikellieferant.Einkaufspreis
    FROM Artikellieferant
        INNER JOIN Artikel ON Artikel.Id = Artikellieferant.ArtikelId
        LEFT OUTER JOIN Lieferanten ON Lieferanten.Id = Artikellieferant.LieferantId
    WHERE Artikellieferant.Bestellnr LIKE '%' + ISNULL(@String, '') + '%'
    ORDER BY Artikel.Text
END
GO
