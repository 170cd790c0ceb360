-- Master lists that the settings window (Artikelanlegen.Einstellungen) edits and the document windows
-- offer: delivery and payment terms, units, named entries (Bezeichnungen, by Art) and clerks. The
-- window reads them through BaseSelect or the procedures below and writes them through
-- BaseDataTable.UpdateTable, whose Insert/Update/Delete procedures follow here.

-- Units of the positions grid; "Stk" is the unit a new position gets.
CREATE TABLE Einheiten (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LastUpdate BIGINT NOT NULL DEFAULT 0,
    Einheit NVARCHAR(50) NULL
)
GO

INSERT INTO Einheiten (Einheit) VALUES ('Stk')
GO

-- GridArtikel's unit column (@art 22, @id 0): every unit.
CREATE PROCEDURE EinheitenSelect
    @art INT = 0,
    @id BIGINT = 0
AS
BEGIN
    SELECT Id, Einheit FROM Einheiten ORDER BY Einheit
END
GO

CREATE PROCEDURE EinheitenInsert
    @LastUpdate BIGINT = NULL,
    @Einheit NVARCHAR(50) = NULL
AS
BEGIN
    INSERT INTO Einheiten (LastUpdate, Einheit) VALUES (@LastUpdate, @Einheit)
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

-- Update procedures return INT 1 when the row was changed, 0 when @LastUpdateOld is stale; Delete
-- procedures INT 0 when the row was deleted, -1 when Id and LastUpdate match no row.
CREATE PROCEDURE EinheitenUpdate
    @Id BIGINT,
    @LastUpdateOld BIGINT,
    @LastUpdate BIGINT = NULL,
    @Einheit NVARCHAR(50) = NULL
AS
BEGIN
    UPDATE Einheiten SET LastUpdate = @LastUpdate, Einheit = @Einheit WHERE Id = @Id AND LastUpdate = @LastUpdateOld
    IF @@ROWCOUNT = 1 SELECT CAST(1 AS INT) ELSE SELECT CAST(0 AS INT)
END
GO

CREATE PROCEDURE EinheitenDelete
    @Id BIGINT,
    @LastUpdate BIGINT
AS
BEGIN
    DELETE FROM Einheiten WHERE Id = @Id AND LastUpdate = @LastUpdate
    IF @@ROWCOUNT = 0 SELECT CAST(-1 AS INT) ELSE SELECT CAST(0 AS INT)
END
GO

CREATE PROCEDURE LieferbedingungenInsert
    @LastUpdate BIGINT = NULL,
    @Name NVARCHAR(255) = NULL
AS
BEGIN
    INSERT INTO Lieferbedingungen (LastUpdate, Name) VALUES (@LastUpdate, @Name)
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

CREATE PROCEDURE LieferbedingungenUpdate
    @Id BIGINT,
    @LastUpdateOld BIGINT,
    @LastUpdate BIGINT = NULL,
    @Name NVARCHAR(255) = NULL
AS
BEGIN
    UPDATE Lieferbedingungen SET LastUpdate = @LastUpdate, Name = @Name WHERE Id = @Id AND LastUpdate = @LastUpdateOld
    IF @@ROWCOUNT = 1 SELECT CAST(1 AS INT) ELSE SELECT CAST(0 AS INT)
END
GO

CREATE PROCEDURE LieferbedingungenDelete
    @Id BIGINT,
    @LastUpdate BIGINT
AS
BEGIN
    DELETE FROM Lieferbedingungen WHERE Id = @Id AND LastUpdate = @LastUpdate
    IF @@ROWCOUNT = 0 SELECT CAST(-1 AS INT) ELSE SELECT CAST(0 AS INT)
END
GO

-- artid (the kind of payment the till books by) is not sent by UpdateTable; it keeps what it has.
CREATE PROCEDURE ZahlungsbedingungenInsert
    @LastUpdate BIGINT = NULL,
    @Name NVARCHAR(255) = NULL,
    @Skonto REAL = NULL
AS
BEGIN
    INSERT INTO Zahlungsbedingungen (LastUpdate, Name, Skonto) VALUES (@LastUpdate, @Name, @Skonto)
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

CREATE PROCEDURE ZahlungsbedingungenUpdate
    @Id BIGINT,
    @LastUpdateOld BIGINT,
    @LastUpdate BIGINT = NULL,
    @Name NVARCHAR(255) = NULL,
    @Skonto REAL = NULL
AS
BEGIN
    UPDATE Zahlungsbedingungen SET LastUpdate = @LastUpdate, Name = @Name, Skonto = @Skonto
    WHERE Id = @Id AND LastUpdate = @LastUpdateOld
    IF @@ROWCOUNT = 1 SELECT CAST(1 AS INT) ELSE SELECT CAST(0 AS INT)
END
GO

CREATE PROCEDURE ZahlungsbedingungenDelete
    @Id BIGINT,
    @LastUpdate BIGINT
AS
BEGIN
    DELETE FROM Zahlungsbedingungen WHERE Id = @Id AND LastUpdate = @LastUpdate
    IF @@ROWCOUNT = 0 SELECT CAST(-1 AS INT) ELSE SELECT CAST(0 AS INT)
END
GO

-- Named entries of the Art given as text ('' = all), with every column the window edits.
CREATE PROCEDURE BezeichnungSelectInfoh
    @Art NVARCHAR(20)
AS
BEGIN
    SELECT Id, LastUpdate, Art, Text, kurz, Textfarbe, Textgros, sort, akassa FROM Bezeichnungen
    WHERE @Art = '' OR Art = @Art ORDER BY Art, sort, Id
END
GO

CREATE PROCEDURE BezeichnungInsert
    @LastUpdate BIGINT = NULL,
    @Art INT = NULL,
    @Text NVARCHAR(255) = NULL,
    @kurz NVARCHAR(50) = NULL,
    @Textfarbe NVARCHAR(50) = NULL,
    @Textgros REAL = NULL,
    @sort INT = NULL,
    @akassa INT = NULL
AS
BEGIN
    INSERT INTO Bezeichnungen (LastUpdate, Art, Text, kurz, Textfarbe, Textgros, sort, akassa)
    VALUES (@LastUpdate, @Art, @Text, @kurz, @Textfarbe, @Textgros, @sort, @akassa)
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

CREATE PROCEDURE BezeichnungUpdate
    @Id BIGINT,
    @LastUpdateOld BIGINT,
    @LastUpdate BIGINT = NULL,
    @Art INT = NULL,
    @Text NVARCHAR(255) = NULL,
    @kurz NVARCHAR(50) = NULL,
    @Textfarbe NVARCHAR(50) = NULL,
    @Textgros REAL = NULL,
    @sort INT = NULL,
    @akassa INT = NULL
AS
BEGIN
    UPDATE Bezeichnungen SET LastUpdate = @LastUpdate, Art = @Art, Text = @Text, kurz = @kurz, Textfarbe = @Textfarbe,
        Textgros = @Textgros, sort = @sort, akassa = @akassa
    WHERE Id = @Id AND LastUpdate = @LastUpdateOld
    IF @@ROWCOUNT = 1 SELECT CAST(1 AS INT) ELSE SELECT CAST(0 AS INT)
END
GO

CREATE PROCEDURE BezeichnungDelete
    @Id BIGINT,
    @LastUpdate BIGINT
AS
BEGIN
    DELETE FROM Bezeichnungen WHERE Id = @Id AND LastUpdate = @LastUpdate
    IF @@ROWCOUNT = 0 SELECT CAST(-1 AS INT) ELSE SELECT CAST(0 AS INT)
END
GO

-- The clerks the document windows offer (Beleghilfe, Rechnungen, the till): the active ones for
-- @aktiv 1, all for 0.
CREATE PROCEDURE SachbearbeiterSelectInfo
    @aktiv INT = 1
AS
BEGIN
    SELECT Id, Name FROM Sachbearbeiter WHERE @aktiv = 0 OR ISNULL(aktiv, 1) = 1 ORDER BY Name
END
GO

CREATE PROCEDURE SachbearbeiterInsert
    @LastUpdate BIGINT = NULL,
    @Name NVARCHAR(255) = NULL,
    @kassanr INT = NULL,
    @Emailbcc NVARCHAR(255) = NULL,
    @EmailDomain NVARCHAR(255) = NULL,
    @EmailBenutzer NVARCHAR(255) = NULL,
    @EmailPasswort NVARCHAR(255) = NULL,
    @Nachname NVARCHAR(255) = NULL,
    @aktiv BIT = NULL
AS
BEGIN
    INSERT INTO Sachbearbeiter (LastUpdate, Name, kassanr, Emailbcc, EmailDomain, EmailBenutzer, EmailPasswort, Nachname, aktiv)
    VALUES (@LastUpdate, @Name, @kassanr, @Emailbcc, @EmailDomain, @EmailBenutzer, @EmailPasswort, @Nachname, ISNULL(@aktiv, 1))
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

CREATE PROCEDURE SachbearbeiterUpdate
    @Id BIGINT,
    @LastUpdateOld BIGINT,
    @LastUpdate BIGINT = NULL,
    @Name NVARCHAR(255) = NULL,
    @kassanr INT = NULL,
    @Emailbcc NVARCHAR(255) = NULL,
    @EmailDomain NVARCHAR(255) = NULL,
    @EmailBenutzer NVARCHAR(255) = NULL,
    @EmailPasswort NVARCHAR(255) = NULL,
    @Nachname NVARCHAR(255) = NULL,
    @aktiv BIT = NULL
AS
BEGIN
    UPDATE Sachbearbeiter SET LastUpdate = @LastUpdate, Name = @Name, kassanr = @kassanr, Emailbcc = @Emailbcc,
        EmailDomain = @EmailDomain, EmailBenutzer = @EmailBenutzer, EmailPasswort = @EmailPasswort, Nachname = @Nachname,
        aktiv = ISNULL(@aktiv, 1)
    WHERE Id = @Id AND LastUpdate = @LastUpdateOld
    IF @@ROWCOUNT = 1 SELECT CAST(1 AS INT) ELSE SELECT CAST(0 AS INT)
END
GO

CREATE PROCEDURE SachbearbeiterDelete
    @Id BIGINT,
    @LastUpdate BIGINT
AS
BEGIN
    DELETE FROM Sachbearbeiter WHERE Id = @Id AND LastUpdate = @LastUpdate
    IF @@ROWCOUNT = 0 SELECT CAST(-1 AS INT) ELSE SELECT CAST(0 AS INT)
END
GO
