-- The employee's leave and time accounts (Mitarbeiter tabs "Urlaubsgrafik", "Urlaubsverwaltung", "ZA-Verwaltung";
-- the time sheet's corrections AZ_Auszahlung and its print F9 with the month's closing) and the leave planner
-- (Urlaubsplan). Times are minutes; a leave day counts as the model's average day (8 hours without a model).

-- The leave chart of the employee @Id from @datum1 to @datum2: one column a day headed by its date (the chart books
-- the marked days by it), the first row the weekdays (Mo .. So), the second the codes (Kurz) of the day's bookings.
CREATE PROCEDURE urlaubgrafik
    @Id BIGINT,
    @datum1 DATE,
    @datum2 DATE,
    @art INT = 0
AS
BEGIN
    DECLARE @tage NVARCHAR(MAX), @kurz NVARCHAR(MAX), @tag DATETIME, @spalte NVARCHAR(20), @code NVARCHAR(5)
    SET @tage = 'SELECT N''Tag'' AS Mitarbeiter'
    SELECT @kurz = 'SELECT N''' + REPLACE(LTRIM(ISNULL(Vorname, '') + ' ' + ISNULL(Name1, '')), '''', '''''') + '''' FROM Mitarbeiter WHERE Id = @Id
    SET @kurz = ISNULL(@kurz, 'SELECT N''''')
    SET @tag = @datum1
    WHILE @tag <= @datum2
    BEGIN
        SET @spalte = CONVERT(CHAR(10), @tag, 104)
        SET @code = NULL
        SELECT @code = MAX(Buchungsstatus.Kurz) FROM Buchungen
            INNER JOIN BuchungsDetails ON BuchungsDetails.BuchungId = Buchungen.Id
            INNER JOIN Buchungsstatus ON Buchungsstatus.Id = BuchungsDetails.statusId
        WHERE Buchungen.PersonId = @Id AND Buchungen.datum = @tag
        SET @tage = @tage + ', N''' + SUBSTRING('MoDiMiDoFrSaSo', (DATEDIFF(day, '19000101', @tag) % 7) * 2 + 1, 2) + ''' AS [' + @spalte + ']'
        SET @kurz = @kurz + ', N''' + ISNULL(@code, '') + ''''
        SET @tag = DATEADD(day, 1, @tag)
    END
    EXEC(@tage + ' UNION ALL ' + @kurz)
END
GO

-- The leave of the employee @Id: the entitlement of the current year (urlaubtag), each leave day booked
-- (verbrauchttag 1) and each correction of the leave (urlaubtag in days), by date.
CREATE PROCEDURE urlaubstatistik
    @Id BIGINT
AS
BEGIN
    DECLARE @tag REAL
    SELECT @tag = AVG(Minuten) FROM MitarbeiterModellTage WHERE PersonId = @Id
    SET @tag = ISNULL(@tag, 480)
    SELECT CAST(CAST(YEAR(GETDATE()) AS NVARCHAR(4)) + '0101' AS DATETIME) AS datum, N'Anspruch' AS text,
        CAST(ISNULL(Urlaubsanspruch, 0) AS REAL) AS urlaubtag, CAST(0 AS REAL) AS verbrauchttag
    FROM Mitarbeiter WHERE Id = @Id
    UNION ALL
    SELECT Buchungen.datum, Buchungsstatus.Bezeichnung, CAST(0 AS REAL), CAST(1 AS REAL)
    FROM Buchungen INNER JOIN BuchungsDetails ON BuchungsDetails.BuchungId = Buchungen.Id
        INNER JOIN Buchungsstatus ON Buchungsstatus.Id = BuchungsDetails.statusId
    WHERE Buchungen.PersonId = @Id AND BuchungsDetails.statusId = 3
    UNION ALL
    SELECT datum, ISNULL(text, N'Korrektur'), CAST(ISNULL(urlaub, 0) / @tag AS REAL), CAST(0 AS REAL)
    FROM az WHERE Mitarbeiterid = @Id AND art = 2
    ORDER BY datum
END
GO

-- The time accounts of the employee @Id: each month closed (art 1, its balance) and each correction (art 3), in
-- minutes (ZA; zami the same as a number).
CREATE PROCEDURE AzSelectById
    @Id BIGINT
AS
BEGIN
    SELECT Id, datum, art, ISNULL(ZA, 0) AS ZA, CAST(ISNULL(ZA, 0) AS REAL) AS zami, text
    FROM az WHERE Mitarbeiterid = @Id AND (art = 1 OR art = 3) ORDER BY datum
END
GO

-- The account of the employee @Id on @datum as "H:MM" (DBAccess.mitarbeitna, shown by AZ_Auszahlung): @art 1 the
-- leave left in that year, else the time balance.
CREATE PROCEDURE Mitarbeiteraz
    @Id BIGINT,
    @art INT,
    @datum DATETIME
AS
BEGIN
    DECLARE @minuten INT, @tag INT
    IF @art = 1
    BEGIN
        SELECT @tag = AVG(Minuten) FROM MitarbeiterModellTage WHERE PersonId = @Id
        SELECT @minuten = CAST(ISNULL(Urlaubsanspruch, 0) * ISNULL(@tag, 480) AS INT) FROM Mitarbeiter WHERE Id = @Id
        SET @minuten = ISNULL(@minuten, 0)
            + ISNULL((SELECT SUM(urlaub) FROM az WHERE Mitarbeiterid = @Id AND art = 2 AND YEAR(datum) = YEAR(@datum)), 0)
            - ISNULL((SELECT SUM(DATEDIFF(minute, BuchungsDetails.von, BuchungsDetails.bis) - ISNULL(BuchungsDetails.Pause, 0))
                FROM Buchungen INNER JOIN BuchungsDetails ON BuchungsDetails.BuchungId = Buchungen.Id
                WHERE Buchungen.PersonId = @Id AND BuchungsDetails.statusId = 3 AND BuchungsDetails.bis IS NOT NULL
                    AND YEAR(Buchungen.datum) = YEAR(@datum)), 0)
    END
    ELSE
        SET @minuten = ISNULL((SELECT SUM(Ist - Soll) FROM Buchungstage WHERE PersonId = @Id AND datum < DATEADD(day, 1, @datum)), 0)
            + ISNULL((SELECT SUM(ZA) FROM az WHERE Mitarbeiterid = @Id AND art = 3 AND datum < DATEADD(day, 1, @datum)), 0)
    SELECT CASE WHEN @minuten < 0 THEN '-' ELSE '' END + CAST(ABS(@minuten) / 60 AS NVARCHAR(10)) + ':'
        + RIGHT('0' + CAST(ABS(@minuten) % 60 AS NVARCHAR(2)), 2)
END
GO

-- A correction of AZ_Auszahlung (DBAccess.timeUpdateTable "az").
CREATE PROCEDURE azInsert
    @LastUpdate BIGINT = 0, @Mitarbeiterid BIGINT = NULL, @art INT = NULL, @datum DATETIME = NULL, @ZA INT = NULL,
    @urlaub INT = NULL, @text NVARCHAR(255) = NULL
AS
BEGIN
    INSERT INTO az (LastUpdate, Mitarbeiterid, art, datum, sperre, ZA, urlaub, text)
    VALUES (@LastUpdate, @Mitarbeiterid, @art, @datum, 0, @ZA, @urlaub, @text)
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

-- Before the month @Monat of @Jahr of the employee @KundenId is printed: INT 0 when the month before was closed by a
-- print but is not locked yet (the time sheet then offers to lock it), else 1.
CREATE PROCEDURE Timeprufensperre
    @KundenId BIGINT,
    @Jahr NVARCHAR(10),
    @Monat NVARCHAR(10)
AS
BEGIN
    DECLARE @vor DATETIME
    SET @vor = DATEADD(month, -1, CAST(@Jahr + RIGHT('0' + @Monat, 2) + '01' AS DATETIME))
    IF EXISTS (SELECT Id FROM az WHERE Mitarbeiterid = @KundenId AND art = 1 AND ISNULL(sperre, 0) = 0
            AND YEAR(datum) = YEAR(@vor) AND MONTH(datum) = MONTH(@vor))
        SELECT CAST(0 AS INT)
    ELSE
        SELECT CAST(1 AS INT)
END
GO

-- Closes the month @monat of @jahr of the employee @person when it is printed (text batch "monatab p,j,m,2"): its
-- balance (ist less soll) kept as art 1 of az; a locked month stays as it is.
CREATE PROCEDURE monatab
    @person BIGINT,
    @jahr INT,
    @monat INT,
    @art INT = 2
AS
BEGIN
    DECLARE @erster DATETIME, @minuten INT
    SET @erster = CAST(CAST(@jahr AS NVARCHAR(4)) + RIGHT('0' + CAST(@monat AS NVARCHAR(2)), 2) + '01' AS DATETIME)
    SELECT @minuten = ISNULL(SUM(Ist - Soll), 0) FROM Buchungstage
    WHERE PersonId = @person AND datum >= @erster AND datum < DATEADD(month, 1, @erster)
    IF EXISTS (SELECT Id FROM az WHERE Mitarbeiterid = @person AND art = 1 AND datum = @erster)
        UPDATE az SET ZA = @minuten WHERE Mitarbeiterid = @person AND art = 1 AND datum = @erster AND ISNULL(sperre, 0) = 0
    ELSE
        INSERT INTO az (LastUpdate, Mitarbeiterid, art, datum, sperre, ZA) VALUES (0, @person, 1, @erster, 0, @minuten)
END
GO

-- The time sheet's print ("Stundenblatt", DBAccess.TimeSelectPrintById, report ReportTime): each booking of the
-- employee @KundenId from @datu to @datu2 with its day, in this column order.
CREATE PROCEDURE MitarbeiterprinttagStd
    @KundenId BIGINT,
    @datu DATETIME,
    @datu2 DATETIME
AS
BEGIN
    SELECT Buchungen.PersonId, Mitarbeiter.personalnr, Mitarbeiter.Name1, Mitarbeiter.Vorname, Buchungen.datum,
        DATENAME(weekday, Buchungen.datum) AS Wochentag, ISNULL(CONVERT(CHAR(5), BuchungsDetails.von, 108), '') AS von,
        ISNULL(CONVERT(CHAR(5), BuchungsDetails.bis, 108), '') AS bis, ISNULL(BuchungsDetails.Pause, 0) AS Pause,
        ISNULL(BuchungsDetails.Faktor, 1) AS Faktor, ISNULL(Buchungsstatus.Bezeichnung, '') AS Status, Buchungen.soll,
        CAST(CASE WHEN BuchungsDetails.bis IS NULL THEN 0
            ELSE (DATEDIFF(minute, BuchungsDetails.von, BuchungsDetails.bis) - ISNULL(BuchungsDetails.Pause, 0)) * ISNULL(BuchungsDetails.Faktor, 1) / 60.0 END AS REAL) AS ArbeitszeitMitFakt
    FROM Buchungen INNER JOIN Mitarbeiter ON Mitarbeiter.Id = Buchungen.PersonId
        LEFT OUTER JOIN BuchungsDetails ON BuchungsDetails.BuchungId = Buchungen.Id
        LEFT OUTER JOIN Buchungsstatus ON Buchungsstatus.Id = BuchungsDetails.statusId
    WHERE Buchungen.PersonId = @KundenId AND Buchungen.datum >= @datu AND Buchungen.datum < DATEADD(day, 1, @datu2)
    ORDER BY Buchungen.datum, BuchungsDetails.von
END
GO

-- The leave planner (Urlaubsplan): the active employees of the branch @filialleid (0: all) with one column a day of
-- the month @monat of @jahr holding the code (Kurz) of that day's bookings.
CREATE PROCEDURE Selectperson
    @monat INT,
    @jahr INT,
    @filialleid INT = 0,
    @firmaid INT = 0
AS
BEGIN
    DECLARE @sql NVARCHAR(MAX), @t INT
    SET @sql = N'SELECT LTRIM(ISNULL(Mitarbeiter.Vorname, '''') + '' '' + ISNULL(Mitarbeiter.Name1, '''')) AS Mitarbeiter'
    SET @t = 1
    WHILE @t <= DAY(DATEADD(day, -1, DATEADD(month, 1, CAST(CAST(@jahr AS NVARCHAR(4)) + RIGHT('0' + CAST(@monat AS NVARCHAR(2)), 2) + '01' AS DATETIME))))
    BEGIN
        SET @sql = @sql + N', ISNULL(MAX(CASE WHEN DAY(Buchungen.datum) = ' + CAST(@t AS NVARCHAR(2)) + N' THEN Buchungsstatus.Kurz END), '''') AS ['
            + CAST(@t AS NVARCHAR(2)) + N']'
        SET @t = @t + 1
    END
    SET @sql = @sql + N' FROM Mitarbeiter
        LEFT OUTER JOIN Buchungen ON Buchungen.PersonId = Mitarbeiter.Id AND YEAR(Buchungen.datum) = @jahr AND MONTH(Buchungen.datum) = @monat
        LEFT OUTER JOIN BuchungsDetails ON BuchungsDetails.BuchungId = Buchungen.Id
        LEFT OUTER JOIN Buchungsstatus ON Buchungsstatus.Id = BuchungsDetails.statusId
    WHERE ISNULL(Mitarbeiter.aktiv, 1) = 1 AND (@filialleid = 0 OR Mitarbeiter.FilialeId = @filialleid)
    GROUP BY Mitarbeiter.Id, Mitarbeiter.Vorname, Mitarbeiter.Name1 ORDER BY Mitarbeiter.Name1, Mitarbeiter.Vorname'
    EXEC sp_executesql @sql, N'@monat INT, @jahr INT, @filialleid INT', @monat, @jahr, @filialleid
END
GO

-- The employees of the planner's branch @filialleid (0: all) with their branch, model and leave entitlement.
CREATE PROCEDURE Selectpersonover
    @firmaid INT = 0,
    @filialleid INT = 0
AS
BEGIN
    SELECT Mitarbeiter.Id, Mitarbeiter.Name1, Mitarbeiter.Vorname, Filialen.Name AS Filiale, Arbeitszeitmodell.Bezeichnung AS Arbeitszeitmodell,
        Mitarbeiter.Urlaubsanspruch
    FROM Mitarbeiter LEFT OUTER JOIN Filialen ON Filialen.Id = Mitarbeiter.FilialeId
        LEFT OUTER JOIN MitarbeiterModell ON MitarbeiterModell.PersonId = Mitarbeiter.Id
        LEFT OUTER JOIN Arbeitszeitmodell ON Arbeitszeitmodell.Id = MitarbeiterModell.ModellId
    WHERE ISNULL(Mitarbeiter.aktiv, 1) = 1 AND (@filialleid = 0 OR Mitarbeiter.FilialeId = @filialleid)
    ORDER BY Mitarbeiter.Name1, Mitarbeiter.Vorname
END
GO
