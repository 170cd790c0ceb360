-- What the program's start loads for the clerk it runs as (Settings.Sa, 1 on a new install;
-- Positionsdaten.Loadsachbearbeiter) and the file types a document upload accepts
-- (Positionsdaten.LoadFilter, read from the user database).

-- The clerk of a new install.
INSERT INTO Sachbearbeiter (Name) VALUES ('Sachbearbeiter')
GO

-- File types a document may have, with the leading dot, as FileInfo.Extension gives them.
CREATE TABLE Filter (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Filter NVARCHAR(20) NULL
)
GO

INSERT INTO Filter (Filter) VALUES ('.pdf')
INSERT INTO Filter (Filter) VALUES ('.doc')
INSERT INTO Filter (Filter) VALUES ('.docx')
INSERT INTO Filter (Filter) VALUES ('.xls')
INSERT INTO Filter (Filter) VALUES ('.xlsx')
INSERT INTO Filter (Filter) VALUES ('.txt')
INSERT INTO Filter (Filter) VALUES ('.jpg')
INSERT INTO Filter (Filter) VALUES ('.png')
GO

-- The clerk's row (TabSerie.SachSelectbyid): name, till and mail account.
CREATE PROCEDURE SachSelectbyid
    @id NVARCHAR(20)
AS
BEGIN
    SELECT * FROM Sachbearbeiter WHERE Id = @id
END
GO

-- The file types beginning with @Name (TabUser.SelectByNamefilter; the start passes "").
CREATE PROCEDURE BenutzerSelectByNamefilter
    @Name NVARCHAR(20)
AS
BEGIN
    SELECT Id, Filter FROM Filter WHERE Filter LIKE @Name + '%' ORDER BY Id
END
GO
