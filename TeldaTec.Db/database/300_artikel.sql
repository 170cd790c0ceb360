-- Article list and search (Artikelliste, ArtikelSuchen, the position grids' pickers) and the article record.
-- The list columns are those DBAccess.CalcColumns reads (Menge, Einkaufspreis, Listenpreis, Preis, Summe,
-- MwStSatz; it makes every column but Id, ArtikelId, Text ... NOT NULL, hence the ISNULLs) and the position
-- grids bind: ArtikelId is the article's Id (colArtNr), arti its number (colarti).

CREATE PROCEDURE ArtikelSelectOverview
    @sql NVARCHAR(MAX) = NULL
AS
BEGIN
    DECLARE @stmt NVARCHAR(MAX)
    SET @stmt = 'SELECT Artikel.Id, Artikel.LastUpdate, Artikel.Id AS ArtikelId, ISNULL(Artikel.ArtikelId, '''') AS arti,
        Artikel.Text, ISNULL(Artikel.Einheit, ''Stk'') AS Einheit, ISNULL(Artikel.MwStSatz, 20) AS MwStSatz,
        ISNULL(Artikel.Einkaufspreis, 0) AS Einkaufspreis, ISNULL(Artikel.Listenpreis, 0) AS Listenpreis,
        ISNULL(Artikel.Rabatt, 0) AS Rabatt, ISNULL(Artikel.Preis, 0) AS Preis, CAST(1 AS REAL) AS Menge,
        ISNULL(Artikel.Preis, 0) AS Summe, ISNULL(Artikel.Artikelgruppe, 0) AS Artikelgruppe,
        ISNULL(Artikel.ArtikelArt, 0) AS ArtikelArt, ISNULL(Artikel.Kontierung, ''0'') AS Kontierung,
        ISNULL(Artikel.EAN, 0) AS EAN
    FROM Artikel ' + ISNULL(@sql, '')
    EXEC(@stmt)
END
GO

-- Articles whose number, text or EAN contains @String, in the list's columns. @t and @lagerid (the store) are
-- passed by the callers; articles are not kept per store here.
CREATE PROCEDURE ArtikelSelectTextByString
    @String NVARCHAR(255) = NULL,
    @t INT = 0,
    @lagerid INT = NULL
AS
BEGIN
    SELECT Id, LastUpdate, Id AS ArtikelId, ISNULL(ArtikelId, '') AS arti, Text, ISNULL(Einheit, 'Stk') AS Einheit,
        ISNULL(MwStSatz, 20) AS MwStSatz, ISNULL(Einkaufspreis, 0) AS Einkaufspreis, ISNULL(Listenpreis, 0) AS Listenpreis,
        ISNULL(Rabatt, 0) AS Rabatt, ISNULL(Preis, 0) AS Preis, CAST(1 AS REAL) AS Menge, ISNULL(Preis, 0) AS Summe,
        ISNULL(Artikelgruppe, 0) AS Artikelgruppe, ISNULL(ArtikelArt, 0) AS ArtikelArt, ISNULL(Kontierung, '0') AS Kontierung,
        ISNULL(EAN, 0) AS EAN
    FROM Artikel
    WHERE ArtikelId LIKE '%' + ISNULL(@String, '') + '%' OR Text LIKE '%' + ISNULL(@String, '') + '%'
        OR CAST(EAN AS NVARCHAR(50)) = ISNULL(@String, '')
    ORDER BY Text
END
GO

-- "Artikel suchen": the articles whose number or text contains the search text (blank finds all).
CREATE PROCEDURE ArtikelSuchen
    @suchen VARCHAR(255) = NULL,
    @art BIGINT = 0
AS
BEGIN
    DECLARE @s NVARCHAR(255)
    SET @s = LTRIM(RTRIM(ISNULL(@suchen, '')))
    SELECT Id, ArtikelId, Text, Einheit, Preis, MwStSatz, EAN
    FROM Artikel
    WHERE ArtikelId LIKE '%' + @s + '%' OR Text LIKE '%' + @s + '%'
    ORDER BY ArtikelId
END
GO

CREATE PROCEDURE ArtikelSelectById
    @Id BIGINT
AS
BEGIN
    SELECT * FROM Artikel WHERE Id = @Id
END
GO

-- The article editor saves its row through ArtikelUpdateTable (BaseDataTable.Insert/Update/Delete): one
-- parameter per column of ArtikelSelectById's row (Update also takes @Id and @LastUpdateOld). A new article gets its
-- details as the treatment's article search reads them (ArtikelDetails: a quantity of 1, given by the vet).
CREATE PROCEDURE ArtikelInsert
    @LastUpdate BIGINT = 0,
    @ArtikelId NVARCHAR(50) = NULL,
    @Text NVARCHAR(MAX) = NULL,
    @Artikelgruppe BIGINT = NULL,
    @ArtikelArt INT = NULL,
    @Einheit NVARCHAR(20) = NULL,
    @MwStSatz REAL = NULL,
    @Einkaufspreis REAL = NULL,
    @Listenpreis REAL = NULL,
    @Rabatt REAL = NULL,
    @Preis REAL = NULL,
    @Kontierung NVARCHAR(20) = NULL,
    @EAN BIGINT = NULL,
    @Farbe NVARCHAR(50) = NULL,
    @sort INT = NULL,
    @sorty INT = NULL,
    @Favoriten BIT = NULL,
    @Verabreichungsdauer NVARCHAR(50) = NULL,
    @DI INT = NULL,
    @Mindestbestand REAL = NULL
AS
BEGIN
    DECLARE @neu BIGINT
    INSERT INTO Artikel (LastUpdate, ArtikelId, Text, Artikelgruppe, ArtikelArt, Einheit, MwStSatz, Einkaufspreis,
        Listenpreis, Rabatt, Preis, Kontierung, EAN, Farbe, sort, sorty, Favoriten, Verabreichungsdauer, DI, Mindestbestand)
    VALUES (ISNULL(@LastUpdate, 0), @ArtikelId, @Text, @Artikelgruppe, @ArtikelArt, @Einheit, @MwStSatz, @Einkaufspreis,
        @Listenpreis, @Rabatt, @Preis, @Kontierung, @EAN, @Farbe, @sort, @sorty, @Favoriten, @Verabreichungsdauer, @DI, @Mindestbestand)
    SET @neu = CAST(SCOPE_IDENTITY() AS BIGINT)
    INSERT INTO ArtikelDetails (ArtikelId, Menge, waage, Abgabe) VALUES (@neu, 1, 0, 0)
    SELECT @neu
END
GO

CREATE PROCEDURE ArtikelUpdate
    @Id BIGINT,
    @LastUpdateOld BIGINT,
    @LastUpdate BIGINT = NULL,
    @ArtikelId NVARCHAR(50) = NULL,
    @Text NVARCHAR(MAX) = NULL,
    @Artikelgruppe BIGINT = NULL,
    @ArtikelArt INT = NULL,
    @Einheit NVARCHAR(20) = NULL,
    @MwStSatz REAL = NULL,
    @Einkaufspreis REAL = NULL,
    @Listenpreis REAL = NULL,
    @Rabatt REAL = NULL,
    @Preis REAL = NULL,
    @Kontierung NVARCHAR(20) = NULL,
    @EAN BIGINT = NULL,
    @Farbe NVARCHAR(50) = NULL,
    @sort INT = NULL,
    @sorty INT = NULL,
    @Favoriten BIT = NULL,
    @Verabreichungsdauer NVARCHAR(50) = NULL,
    @DI INT = NULL,
    @Mindestbestand REAL = NULL
AS
BEGIN
    UPDATE Artikel SET
        LastUpdate = @LastUpdate,
        ArtikelId = @ArtikelId,
        Text = @Text,
        Artikelgruppe = @Artikelgruppe,
        ArtikelArt = @ArtikelArt,
        Einheit = @Einheit,
        MwStSatz = @MwStSatz,
        Einkaufspreis = @Einkaufspreis,
        Listenpreis = @Listenpreis,
        Rabatt = @Rabatt,
        Preis = @Preis,
        Kontierung = @Kontierung,
        EAN = @EAN,
        Farbe = @Farbe,
        sort = @sort,
        sorty = @sorty,
        Favoriten = @Favoriten,
        Verabreichungsdauer = @Verabreichungsdauer,
        DI = @DI,
        Mindestbestand = @Mindestbestand
    WHERE Id = @Id AND LastUpdate = @LastUpdateOld
    IF @@ROWCOUNT = 1
        SELECT CAST(1 AS INT)
    ELSE
        SELECT CAST(0 AS INT)
END
GO

CREATE PROCEDURE ArtikelDelete
    @Id BIGINT,
    @LastUpdate BIGINT
AS
BEGIN
    DELETE FROM Artikel WHERE Id = @Id AND LastUpdate = @LastUpdate
    IF @@ROWCOUNT = 0
        SELECT CAST(-1 AS INT)
    ELSE
        SELECT CAST(0 AS INT)
END
GO
