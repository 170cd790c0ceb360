-- The reports of one kind (TabUser.ReportsSelect, for ReportAuswahl).
CREATE PROCEDURE ReportsSelect
    @Art INT
AS
BEGIN
    SELECT Id, Reportname, Art FROM Report WHERE Art = @Art ORDER BY Reportname
END
GO
