-- Orders (TabAuftraege, through DBAccess): the order list (AuftraegeListe) and the order editor (Auftrag).

-- Order list; @SQL is the WHERE fragment the caller builds (e.g. " Where Auftraege.id in (select auftragid
-- from AuftraegeDetails where ...)"). DBAccess hides SummeNetto, SummeBrutto and Sachbearbeiter.
CREATE PROCEDURE AuftraegeSelectOverview
    @SQL NVARCHAR(MAX) = NULL
AS
BEGIN
    DECLARE @stmt NVARCHAR(MAX)
    SET @stmt = 'SELECT Auftraege.Id, Auftraege.LastUpdate, Auftraege.KundenId, Auftraege.AuNummer AS Nummer, Auftraege.Datum, Kunden.Kundennummer,
        Auftraege.Name1, Auftraege.Vorname, Auftraege.Ort, AuftraegeStatus.Text AS Status, Auftraege.StatusId, Auftraege.DDatum,
        Sachbearbeiter.Name AS Sachbearbeiter, Summen.SummeNetto, Summen.SummeBrutto
    FROM Auftraege
        LEFT OUTER JOIN Kunden ON Kunden.Id = Auftraege.KundenId
        LEFT OUTER JOIN AuftraegeStatus ON AuftraegeStatus.Id = Auftraege.StatusId
        LEFT OUTER JOIN Sachbearbeiter ON Sachbearbeiter.Id = Auftraege.SachbearbeiterId
        LEFT OUTER JOIN (SELECT AuftragId, SUM(Summe) AS SummeNetto, SUM(Summe * (1 + ISNULL(MwStSatz, 0) / 100)) AS SummeBrutto
            FROM AuftraegeDetails GROUP BY AuftragId) AS Summen ON Summen.AuftragId = Auftraege.Id ' + ISNULL(@SQL, '')
    EXEC(@stmt)
END
GO

CREATE PROCEDURE AuftraegeSelectById
    @Id BIGINT
AS
BEGIN
    SELECT * FROM Auftraege WHERE Id = @Id
END
GO
