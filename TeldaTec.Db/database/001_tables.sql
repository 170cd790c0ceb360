-- Tables of the settings store and the customer record, with the few tables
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
    tgd BIT NULL DEFAULT 0,
    gmon BIT NULL DEFAULT 0,
    bio BIT NULL DEFAULT 0,
    ama BIT NULL DEFAULT 0,
    elba BIT NULL DEFAULT 0,
    emaile BIT NULL DEFAULT 0,
    ad INT NULL DEFAULT 0,
    aud INT NULL DEFAULT 0,
    lid INT NULL DEFAULT 0,
    red INT NULL DEFAULT 0,
    gud INT NULL DEFAULT 0,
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

-- Serial invoices (recurring invoice templates): the customer window reads and changes their e-mail
-- address; Serie holds the months an invoice is made in (SerieId = SerieRechnungen.Id).
CREATE TABLE SerieRechnungen (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LastUpdate BIGINT NOT NULL DEFAULT 0,
    KundenId BIGINT NULL,
    gesperrt INT NULL,
    UpdateDate DATETIME NULL,
    Datum DATETIME NULL,
    DDatum DATETIME NULL,
    StatusId INT NULL,
    LieferId BIGINT NULL,
    AnsprechpartnerId BIGINT NULL,
    SachbearbeiterId BIGINT NULL,
    ZahlungsbedingungId BIGINT NULL,
    LieferbedingungId BIGINT NULL,
    Firmenkunde BIT NULL,
    Anrede NVARCHAR(50) NULL,
    Titel NVARCHAR(50) NULL,
    Vorname NVARCHAR(100) NULL,
    Name1 NVARCHAR(255) NULL,
    Name2 NVARCHAR(255) NULL,
    Strasse NVARCHAR(255) NULL,
    Plz NVARCHAR(20) NULL,
    Ort NVARCHAR(100) NULL,
    LFirmenkunde BIT NULL,
    LAnrede NVARCHAR(50) NULL,
    LTitel NVARCHAR(50) NULL,
    LVorname NVARCHAR(100) NULL,
    LName1 NVARCHAR(255) NULL,
    LName2 NVARCHAR(255) NULL,
    LStrasse NVARCHAR(255) NULL,
    LPlz NVARCHAR(20) NULL,
    LOrt NVARCHAR(100) NULL,
    ExterneNr NVARCHAR(50) NULL,
    Vorwort NVARCHAR(MAX) NULL,
    Nachwort NVARCHAR(MAX) NULL,
    Provision REAL NULL,
    MonatsRechnung BIT NULL
)
GO

CREATE TABLE Serie (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LastUpdate BIGINT NOT NULL DEFAULT 0,
    SerieId BIGINT NULL,
    Email NVARCHAR(255) NULL,
    Aktiv BIT NULL,
    Datum DATETIME NULL,
    Endedatum DATETIME NULL,
    Druckart NVARCHAR(50) NULL,
    Janner BIT NULL,
    Feb BIT NULL,
    Marz BIT NULL,
    April BIT NULL,
    Mai BIT NULL,
    Juni BIT NULL,
    Juli BIT NULL,
    August BIT NULL,
    Sept BIT NULL,
    Okt BIT NULL,
    Nov BIT NULL,
    Dez BIT NULL
)
GO

-- Sales documents: offers, orders, delivery notes, invoices and credit notes. Each keeps the customer's
-- address as it was printed; Nummer is the running number, ANummer/AuNummer/LNummer/RNummer/GNummer the
-- printed one. RechnungWId/LieferscheinWId point to the invoice/delivery note a document was turned into;
-- Nettoan/Nettoau/Nettoli (as the invoice's Nettore) mark a document reckoned without VAT.
CREATE TABLE Angebote (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LastUpdate BIGINT NOT NULL DEFAULT 0,
    UpdateDate DATETIME NULL,
    Nummer BIGINT NULL,
    ANummer NVARCHAR(50) NULL,
    Datum DATETIME NULL,
    DDatum DATETIME NULL,
    StatusId INT NULL,
    KundenId BIGINT NULL,
    AnsprechpartnerId BIGINT NULL,
    SachbearbeiterId BIGINT NULL,
    ZahlungsbedingungId BIGINT NULL,
    LieferbedingungId BIGINT NULL,
    Firmenkunde BIT NULL,
    Anrede NVARCHAR(50) NULL,
    Titel NVARCHAR(50) NULL,
    Vorname NVARCHAR(100) NULL,
    Name1 NVARCHAR(255) NULL,
    Name2 NVARCHAR(255) NULL,
    Strasse NVARCHAR(255) NULL,
    Plz NVARCHAR(20) NULL,
    Ort NVARCHAR(100) NULL,
    ExterneNr NVARCHAR(50) NULL,
    Vorwort NVARCHAR(MAX) NULL,
    Nachwort NVARCHAR(MAX) NULL,
    RechnungWId BIGINT NULL,
    LieferscheinWId BIGINT NULL,
    gesperrt INT NULL,
    Nettoan BIT NULL,
    CreateDate DATETIME NULL DEFAULT GETDATE()
)
GO

CREATE TABLE Auftraege (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LastUpdate BIGINT NOT NULL DEFAULT 0,
    SachbearbeiterId BIGINT NULL,
    RechnungWId BIGINT NULL,
    UnterLW VARBINARY(MAX) NULL,
    UpdateDate DATETIME NULL,
    Nummer BIGINT NULL,
    AuNummer NVARCHAR(50) NULL,
    Datum DATETIME NULL,
    DDatum DATETIME NULL,
    StatusId INT NULL,
    KundenId BIGINT NULL,
    AnsprechpartnerId BIGINT NULL,
    ZahlungsbedingungId BIGINT NULL,
    LieferbedingungId BIGINT NULL,
    Firmenkunde BIT NULL,
    Anrede NVARCHAR(50) NULL,
    Titel NVARCHAR(50) NULL,
    Vorname NVARCHAR(100) NULL,
    Name1 NVARCHAR(255) NULL,
    Name2 NVARCHAR(255) NULL,
    Strasse NVARCHAR(255) NULL,
    Plz NVARCHAR(20) NULL,
    Ort NVARCHAR(100) NULL,
    ExterneNr NVARCHAR(50) NULL,
    Vorwort NVARCHAR(MAX) NULL,
    Nachwort NVARCHAR(MAX) NULL,
    LieferscheinWId BIGINT NULL,
    gesperrt INT NULL,
    Nettoau BIT NULL,
    CreateDate DATETIME NULL DEFAULT GETDATE()
)
GO

CREATE TABLE Lieferscheine (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LastUpdate BIGINT NOT NULL DEFAULT 0,
    UpdateDate DATETIME NULL,
    Nummer BIGINT NULL,
    LNummer NVARCHAR(50) NULL,
    Datum DATETIME NULL,
    DDatum DATETIME NULL,
    StatusId INT NULL,
    KundenId BIGINT NULL,
    AnsprechpartnerId BIGINT NULL,
    SachbearbeiterId BIGINT NULL,
    ZahlungsbedingungId BIGINT NULL,
    LieferbedingungId BIGINT NULL,
    Firmenkunde BIT NULL,
    Anrede NVARCHAR(50) NULL,
    Titel NVARCHAR(50) NULL,
    Vorname NVARCHAR(100) NULL,
    Name1 NVARCHAR(255) NULL,
    Name2 NVARCHAR(255) NULL,
    Strasse NVARCHAR(255) NULL,
    Plz NVARCHAR(20) NULL,
    Ort NVARCHAR(100) NULL,
    ExterneNr NVARCHAR(50) NULL,
    Vorwort NVARCHAR(MAX) NULL,
    Nachwort NVARCHAR(MAX) NULL,
    RechnungWId BIGINT NULL,
    gesperrt INT NULL,
    Nettoli BIT NULL,
    CreateDate DATETIME NULL DEFAULT GETDATE()
)
GO

CREATE TABLE Rechnungen (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LastUpdate BIGINT NOT NULL DEFAULT 0,
    KundenId BIGINT NULL,
    StatusId INT NULL,
    DDatum DATETIME NULL DEFAULT '19000102',
    Druckart NVARCHAR(50) NULL,
    ZDatum DATETIME NULL,
    Bank BIT NULL,
    Bar BIT NULL,
    ZahlungsbedingungId BIGINT NULL,
    UpdateDate DATETIME NULL,
    Nummer BIGINT NULL,
    RNummer NVARCHAR(50) NULL,
    Datum DATETIME NULL,
    LieferId BIGINT NULL,
    AnsprechpartnerId BIGINT NULL,
    SachbearbeiterId BIGINT NULL,
    LieferbedingungId BIGINT NULL,
    Firmenkunde BIT NULL,
    Anrede NVARCHAR(50) NULL,
    Titel NVARCHAR(50) NULL,
    Vorname NVARCHAR(100) NULL,
    Name1 NVARCHAR(255) NULL,
    Name2 NVARCHAR(255) NULL,
    Strasse NVARCHAR(255) NULL,
    Plz NVARCHAR(20) NULL,
    Ort NVARCHAR(100) NULL,
    LFirmenkunde BIT NULL,
    LAnrede NVARCHAR(50) NULL,
    LTitel NVARCHAR(50) NULL,
    LVorname NVARCHAR(100) NULL,
    LName1 NVARCHAR(255) NULL,
    LName2 NVARCHAR(255) NULL,
    LStrasse NVARCHAR(255) NULL,
    LPlz NVARCHAR(20) NULL,
    LOrt NVARCHAR(100) NULL,
    ExterneNr NVARCHAR(50) NULL,
    Vorwort NVARCHAR(MAX) NULL,
    Nachwort NVARCHAR(MAX) NULL,
    Provision REAL NULL,
    Termindatum DATETIME NULL,
    MonatsRechnung BIT NULL,
    MonatsrechnungId BIGINT NULL,
    geprüft BIT NULL,
    Benutzer BIGINT NULL,
    kassa INT NULL,
    MahnDatum1 DATETIME NULL,
    MahnDatum2 DATETIME NULL,
    MahnDatum3 DATETIME NULL,
    MahnDatum4 DATETIME NULL,
    Rechnungsbetrag REAL NULL,
    Rechnungsbetragsk REAL NULL,
    Nettore BIT NULL,
    gesperrt INT NULL,
    CreateDate DATETIME NULL DEFAULT GETDATE(),
    Buchhaltung NVARCHAR(50) NULL,
    report NVARCHAR(255) NULL
)
GO

-- RechnungId: the invoice the credit note refers to; Buchhaltung its bookkeeping mark, Nettogu its net (no VAT) flag;
-- Lieferant marks a supplier's credit note (Einkauf ▸ Gutschriftl), whose KundenId is then the supplier's.
CREATE TABLE Gutschrift (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LastUpdate BIGINT NOT NULL DEFAULT 0,
    UpdateDate DATETIME NULL,
    Nummer BIGINT NULL,
    GNummer NVARCHAR(50) NULL,
    Datum DATETIME NULL,
    DDatum DATETIME NULL,
    StatusId INT NULL,
    LieferId BIGINT NULL,
    KundenId BIGINT NULL,
    AnsprechpartnerId BIGINT NULL,
    SachbearbeiterId BIGINT NULL,
    ZahlungsbedingungId BIGINT NULL,
    LieferbedingungId BIGINT NULL,
    Firmenkunde BIT NULL,
    Anrede NVARCHAR(50) NULL,
    Titel NVARCHAR(50) NULL,
    Vorname NVARCHAR(100) NULL,
    Name1 NVARCHAR(255) NULL,
    Name2 NVARCHAR(255) NULL,
    Strasse NVARCHAR(255) NULL,
    Plz NVARCHAR(20) NULL,
    Ort NVARCHAR(100) NULL,
    ExterneNr NVARCHAR(50) NULL,
    Vorwort NVARCHAR(MAX) NULL,
    Nachwort NVARCHAR(MAX) NULL,
    Provision REAL NULL,
    ZDatum DATETIME NULL,
    Bank BIT NULL,
    Bar BIT NULL,
    Druckart NVARCHAR(50) NULL,
    RechnungId BIGINT NULL,
    Buchhaltung NVARCHAR(50) NULL,
    Nettogu BIT NULL,
    Lieferant BIT NULL,
    gesperrt INT NULL,
    CreateDate DATETIME NULL DEFAULT GETDATE()
)
GO

-- Positions of the documents; Summe is the net amount of the line, MwStSatz the VAT rate in percent.
CREATE TABLE AngeboteDetails (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LastUpdate BIGINT NOT NULL DEFAULT 0,
    AngebotId BIGINT NULL,
    Position INT NULL,
    ArtikelId BIGINT NULL,
    Text NVARCHAR(MAX) NULL,
    Menge REAL NULL,
    Einkaufspreis REAL NULL,
    Preis REAL NULL,
    Rabatt REAL NULL,
    MwStSatz REAL NULL,
    Summe REAL NULL,
    Listenpreis REAL NULL,
    Einheit NVARCHAR(50) NULL,
    SetId BIGINT NULL,
    SetIdd BIGINT NULL
)
GO

CREATE TABLE AuftraegeDetails (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LastUpdate BIGINT NOT NULL DEFAULT 0,
    AuftragId BIGINT NULL,
    Position INT NULL,
    ArtikelId BIGINT NULL,
    Text NVARCHAR(MAX) NULL,
    Menge REAL NULL,
    Einkaufspreis REAL NULL,
    Preis REAL NULL,
    Rabatt REAL NULL,
    MwStSatz REAL NULL,
    Summe REAL NULL,
    Listenpreis REAL NULL,
    Einheit NVARCHAR(50) NULL,
    SetId BIGINT NULL,
    SetIdd BIGINT NULL,
    Abgabe BIT NULL,
    ChargenNr NVARCHAR(30) NULL,
    di NVARCHAR(20) NULL,
    diagnose NVARCHAR(200) NULL,
    vdauer NVARCHAR(50) NULL,
    vfre NVARCHAR(50) NULL,
    vort NVARCHAR(50) NULL,
    b NVARCHAR(50) NULL,
    Ohr NVARCHAR(20) NULL,
    nametier NVARCHAR(100) NULL,
    Art NVARCHAR(50) NULL,
    gruppenb NVARCHAR(50) NULL
)
GO

CREATE TABLE LieferscheineDetails (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LastUpdate BIGINT NOT NULL DEFAULT 0,
    LieferscheinId BIGINT NULL,
    Position INT NULL,
    ArtikelId BIGINT NULL,
    Text NVARCHAR(MAX) NULL,
    Menge REAL NULL,
    Einkaufspreis REAL NULL,
    Preis REAL NULL,
    Rabatt REAL NULL,
    MwStSatz REAL NULL,
    Summe REAL NULL,
    Listenpreis REAL NULL,
    Einheit NVARCHAR(50) NULL,
    SetId BIGINT NULL,
    SetIdd BIGINT NULL,
    AuftragId BIGINT NULL
)
GO

CREATE TABLE RechnungenDetails (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LastUpdate BIGINT NOT NULL DEFAULT 0,
    RechnungId BIGINT NULL,
    Position INT NULL,
    ArtikelId BIGINT NULL,
    Text NVARCHAR(MAX) NULL,
    Menge REAL NULL,
    Einkaufspreis REAL NULL,
    Preis REAL NULL,
    Rabatt REAL NULL,
    MwStSatz REAL NULL,
    Summe REAL NULL,
    Listenpreis REAL NULL,
    Einheit NVARCHAR(50) NULL,
    SetId BIGINT NULL,
    SetIdd BIGINT NULL,
    Kontierung NVARCHAR(20) NULL DEFAULT '0'
)
GO

CREATE TABLE GutschriftDetails (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LastUpdate BIGINT NOT NULL DEFAULT 0,
    GutschriftId BIGINT NULL,
    Position INT NULL,
    ArtikelId BIGINT NULL,
    Text NVARCHAR(MAX) NULL,
    Menge REAL NULL,
    Einkaufspreis REAL NULL,
    Preis REAL NULL,
    Rabatt REAL NULL,
    MwStSatz REAL NULL,
    Summe REAL NULL,
    Listenpreis REAL NULL,
    Einheit NVARCHAR(50) NULL,
    SetId BIGINT NULL,
    SetIdd BIGINT NULL,
    Kontierung NVARCHAR(20) NULL DEFAULT '0'
)
GO

CREATE TABLE SerieRechnungDetails (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LastUpdate BIGINT NOT NULL DEFAULT 0,
    RechnungId BIGINT NULL,
    Position INT NULL,
    ArtikelId BIGINT NULL,
    Text NVARCHAR(MAX) NULL,
    Menge REAL NULL,
    Einkaufspreis REAL NULL,
    Preis REAL NULL,
    Rabatt REAL NULL,
    MwStSatz REAL NULL,
    Summe REAL NULL,
    Listenpreis REAL NULL,
    Einheit NVARCHAR(50) NULL,
    SetId BIGINT NULL,
    SetIdd BIGINT NULL
)
GO

-- Status texts of the documents (BaseSelect AngeboteStatus ... GutschriftStatus).
CREATE TABLE AngeboteStatus (
    Id INT NOT NULL PRIMARY KEY,
    Text NVARCHAR(100) NULL
)
GO

CREATE TABLE AuftraegeStatus (
    Id INT NOT NULL PRIMARY KEY,
    Text NVARCHAR(100) NULL
)
GO

CREATE TABLE LieferscheinStatus (
    Id INT NOT NULL PRIMARY KEY,
    Text NVARCHAR(100) NULL
)
GO

CREATE TABLE RechnungenStatus (
    Id INT NOT NULL PRIMARY KEY,
    Text NVARCHAR(100) NULL
)
GO

CREATE TABLE GutschriftStatus (
    Id INT NOT NULL PRIMARY KEY,
    Text NVARCHAR(100) NULL
)
GO

-- Emailbcc, EmailBenutzer, EmailPasswort: the clerk's own mail address and the login of the mail
-- account the viewers send with (Positionsdaten.SaRowId). A vet's Emailbcc is his name in Weldator's treatments,
-- which Weldator_Abgleich lists with his Nachname.
CREATE TABLE Sachbearbeiter (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LastUpdate BIGINT NOT NULL DEFAULT 0,
    Name NVARCHAR(255) NULL,
    kassanr INT NULL,
    Emailbcc NVARCHAR(255) NULL,
    EmailDomain NVARCHAR(255) NULL,
    EmailBenutzer NVARCHAR(255) NULL,
    EmailPasswort NVARCHAR(255) NULL,
    Nachname NVARCHAR(255) NULL,
    aktiv BIT NULL DEFAULT 1
)
GO

-- Payments of an invoice; a till payment also carries its till (Kassenidentifikationsnummer), the change money
-- left in it (tageslos), the receipt signature with its machine-readable code and what the customer gave and got
-- back (kassiert, heraus).
CREATE TABLE Bezahlt (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    RechnungId BIGINT NULL,
    Datum DATETIME NULL,
    Zahlungsart NVARCHAR(50) NULL,
    Zahlungsbetrag REAL NULL,
    Rechnungsbetrag REAL NULL,
    geschenkt REAL NULL,
    Kassenidentifikationsnummer NVARCHAR(50) NULL,
    tageslos REAL NULL,
    Signatur NVARCHAR(MAX) NULL,
    Aufbereitet NVARCHAR(MAX) NULL,
    Belegnr BIGINT NULL,
    Gutscheinnr NVARCHAR(20) NULL,
    kassiert REAL NULL,
    heraus REAL NULL
)
GO

-- Named entries by Art: the till's article groups (Art 2, akassa 1; kurz holds the button colour) and, by Id,
-- the till itself (Text its name, kurz its receipt number range).
CREATE TABLE Bezeichnungen (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LastUpdate BIGINT NOT NULL DEFAULT 0,
    Art INT NULL,
    Text NVARCHAR(255) NULL,
    kurz NVARCHAR(50) NULL,
    Textfarbe NVARCHAR(50) NULL,
    Textgros REAL NULL,
    sort INT NULL,
    akassa INT NULL
)
GO

-- Columns of other jobs' tables that the tested text commands read and write; their own scripts complete them.
-- Lieferanten: the columns FormLieferant copies from [rvs_Master].[dbo].[Lieferanten].
CREATE TABLE Lieferungen (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LastUpdate BIGINT NOT NULL DEFAULT 0,
    Nummer BIGINT NULL,
    LNummer NVARCHAR(50) NULL,
    Datum DATETIME NULL,
    Art INT NULL,
    LieferantenId BIGINT NULL,
    Name1 NVARCHAR(255) NULL,
    Vorname NVARCHAR(100) NULL,
    Strasse NVARCHAR(255) NULL,
    Plz NVARCHAR(20) NULL,
    Ort NVARCHAR(100) NULL,
    SachbearbeiterId BIGINT NULL,
    StatusId INT NULL,
    ZahlungsbedingungId BIGINT NULL,
    LieferbedingungId BIGINT NULL,
    Vorwort NVARCHAR(MAX) NULL,
    Nachwort NVARCHAR(MAX) NULL,
    DDatum DATETIME NULL,
    SummeNetto REAL NULL,
    SummeBrutto REAL NULL,
    Anmerkung NVARCHAR(MAX) NULL,
    gesperrt BIT NULL DEFAULT 0,
    CreateDate DATETIME NULL DEFAULT GETDATE()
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

-- The time accounts of an employee: art 1 the month closed by the time sheet's print (ZA: the month's balance in
-- minutes, sperre: locked), art 2 a correction of the leave (urlaub: minutes), art 3 a correction of the time
-- balance (ZA: minutes); written by monatab and AZ_Auszahlung.
CREATE TABLE az (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LastUpdate BIGINT NOT NULL DEFAULT 0,
    Mitarbeiterid BIGINT NULL,
    art INT NULL,
    datum DATETIME NULL,
    sperre BIT NULL,
    ZA INT NULL,
    urlaub INT NULL,
    text NVARCHAR(255) NULL
)
GO

-- Articles (Artikelliste, ArtikelSuchen, Artikel). ArtikelId is the article number as text.
CREATE TABLE Artikel (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LastUpdate BIGINT NOT NULL DEFAULT 0,
    ArtikelId NVARCHAR(50) NULL,
    Text NVARCHAR(MAX) NULL,
    Artikelgruppe BIGINT NULL,
    ArtikelArt INT NULL,
    Einheit NVARCHAR(20) NULL,
    MwStSatz REAL NULL,
    Einkaufspreis REAL NULL,
    Listenpreis REAL NULL,
    Rabatt REAL NULL,
    Preis REAL NULL,
    Kontierung NVARCHAR(20) NULL,
    EAN BIGINT NULL,
    Farbe NVARCHAR(50) NULL,
    sort INT NULL,
    sorty INT NULL,
    Favoriten BIT NULL,
    Verabreichungsdauer NVARCHAR(50) NULL,
    DI INT NULL,
    Mindestbestand REAL NULL,
    CreateDate DATETIME NULL DEFAULT GETDATE()
)
GO

-- Production orders (Fertigungsauftragsliste) and their positions.
CREATE TABLE Fertigungsauftrag (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LastUpdate BIGINT NOT NULL DEFAULT 0,
    Nummer BIGINT NULL,
    FNummer NVARCHAR(50) NULL,
    Datum DATETIME NULL,
    StatusId INT NULL,
    KundenId BIGINT NULL,
    AuftragId BIGINT NULL,
    SachbearbeiterId BIGINT NULL,
    Name1 NVARCHAR(255) NULL,
    Vorname NVARCHAR(100) NULL,
    Ort NVARCHAR(100) NULL,
    CreateDate DATETIME NULL DEFAULT GETDATE()
)
GO

CREATE TABLE FertigungsauftragDetails (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LastUpdate BIGINT NOT NULL DEFAULT 0,
    FertigungsauftragId BIGINT NULL,
    ArtikelId BIGINT NULL,
    Text NVARCHAR(MAX) NULL,
    Menge REAL NULL,
    Preis REAL NULL,
    MwStSatz REAL NULL,
    Summe REAL NULL
)
GO

-- Employees (Mitarbeiterliste, Mitarbeiter, the till's operators, the time sheet).
CREATE TABLE Mitarbeiter (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LastUpdate BIGINT NOT NULL DEFAULT 0,
    Kundennummer NVARCHAR(50) NULL,
    KNr BIGINT NULL,
    personalnr NVARCHAR(50) NULL,
    Name1 NVARCHAR(255) NULL,
    Vorname NVARCHAR(100) NULL,
    Strasse NVARCHAR(255) NULL,
    Plz NVARCHAR(20) NULL,
    Ort NVARCHAR(100) NULL,
    Land NVARCHAR(100) NULL,
    Telefon1 NVARCHAR(50) NULL,
    Telefon2 NVARCHAR(50) NULL,
    Telefon3 NVARCHAR(50) NULL,
    Email1 NVARCHAR(255) NULL,
    Email2 NVARCHAR(255) NULL,
    Website NVARCHAR(255) NULL,
    BLZ NVARCHAR(20) NULL,
    Konto NVARCHAR(50) NULL,
    IBAN NVARCHAR(50) NULL,
    Swift NVARCHAR(20) NULL,
    mitarbeiter NVARCHAR(255) NULL,
    familie NVARCHAR(255) NULL,
    allein NVARCHAR(255) NULL,
    FilialeId BIGINT NULL,
    Kassier BIT NULL,
    kassierpas NVARCHAR(50) NULL,
    Farbe NVARCHAR(50) NULL,
    Textfarbe NVARCHAR(50) NULL,
    Textgros INT NULL,
    sort INT NULL,
    sorty INT NULL,
    aktiv BIT NULL DEFAULT 1,
    AzModellId BIGINT NULL,
    Urlaubsanspruch REAL NULL,
    CreateDate DATETIME NULL DEFAULT GETDATE()
)
GO

-- Time recording: branches, booking kinds, the days of an employee (Buchungen) and the bookings of a day.
-- A branch's AzModellId is the working-time model of its employees that have none of their own; a booking kind's
-- Kurz is its code in the leave chart and planner, SetStunden books the model's hours of the day.
CREATE TABLE Filialen (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LastUpdate BIGINT NOT NULL DEFAULT 0,
    Name NVARCHAR(255) NULL,
    firmaid INT NULL,
    AzModellId BIGINT NULL
)
GO

CREATE TABLE Buchungsstatus (
    Id INT NOT NULL PRIMARY KEY,
    LastUpdate BIGINT NOT NULL DEFAULT 0,
    Bezeichnung NVARCHAR(100) NULL,
    Faktor REAL NULL,
    SetStunden BIT NULL DEFAULT 0,
    Kurz NVARCHAR(5) NULL
)
GO

CREATE TABLE Buchungen (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LastUpdate BIGINT NOT NULL DEFAULT 0,
    PersonId BIGINT NULL,
    datum DATETIME NULL,
    soll NVARCHAR(8) NULL,
    von DATETIME NULL,
    bis DATETIME NULL,
    StatusId INT NULL,
    Faktor REAL NULL,
    Pause INT NULL
)
GO

CREATE TABLE BuchungsDetails (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LastUpdate BIGINT NOT NULL DEFAULT 0,
    BuchungId BIGINT NULL,
    von DATETIME NULL,
    bis DATETIME NULL,
    Pause INT NULL,
    Faktor REAL NULL,
    statusId INT NULL,
    Bearbeiter NVARCHAR(100) NULL
)
GO

-- Incoming invoices (Rechnungseingang, Rechnungseingangsliste): the columns the window binds; the supplier's
-- address is copied in when it is picked.
CREATE TABLE Rechnungseingang (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LastUpdate BIGINT NOT NULL DEFAULT 0,
    LieferantId BIGINT NULL,
    Name1 NVARCHAR(255) NULL,
    Name2 NVARCHAR(255) NULL,
    Vorname NVARCHAR(100) NULL,
    Strasse NVARCHAR(255) NULL,
    Plz NVARCHAR(20) NULL,
    Ort NVARCHAR(100) NULL,
    Nummer NVARCHAR(50) NULL,
    Rechnungsdatum DATETIME NULL,
    Zahldatum DATETIME NULL,
    Betrag REAL NULL,
    Zahlungsziel INT NULL,
    Skonto REAL NULL,
    Skontodatum DATETIME NULL,
    Skontobetrag REAL NULL,
    Skontotage INT NULL,
    Bemerkung NVARCHAR(MAX) NULL,
    Kundendaten NVARCHAR(MAX) NULL,
    blz NVARCHAR(20) NULL,
    konto NVARCHAR(50) NULL,
    IBAN NVARCHAR(50) NULL,
    Swift NVARCHAR(20) NULL,
    CreateDate DATETIME NULL DEFAULT GETDATE()
)
GO

-- Appointments of the calendar (Schedule).
CREATE TABLE Schedule (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LastUpdate BIGINT NOT NULL DEFAULT 0,
    Body NVARCHAR(MAX) NULL,
    [End] DATETIME NULL,
    Location NVARCHAR(255) NULL,
    start DATETIME NULL,
    subject NVARCHAR(255) NULL,
    properties NVARCHAR(MAX) NULL,
    AuftragId BIGINT NULL,
    CreateDate DATETIME NULL DEFAULT GETDATE(),
    RechnungId BIGINT NULL,
    Kundenid BIGINT NULL,
    Sa BIGINT NULL
)
GO

-- Reports of the user database (Berichte, ReportAuswahl); Art groups them. Datei holds the report
-- definition file named Reportname (ReportInsert, Reportladen/Reportladenr).
CREATE TABLE Report (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Reportname NVARCHAR(255) NULL,
    Art INT NULL,
    Datei VARBINARY(MAX) NULL
)
GO
