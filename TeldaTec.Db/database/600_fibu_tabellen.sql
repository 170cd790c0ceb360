-- Bookkeeping (Fibu): the tables that the Fibu windows, the bank statement window, the evaluations of
-- Fibu_Report, the till's cash bookings and Kunde's Fibu tab read and write, and a chart of accounts.
-- Account numbers: 4 digits for the ledger accounts of the chart below (Ktrnr is the number the
-- evaluations filter by account range), 200000 + customer number for a customer's personal account and
-- 300000 + supplier Id for a supplier's (the OP list reads customers' items from 199999 to 299999).

-- The business years (EinstellungFibu; Kunde's Fibu tab lists them).
CREATE TABLE fibu_Jahr (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LastUpdate BIGINT NOT NULL DEFAULT 0,
    Jahr INT NOT NULL,
    Beginn DATETIME NULL,
    Ende DATETIME NULL
)
GO

-- The chart of accounts of each year. Klasse is the account class (first digit); guvpos and bwapos name
-- the position (Fibu_ausdef.Varbez) of the profit and loss account and of the BWA the account adds to.
-- The evaluations of Fibu_Report join the chart by Ktonr alone, filtering by Ktrnr or bwapos: an account
-- has these on one row only (of the year it entered the chart), its rows of other years leave them empty.
CREATE TABLE Fibu_RAHMEN (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LastUpdate BIGINT NOT NULL DEFAULT 0,
    Jahr INT NOT NULL,
    Ktonr BIGINT NOT NULL,
    Ktrnr BIGINT NULL,
    Konto NVARCHAR(255) NULL,
    Klasse INT NULL,
    guvpos NVARCHAR(20) NULL,
    bwapos NVARCHAR(20) NULL
)
GO

-- A booking (the header): its date Bdat, number Belegnr and Text; Art 'D' for a booking entered in the
-- dialog, 'S' for one booked from a batch (bank statement lines, the till); Buchungsart the kind of booking
-- (Fibu_Buchungsart; the till books its own kinds 108, 109, 111, 112, 117); Zahlungsart ('Bar', 'Bank',
-- 'Privatentnahme', ...), Kassa and Bedienerid from the till; Stapel the bank statement line
-- (Fibu_Kontoauszug_Raiba.Id; 0 for other bookings, as the bank window asks for lines NOT IN the Stapel
-- column) and Lfdnt the invoice (Rechnungen.Id) it books; Opnr the open item it opens
-- or pays on a personal account.
CREATE TABLE fibu_BUCH (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LastUpdate BIGINT NOT NULL DEFAULT 0,
    Bdat DATETIME NULL,
    Belegnr NVARCHAR(50) NULL,
    Text NVARCHAR(255) NULL,
    Art NVARCHAR(1) NULL DEFAULT 'D',
    Buchungsart INT NULL,
    Zahlungsart NVARCHAR(50) NULL,
    Jahr INT NULL,
    Kassa INT NULL,
    Bedienerid INT NULL,
    Stapel BIGINT NOT NULL DEFAULT 0,
    Lfdnt BIGINT NULL,
    Opnr NVARCHAR(50) NULL
)
GO

-- The lines of a booking, one per account: soll and haben the amounts, esoll and ehaben opening balances
-- (Saldovortrag 1). Bnr: 1 the account line, 2 the contra account line with its net amount, tax rate
-- Stproz, tax code StId, tax account Steuerkonto and tax Steuerbetrag, 3 the tax line; the till writes
-- its kind of booking there. Kanummer and Kbnummer: cost centre and cost unit (the till: its number);
-- SAkonto the collective account of a personal account.
CREATE TABLE Fibu_Buchungsdetails (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    BuchungId BIGINT NOT NULL,
    LastUpdate BIGINT NOT NULL DEFAULT 0,
    Kontonr BIGINT NULL,
    soll MONEY NULL DEFAULT 0,
    haben MONEY NULL DEFAULT 0,
    esoll MONEY NULL DEFAULT 0,
    ehaben MONEY NULL DEFAULT 0,
    Stproz INT NULL,
    StId NVARCHAR(2) NULL,
    Steuerkonto NVARCHAR(20) NULL,
    Steuerbetrag MONEY NULL,
    Kanummer INT NULL DEFAULT 0,
    Kbnummer INT NULL DEFAULT 0,
    Bnr INT NULL,
    SAkonto BIGINT NULL,
    Saldovortrag INT NULL DEFAULT 0
)
GO

-- Open items of the personal accounts: one row per item (Rechnungid: the invoice, or else the booking
-- that opened it; Opnr its number), Betrags the amount due, Betragh the amount paid; open while they
-- differ. altKontonr: the account the item stood on before it was moved. B_art 0 for items of bookings.
CREATE TABLE Fibu_Op (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LastUpdate BIGINT NOT NULL DEFAULT 0,
    Kontonr BIGINT NULL,
    altKontonr BIGINT NULL,
    Rechnungid BIGINT NULL,
    Opnr NVARCHAR(50) NULL,
    Datum DATETIME NULL,
    Betrags MONEY NULL DEFAULT 0,
    Betragh MONEY NULL DEFAULT 0,
    B_art INT NULL DEFAULT 0,
    BuchungId BIGINT NULL
)
GO

-- Positions of the evaluations (Kennung 'GUV', 'BWA'): Varbez the position the accounts name, VarText its
-- text, Posnr its order; Kennzahl 0 marks the heading of a gruppe.
CREATE TABLE Fibu_ausdef (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Kennung NVARCHAR(10) NULL,
    Posnr INT NULL,
    Varbez NVARCHAR(20) NULL,
    VarText NVARCHAR(255) NULL,
    Kennzahl INT NULL,
    Pfad NVARCHAR(100) NULL,
    gruppe INT NULL
)
GO

-- The goods received book: a supplier's invoice (LieferantId: the supplier's account) and its booking.
CREATE TABLE Fibu_Wareneingangsbuch (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LieferantId BIGINT NULL,
    Datum DATETIME NULL,
    Text NVARCHAR(255) NULL,
    BuchId BIGINT NULL
)
GO

-- Lines of imported bank statements (Bankbeleg): betrag the signed amount, Fibukonto_R the account the
-- line is booked to (set by hand or by a rule of Fibu_Regel); booked once a fibu_BUCH row names it as Stapel.
CREATE TABLE Fibu_Kontoauszug_Raiba (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LastUpdate BIGINT NOT NULL DEFAULT 0,
    Datum DATETIME NULL,
    betrag MONEY NULL,
    betrag1 MONEY NULL,
    Auftragsgeberinformation NVARCHAR(255) NULL,
    Verwendungszweck NVARCHAR(255) NULL,
    Zahlungsreferenz NVARCHAR(255) NULL,
    Kundenname NVARCHAR(255) NULL,
    Kundenname2 NVARCHAR(255) NULL,
    IBAN NVARCHAR(50) NULL,
    BIC NVARCHAR(20) NULL,
    Saldo MONEY NULL,
    Fibukonto_R BIGINT NULL
)
GO

-- Booking rules of the bank statement lines: a line whose name or purpose holds Suchtext goes to Kontonr.
CREATE TABLE Fibu_Regel (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LastUpdate BIGINT NOT NULL DEFAULT 0,
    Suchtext NVARCHAR(255) NULL,
    Kontonr BIGINT NULL
)
GO

-- The tax codes: rate, input tax account (Vorsteuer) and output tax account (Umsatzsteuer).
CREATE TABLE Fibu_Steuer (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    StId NVARCHAR(2) NOT NULL,
    Stproz INT NOT NULL,
    Text NVARCHAR(100) NULL,
    Vorsteuerkonto BIGINT NULL,
    Umsatzsteuerkonto BIGINT NULL
)
GO

-- Cost centres (Art 1, Kanummer) and cost units (Art 2, Kbnummer).
CREATE TABLE Fibu_Kostenstelle (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Art INT NOT NULL,
    Nummer INT NOT NULL,
    Text NVARCHAR(100) NULL
)
GO

-- The kinds of booking of the booking window, with the account their bookings go against by default.
CREATE TABLE Fibu_Buchungsart (
    Id INT NOT NULL PRIMARY KEY,
    Text NVARCHAR(100) NULL,
    Kontonr BIGINT NULL
)
GO

-- The VAT return U30 of a period, one row written by fibuU30: [000] the turnover, [022], [029], [006] the
-- net amounts at 20, 10 and 13 % with their tax u022, u029, u006, [060] the input tax, [095] the tax due
-- (below 0: a credit).
CREATE TABLE Fibu_U30 (
    [000] MONEY NULL,
    [022] MONEY NULL,
    u022 MONEY NULL,
    [029] MONEY NULL,
    u029 MONEY NULL,
    [006] MONEY NULL,
    u006 MONEY NULL,
    [060] MONEY NULL,
    [095] MONEY NULL
)
GO

-- Fixed assets: bought on Anschaffungsdatum for Anschaffungswert, written off in equal parts over
-- Nutzungsdauer years on account Kontonr; Art the kind of asset.
CREATE TABLE Fibu_Anlagen (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LastUpdate BIGINT NOT NULL DEFAULT 0,
    Anlagennr NVARCHAR(50) NULL,
    Bezeichnung NVARCHAR(255) NULL,
    Art NVARCHAR(50) NULL,
    Kontonr BIGINT NULL,
    Anschaffungsdatum DATETIME NULL,
    Anschaffungswert MONEY NULL,
    Nutzungsdauer INT NULL
)
GO

INSERT INTO Fibu_Steuer (StId, Stproz, Text, Vorsteuerkonto, Umsatzsteuerkonto) VALUES ('00', 0, 'steuerfrei', NULL, NULL)
INSERT INTO Fibu_Steuer (StId, Stproz, Text, Vorsteuerkonto, Umsatzsteuerkonto) VALUES ('01', 10, '10 %', 2510, 3510)
INSERT INTO Fibu_Steuer (StId, Stproz, Text, Vorsteuerkonto, Umsatzsteuerkonto) VALUES ('02', 20, '20 %', 2520, 3520)
INSERT INTO Fibu_Steuer (StId, Stproz, Text, Vorsteuerkonto, Umsatzsteuerkonto) VALUES ('03', 13, '13 %', 2530, 3530)
INSERT INTO Fibu_Kostenstelle (Art, Nummer, Text) VALUES (1, 0, 'keine')
INSERT INTO Fibu_Kostenstelle (Art, Nummer, Text) VALUES (2, 0, 'keiner')
INSERT INTO Fibu_Buchungsart (Id, Text, Kontonr) VALUES (1, 'Ausgangsrechnungen', 4000)
INSERT INTO Fibu_Buchungsart (Id, Text, Kontonr) VALUES (2, 'Eingangsrechnungen', 5000)
INSERT INTO Fibu_Buchungsart (Id, Text, Kontonr) VALUES (3, 'Bank', 2800)
INSERT INTO Fibu_Buchungsart (Id, Text, Kontonr) VALUES (4, 'Kassa', 2700)
INSERT INTO Fibu_Buchungsart (Id, Text, Kontonr) VALUES (5, 'Sonstige', NULL)
INSERT INTO Fibu_ausdef (Kennung, Posnr, Varbez, VarText, Kennzahl, Pfad, gruppe) VALUES ('GUV', 0, 'G', 'Betriebsergebnis', 0, 'GUV', 1)
INSERT INTO Fibu_ausdef (Kennung, Posnr, Varbez, VarText, Kennzahl, Pfad, gruppe) VALUES ('GUV', 1, 'E', 'Umsatzerlöse', 1, 'GUV/Erlöse', 1)
INSERT INTO Fibu_ausdef (Kennung, Posnr, Varbez, VarText, Kennzahl, Pfad, gruppe) VALUES ('GUV', 2, 'M', 'Materialaufwand', 2, 'GUV/Aufwand', 1)
INSERT INTO Fibu_ausdef (Kennung, Posnr, Varbez, VarText, Kennzahl, Pfad, gruppe) VALUES ('GUV', 3, 'P', 'Personalaufwand', 3, 'GUV/Aufwand', 1)
INSERT INTO Fibu_ausdef (Kennung, Posnr, Varbez, VarText, Kennzahl, Pfad, gruppe) VALUES ('GUV', 4, 'A', 'Abschreibungen', 4, 'GUV/Aufwand', 1)
INSERT INTO Fibu_ausdef (Kennung, Posnr, Varbez, VarText, Kennzahl, Pfad, gruppe) VALUES ('GUV', 5, 'S', 'Sonstiger Aufwand', 5, 'GUV/Aufwand', 1)
INSERT INTO Fibu_ausdef (Kennung, Posnr, Varbez, VarText, Kennzahl, Pfad, gruppe) VALUES ('BWA', 1, 'E', 'Umsatz', 1, 'BWA', 1)
INSERT INTO Fibu_ausdef (Kennung, Posnr, Varbez, VarText, Kennzahl, Pfad, gruppe) VALUES ('BWA', 2, 'M', 'Wareneinsatz', 2, 'BWA', 1)
INSERT INTO Fibu_ausdef (Kennung, Posnr, Varbez, VarText, Kennzahl, Pfad, gruppe) VALUES ('BWA', 3, 'P', 'Personalkosten', 3, 'BWA', 1)
INSERT INTO Fibu_ausdef (Kennung, Posnr, Varbez, VarText, Kennzahl, Pfad, gruppe) VALUES ('BWA', 4, 'A', 'Abschreibungen', 4, 'BWA', 1)
INSERT INTO Fibu_ausdef (Kennung, Posnr, Varbez, VarText, Kennzahl, Pfad, gruppe) VALUES ('BWA', 5, 'S', 'Sonstige Kosten', 5, 'BWA', 1)
GO

-- The chart of accounts of the year the database is made in; the accounts the code books to by number
-- (the till: 2510, 2520, 2700, 2800, 5400, 9600) are among them. FibuJahrselect copies it to a new year.
DECLARE @j INT
SET @j = YEAR(GETDATE())
INSERT INTO Fibu_RAHMEN (Jahr, Ktonr, Konto, Klasse, guvpos, bwapos) VALUES (@j, 600, 'Betriebs- und Geschäftsausstattung', 0, NULL, NULL)
INSERT INTO Fibu_RAHMEN (Jahr, Ktonr, Konto, Klasse, guvpos, bwapos) VALUES (@j, 2000, 'Lieferforderungen', 2, NULL, NULL)
INSERT INTO Fibu_RAHMEN (Jahr, Ktonr, Konto, Klasse, guvpos, bwapos) VALUES (@j, 2510, 'Vorsteuer 10 %', 2, NULL, NULL)
INSERT INTO Fibu_RAHMEN (Jahr, Ktonr, Konto, Klasse, guvpos, bwapos) VALUES (@j, 2520, 'Vorsteuer 20 %', 2, NULL, NULL)
INSERT INTO Fibu_RAHMEN (Jahr, Ktonr, Konto, Klasse, guvpos, bwapos) VALUES (@j, 2530, 'Vorsteuer 13 %', 2, NULL, NULL)
INSERT INTO Fibu_RAHMEN (Jahr, Ktonr, Konto, Klasse, guvpos, bwapos) VALUES (@j, 2700, 'Kassa', 2, NULL, NULL)
INSERT INTO Fibu_RAHMEN (Jahr, Ktonr, Konto, Klasse, guvpos, bwapos) VALUES (@j, 2800, 'Bank', 2, NULL, NULL)
INSERT INTO Fibu_RAHMEN (Jahr, Ktonr, Konto, Klasse, guvpos, bwapos) VALUES (@j, 3300, 'Lieferverbindlichkeiten', 3, NULL, NULL)
INSERT INTO Fibu_RAHMEN (Jahr, Ktonr, Konto, Klasse, guvpos, bwapos) VALUES (@j, 3510, 'Umsatzsteuer 10 %', 3, NULL, NULL)
INSERT INTO Fibu_RAHMEN (Jahr, Ktonr, Konto, Klasse, guvpos, bwapos) VALUES (@j, 3520, 'Umsatzsteuer 20 %', 3, NULL, NULL)
INSERT INTO Fibu_RAHMEN (Jahr, Ktonr, Konto, Klasse, guvpos, bwapos) VALUES (@j, 3530, 'Umsatzsteuer 13 %', 3, NULL, NULL)
INSERT INTO Fibu_RAHMEN (Jahr, Ktonr, Konto, Klasse, guvpos, bwapos) VALUES (@j, 4000, 'Erlöse 20 %', 4, 'E', 'E')
INSERT INTO Fibu_RAHMEN (Jahr, Ktonr, Konto, Klasse, guvpos, bwapos) VALUES (@j, 4010, 'Erlöse 10 %', 4, 'E', 'E')
INSERT INTO Fibu_RAHMEN (Jahr, Ktonr, Konto, Klasse, guvpos, bwapos) VALUES (@j, 4030, 'Erlöse 13 %', 4, 'E', 'E')
INSERT INTO Fibu_RAHMEN (Jahr, Ktonr, Konto, Klasse, guvpos, bwapos) VALUES (@j, 5000, 'Wareneinkauf', 5, 'M', 'M')
INSERT INTO Fibu_RAHMEN (Jahr, Ktonr, Konto, Klasse, guvpos, bwapos) VALUES (@j, 5400, 'Sonstiger Materialaufwand', 5, 'M', 'M')
INSERT INTO Fibu_RAHMEN (Jahr, Ktonr, Konto, Klasse, guvpos, bwapos) VALUES (@j, 6000, 'Löhne', 6, 'P', 'P')
INSERT INTO Fibu_RAHMEN (Jahr, Ktonr, Konto, Klasse, guvpos, bwapos) VALUES (@j, 7000, 'Abschreibungen', 7, 'A', 'A')
INSERT INTO Fibu_RAHMEN (Jahr, Ktonr, Konto, Klasse, guvpos, bwapos) VALUES (@j, 7600, 'Büroaufwand', 7, 'S', 'S')
INSERT INTO Fibu_RAHMEN (Jahr, Ktonr, Konto, Klasse, guvpos, bwapos) VALUES (@j, 9000, 'Kapital', 9, NULL, NULL)
INSERT INTO Fibu_RAHMEN (Jahr, Ktonr, Konto, Klasse, guvpos, bwapos) VALUES (@j, 9600, 'Privat', 9, NULL, NULL)
UPDATE Fibu_RAHMEN SET Ktrnr = Ktonr
GO
