-- Production order list (Fertigungsauftragsliste; DBAccess hides SummeNetto, SummeBrutto and Sachbearbeiter).
-- The search of Tools.GetSuchFilterSQLf names the table Fertigungsauftrag in the WHERE fragment @Sql.
CREATE PROCEDURE FertigungsauftragSelectOverview
    @Sql NVARCHAR(MAX) = NULL
AS
BEGIN
    DECLARE @stmt NVARCHAR(MAX)
    SET @stmt = 'SELECT Fertigungsauftrag.Id, Fertigungsauftrag.KundenId, Fertigungsauftrag.FNummer AS Nummer, Fertigungsauftrag.Datum,
        Kunden.Kundennummer, Fertigungsauftrag.Name1, Fertigungsauftrag.Vorname, Fertigungsauftrag.Ort, Fertigungsauftrag.StatusId,
        Fertigungsauftrag.AuftragId, Sachbearbeiter.Name AS Sachbearbeiter, Summen.SummeNetto, Summen.SummeBrutto
    FROM Fertigungsauftrag
        LEFT OUTER JOIN Kunden ON Kunden.Id = Fertigungsauftrag.KundenId
        LEFT OUTER JOIN Sachbearbeiter ON Sachbearbeiter.Id = Fertigungsauftrag.SachbearbeiterId
        LEFT OUTER JOIN (SELECT FertigungsauftragId, SUM(Summe) AS SummeNetto, SUM(Summe * (1 + ISNULL(MwStSatz, 0) / 100)) AS SummeBrutto
            FROM FertigungsauftragDetails GROUP BY FertigungsauftragId) AS Summen ON Summen.FertigungsauftragId = Fertigungsauftrag.Id ' + ISNULL(@Sql, '')
    EXEC(@stmt)
END
GO
