-- Tables of the settings store and the customer record (issue 3), with the few tables
-- the customer window and the tested text commands read. Every row-editable table has
-- Id BIGINT IDENTITY (BaseDataTable keys only an Int64 "Id") and LastUpdate BIGINT (DateTime ticks,
-- checked by the Update and Delete procedures). Run in name order with the other scripts here.

CREATE TABLE Einstellungen (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LastUpdate BIGINT NOT NULL DEFAULT 0,
    Schluessel NVARCHAR(255) NULL,
    ValueString NVARCHAR(MAX) NULL,
    ValueZahl REAL NULL,
    ValueBool BIT NULL,
    ValueImage VARBINARY(MAX) NULL
)
GO

CREATE TABLE Kunden (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LastUpdate BIGINT NOT NULL DEFAULT 0,
    Kundennummer NVARCHAR(50) NULL,
    KNr BIGINT NULL,
    Firmenkunde BIT NULL,
    Anrede NVARCHAR(50) NULL,
    Titel NVARCHAR(50) NULL,
    Vorname NVARCHAR(100) NULL,
    Name1 NVARCHAR(255) NULL,
    Name2 NVARCHAR(255) NULL,
    Strasse NVARCHAR(255) NULL,
    Plz NVARCHAR(20) NULL,
    Ort NVARCHAR(100) NULL,
    Land NVARCHAR(100) NULL,
    Telefon1 NVARCHAR(50) NULL,
    Telefon2 NVARCHAR(50) NULL,
    Telefon3 NVARCHAR(50) NULL,
    Fax1 NVARCHAR(50) NULL,
    Fax2 NVARCHAR(50) NULL,
    Email1 NVARCHAR(255) NULL,
    Email2 NVARCHAR(255) NULL,
    Website NVARCHAR(255) NULL,
    UId NVARCHAR(50) NULL,
    BLZ NVARCHAR(20) NULL,
    Konto NVARCHAR(50) NULL,
    IBAN NVARCHAR(50) NULL,
    Swift NVARCHAR(20) NULL,
    Nettorechnung BIT NULL,
    LieferbedingungId BIGINT NULL,
    ZahlungsbedingungId BIGINT NULL,
    Anmerkung NVARCHAR(MAX) NULL,
    anteile1 NVARCHAR(50) NULL,
    anteile2 NVARCHAR(50) NULL,
    anteile3 NVARCHAR(50) NULL,
    anteile4 NVARCHAR(50) NULL,
    tgd BIT NULL,
    gmon BIT NULL,
    bio BIT NULL,
    ama BIT NULL,
    elba BIT NULL,
    emaile BIT NULL,
    ad INT NULL,
    aud INT NULL,
    lid INT NULL,
    red INT NULL,
    gud INT NULL,
    Exportrechnung NVARCHAR(255) NULL,
    Exportgutschrift NVARCHAR(255) NULL,
    rucktemp REAL NULL,
    eichdatum DATETIME NULL,
    WarmePreisId BIGINT NULL,
    HeizwerkName BIGINT NULL,
    Anschlussgebuhr REAL NULL,
    kwabrechnung REAL NULL,
    kw REAL NULL,
    news BIT NULL,
    newsemail NVARCHAR(255) NULL,
    weihn BIT NULL,
    weihnemail NVARCHAR(255) NULL,
    sms BIT NULL,
    smsemail NVARCHAR(255) NULL,
    Excange NVARCHAR(255) NULL,
    CreateDate DATETIME NULL DEFAULT GETDATE()
)
GO

CREATE TABLE Ansprechpartner (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LastUpdate BIGINT NOT NULL DEFAULT 0,
    KundenId BIGINT NULL,
    Art SMALLINT NULL,
    Anrede NVARCHAR(50) NULL,
    Titel NVARCHAR(50) NULL,
    Vorname NVARCHAR(100) NULL,
    Name NVARCHAR(255) NULL,
    Funktion NVARCHAR(100) NULL,
    Telefon1 NVARCHAR(50) NULL,
    Telefon2 NVARCHAR(50) NULL,
    Email NVARCHAR(255) NULL,
    Anmerkung NVARCHAR(MAX) NULL
)
GO

-- Look-up lists of the customer window (BaseSelect) and the countries it offers (read as [rvs_User].[dbo].[Laender]).
CREATE TABLE Lieferbedingungen (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LastUpdate BIGINT NOT NULL DEFAULT 0,
    Name NVARCHAR(255) NULL
)
GO

CREATE TABLE Zahlungsbedingungen (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LastUpdate BIGINT NOT NULL DEFAULT 0,
    Name NVARCHAR(255) NULL,
    Skonto REAL NULL,
    artid INT NULL
)
GO

CREATE TABLE Laender (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Staat NVARCHAR(100) NULL
)
GO

-- Serial invoices of a customer, as the customer window reads and changes their e-mail address.
CREATE TABLE SerieRechnungen (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LastUpdate BIGINT NOT NULL DEFAULT 0,
    KundenId BIGINT NULL,
    gesperrt BIT NULL
)
GO

CREATE TABLE Serie (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LastUpdate BIGINT NOT NULL DEFAULT 0,
    SerieId BIGINT NULL,
    Email NVARCHAR(255) NULL
)
GO

-- Columns of other jobs' tables that the tested text commands read and write; their issues complete them.
-- Lieferanten: the columns FormLieferant copies from [rvs_Master].[dbo].[Lieferanten].
CREATE TABLE Auftraege (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LastUpdate BIGINT NOT NULL DEFAULT 0,
    SachbearbeiterId BIGINT NULL,
    RechnungWId BIGINT NULL,
    UnterLW VARBINARY(MAX) NULL
)
GO

CREATE TABLE Rechnungen (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LastUpdate BIGINT NOT NULL DEFAULT 0,
    KundenId BIGINT NULL,
    StatusId INT NULL,
    DDatum DATETIME NULL,
    Druckart NVARCHAR(50) NULL,
    ZDatum DATETIME NULL,
    Bank BIT NULL,
    Bar BIT NULL,
    ZahlungsbedingungId BIGINT NULL
)
GO

CREATE TABLE Lieferungen (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LastUpdate BIGINT NOT NULL DEFAULT 0,
    StatusId INT NULL,
    DDatum DATETIME NULL
)
GO

CREATE TABLE Lieferanten (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LastUpdate BIGINT NOT NULL DEFAULT 0,
    Kundennummer NVARCHAR(50) NULL,
    Name1 NVARCHAR(255) NULL,
    Name2 NVARCHAR(255) NULL,
    Strasse NVARCHAR(255) NULL,
    Plz NVARCHAR(20) NULL,
    Ort NVARCHAR(100) NULL,
    Telefon1 NVARCHAR(50) NULL,
    Telefon2 NVARCHAR(50) NULL,
    Telefon3 NVARCHAR(50) NULL,
    Fax1 NVARCHAR(50) NULL,
    Fax2 NVARCHAR(50) NULL,
    Email1 NVARCHAR(255) NULL,
    Email2 NVARCHAR(255) NULL,
    Website NVARCHAR(255) NULL,
    UId NVARCHAR(50) NULL,
    Anmerkung NVARCHAR(MAX) NULL,
    LieferbedingungId BIGINT NULL,
    ZahlungsbedingungId BIGINT NULL,
    Firmenkunde BIT NULL,
    Anrede NVARCHAR(50) NULL,
    Titel NVARCHAR(50) NULL,
    Vorname NVARCHAR(100) NULL,
    KNr BIGINT NULL,
    BLZ NVARCHAR(20) NULL,
    Konto NVARCHAR(50) NULL,
    Land NVARCHAR(100) NULL,
    IBAN NVARCHAR(50) NULL,
    Swift NVARCHAR(20) NULL,
    Nettorechnung BIT NULL,
    CreateDate DATETIME NULL DEFAULT GETDATE()
)
GO

CREATE TABLE az (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Mitarbeiterid BIGINT NULL,
    art INT NULL,
    datum DATETIME NULL,
    sperre BIT NULL
)
GO
