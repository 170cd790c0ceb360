-- Saving an employee (Mitarbeiter window: DBAccess.MitarbeiterUpdateTable sends one parameter per column of
-- MitarbeiterSelectById, no @LastUpdateOld) and booking the times of a day in the time sheet (Timeliste_2:
-- the day's bookings of Selecttag are saved through Buchungendetails*, its totals read by Buchungstagprufen).
-- The booking kinds the time sheet's menus book (settime: 2 Feiertag, 3 Urlaub, 4 Sonderurlaub, 5 Arzt,
-- 6 Krank, 8 Schulung; 1 is a new booking's default) with their codes in the leave chart; an absence of a
-- whole day books the working-time model's hours of the day (SetStunden).
INSERT INTO Buchungsstatus (Id, Bezeichnung, Faktor, SetStunden, Kurz) VALUES (1, 'Arbeitszeit', 1, 0, '')
INSERT INTO Buchungsstatus (Id, Bezeichnung, Faktor, SetStunden, Kurz) VALUES (2, 'Feiertag', 1, 1, 'FE')
INSERT INTO Buchungsstatus (Id, Bezeichnung, Faktor, SetStunden, Kurz) VALUES (3, 'Urlaub', 1, 1, 'U')
INSERT INTO Buchungsstatus (Id, Bezeichnung, Faktor, SetStunden, Kurz) VALUES (4, 'Sonderurlaub', 1, 1, 'SU')
INSERT INTO Buchungsstatus (Id, Bezeichnung, Faktor, SetStunden, Kurz) VALUES (5, 'Arzt', 1, 0, 'A')
INSERT INTO Buchungsstatus (Id, Bezeichnung, Faktor, SetStunden, Kurz) VALUES (6, 'Krank', 1, 1, 'K')
INSERT INTO Buchungsstatus (Id, Bezeichnung, Faktor, SetStunden, Kurz) VALUES (8, 'Schulung', 1, 1, 'S')
GO

-- An employee's personnel number (personalnr, which the lists, the time sheet and its print read) is the code the
-- employee window gives it (Kundennummer, "Kennung") where none is given.
CREATE PROCEDURE MitarbeiterInsert
    @LastUpdate BIGINT = 0, @Kundennummer NVARCHAR(50) = NULL, @KNr BIGINT = NULL, @personalnr NVARCHAR(50) = NULL,
    @Name1 NVARCHAR(255) = NULL, @Vorname NVARCHAR(100) = NULL, @Strasse NVARCHAR(255) = NULL, @Plz NVARCHAR(20) = NULL,
    @Ort NVARCHAR(100) = NULL, @Land NVARCHAR(100) = NULL, @Telefon1 NVARCHAR(50) = NULL, @Telefon2 NVARCHAR(50) = NULL,
    @Telefon3 NVARCHAR(50) = NULL, @Email1 NVARCHAR(255) = NULL, @Email2 NVARCHAR(255) = NULL, @Website NVARCHAR(255) = NULL,
    @BLZ NVARCHAR(20) = NULL, @Konto NVARCHAR(50) = NULL, @IBAN NVARCHAR(50) = NULL, @Swift NVARCHAR(20) = NULL,
    @mitarbeiter NVARCHAR(255) = NULL, @familie NVARCHAR(255) = NULL, @allein NVARCHAR(255) = NULL, @FilialeId BIGINT = NULL,
    @Kassier BIT = NULL, @kassierpas NVARCHAR(50) = NULL, @Farbe NVARCHAR(50) = NULL, @Textfarbe NVARCHAR(50) = NULL,
    @Textgros INT = NULL, @sort INT = NULL, @sorty INT = NULL, @aktiv BIT = NULL, @AzModellId BIGINT = NULL,
    @Urlaubsanspruch REAL = NULL
AS
BEGIN
    INSERT INTO Mitarbeiter (LastUpdate, Kundennummer, KNr, personalnr, Name1, Vorname, Strasse, Plz, Ort, Land, Telefon1, Telefon2,
        Telefon3, Email1, Email2, Website, BLZ, Konto, IBAN, Swift, mitarbeiter, familie, allein, FilialeId, Kassier, kassierpas,
        Farbe, Textfarbe, Textgros, sort, sorty, aktiv, AzModellId, Urlaubsanspruch)
    VALUES (@LastUpdate, @Kundennummer, @KNr, ISNULL(@personalnr, @Kundennummer), @Name1, @Vorname, @Strasse, @Plz, @Ort, @Land, @Telefon1, @Telefon2,
        @Telefon3, @Email1, @Email2, @Website, @BLZ, @Konto, @IBAN, @Swift, @mitarbeiter, @familie, @allein, @FilialeId, @Kassier, @kassierpas,
        @Farbe, @Textfarbe, @Textgros, @sort, @sorty, ISNULL(@aktiv, 1), @AzModellId, @Urlaubsanspruch)
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

CREATE PROCEDURE MitarbeiterUpdate
    @Id BIGINT, @LastUpdate BIGINT = 0, @Kundennummer NVARCHAR(50) = NULL, @KNr BIGINT = NULL, @personalnr NVARCHAR(50) = NULL,
    @Name1 NVARCHAR(255) = NULL, @Vorname NVARCHAR(100) = NULL, @Strasse NVARCHAR(255) = NULL, @Plz NVARCHAR(20) = NULL,
    @Ort NVARCHAR(100) = NULL, @Land NVARCHAR(100) = NULL, @Telefon1 NVARCHAR(50) = NULL, @Telefon2 NVARCHAR(50) = NULL,
    @Telefon3 NVARCHAR(50) = NULL, @Email1 NVARCHAR(255) = NULL, @Email2 NVARCHAR(255) = NULL, @Website NVARCHAR(255) = NULL,
    @BLZ NVARCHAR(20) = NULL, @Konto NVARCHAR(50) = NULL, @IBAN NVARCHAR(50) = NULL, @Swift NVARCHAR(20) = NULL,
    @mitarbeiter NVARCHAR(255) = NULL, @familie NVARCHAR(255) = NULL, @allein NVARCHAR(255) = NULL, @FilialeId BIGINT = NULL,
    @Kassier BIT = NULL, @kassierpas NVARCHAR(50) = NULL, @Farbe NVARCHAR(50) = NULL, @Textfarbe NVARCHAR(50) = NULL,
    @Textgros INT = NULL, @sort INT = NULL, @sorty INT = NULL, @aktiv BIT = NULL, @AzModellId BIGINT = NULL,
    @Urlaubsanspruch REAL = NULL
AS
BEGIN
    UPDATE Mitarbeiter SET LastUpdate = @LastUpdate, Kundennummer = @Kundennummer, KNr = @KNr, personalnr = ISNULL(@personalnr, @Kundennummer),
        Name1 = @Name1, Vorname = @Vorname, Strasse = @Strasse, Plz = @Plz, Ort = @Ort, Land = @Land, Telefon1 = @Telefon1,
        Telefon2 = @Telefon2, Telefon3 = @Telefon3, Email1 = @Email1, Email2 = @Email2, Website = @Website, BLZ = @BLZ,
        Konto = @Konto, IBAN = @IBAN, Swift = @Swift, mitarbeiter = @mitarbeiter, familie = @familie, allein = @allein,
        FilialeId = @FilialeId, Kassier = @Kassier, kassierpas = @kassierpas, Farbe = @Farbe, Textfarbe = @Textfarbe,
        Textgros = @Textgros, sort = @sort, sorty = @sorty, aktiv = @aktiv, AzModellId = @AzModellId,
        Urlaubsanspruch = @Urlaubsanspruch
    WHERE Id = @Id
    SELECT CAST(1 AS INT)
END
GO

CREATE PROCEDURE MitarbeiterDelete
    @Id BIGINT,
    @LastUpdate BIGINT = 0
AS
BEGIN
    DELETE FROM Mitarbeiter WHERE Id = @Id
    SELECT CAST(0 AS INT)
END
GO

-- A booking of the day grid: Zeitvon/Zeitbis come as "dd.MM.yyyy HH:mm" (the day and the typed time);
-- an end of 00:00 is a booking not yet ended (bis NULL).
CREATE PROCEDURE BuchungendetailsInsert
    @LastUpdate BIGINT = 0, @BuchungId BIGINT, @von DATETIME = NULL, @bis DATETIME = NULL, @Pause INT = NULL,
    @Faktor REAL = NULL, @statusId INT = NULL, @Zeitvon NVARCHAR(30) = NULL, @Zeitbis NVARCHAR(30) = NULL,
    @Bearbeiteru NVARCHAR(100) = NULL
AS
BEGIN
    IF @Zeitvon IS NOT NULL SET @von = CAST(@Zeitvon AS DATETIME)
    IF @Zeitbis IS NOT NULL SET @bis = CAST(@Zeitbis AS DATETIME)
    IF RIGHT(ISNULL(@Zeitbis, ''), 5) = '00:00' SET @bis = NULL
    -- A booking without its own factor takes that of the time window (EinstellungZeit "Faktoren") it starts in.
    IF ISNULL(@Faktor, 1) = 1
        SELECT @Faktor = Faktor FROM Zeitfaktor
        WHERE (von <= bis AND CONVERT(CHAR(5), @von, 108) >= von AND CONVERT(CHAR(5), @von, 108) < bis)
            OR (von > bis AND (CONVERT(CHAR(5), @von, 108) >= von OR CONVERT(CHAR(5), @von, 108) < bis))
    INSERT INTO BuchungsDetails (LastUpdate, BuchungId, von, bis, Pause, Faktor, statusId, Bearbeiter)
    VALUES (@LastUpdate, @BuchungId, @von, @bis, ISNULL(@Pause, 0), ISNULL(@Faktor, 1), ISNULL(@statusId, 1), @Bearbeiteru)
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

CREATE PROCEDURE BuchungendetailsUpdate
    @Id BIGINT, @LastUpdate BIGINT = 0, @BuchungId BIGINT = NULL, @von DATETIME = NULL, @bis DATETIME = NULL, @Pause INT = NULL,
    @Faktor REAL = NULL, @statusId INT = NULL, @Zeitvon NVARCHAR(30) = NULL, @Zeitbis NVARCHAR(30) = NULL,
    @Bearbeiteru NVARCHAR(100) = NULL
AS
BEGIN
    IF @Zeitvon IS NOT NULL SET @von = CAST(@Zeitvon AS DATETIME)
    IF @Zeitbis IS NOT NULL SET @bis = CAST(@Zeitbis AS DATETIME)
    IF RIGHT(ISNULL(@Zeitbis, ''), 5) = '00:00' SET @bis = NULL
    UPDATE BuchungsDetails SET LastUpdate = @LastUpdate, BuchungId = @BuchungId, von = @von, bis = @bis,
        Pause = ISNULL(@Pause, 0), Faktor = ISNULL(@Faktor, 1), statusId = ISNULL(@statusId, 1), Bearbeiter = @Bearbeiteru
    WHERE Id = @Id
    SELECT CAST(1 AS INT)
END
GO

CREATE PROCEDURE BuchungendetailsDelete
    @Id BIGINT,
    @LastUpdate BIGINT = 0
AS
BEGIN
    DELETE FROM BuchungsDetails WHERE Id = @Id
    SELECT CAST(0 AS INT)
END
GO

-- The totals of the day @BuchungId after a save, as Selectmonatneu gives them for the month grid (pause, ist,
-- buchung, urlaub, krank, Fehler), with the employee's time of the month (ArbeitszeitMitFakt), the leave and
-- sick days of the year and whether a booking is still open (anwesend).
CREATE PROCEDURE Buchungstagprufen
    @BuchungId BIGINT
AS
BEGIN
    DECLARE @person BIGINT, @datum DATETIME, @erster DATETIME, @minuten INT
    SELECT @person = PersonId, @datum = datum FROM Buchungen WHERE Id = @BuchungId
    SET @erster = DATEADD(day, 1 - DAY(@datum), @datum)
    SELECT @minuten = CAST(ISNULL(SUM((DATEDIFF(minute, BuchungsDetails.von, BuchungsDetails.bis) - ISNULL(BuchungsDetails.Pause, 0))
            * ISNULL(BuchungsDetails.Faktor, 1)), 0) AS INT)
        FROM Buchungen INNER JOIN BuchungsDetails ON BuchungsDetails.BuchungId = Buchungen.Id
        WHERE Buchungen.PersonId = @person AND Buchungen.datum >= @erster AND Buchungen.datum < DATEADD(month, 1, @erster)
            AND BuchungsDetails.bis IS NOT NULL
    SELECT ist, pause, buchung, urlaub, krank, Fehler, urz AS urlaubstage, krz AS krankstage, Fehler AS anwesend,
        CAST(@minuten / 60 AS NVARCHAR(10)) + ':' + RIGHT('0' + CAST(@minuten % 60 AS NVARCHAR(2)), 2) AS ArbeitszeitMitFakt
    FROM (SELECT Buchungen.Id, Buchungen.PersonId, Buchungen.datum,
            CAST(ISNULL(Tag.Minuten, 0) / 60 AS NVARCHAR(10)) + ':' + RIGHT('0' + CAST(ISNULL(Tag.Minuten, 0) % 60 AS NVARCHAR(2)), 2) AS ist,
            CAST(ISNULL(Tag.Pause, 0) / 60 AS NVARCHAR(10)) + ':' + RIGHT('0' + CAST(ISNULL(Tag.Pause, 0) % 60 AS NVARCHAR(2)), 2) AS pause,
            ISNULL(Tag.Anzahl, 0) AS buchung, ISNULL(Tag.Urlaub, 0) AS urlaub, ISNULL(Tag.Krank, 0) AS krank, ISNULL(Tag.Offen, 0) AS Fehler,
            (SELECT COUNT(*) FROM Buchungen AS Jahr INNER JOIN BuchungsDetails ON BuchungsDetails.BuchungId = Jahr.Id
                INNER JOIN Buchungsstatus ON Buchungsstatus.Id = BuchungsDetails.statusId
                WHERE Jahr.PersonId = @person AND YEAR(Jahr.datum) = YEAR(@datum) AND Buchungsstatus.Bezeichnung = 'Urlaub') AS urz,
            (SELECT COUNT(*) FROM Buchungen AS Jahr INNER JOIN BuchungsDetails ON BuchungsDetails.BuchungId = Jahr.Id
                INNER JOIN Buchungsstatus ON Buchungsstatus.Id = BuchungsDetails.statusId
                WHERE Jahr.PersonId = @person AND YEAR(Jahr.datum) = YEAR(@datum) AND Buchungsstatus.Bezeichnung = 'Krank') AS krz
        FROM Buchungen
            LEFT OUTER JOIN (SELECT BuchungsDetails.BuchungId,
                    CAST(SUM(CASE WHEN BuchungsDetails.bis IS NULL THEN 0
                        ELSE (DATEDIFF(minute, BuchungsDetails.von, BuchungsDetails.bis) - ISNULL(BuchungsDetails.Pause, 0)) * ISNULL(BuchungsDetails.Faktor, 1) END) AS INT) AS Minuten,
                    SUM(ISNULL(BuchungsDetails.Pause, 0)) AS Pause, COUNT(*) AS Anzahl,
                    SUM(CASE WHEN Buchungsstatus.Bezeichnung = 'Urlaub' THEN 1 ELSE 0 END) AS Urlaub,
                    SUM(CASE WHEN Buchungsstatus.Bezeichnung = 'Krank' THEN 1 ELSE 0 END) AS Krank,
                    SUM(CASE WHEN BuchungsDetails.bis IS NULL THEN 1 ELSE 0 END) AS Offen
                FROM BuchungsDetails LEFT OUTER JOIN Buchungsstatus ON Buchungsstatus.Id = BuchungsDetails.statusId
                WHERE BuchungsDetails.BuchungId = @BuchungId
                GROUP BY BuchungsDetails.BuchungId) AS Tag ON Tag.BuchungId = Buchungen.Id
        WHERE Buchungen.Id = @BuchungId) AS Tage
END
GO

-- The day of the employee @KundenId on @tag (made when missing); its Id.
CREATE PROCEDURE Anlegenbuchungnurtag
    @KundenId BIGINT,
    @tag DATETIME
AS
BEGIN
    DECLARE @id BIGINT, @datum DATETIME
    SET @datum = CAST(CONVERT(CHAR(8), @tag, 112) AS DATETIME)
    SELECT @id = Id FROM Buchungen WHERE PersonId = @KundenId AND datum = @datum
    IF @id IS NULL
    BEGIN
        INSERT INTO Buchungen (LastUpdate, PersonId, datum) VALUES (0, @KundenId, @datum)
        SET @id = CAST(SCOPE_IDENTITY() AS BIGINT)
    END
    SELECT CAST(@id AS BIGINT)
END
GO

-- "Buchungstage einfügen" of the time sheet (a text batch: Buchungstageinfügen <person>,'<dd.MM.yyyy>'): the day.
CREATE PROCEDURE Buchungstageinfügen
    @KundenId BIGINT,
    @datum NVARCHAR(30)
AS
BEGIN
    DECLARE @tag DATETIME
    SET @tag = CAST(@datum AS DATETIME)
    IF NOT EXISTS (SELECT Id FROM Buchungen WHERE PersonId = @KundenId AND datum = @tag)
        INSERT INTO Buchungen (LastUpdate, PersonId, datum) VALUES (0, @KundenId, @tag)
END
GO

-- Books the kind @statusid for the whole day @datum1 (settime of the time sheet and the employee's leave grid):
-- a kind with SetStunden from the start to the end of the employee's model that day, else at 00:00.
CREATE PROCEDURE Anlegenbuchungeinzel
    @KundenId BIGINT,
    @datum1 DATETIME,
    @statusid INT
AS
BEGIN
    DECLARE @id BIGINT, @datum DATETIME, @beginn INT, @dauer INT, @pause INT
    SET @datum = CAST(CONVERT(CHAR(8), @datum1, 112) AS DATETIME)
    SELECT @beginn = Beginn, @dauer = Minuten + Pause, @pause = Pause FROM MitarbeiterModellTage
    WHERE PersonId = @KundenId AND Tag = DATEDIFF(day, '19000101', @datum) % 7 + 1
        AND EXISTS (SELECT Id FROM Buchungsstatus WHERE Id = @statusid AND SetStunden = 1)
    SELECT @id = Id FROM Buchungen WHERE PersonId = @KundenId AND datum = @datum
    IF @id IS NULL
    BEGIN
        INSERT INTO Buchungen (LastUpdate, PersonId, datum) VALUES (0, @KundenId, @datum)
        SET @id = CAST(SCOPE_IDENTITY() AS BIGINT)
    END
    INSERT INTO BuchungsDetails (LastUpdate, BuchungId, von, bis, Pause, Faktor, statusId)
    VALUES (0, @id, DATEADD(minute, ISNULL(@beginn, 0), @datum), DATEADD(minute, ISNULL(@beginn + @dauer, 0), @datum), ISNULL(@pause, 0), 1, @statusid)
    SELECT CAST(@id AS BIGINT)
END
GO

-- The Time dialog (Buchungsblock): books the kind @statusid on every day from @datum1 to @datum2 (as
-- Anlegenbuchungeinzel); the number of days.
CREATE PROCEDURE Anlegenbuchungblock
    @KundenId BIGINT,
    @datum1 DATETIME,
    @datum2 DATETIME,
    @statusid INT
AS
BEGIN
    DECLARE @id BIGINT, @datum DATETIME, @bis DATETIME, @anzahl BIGINT, @beginn INT, @dauer INT, @pause INT
    SET @datum = CAST(CONVERT(CHAR(8), @datum1, 112) AS DATETIME)
    SET @bis = CAST(CONVERT(CHAR(8), @datum2, 112) AS DATETIME)
    SET @anzahl = 0
    WHILE @datum <= @bis
    BEGIN
        SET @id = NULL
        SELECT @id = Id FROM Buchungen WHERE PersonId = @KundenId AND datum = @datum
        IF @id IS NULL
        BEGIN
            INSERT INTO Buchungen (LastUpdate, PersonId, datum) VALUES (0, @KundenId, @datum)
            SET @id = CAST(SCOPE_IDENTITY() AS BIGINT)
        END
        SET @beginn = NULL
        SELECT @beginn = Beginn, @dauer = Minuten + Pause, @pause = Pause FROM MitarbeiterModellTage
        WHERE PersonId = @KundenId AND Tag = DATEDIFF(day, '19000101', @datum) % 7 + 1
            AND EXISTS (SELECT Id FROM Buchungsstatus WHERE Id = @statusid AND SetStunden = 1)
        INSERT INTO BuchungsDetails (LastUpdate, BuchungId, von, bis, Pause, Faktor, statusId)
        VALUES (0, @id, DATEADD(minute, ISNULL(@beginn, 0), @datum), DATEADD(minute, ISNULL(@beginn + @dauer, 0), @datum), ISNULL(@pause, 0), 1, @statusid)
        SET @anzahl = @anzahl + 1
        SET @datum = DATEADD(day, 1, @datum)
    END
    SELECT @anzahl
END
GO
