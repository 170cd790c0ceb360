-- Time recording (Timeliste_2, opened by "Buchungen"): the booking kinds, the branches, the employees of a
-- month, the days of an employee's month and the bookings of a day. Times are shown as "H:MM" (the form's
-- minutenstring/stringminuten); a day's worked time is the sum of its bookings (bis - von - Pause) times Faktor.

CREATE PROCEDURE selectstatus
    @Id INT = 0
AS
BEGIN
    SELECT Id, Bezeichnung, Faktor, ISNULL(SetStunden, 0) AS SetStunden FROM Buchungsstatus WHERE @Id = 0 OR Id = @Id ORDER BY Id
END
GO

CREATE PROCEDURE Filiale
    @firmaid INT = 0
AS
BEGIN
    SELECT Id, Name FROM Filialen WHERE @firmaid = 0 OR firmaid = @firmaid ORDER BY Name
END
GO

-- Active employees of the branch (@filialleid 0: all; @mitid > 0: that one) with the time worked in the month
-- and its target (gesamtmonatn: the days' soll "H:MM" summed).
CREATE PROCEDURE Selectpersonneu
    @monat INT = 0,
    @jahr INT = 0,
    @filialleid INT = 0,
    @firmaid INT = 0,
    @datu DATE = NULL,
    @datu2 DATE = NULL,
    @mitid INT = 0
AS
BEGIN
    SELECT Mitarbeiter.Id, Mitarbeiter.personalnr, Mitarbeiter.Name1, Mitarbeiter.Vorname,
        CAST(ISNULL(Zeit.Minuten, 0) / 60 AS NVARCHAR(10)) + ':' + RIGHT('0' + CAST(ISNULL(Zeit.Minuten, 0) % 60 AS NVARCHAR(2)), 2) AS iststd,
        CAST(ISNULL(Soll.Minuten, 0) / 60 AS NVARCHAR(10)) + ':' + RIGHT('0' + CAST(ISNULL(Soll.Minuten, 0) % 60 AS NVARCHAR(2)), 2) AS gesamtmonatn
    FROM Mitarbeiter
        LEFT OUTER JOIN (SELECT Buchungen.PersonId,
                CAST(SUM((DATEDIFF(minute, BuchungsDetails.von, BuchungsDetails.bis) - ISNULL(BuchungsDetails.Pause, 0)) * ISNULL(BuchungsDetails.Faktor, 1)) AS INT) AS Minuten
            FROM Buchungen INNER JOIN BuchungsDetails ON BuchungsDetails.BuchungId = Buchungen.Id
            WHERE Buchungen.datum >= @datu AND Buchungen.datum < DATEADD(day, 1, @datu2) AND BuchungsDetails.bis IS NOT NULL
            GROUP BY Buchungen.PersonId) AS Zeit ON Zeit.PersonId = Mitarbeiter.Id
        LEFT OUTER JOIN (SELECT PersonId, SUM(CAST(LEFT(soll, CHARINDEX(':', soll) - 1) AS INT) * 60
                + CAST(SUBSTRING(soll, CHARINDEX(':', soll) + 1, 2) AS INT)) AS Minuten
            FROM Buchungen
            WHERE datum >= @datu AND datum < DATEADD(day, 1, @datu2) AND CHARINDEX(':', ISNULL(soll, '')) > 1
            GROUP BY PersonId) AS Soll ON Soll.PersonId = Mitarbeiter.Id
    WHERE ISNULL(Mitarbeiter.aktiv, 1) = 1
        AND (@filialleid = 0 OR Mitarbeiter.FilialeId = @filialleid)
        AND (@mitid = 0 OR Mitarbeiter.Id = @mitid)
    ORDER BY Mitarbeiter.Name1, Mitarbeiter.Vorname
END
GO

-- The days of the employee @KundenId from @datu to @datu2: weekday, calendar week, time worked (ist), breaks,
-- number of bookings, days of leave and sick leave (by the booking kind's name), open bookings (Fehler) and
-- the leave and sick days of the day's year (urz, krz).
CREATE PROCEDURE Selectmonatneu
    @KundenId BIGINT,
    @datu DATE,
    @datu2 DATE,
    @art INT = 0
AS
BEGIN
    SELECT Buchungen.Id, Buchungen.PersonId, Buchungen.datum, DATENAME(weekday, Buchungen.datum) AS Wochentag,
        DATEPART(iso_week, Buchungen.datum) AS KW, Buchungen.soll,
        CAST(ISNULL(Tag.Minuten, 0) / 60 AS NVARCHAR(10)) + ':' + RIGHT('0' + CAST(ISNULL(Tag.Minuten, 0) % 60 AS NVARCHAR(2)), 2) AS ist,
        CAST(ISNULL(Tag.Pause, 0) / 60 AS NVARCHAR(10)) + ':' + RIGHT('0' + CAST(ISNULL(Tag.Pause, 0) % 60 AS NVARCHAR(2)), 2) AS pause,
        ISNULL(Tag.Anzahl, 0) AS buchung, ISNULL(Tag.Urlaub, 0) AS urlaub, ISNULL(Tag.Krank, 0) AS krank,
        ISNULL(Tag.Offen, 0) AS Fehler,
        (SELECT COUNT(*) FROM Buchungen AS Jahr INNER JOIN BuchungsDetails ON BuchungsDetails.BuchungId = Jahr.Id
            INNER JOIN Buchungsstatus ON Buchungsstatus.Id = BuchungsDetails.statusId
            WHERE Jahr.PersonId = Buchungen.PersonId AND YEAR(Jahr.datum) = YEAR(Buchungen.datum) AND Buchungsstatus.Bezeichnung = 'Urlaub') AS urz,
        (SELECT COUNT(*) FROM Buchungen AS Jahr INNER JOIN BuchungsDetails ON BuchungsDetails.BuchungId = Jahr.Id
            INNER JOIN Buchungsstatus ON Buchungsstatus.Id = BuchungsDetails.statusId
            WHERE Jahr.PersonId = Buchungen.PersonId AND YEAR(Jahr.datum) = YEAR(Buchungen.datum) AND Buchungsstatus.Bezeichnung = 'Krank') AS krz
    FROM Buchungen
        LEFT OUTER JOIN (SELECT BuchungsDetails.BuchungId,
                CAST(SUM(CASE WHEN BuchungsDetails.bis IS NULL THEN 0
                    ELSE (DATEDIFF(minute, BuchungsDetails.von, BuchungsDetails.bis) - ISNULL(BuchungsDetails.Pause, 0)) * ISNULL(BuchungsDetails.Faktor, 1) END) AS INT) AS Minuten,
                SUM(ISNULL(BuchungsDetails.Pause, 0)) AS Pause, COUNT(*) AS Anzahl,
                SUM(CASE WHEN Buchungsstatus.Bezeichnung = 'Urlaub' THEN 1 ELSE 0 END) AS Urlaub,
                SUM(CASE WHEN Buchungsstatus.Bezeichnung = 'Krank' THEN 1 ELSE 0 END) AS Krank,
                SUM(CASE WHEN BuchungsDetails.bis IS NULL THEN 1 ELSE 0 END) AS Offen
            FROM BuchungsDetails LEFT OUTER JOIN Buchungsstatus ON Buchungsstatus.Id = BuchungsDetails.statusId
            GROUP BY BuchungsDetails.BuchungId) AS Tag ON Tag.BuchungId = Buchungen.Id
    WHERE Buchungen.PersonId = @KundenId AND Buchungen.datum >= @datu AND Buchungen.datum < DATEADD(day, 1, @datu2)
    ORDER BY Buchungen.datum
END
GO

-- The bookings of the day @Id, with their times as "HH:MM" (Zeitvon, Zeitbis) as the day grid edits them
-- ("00:00": not yet ended).
CREATE PROCEDURE Selecttag
    @Id BIGINT = NULL,
    @KundenId BIGINT = NULL,
    @datu DATE = NULL
AS
BEGIN
    SELECT BuchungsDetails.Id, BuchungsDetails.LastUpdate, BuchungsDetails.BuchungId, BuchungsDetails.von, BuchungsDetails.bis,
        BuchungsDetails.Pause, BuchungsDetails.Faktor, BuchungsDetails.statusId,
        ISNULL(CONVERT(CHAR(5), BuchungsDetails.von, 108), '00:00') AS Zeitvon, ISNULL(CONVERT(CHAR(5), BuchungsDetails.bis, 108), '00:00') AS Zeitbis
    FROM BuchungsDetails INNER JOIN Buchungen ON Buchungen.Id = BuchungsDetails.BuchungId
    WHERE (@Id IS NOT NULL AND Buchungen.Id = @Id)
        OR (@Id IS NULL AND Buchungen.PersonId = @KundenId AND Buchungen.datum >= @datu AND Buchungen.datum < DATEADD(day, 1, @datu))
    ORDER BY BuchungsDetails.von
END
GO
