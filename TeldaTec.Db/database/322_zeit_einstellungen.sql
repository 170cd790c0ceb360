-- The time settings (EinstellungZeit, "EinstellungenZeit"): working-time models and their days, holidays, factors,
-- branches and booking kinds, each read by its procedure and written through DBAccess.timeUpdateTable, which calls
-- <name>Insert (every column but Id; returns the new Id as BIGINT) and <name>Update (every column; returns INT 1).
-- Times of day are "HH:mm" text as the time sheet shows them.

-- A working-time model; its days (Tag 1 Monday .. 7 Sunday) with the working hours and the break in minutes.
CREATE TABLE Arbeitszeitmodell (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LastUpdate BIGINT NOT NULL DEFAULT 0,
    Bezeichnung NVARCHAR(100) NULL
)
GO

CREATE TABLE ArbeitszeitmodellDetails (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LastUpdate BIGINT NOT NULL DEFAULT 0,
    ModellId BIGINT NULL,
    Tag INT NULL,
    arbeitsbeginn NVARCHAR(5) NULL,
    arbeitsende NVARCHAR(5) NULL,
    Pause INT NULL
)
GO

CREATE TABLE Feiertage (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LastUpdate BIGINT NOT NULL DEFAULT 0,
    datum DATETIME NULL,
    Bezeichnung NVARCHAR(100) NULL
)
GO

-- A factor for the hours booked from von to bis of a day (e.g. night work 1.5 from 22:00 to 06:00).
CREATE TABLE Zeitfaktor (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LastUpdate BIGINT NOT NULL DEFAULT 0,
    Bezeichnung NVARCHAR(100) NULL,
    Faktor REAL NULL,
    von NVARCHAR(5) NULL,
    bis NVARCHAR(5) NULL
)
GO

-- The working minutes of each day of a model.
CREATE VIEW ArbeitszeitmodellTage AS
SELECT ModellId, Tag, arbeitsbeginn, arbeitsende,
    CAST(LEFT(arbeitsende, CHARINDEX(':', arbeitsende) - 1) AS INT) * 60 + CAST(SUBSTRING(arbeitsende, CHARINDEX(':', arbeitsende) + 1, 2) AS INT)
    - CAST(LEFT(arbeitsbeginn, CHARINDEX(':', arbeitsbeginn) - 1) AS INT) * 60 - CAST(SUBSTRING(arbeitsbeginn, CHARINDEX(':', arbeitsbeginn) + 1, 2) AS INT)
    - ISNULL(Pause, 0) AS Minuten
FROM ArbeitszeitmodellDetails
WHERE CHARINDEX(':', ISNULL(arbeitsbeginn, '')) > 1 AND CHARINDEX(':', ISNULL(arbeitsende, '')) > 1
GO

-- The model each employee works by: their own, else their branch's.
CREATE VIEW MitarbeiterModell AS
SELECT Mitarbeiter.Id AS PersonId, ISNULL(Mitarbeiter.AzModellId, Filialen.AzModellId) AS ModellId
FROM Mitarbeiter LEFT OUTER JOIN Filialen ON Filialen.Id = Mitarbeiter.FilialeId
GO

-- The models for a choice (the employee's model in the Mitarbeiter window).
CREATE PROCEDURE selectazeit
AS
BEGIN
    SELECT Id, Bezeichnung FROM Arbeitszeitmodell ORDER BY Bezeichnung
END
GO

-- The model @id, all models for 0 (DBAccess.ZeitSelect).
CREATE PROCEDURE ZeitSelectid
    @id BIGINT = 0
AS
BEGIN
    SELECT Id, LastUpdate, Bezeichnung FROM Arbeitszeitmodell WHERE @id = 0 OR Id = @id ORDER BY Id
END
GO

-- The days of the model @id (DBAccess.ZeitSelectdetails).
CREATE PROCEDURE ZeitSelectdetailsid
    @id BIGINT
AS
BEGIN
    SELECT Id, LastUpdate, ModellId, Tag, arbeitsbeginn, arbeitsende, Pause FROM ArbeitszeitmodellDetails
    WHERE ModellId = @id ORDER BY Tag
END
GO

-- The holidays of the year @jahr (DBAccess.ZeitSelectfeier).
CREATE PROCEDURE ZeitSelectfeier
    @jahr BIGINT
AS
BEGIN
    SELECT Id, LastUpdate, datum, Bezeichnung FROM Feiertage WHERE YEAR(datum) = @jahr ORDER BY datum
END
GO

CREATE PROCEDURE Selectfaktor
AS
BEGIN
    SELECT Id, LastUpdate, Bezeichnung, Faktor, von, bis FROM Zeitfaktor ORDER BY Id
END
GO

-- The branch @id, all branches for 0, with their model (DBAccess.FilialeSelectn).
CREATE PROCEDURE filialledetailsselect
    @id BIGINT = 0
AS
BEGIN
    SELECT Id, LastUpdate, Name, firmaid, AzModellId FROM Filialen WHERE @id = 0 OR Id = @id ORDER BY Name
END
GO

CREATE PROCEDURE ArbeitszeitmodellInsert
    @LastUpdate BIGINT = 0, @Bezeichnung NVARCHAR(100) = NULL
AS
BEGIN
    INSERT INTO Arbeitszeitmodell (LastUpdate, Bezeichnung) VALUES (@LastUpdate, @Bezeichnung)
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

CREATE PROCEDURE ArbeitszeitmodellUpdate
    @Id BIGINT, @LastUpdate BIGINT = 0, @Bezeichnung NVARCHAR(100) = NULL
AS
BEGIN
    UPDATE Arbeitszeitmodell SET LastUpdate = @LastUpdate, Bezeichnung = @Bezeichnung WHERE Id = @Id
    SELECT CAST(1 AS INT)
END
GO

CREATE PROCEDURE ArbeitszeitmodellDetailsInsert
    @LastUpdate BIGINT = 0, @ModellId BIGINT = NULL, @Tag INT = NULL, @arbeitsbeginn NVARCHAR(5) = NULL,
    @arbeitsende NVARCHAR(5) = NULL, @Pause INT = NULL
AS
BEGIN
    INSERT INTO ArbeitszeitmodellDetails (LastUpdate, ModellId, Tag, arbeitsbeginn, arbeitsende, Pause)
    VALUES (@LastUpdate, @ModellId, @Tag, @arbeitsbeginn, @arbeitsende, ISNULL(@Pause, 0))
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

CREATE PROCEDURE ArbeitszeitmodellDetailsUpdate
    @Id BIGINT, @LastUpdate BIGINT = 0, @ModellId BIGINT = NULL, @Tag INT = NULL, @arbeitsbeginn NVARCHAR(5) = NULL,
    @arbeitsende NVARCHAR(5) = NULL, @Pause INT = NULL
AS
BEGIN
    UPDATE ArbeitszeitmodellDetails SET LastUpdate = @LastUpdate, ModellId = @ModellId, Tag = @Tag,
        arbeitsbeginn = @arbeitsbeginn, arbeitsende = @arbeitsende, Pause = ISNULL(@Pause, 0)
    WHERE Id = @Id
    SELECT CAST(1 AS INT)
END
GO

CREATE PROCEDURE FeiertageInsert
    @LastUpdate BIGINT = 0, @datum DATETIME = NULL, @Bezeichnung NVARCHAR(100) = NULL
AS
BEGIN
    INSERT INTO Feiertage (LastUpdate, datum, Bezeichnung) VALUES (@LastUpdate, @datum, @Bezeichnung)
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

CREATE PROCEDURE FeiertageUpdate
    @Id BIGINT, @LastUpdate BIGINT = 0, @datum DATETIME = NULL, @Bezeichnung NVARCHAR(100) = NULL
AS
BEGIN
    UPDATE Feiertage SET LastUpdate = @LastUpdate, datum = @datum, Bezeichnung = @Bezeichnung WHERE Id = @Id
    SELECT CAST(1 AS INT)
END
GO

CREATE PROCEDURE ZeitfaktorInsert
    @LastUpdate BIGINT = 0, @Bezeichnung NVARCHAR(100) = NULL, @Faktor REAL = NULL, @von NVARCHAR(5) = NULL,
    @bis NVARCHAR(5) = NULL
AS
BEGIN
    INSERT INTO Zeitfaktor (LastUpdate, Bezeichnung, Faktor, von, bis) VALUES (@LastUpdate, @Bezeichnung, @Faktor, @von, @bis)
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

CREATE PROCEDURE ZeitfaktorUpdate
    @Id BIGINT, @LastUpdate BIGINT = 0, @Bezeichnung NVARCHAR(100) = NULL, @Faktor REAL = NULL, @von NVARCHAR(5) = NULL,
    @bis NVARCHAR(5) = NULL
AS
BEGIN
    UPDATE Zeitfaktor SET LastUpdate = @LastUpdate, Bezeichnung = @Bezeichnung, Faktor = @Faktor, von = @von, bis = @bis
    WHERE Id = @Id
    SELECT CAST(1 AS INT)
END
GO

CREATE PROCEDURE FilialenInsert
    @LastUpdate BIGINT = 0, @Name NVARCHAR(255) = NULL, @firmaid INT = NULL, @AzModellId BIGINT = NULL
AS
BEGIN
    INSERT INTO Filialen (LastUpdate, Name, firmaid, AzModellId) VALUES (@LastUpdate, @Name, @firmaid, @AzModellId)
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

CREATE PROCEDURE FilialenUpdate
    @Id BIGINT, @LastUpdate BIGINT = 0, @Name NVARCHAR(255) = NULL, @firmaid INT = NULL, @AzModellId BIGINT = NULL
AS
BEGIN
    UPDATE Filialen SET LastUpdate = @LastUpdate, Name = @Name, firmaid = @firmaid, AzModellId = @AzModellId WHERE Id = @Id
    SELECT CAST(1 AS INT)
END
GO

-- A new booking kind takes the next free number (the menus of the time sheet book the kinds by number).
CREATE PROCEDURE BuchungsstatusInsert
    @LastUpdate BIGINT = 0, @Bezeichnung NVARCHAR(100) = NULL, @Faktor REAL = NULL, @SetStunden BIT = NULL,
    @Kurz NVARCHAR(5) = NULL
AS
BEGIN
    DECLARE @id INT
    SELECT @id = ISNULL(MAX(Id), 0) + 1 FROM Buchungsstatus
    INSERT INTO Buchungsstatus (Id, LastUpdate, Bezeichnung, Faktor, SetStunden, Kurz)
    VALUES (@id, @LastUpdate, @Bezeichnung, ISNULL(@Faktor, 1), ISNULL(@SetStunden, 0), @Kurz)
    SELECT CAST(@id AS BIGINT)
END
GO

CREATE PROCEDURE BuchungsstatusUpdate
    @Id INT, @LastUpdate BIGINT = 0, @Bezeichnung NVARCHAR(100) = NULL, @Faktor REAL = NULL, @SetStunden BIT = NULL,
    @Kurz NVARCHAR(5) = NULL
AS
BEGIN
    UPDATE Buchungsstatus SET LastUpdate = @LastUpdate, Bezeichnung = @Bezeichnung, Faktor = ISNULL(@Faktor, 1),
        SetStunden = ISNULL(@SetStunden, 0), Kurz = @Kurz
    WHERE Id = @Id
    SELECT CAST(1 AS INT)
END
GO
