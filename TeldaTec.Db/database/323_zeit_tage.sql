-- The days of the time sheet (Timeliste_2, "Buchungen"): the days of a month made from the employee's
-- working-time model, the model's hours for whole-day absences, inserting, clearing and deleting bookings, the
-- acknowledged errors of a day, the target time of a day halved or given anew, and the time clocks' entries.

-- The worked and the target minutes of each day.
CREATE VIEW Buchungstage AS
SELECT Buchungen.Id, Buchungen.PersonId, Buchungen.datum,
    CAST(ISNULL((SELECT SUM((DATEDIFF(minute, BuchungsDetails.von, BuchungsDetails.bis) - ISNULL(BuchungsDetails.Pause, 0)) * ISNULL(BuchungsDetails.Faktor, 1))
        FROM BuchungsDetails WHERE BuchungsDetails.BuchungId = Buchungen.Id AND BuchungsDetails.bis IS NOT NULL), 0) AS INT) AS Ist,
    CASE WHEN CHARINDEX(':', ISNULL(Buchungen.soll, '')) > 1
        THEN CAST(LEFT(Buchungen.soll, CHARINDEX(':', Buchungen.soll) - 1) AS INT) * 60 + CAST(SUBSTRING(Buchungen.soll, CHARINDEX(':', Buchungen.soll) + 1, 2) AS INT)
        ELSE 0 END AS Soll
FROM Buchungen
GO

-- The hours of the model on each day of each employee (Tag 1 Monday .. 7 Sunday; 1900-01-01 was a Monday).
CREATE VIEW MitarbeiterModellTage AS
SELECT MitarbeiterModell.PersonId, ArbeitszeitmodellTage.Tag, ArbeitszeitmodellTage.Minuten,
    CAST(LEFT(ArbeitszeitmodellTage.arbeitsbeginn, CHARINDEX(':', ArbeitszeitmodellTage.arbeitsbeginn) - 1) AS INT) * 60
        + CAST(SUBSTRING(ArbeitszeitmodellTage.arbeitsbeginn, CHARINDEX(':', ArbeitszeitmodellTage.arbeitsbeginn) + 1, 2) AS INT) AS Beginn,
    ISNULL(ArbeitszeitmodellDetails.Pause, 0) AS Pause
FROM MitarbeiterModell
    INNER JOIN ArbeitszeitmodellTage ON ArbeitszeitmodellTage.ModellId = MitarbeiterModell.ModellId
    INNER JOIN ArbeitszeitmodellDetails ON ArbeitszeitmodellDetails.ModellId = ArbeitszeitmodellTage.ModellId AND ArbeitszeitmodellDetails.Tag = ArbeitszeitmodellTage.Tag
GO

-- Days the time sheet has acknowledged as right despite an open booking (status) or a break (pause).
CREATE TABLE BuchungFehler (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Buchungid BIGINT NULL,
    pause BIT NULL,
    status BIT NULL
)
GO

-- The time clocks (EinstellungZeit "Geräte", read there through BaseSelect), the employees each is linked to (Mitarbeiter, tab "Zeiterfassung")
-- and the entries they send (Terminal dialog, Google Maps of the time sheet).
CREATE TABLE Geraet (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LastUpdate BIGINT NOT NULL DEFAULT 0,
    Bezeichnung NVARCHAR(100) NULL,
    Seriennummer NVARCHAR(100) NULL,
    Standort NVARCHAR(100) NULL
)
GO

CREATE TABLE Geraetezuordnung (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LastUpdate BIGINT NOT NULL DEFAULT 0,
    GeraetId BIGINT NULL,
    MitarbeiterId BIGINT NULL
)
GO

CREATE TABLE Terminalbuchung (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    GeraetId BIGINT NULL,
    PersonId BIGINT NULL,
    zeit DATETIME NULL,
    art NVARCHAR(20) NULL,
    lat NVARCHAR(20) NULL,
    lng NVARCHAR(20) NULL
)
GO

-- The days @datu to @datu2 of the employee @KundenId that their model works and that are not there yet, with the
-- model's target time; a holiday among them is booked as Feiertag (2) with the model's hours.
CREATE PROCEDURE Buchungstageanlegen
    @KundenId BIGINT,
    @datu DATE,
    @datu2 DATE
AS
BEGIN
    DECLARE @tag DATETIME, @bis DATETIME, @minuten INT, @beginn INT, @pause INT, @id BIGINT
    SET @tag = @datu
    SET @bis = @datu2
    WHILE @tag <= @bis
    BEGIN
        SET @minuten = NULL
        SELECT @minuten = Minuten, @beginn = Beginn, @pause = Pause FROM MitarbeiterModellTage
        WHERE PersonId = @KundenId AND Tag = DATEDIFF(day, '19000101', @tag) % 7 + 1
        IF @minuten IS NOT NULL AND NOT EXISTS (SELECT Id FROM Buchungen WHERE PersonId = @KundenId AND datum = @tag)
        BEGIN
            INSERT INTO Buchungen (LastUpdate, PersonId, datum, soll)
            VALUES (0, @KundenId, @tag, CAST(@minuten / 60 AS NVARCHAR(10)) + ':' + RIGHT('0' + CAST(@minuten % 60 AS NVARCHAR(2)), 2))
            SET @id = CAST(SCOPE_IDENTITY() AS BIGINT)
            IF EXISTS (SELECT Id FROM Feiertage WHERE datum = @tag)
                INSERT INTO BuchungsDetails (LastUpdate, BuchungId, von, bis, Pause, Faktor, statusId)
                VALUES (0, @id, DATEADD(minute, @beginn, @tag), DATEADD(minute, @beginn + @minuten + @pause, @tag), @pause, 1, 2)
        END
        SET @tag = DATEADD(day, 1, @tag)
    END
END
GO

-- The model's hours of the day of the booking day @BuchungsId (calcField fills a whole-day absence with them):
-- arbeitsbeginn/arbeitsende as "HH:mm:ss", d1/d2 the same as "HH:mm" ("00:00:00" and "00:00" without a model).
CREATE PROCEDURE Selecttimeurlaub
    @BuchungsId BIGINT
AS
BEGIN
    SELECT ISNULL(ArbeitszeitmodellDetails.arbeitsbeginn + ':00', '00:00:00') AS arbeitsbeginn,
        ISNULL(ArbeitszeitmodellDetails.arbeitsende + ':00', '00:00:00') AS arbeitsende,
        ISNULL(ArbeitszeitmodellDetails.arbeitsbeginn, '00:00') AS d1, ISNULL(ArbeitszeitmodellDetails.arbeitsende, '00:00') AS d2
    FROM Buchungen
        LEFT OUTER JOIN MitarbeiterModell ON MitarbeiterModell.PersonId = Buchungen.PersonId
        LEFT OUTER JOIN ArbeitszeitmodellDetails ON ArbeitszeitmodellDetails.ModellId = MitarbeiterModell.ModellId
            AND ArbeitszeitmodellDetails.Tag = DATEDIFF(day, '19000101', Buchungen.datum) % 7 + 1
    WHERE Buchungen.Id = @BuchungsId
END
GO

-- The booking menu of the time sheet on the booking @Id (DBAccess.timeprüf): @art 1 inserts a line after it (from
-- its end), 2 clears its start (@col 5) or end (@col 6, the booking is open again), 4 deletes it; the booking's Id.
CREATE PROCEDURE Buchungstageinfügen3
    @Id BIGINT,
    @col INT = 0,
    @art INT = 0
AS
BEGIN
    DECLARE @neu BIGINT
    SET @neu = @Id
    IF @art = 1
    BEGIN
        INSERT INTO BuchungsDetails (LastUpdate, BuchungId, von, bis, Pause, Faktor, statusId)
        SELECT 0, BuchungId, ISNULL(bis, von), NULL, 0, 1, 1 FROM BuchungsDetails WHERE Id = @Id
        SET @neu = CAST(SCOPE_IDENTITY() AS BIGINT)
    END
    IF @art = 2 AND @col = 5
        UPDATE BuchungsDetails SET von = CAST(CONVERT(CHAR(8), von, 112) AS DATETIME) WHERE Id = @Id
    IF @art = 2 AND @col = 6
        UPDATE BuchungsDetails SET bis = NULL WHERE Id = @Id
    IF @art = 4
        DELETE FROM BuchungsDetails WHERE Id = @Id
    SELECT CAST(@neu AS BIGINT)
END
GO

-- The target time of the day @tagid: @art 1 halves it, 2 gives it anew from the employee's model.
CREATE PROCEDURE Arbeitszeitmodelhalb
    @tagid BIGINT,
    @art INT
AS
BEGIN
    DECLARE @minuten INT
    IF @art = 1
        SELECT @minuten = Soll / 2 FROM Buchungstage WHERE Id = @tagid
    IF @art = 2
        SELECT @minuten = MitarbeiterModellTage.Minuten FROM Buchungen
            INNER JOIN MitarbeiterModellTage ON MitarbeiterModellTage.PersonId = Buchungen.PersonId
                AND MitarbeiterModellTage.Tag = DATEDIFF(day, '19000101', Buchungen.datum) % 7 + 1
        WHERE Buchungen.Id = @tagid
    UPDATE Buchungen SET soll = CAST(ISNULL(@minuten, 0) / 60 AS NVARCHAR(10)) + ':' + RIGHT('0' + CAST(ISNULL(@minuten, 0) % 60 AS NVARCHAR(2)), 2)
    WHERE Id = @tagid
END
GO

-- The time clock entries of the employee @id on the day @datu2 (Terminal dialog and the time sheet's lower grid).
CREATE PROCEDURE Terminalzeit
    @id BIGINT,
    @datu2 DATE
AS
BEGIN
    SELECT Terminalbuchung.zeit, Terminalbuchung.art, Geraet.Bezeichnung AS Geraet
    FROM Terminalbuchung LEFT OUTER JOIN Geraet ON Geraet.Id = Terminalbuchung.GeraetId
    WHERE Terminalbuchung.PersonId = @id AND Terminalbuchung.zeit >= @datu2 AND Terminalbuchung.zeit < DATEADD(day, 1, @datu2)
    ORDER BY Terminalbuchung.zeit
END
GO

-- The places of the time clock entries of the employee @id from @d to @d2 (GoogleMaps of the time sheet).
CREATE PROCEDURE Googlemaps
    @id BIGINT,
    @d DATE,
    @d2 DATE
AS
BEGIN
    SELECT zeit AS Zeitpunkt, art, lng AS x, lat AS y FROM Terminalbuchung
    WHERE PersonId = @id AND zeit >= @d AND zeit < DATEADD(day, 1, @d2) AND lat IS NOT NULL
    ORDER BY zeit
END
GO

-- Every time clock (@Id 0) or the one @Id, with the name of the employee it is linked to (UserName, empty if none).
CREATE PROCEDURE Selectdevice
    @Id INT = 0
AS
BEGIN
    SELECT Geraet.Id AS Idd, Geraet.Bezeichnung, Geraet.Seriennummer, Geraet.Standort,
        ISNULL((SELECT MAX(LTRIM(ISNULL(Mitarbeiter.Vorname, '') + ' ' + ISNULL(Mitarbeiter.Name1, ''))) FROM Geraetezuordnung
            INNER JOIN Mitarbeiter ON Mitarbeiter.Id = Geraetezuordnung.MitarbeiterId WHERE Geraetezuordnung.GeraetId = Geraet.Id), '') AS UserName
    FROM Geraet WHERE @Id = 0 OR Geraet.Id = @Id ORDER BY Geraet.Bezeichnung
END
GO

-- The time clocks linked to the employee @Id (Id of the link, Idd of the clock).
CREATE PROCEDURE MitarbeiterzeitSelectById
    @Id BIGINT
AS
BEGIN
    SELECT Geraetezuordnung.Id, Geraetezuordnung.GeraetId AS Idd, Geraet.Bezeichnung
    FROM Geraetezuordnung INNER JOIN Geraet ON Geraet.Id = Geraetezuordnung.GeraetId
    WHERE Geraetezuordnung.MitarbeiterId = @Id
END
GO

-- Links the time clock @deviceid to the employee @personid (text batch "diviceinsert <clock>,<employee>").
CREATE PROCEDURE diviceinsert
    @deviceid BIGINT,
    @personid BIGINT
AS
BEGIN
    INSERT INTO Geraetezuordnung (LastUpdate, GeraetId, MitarbeiterId) VALUES (0, @deviceid, @personid)
END
GO

-- Unlinks (DBAccess.deciveDeleteById); INT 0.
CREATE PROCEDURE deciveDelete
    @Id BIGINT,
    @LastUpdate BIGINT = 0
AS
BEGIN
    DELETE FROM Geraetezuordnung WHERE Id = @Id
    SELECT CAST(0 AS INT)
END
GO

CREATE PROCEDURE GeraetInsert
    @LastUpdate BIGINT = 0, @Bezeichnung NVARCHAR(100) = NULL, @Seriennummer NVARCHAR(100) = NULL, @Standort NVARCHAR(100) = NULL
AS
BEGIN
    INSERT INTO Geraet (LastUpdate, Bezeichnung, Seriennummer, Standort) VALUES (@LastUpdate, @Bezeichnung, @Seriennummer, @Standort)
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

CREATE PROCEDURE GeraetUpdate
    @Id BIGINT, @LastUpdate BIGINT = 0, @Bezeichnung NVARCHAR(100) = NULL, @Seriennummer NVARCHAR(100) = NULL, @Standort NVARCHAR(100) = NULL
AS
BEGIN
    UPDATE Geraet SET LastUpdate = @LastUpdate, Bezeichnung = @Bezeichnung, Seriennummer = @Seriennummer, Standort = @Standort
    WHERE Id = @Id
    SELECT CAST(1 AS INT)
END
GO
