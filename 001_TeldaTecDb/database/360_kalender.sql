-- The calendar's appointments (Schedule, opened by "VSLiveAgenda").
CREATE PROCEDURE scheduleoverview
AS
BEGIN
    SELECT Id, start, [End], subject, Location, Body, Kundenid, AuftragId, RechnungId, Sa FROM Schedule ORDER BY start
END
GO
