-- The administration (AdminTool, navigation entry "Admin" of the installation rvs_alrevan): the companies using the
-- program, their users and each user's rights, in the user database rvs_user. A right is one flag of the setting
-- Rechte, the character at its position (Recht) that ToolNavigation and the windows test; Rechte names them. The
-- windows read through the user database; the writes that BaseDataTable sends to the company database reach the
-- tables of rvs_user by name.

CREATE TABLE Firma (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LastUpdate BIGINT NOT NULL DEFAULT 0,
    Name NVARCHAR(255) NULL,
    Datenbank NVARCHAR(100) NULL
)
GO

-- A user of a company: his login name, the clerk (Sachbearbeiter) he works as and how Datenabgleich synchronises
-- for him (abgleich).
CREATE TABLE Benutzer (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LastUpdate BIGINT NOT NULL DEFAULT 0,
    FirmaId BIGINT NULL,
    Name NVARCHAR(255) NULL,
    Sa INT NULL,
    abgleich INT NULL
)
GO

CREATE TABLE Benutzerrecht (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LastUpdate BIGINT NOT NULL DEFAULT 0,
    BenutzerId BIGINT NULL,
    Recht INT NULL,
    erlaubt BIT NULL
)
GO

CREATE TABLE Rechte (
    Recht INT NOT NULL PRIMARY KEY,
    Bezeichnung NVARCHAR(100) NULL
)
GO

INSERT INTO Rechte (Recht, Bezeichnung) VALUES (0, 'Stammdaten')
INSERT INTO Rechte (Recht, Bezeichnung) VALUES (1, 'Kunden')
INSERT INTO Rechte (Recht, Bezeichnung) VALUES (2, 'Lieferanten')
INSERT INTO Rechte (Recht, Bezeichnung) VALUES (3, 'Einstellungen')
INSERT INTO Rechte (Recht, Bezeichnung) VALUES (4, 'Kalender (VSLiveAgenda)')
INSERT INTO Rechte (Recht, Bezeichnung) VALUES (5, 'SerieRechnung')
INSERT INTO Rechte (Recht, Bezeichnung) VALUES (6, 'SMS')
INSERT INTO Rechte (Recht, Bezeichnung) VALUES (8, 'Verkauf')
INSERT INTO Rechte (Recht, Bezeichnung) VALUES (9, 'Artikelliste, Grossrinder')
INSERT INTO Rechte (Recht, Bezeichnung) VALUES (10, 'Angebote')
INSERT INTO Rechte (Recht, Bezeichnung) VALUES (11, 'Auftraege')
INSERT INTO Rechte (Recht, Bezeichnung) VALUES (12, 'Lieferscheine')
INSERT INTO Rechte (Recht, Bezeichnung) VALUES (13, 'Rechnungen')
INSERT INTO Rechte (Recht, Bezeichnung) VALUES (14, 'Gutschrift')
INSERT INTO Rechte (Recht, Bezeichnung) VALUES (15, 'SerieRechnungen, Datenabgleich')
INSERT INTO Rechte (Recht, Bezeichnung) VALUES (16, 'Einkauf')
INSERT INTO Rechte (Recht, Bezeichnung) VALUES (17, 'Bestell-Liste')
INSERT INTO Rechte (Recht, Bezeichnung) VALUES (18, 'Preisanfrage')
INSERT INTO Rechte (Recht, Bezeichnung) VALUES (19, 'Bestellung/Lieferung')
INSERT INTO Rechte (Recht, Bezeichnung) VALUES (20, 'Artikel Suchen')
INSERT INTO Rechte (Recht, Bezeichnung) VALUES (21, 'Rechnungseingang')
INSERT INTO Rechte (Recht, Bezeichnung) VALUES (22, 'Finanzen')
INSERT INTO Rechte (Recht, Bezeichnung) VALUES (23, 'Rechnungendruck')
INSERT INTO Rechte (Recht, Bezeichnung) VALUES (24, 'Umsatzstatistik')
INSERT INTO Rechte (Recht, Bezeichnung) VALUES (25, 'Chefübersicht')
INSERT INTO Rechte (Recht, Bezeichnung) VALUES (26, 'Provision')
INSERT INTO Rechte (Recht, Bezeichnung) VALUES (27, 'Berichte')
INSERT INTO Rechte (Recht, Bezeichnung) VALUES (28, 'Zeiterfassung')
INSERT INTO Rechte (Recht, Bezeichnung) VALUES (29, 'EinstellungenZeit, WExport')
INSERT INTO Rechte (Recht, Bezeichnung) VALUES (30, 'Mitarbeiter, Mitglieder')
INSERT INTO Rechte (Recht, Bezeichnung) VALUES (31, 'Urlaubsplaner')
INSERT INTO Rechte (Recht, Bezeichnung) VALUES (32, 'Buchungen')
INSERT INTO Rechte (Recht, Bezeichnung) VALUES (34, 'Fibu')
INSERT INTO Rechte (Recht, Bezeichnung) VALUES (35, 'Anlagen')
INSERT INTO Rechte (Recht, Bezeichnung) VALUES (36, 'Buchen')
INSERT INTO Rechte (Recht, Bezeichnung) VALUES (37, 'Auswertungfibu')
INSERT INTO Rechte (Recht, Bezeichnung) VALUES (38, 'Fibu_Konten, Fibu_Op')
INSERT INTO Rechte (Recht, Bezeichnung) VALUES (39, 'Fibueinstellungen')
INSERT INTO Rechte (Recht, Bezeichnung) VALUES (40, 'Produktion')
INSERT INTO Rechte (Recht, Bezeichnung) VALUES (41, 'Artikelliste der Produktion')
INSERT INTO Rechte (Recht, Bezeichnung) VALUES (42, 'Fertigungsauftrag')
INSERT INTO Rechte (Recht, Bezeichnung) VALUES (43, 'ProduktionsListe')
INSERT INTO Rechte (Recht, Bezeichnung) VALUES (44, 'Inventur')
INSERT INTO Rechte (Recht, Bezeichnung) VALUES (45, 'Kassa')
INSERT INTO Rechte (Recht, Bezeichnung) VALUES (46, 'Rechnungsprüfung')
INSERT INTO Rechte (Recht, Bezeichnung) VALUES (47, 'Kassamodus (nur die Kassa)')
INSERT INTO Rechte (Recht, Bezeichnung) VALUES (48, 'VPI, Inventure')
INSERT INTO Rechte (Recht, Bezeichnung) VALUES (49, 'Lieferscheine1')
GO

-- DBAccess.FirmaSelectOverview: the companies.
CREATE PROCEDURE FirmaSelect
AS
BEGIN
    SELECT Id, LastUpdate, Name, Datenbank FROM Firma ORDER BY Name
END
GO

-- BaseDataTable.InsertFirma (user database): returns the new Id as BIGINT.
CREATE PROCEDURE FirmaInsert
    @LastUpdate BIGINT = NULL,
    @Name NVARCHAR(255) = NULL,
    @Datenbank NVARCHAR(100) = NULL
AS
BEGIN
    INSERT INTO Firma (LastUpdate, Name, Datenbank) VALUES (ISNULL(@LastUpdate, 0), @Name, @Datenbank)
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

-- BaseDataTable.UpdateFirma (user database): returns INT 1 when the company was changed.
CREATE PROCEDURE FirmaUpdate
    @Id BIGINT,
    @LastUpdate BIGINT = NULL,
    @Name NVARCHAR(255) = NULL,
    @Datenbank NVARCHAR(100) = NULL
AS
BEGIN
    UPDATE Firma SET LastUpdate = ISNULL(@LastUpdate, 0), Name = @Name, Datenbank = @Datenbank WHERE Id = @Id
    IF @@ROWCOUNT = 1 SELECT CAST(1 AS INT) ELSE SELECT CAST(0 AS INT)
END
GO

-- BaseDataTable.Delete (company database): the company with its users and their rights; INT 0 when deleted.
CREATE PROCEDURE FirmaDelete
    @Id BIGINT,
    @LastUpdate BIGINT
AS
BEGIN
    DELETE FROM [rvs_user].[dbo].[Benutzerrecht] WHERE BenutzerId IN (SELECT Id FROM [rvs_user].[dbo].[Benutzer] WHERE FirmaId = @Id)
    DELETE FROM [rvs_user].[dbo].[Benutzer] WHERE FirmaId = @Id
    DELETE FROM [rvs_user].[dbo].[Firma] WHERE Id = @Id
    IF @@ROWCOUNT = 0 SELECT CAST(-1 AS INT) ELSE SELECT CAST(0 AS INT)
END
GO

-- DBAccess.Firmausertable: the users of company @Id.
CREATE PROCEDURE Firmausertable
    @Id NVARCHAR(20)
AS
BEGIN
    SELECT Id, LastUpdate, FirmaId, Name, Sa, abgleich FROM Benutzer WHERE FirmaId = @Id ORDER BY Name
END
GO

CREATE PROCEDURE BenutzerInsert
    @LastUpdate BIGINT = NULL,
    @FirmaId BIGINT = NULL,
    @Name NVARCHAR(255) = NULL,
    @Sa INT = NULL,
    @abgleich INT = NULL
AS
BEGIN
    INSERT INTO [rvs_user].[dbo].[Benutzer] (LastUpdate, FirmaId, Name, Sa, abgleich) VALUES (ISNULL(@LastUpdate, 0), @FirmaId, @Name, @Sa, @abgleich)
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

-- Returns INT 1 when the user was changed (@LastUpdateOld, sent by BaseDataTable.Update, must match).
CREATE PROCEDURE BenutzerUpdate
    @Id BIGINT,
    @LastUpdateOld BIGINT = NULL,
    @LastUpdate BIGINT = NULL,
    @FirmaId BIGINT = NULL,
    @Name NVARCHAR(255) = NULL,
    @Sa INT = NULL,
    @abgleich INT = NULL
AS
BEGIN
    UPDATE [rvs_user].[dbo].[Benutzer] SET LastUpdate = ISNULL(@LastUpdate, 0), FirmaId = @FirmaId, Name = @Name, Sa = @Sa, abgleich = @abgleich
    WHERE Id = @Id AND (@LastUpdateOld IS NULL OR LastUpdate = @LastUpdateOld)
    IF @@ROWCOUNT = 1 SELECT CAST(1 AS INT) ELSE SELECT CAST(0 AS INT)
END
GO

-- The user with his rights; INT 0 when deleted.
CREATE PROCEDURE BenutzerDelete
    @Id BIGINT,
    @LastUpdate BIGINT
AS
BEGIN
    DELETE FROM [rvs_user].[dbo].[Benutzerrecht] WHERE BenutzerId = @Id
    DELETE FROM [rvs_user].[dbo].[Benutzer] WHERE Id = @Id
    IF @@ROWCOUNT = 0 SELECT CAST(-1 AS INT) ELSE SELECT CAST(0 AS INT)
END
GO

-- DBAccess.BenutzerrechteSelectbyid: every right with whether user @id has it; a right not stored yet comes with a
-- negative Id and not granted.
CREATE PROCEDURE BenutzerrechteSelectbyid
    @id NVARCHAR(20)
AS
BEGIN
    SELECT ISNULL(Benutzerrecht.Id, -1 - Rechte.Recht) AS Id, ISNULL(Benutzerrecht.LastUpdate, 0) AS LastUpdate,
        CAST(@id AS BIGINT) AS BenutzerId, Rechte.Recht, Rechte.Bezeichnung, CAST(ISNULL(Benutzerrecht.erlaubt, 0) AS BIT) AS erlaubt
    FROM Rechte LEFT OUTER JOIN Benutzerrecht ON Benutzerrecht.Recht = Rechte.Recht AND Benutzerrecht.BenutzerId = @id
    ORDER BY Rechte.Recht
END
GO

-- DBAccess.FirmaDetailsUpdateTable: the right @Recht of user @BenutzerId granted or not, stored once per user and
-- right; returns INT 1.
CREATE PROCEDURE BenutzerrechtUpdate
    @Id BIGINT = NULL,
    @LastUpdateOld BIGINT = NULL,
    @LastUpdate BIGINT = NULL,
    @BenutzerId BIGINT = NULL,
    @Recht INT = NULL,
    @Bezeichnung NVARCHAR(100) = NULL,
    @erlaubt BIT = NULL
AS
BEGIN
    UPDATE [rvs_user].[dbo].[Benutzerrecht] SET LastUpdate = ISNULL(@LastUpdate, 0), erlaubt = @erlaubt
    WHERE BenutzerId = @BenutzerId AND Recht = @Recht
    IF @@ROWCOUNT = 0
        INSERT INTO [rvs_user].[dbo].[Benutzerrecht] (LastUpdate, BenutzerId, Recht, erlaubt) VALUES (ISNULL(@LastUpdate, 0), @BenutzerId, @Recht, @erlaubt)
    SELECT CAST(1 AS INT)
END
GO
