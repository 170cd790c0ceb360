-- The calendar's appointments (Schedule, opened by "VSLiveAgenda"); properties holds the Exchange item's Id.
CREATE PROCEDURE scheduleoverview
AS
BEGIN
    SELECT Id, LastUpdate, start, [End], subject, Location, Body, Kundenid, AuftragId, RechnungId, Sa, properties FROM Schedule ORDER BY start
END
GO
