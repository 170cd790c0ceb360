-- Productions (ProduktionsListe, Produktion): each entry of a produced quantity of an article raises its stock.
CREATE TABLE Produktion (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Datum DATETIME NULL DEFAULT GETDATE(),
    ArtikelId BIGINT NOT NULL,
    Menge REAL NULL,
    Lager NVARCHAR(100) NULL,
    Preis REAL NULL,
    Kg REAL NULL,
    Durchmesser REAL NULL,
    Frei NVARCHAR(100) NULL
)
GO

-- ProduktionsListe: the articles whose number or text contains @String, each with the values of its last
-- production (which Produktion offers again) and the quantity produced in all. @t is passed as 0.
CREATE PROCEDURE ArtikelProduktionSuche
    @String NVARCHAR(255) = NULL,
    @t INT = 0
AS
BEGIN
    SELECT Artikel.Id, ISNULL(Artikel.ArtikelId, '') AS ArtikelId, Artikel.Text, ISNULL(Artikel.Preis, 0) AS Preis,
        Letzte.Lager, Letzte.Kg, Letzte.Durchmesser, Letzte.Frei, Letzte.Datum,
        (SELECT ISNULL(SUM(Menge), 0) FROM Produktion WHERE Produktion.ArtikelId = Artikel.Id) AS Produziert
    FROM Artikel
        LEFT OUTER JOIN Produktion AS Letzte ON Letzte.Id = (SELECT MAX(Id) FROM Produktion WHERE Produktion.ArtikelId = Artikel.Id)
    WHERE Artikel.ArtikelId LIKE '%' + ISNULL(@String, '') + '%' OR Artikel.Text LIKE '%' + ISNULL(@String, '') + '%'
    ORDER BY Artikel.Text
END
GO

-- Produktion "Speichern": a production of @Menge of article @Id (called as text with the values in order;
-- @Art is passed as 0), its stock raised by @Menge.
CREATE PROCEDURE ProduktionsListeUpdate
    @Id BIGINT,
    @Art INT = 0,
    @Menge REAL = 0,
    @Lager NVARCHAR(100) = NULL,
    @Preis REAL = 0,
    @Kg REAL = 0,
    @Durchmesser REAL = 0,
    @Frei NVARCHAR(100) = NULL
AS
BEGIN
    INSERT INTO Produktion (ArtikelId, Menge, Lager, Preis, Kg, Durchmesser, Frei)
    VALUES (@Id, @Menge, @Lager, @Preis, @Kg, @Durchmesser, @Frei)
    INSERT INTO Lagerbewegung (ArtikelId, Menge, Vorgang, VorgangId)
    VALUES (@Id, @Menge, 'Produktion', SCOPE_IDENTITY())
END
GO
