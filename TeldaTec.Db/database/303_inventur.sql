-- Stock count (Inventur) and stock list (Inventur_Liste): stock = the sum of an article's movements in
-- Lagerbewegung; @lagerid/@Lagerid picks one store, NULL (left out) all.

-- Every count entered: the stock before and the quantity counted.
CREATE TABLE Inventur (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Datum DATETIME NULL DEFAULT GETDATE(),
    ArtikelId BIGINT NOT NULL,
    LagerId BIGINT NOT NULL DEFAULT 0,
    Bestand REAL NULL,
    Gezaehlt REAL NULL
)
GO

-- The articles whose number or text contains @String with their stock (Lager) and an empty count
-- (Gezaehlt) to enter. @t and @nr are passed as 0.
CREATE PROCEDURE ArtikelInventureSuche
    @String NVARCHAR(255) = NULL,
    @t INT = 0,
    @nr BIGINT = 0,
    @lagerid BIGINT = NULL
AS
BEGIN
    SELECT Artikel.Id, ISNULL(Artikel.ArtikelId, '') AS ArtikelId, Artikel.Text, ISNULL(Artikel.Einheit, 'Stk') AS Einheit,
        (SELECT CAST(ISNULL(SUM(Menge), 0) AS REAL) FROM Lagerbewegung
         WHERE Lagerbewegung.ArtikelId = Artikel.Id AND (@lagerid IS NULL OR Lagerbewegung.LagerId = @lagerid)) AS Lager,
        CAST(NULL AS REAL) AS Gezaehlt
    FROM Artikel
    WHERE Artikel.ArtikelId LIKE '%' + ISNULL(@String, '') + '%' OR Artikel.Text LIKE '%' + ISNULL(@String, '') + '%'
    ORDER BY Artikel.Text
END
GO

-- Inventur "Speichern": the count @Menge of article @Id in store @lagerid is stored and the stock corrected to
-- it by a movement of the difference; returns the article's new stock there.
CREATE PROCEDURE ArtikelInventur
    @Id BIGINT,
    @Menge REAL,
    @lagerid BIGINT = 0
AS
BEGIN
    DECLARE @bestand REAL
    SELECT @bestand = ISNULL(SUM(Menge), 0) FROM Lagerbewegung WHERE ArtikelId = @Id AND LagerId = @lagerid
    INSERT INTO Inventur (ArtikelId, LagerId, Bestand, Gezaehlt) VALUES (@Id, @lagerid, @bestand, @Menge)
    INSERT INTO Lagerbewegung (ArtikelId, LagerId, Menge, Vorgang, VorgangId)
    VALUES (@Id, @lagerid, @Menge - @bestand, 'Inventur', SCOPE_IDENTITY())
    SELECT @Id AS Id, @Menge AS Lager
END
GO

-- Inventur_Liste: the stock of article @Id per store.
CREATE PROCEDURE ArtikelArtikellager
    @Id BIGINT
AS
BEGIN
    SELECT Lagerbewegung.LagerId, ISNULL(Bezeichnungen.Text, '') AS Lagerbezeichnung, SUM(Lagerbewegung.Menge) AS Lager
    FROM Lagerbewegung LEFT OUTER JOIN Bezeichnungen ON Bezeichnungen.Id = Lagerbewegung.LagerId
    WHERE Lagerbewegung.ArtikelId = @Id
    GROUP BY Lagerbewegung.LagerId, Bezeichnungen.Text
END
GO

-- Inventur_Liste: the movements of article @artikelIds (goods received, production, counts), newest first;
-- @dat/@dat2 bound the day as yyyymmdd (0 leaves a bound out). @vorgangsid/@vorgangsnr are passed as 0.
CREATE PROCEDURE Selectartikellagerhistorie
    @artikelIds BIGINT,
    @vorgangsid BIGINT = 0,
    @vorgangsnr BIGINT = 0,
    @dat BIGINT = 0,
    @dat2 BIGINT = 0,
    @Lagerid BIGINT = NULL
AS
BEGIN
    SELECT Id, Datum, Vorgang, VorgangId, LagerId, Menge
    FROM Lagerbewegung
    WHERE ArtikelId = @artikelIds AND (@Lagerid IS NULL OR LagerId = @Lagerid)
        AND (@dat = 0 OR YEAR(Datum) * 10000 + MONTH(Datum) * 100 + DAY(Datum) >= @dat)
        AND (@dat2 = 0 OR YEAR(Datum) * 10000 + MONTH(Datum) * 100 + DAY(Datum) <= @dat2)
    ORDER BY Datum DESC, Id DESC
END
GO
