-- Employee list (Mitarbeiterliste; the till reads Name, Farbe, Textfarbe, Textgros, sort, sorty, kassierpas
-- of " where Kassier = 1 "; sort/sorty place its button, the first cell without them) and the employee record (Mitarbeiter).
CREATE PROCEDURE MitarbeiterSelectOverview
    @SQL NVARCHAR(MAX) = NULL
AS
BEGIN
    DECLARE @stmt NVARCHAR(MAX)
    SET @stmt = 'SELECT Id, LastUpdate, personalnr, Name1, Vorname, LTRIM(ISNULL(Vorname, '''') + '' '' + ISNULL(Name1, '''')) AS Name,
        Strasse, Plz, Ort, Telefon1, Email1, Kassier, kassierpas, Farbe, Textfarbe, Textgros, ISNULL(sort, 0) AS sort, ISNULL(sorty, 0) AS sorty
    FROM Mitarbeiter ' + ISNULL(@SQL, '')
    EXEC(@stmt)
END
GO

CREATE PROCEDURE MitarbeiterSelectById
    @Id BIGINT
AS
BEGIN
    SELECT * FROM Mitarbeiter WHERE Id = @Id
END
GO
