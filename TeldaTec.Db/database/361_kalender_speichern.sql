-- The calendar's appointments written by the calendar window (Schedule) through DBAccess.FibuUpdateTable(table,
-- "Schedule"), whose Insertvst/Updatevst/Deletevst send one parameter per column of scheduleoverview; and the
-- appointments of the Exchange calendar taken over by Excange.Excangeterminaktu (outlook).

CREATE PROCEDURE ScheduleInsert
    @LastUpdate BIGINT = NULL,
    @start DATETIME = NULL,
    @End DATETIME = NULL,
    @subject NVARCHAR(255) = NULL,
    @Location NVARCHAR(255) = NULL,
    @Body NVARCHAR(MAX) = NULL,
    @Kundenid BIGINT = NULL,
    @AuftragId BIGINT = NULL,
    @RechnungId BIGINT = NULL,
    @Sa BIGINT = NULL,
    @properties NVARCHAR(MAX) = NULL
AS
BEGIN
    INSERT INTO Schedule (LastUpdate, start, [End], subject, Location, Body, Kundenid, AuftragId, RechnungId, Sa, properties)
    VALUES (@LastUpdate, @start, @End, @subject, @Location, @Body, @Kundenid, @AuftragId, @RechnungId, @Sa, @properties)
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

-- Returns INT 1 when the row was changed (Updatevst sends no LastUpdateOld).
CREATE PROCEDURE ScheduleUpdate
    @Id BIGINT,
    @LastUpdate BIGINT = NULL,
    @start DATETIME = NULL,
    @End DATETIME = NULL,
    @subject NVARCHAR(255) = NULL,
    @Location NVARCHAR(255) = NULL,
    @Body NVARCHAR(MAX) = NULL,
    @Kundenid BIGINT = NULL,
    @AuftragId BIGINT = NULL,
    @RechnungId BIGINT = NULL,
    @Sa BIGINT = NULL,
    @properties NVARCHAR(MAX) = NULL
AS
BEGIN
    UPDATE Schedule SET LastUpdate = @LastUpdate, start = @start, [End] = @End, subject = @subject, Location = @Location,
        Body = @Body, Kundenid = @Kundenid, AuftragId = @AuftragId, RechnungId = @RechnungId, Sa = @Sa, properties = @properties
    WHERE Id = @Id
    IF @@ROWCOUNT = 1 SELECT CAST(1 AS INT) ELSE SELECT CAST(0 AS INT)
END
GO

-- Returns INT 0 when the row was deleted, -1 when Id and LastUpdate match no row.
CREATE PROCEDURE ScheduleDelete
    @Id BIGINT,
    @LastUpdate BIGINT
AS
BEGIN
    DELETE FROM Schedule WHERE Id = @Id AND LastUpdate = @LastUpdate
    IF @@ROWCOUNT = 0 SELECT CAST(-1 AS INT) ELSE SELECT CAST(0 AS INT)
END
GO

-- DBAccess.KalenderSelectByIdd: the appointments of customer @Id (0: all) from the day @d on ('' : all days)
-- whose subject, place or text hold @s; @art, the caller's kind of view, selects nothing here.
CREATE PROCEDURE Kalenderid
    @Id BIGINT = 0,
    @art INT = 0,
    @d NVARCHAR(20) = '',
    @s NVARCHAR(255) = ''
AS
BEGIN
    SELECT Id, LastUpdate, start, [End], subject, Location, Body, Kundenid, AuftragId, RechnungId, Sa, properties FROM Schedule
    WHERE (@Id = 0 OR Kundenid = @Id) AND (@d = '' OR start >= CONVERT(DATETIME, @d, 104))
        AND (@s = '' OR subject LIKE '%' + @s + '%' OR Location LIKE '%' + @s + '%' OR Body LIKE '%' + @s + '%')
    ORDER BY start
END
GO

-- An appointment of the Exchange calendar (its Id, subject, place, start, end, text): the one taken over before is
-- changed; one the calendar window made (same subject and start, no Exchange Id yet) gets its Id; else it is new.
CREATE PROCEDURE outlook
    @id NVARCHAR(255),
    @subject NVARCHAR(255),
    @location NVARCHAR(255),
    @start DATETIME,
    @end DATETIME,
    @body NVARCHAR(MAX)
AS
BEGIN
    IF EXISTS (SELECT 1 FROM Schedule WHERE properties = @id)
        UPDATE Schedule SET subject = @subject, Location = @location, start = @start, [End] = @end, Body = @body WHERE properties = @id
    ELSE IF EXISTS (SELECT 1 FROM Schedule WHERE properties IS NULL AND subject = @subject AND start = @start)
        UPDATE Schedule SET properties = @id, Location = @location, [End] = @end, Body = @body
        WHERE properties IS NULL AND subject = @subject AND start = @start
    ELSE
        INSERT INTO Schedule (LastUpdate, start, [End], subject, Location, Body, properties)
        VALUES (0, @start, @end, @subject, @location, @body, @id)
END
GO
