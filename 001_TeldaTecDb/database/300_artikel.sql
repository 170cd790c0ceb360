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
