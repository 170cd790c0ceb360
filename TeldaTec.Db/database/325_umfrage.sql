-- Surveys of customers (UmfrageListe, navigation entry "Umfrage"): StatusId 1 open, 2 current.
CREATE TABLE Umfrage (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LastUpdate BIGINT NOT NULL DEFAULT 0,
    KundenId BIGINT NULL,
    Datum DATETIME NULL,
    Bezeichnung NVARCHAR(255) NULL,
    StatusId INT NULL,
    Text NVARCHAR(MAX) NULL
)
GO

-- The surveys with their customer; @SQL is the list's WHERE fragment (" Where (StatusId=1 OR StatusId=2) "), the
-- search of Tools.GetSuchFilterSQLu names the survey's columns Umfrage.<name> and the customer's Kunden.<name>.
CREATE PROCEDURE UmfrageSelectOverview
    @SQL NVARCHAR(MAX) = NULL
AS
BEGIN
    DECLARE @stmt NVARCHAR(MAX)
    SET @stmt = 'SELECT Umfrage.Id, Umfrage.Datum AS AuDatum, Umfrage.Bezeichnung AS AuBezeichnung, Umfrage.StatusId,
        Kunden.Kundennummer AS KKundennummer, Kunden.Name1 AS KName1, Kunden.Ort AS KOrt
    FROM Umfrage LEFT OUTER JOIN Kunden ON Kunden.Id = Umfrage.KundenId ' + ISNULL(@SQL, '') + ' ORDER BY Umfrage.Datum DESC'
    EXEC(@stmt)
END
GO
