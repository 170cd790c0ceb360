-- Time recording (Timeliste_2, opened by "Buchungen"): the booking kinds, the branches, the employees of a
-- month, the days of an employee's month and the bookings of a day. Times are shown as "H:MM" (the form's
-- minutenstring/stringminuten); a day's worked time is the sum of its bookings (bis - von - Pause) times Faktor.

CREATE PROCEDURE selectstatus
    @Id INT = 0
AS
BEGIN
    SELECT Id, LastUpdate, Bezeichnung, Faktor, ISNULL(SetStunden, 0) AS SetStunden, Kurz FROM Buchungsstatus WHERE @Id = 0 OR Id = @Id ORDER BY Id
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
-- and its target (gesamtmonatn: the days' soll "H:MM" summed), the leave left in the year of @datu in hours
-- (neuerurlaub: Urlaubsanspruch days of the model's average day, 8 hours without a model, plus corrections, less
-- the leave booked) and the time balance (ist less soll of every day, plus corrections) up to the end of the month
-- (istza) and before it (istzaalt), each "H:MM" ("-H:MM" below zero).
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
    -- The days of the month are made first for every employee with a working-time model, as Selectmonatneu does.
    DECLARE @person BIGINT
    SELECT @person = MIN(PersonId) FROM MitarbeiterModell WHERE ModellId IS NOT NULL
    WHILE @person IS NOT NULL AND @datu IS NOT NULL
    BEGIN
        EXEC Buchungstageanlegen @person, @datu, @datu2
        SELECT @person = MIN(PersonId) FROM MitarbeiterModell WHERE ModellId IS NOT NULL AND PersonId > @person
    END
    SELECT Id, personalnr, Name1, Vorname,
        CAST(Ist / 60 AS NVARCHAR(10)) + ':' + RIGHT('0' + CAST(Ist % 60 AS NVARCHAR(2)), 2) AS iststd,
        CAST(Soll / 60 AS NVARCHAR(10)) + ':' + RIGHT('0' + CAST(Soll % 60 AS NVARCHAR(2)), 2) AS gesamtmonatn,
        CASE WHEN Urlaub < 0 THEN '-' ELSE '' END + CAST(ABS(Urlaub) / 60 AS NVARCHAR(10)) + ':' + RIGHT('0' + CAST(ABS(Urlaub) % 60 AS NVARCHAR(2)), 2) AS neuerurlaub,
        CASE WHEN Za < 0 THEN '-' ELSE '' END + CAST(ABS(Za) / 60 AS NVARCHAR(10)) + ':' + RIGHT('0' + CAST(ABS(Za) % 60 AS NVARCHAR(2)), 2) AS istza,
        CASE WHEN ZaAlt < 0 THEN '-' ELSE '' END + CAST(ABS(ZaAlt) / 60 AS NVARCHAR(10)) + ':' + RIGHT('0' + CAST(ABS(ZaAlt) % 60 AS NVARCHAR(2)), 2) AS istzaalt
    FROM (SELECT Mitarbeiter.Id, Mitarbeiter.personalnr, Mitarbeiter.Name1, Mitarbeiter.Vorname, Mitarbeiter.FilialeId,
            ISNULL(Monat.Ist, 0) AS Ist, ISNULL(Monat.Soll, 0) AS Soll,
            CAST(ISNULL(Mitarbeiter.Urlaubsanspruch, 0) * ISNULL(Modell.Minuten, 480) AS INT) + ISNULL(Korrektur.Urlaub, 0) - ISNULL(Genommen.Minuten, 0) AS Urlaub,
            ISNULL(Konto.Neu, 0) + ISNULL(Korrektur.Neu, 0) AS Za, ISNULL(Konto.Alt, 0) + ISNULL(Korrektur.Alt, 0) AS ZaAlt
        FROM Mitarbeiter
            LEFT OUTER JOIN (SELECT PersonId, SUM(Ist) AS Ist, SUM(Soll) AS Soll FROM Buchungstage
                WHERE datum >= @datu AND datum < DATEADD(day, 1, @datu2) GROUP BY PersonId) AS Monat ON Monat.PersonId = Mitarbeiter.Id
            LEFT OUTER JOIN (SELECT PersonId, SUM(CASE WHEN datum < DATEADD(day, 1, @datu2) THEN Ist - Soll ELSE 0 END) AS Neu,
                    SUM(CASE WHEN datum < @datu THEN Ist - Soll ELSE 0 END) AS Alt
                FROM Buchungstage GROUP BY PersonId) AS Konto ON Konto.PersonId = Mitarbeiter.Id
            LEFT OUTER JOIN (SELECT Mitarbeiterid, SUM(CASE WHEN art = 3 AND datum < DATEADD(day, 1, @datu2) THEN ISNULL(ZA, 0) ELSE 0 END) AS Neu,
                    SUM(CASE WHEN art = 3 AND datum < @datu THEN ISNULL(ZA, 0) ELSE 0 END) AS Alt,
                    SUM(CASE WHEN art = 2 AND YEAR(datum) = YEAR(@datu) THEN ISNULL(urlaub, 0) ELSE 0 END) AS Urlaub
                FROM az GROUP BY Mitarbeiterid) AS Korrektur ON Korrektur.Mitarbeiterid = Mitarbeiter.Id
            LEFT OUTER JOIN (SELECT PersonId, AVG(Minuten) AS Minuten FROM MitarbeiterModellTage GROUP BY PersonId) AS Modell
                ON Modell.PersonId = Mitarbeiter.Id
            LEFT OUTER JOIN (SELECT Buchungen.PersonId, SUM(DATEDIFF(minute, BuchungsDetails.von, BuchungsDetails.bis) - ISNULL(BuchungsDetails.Pause, 0)) AS Minuten
                FROM Buchungen INNER JOIN BuchungsDetails ON BuchungsDetails.BuchungId = Buchungen.Id
                WHERE BuchungsDetails.statusId = 3 AND BuchungsDetails.bis IS NOT NULL AND YEAR(Buchungen.datum) = YEAR(@datu)
                GROUP BY Buchungen.PersonId) AS Genommen ON Genommen.PersonId = Mitarbeiter.Id
        WHERE ISNULL(Mitarbeiter.aktiv, 1) = 1) AS Person
    WHERE (@filialleid = 0 OR FilialeId = @filialleid)
        AND (@mitid = 0 OR Id = @mitid)
    ORDER BY Name1, Vorname
END
GO

-- The days of the employee @KundenId from @datu to @datu2 (those their working-time model works are made first),
-- with @art 1 ("Ansicht") only the days with bookings: weekday, calendar week, time worked (ist), breaks,
-- number of bookings, days of leave and sick leave (by the booking kind's name), open bookings not acknowledged
-- (Fehler) and the leave and sick days of the day's year (urz, krz).
CREATE PROCEDURE Selectmonatneu
    @KundenId BIGINT,
    @datu DATE,
    @datu2 DATE,
    @art INT = 0
AS
BEGIN
    EXEC Buchungstageanlegen @KundenId, @datu, @datu2
    SELECT Buchungen.Id, Buchungen.PersonId, Buchungen.datum, DATENAME(weekday, Buchungen.datum) AS Wochentag,
        DATEPART(iso_week, Buchungen.datum) AS KW, Buchungen.soll,
        CAST(ISNULL(Tag.Minuten, 0) / 60 AS NVARCHAR(10)) + ':' + RIGHT('0' + CAST(ISNULL(Tag.Minuten, 0) % 60 AS NVARCHAR(2)), 2) AS ist,
        CAST(ISNULL(Tag.Pause, 0) / 60 AS NVARCHAR(10)) + ':' + RIGHT('0' + CAST(ISNULL(Tag.Pause, 0) % 60 AS NVARCHAR(2)), 2) AS pause,
        ISNULL(Tag.Anzahl, 0) AS buchung, ISNULL(Tag.Urlaub, 0) AS urlaub, ISNULL(Tag.Krank, 0) AS krank,
        CASE WHEN EXISTS (SELECT Id FROM BuchungFehler WHERE BuchungFehler.Buchungid = Buchungen.Id AND BuchungFehler.status = 1)
            THEN 0 ELSE ISNULL(Tag.Offen, 0) END AS Fehler,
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
        AND (@art = 0 OR ISNULL(Tag.Anzahl, 0) > 0)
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
