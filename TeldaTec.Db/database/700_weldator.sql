-- The Weldator program's data taken over by Weldator_Abgleich ("Datenabgleich" under Grosstiere): its farms become
-- customers, its medicines articles, its cattle the herd of their farm (TierStamm), its treatments invoices (paid)
-- or orders (open). The copied treatments, positions and receipts lie in the database rvs_Weldator; the window
-- writes and reads them here as behandlung, POSBEH and KASSIER.

CREATE SYNONYM behandlung FOR rvs_Weldator.dbo.BEHANDLUNG
GO
CREATE SYNONYM POSBEH FOR rvs_Weldator.dbo.POSBEH
GO
CREATE SYNONYM KASSIER FOR rvs_Weldator.dbo.KASSIER
GO

-- The animals of the customers (cattle of a farm, patients of a small-animal practice): ear tag, its short
-- number kurz (the last four digits, as the ear-tag entry finds them), name, birth, lactations, sex, breed and
-- the ear tags of mother and father; the day its next vaccination is due (Impfung, which Impf lists).
CREATE TABLE TierStamm (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LastUpdate BIGINT NOT NULL DEFAULT 0,
    KundenId BIGINT NULL,
    Ohrmarkennummer NVARCHAR(20) NULL,
    kurz NVARCHAR(10) NULL,
    Name NVARCHAR(100) NULL,
    Geburtsdatum DATETIME NULL,
    Laktationen INT NULL,
    Geschlecht NVARCHAR(10) NULL,
    Rasse NVARCHAR(10) NULL,
    Mutter NVARCHAR(20) NULL,
    Vater NVARCHAR(20) NULL,
    Impfung DATETIME NULL,
    CreateDate DATETIME NULL DEFAULT GETDATE()
)
GO

-- "Kunden": farm @Betriebsnummer (its customer number) as a customer, new or updated: farm name, address,
-- phone and mobile, GMON, TGD and AMA membership, payment term (3 cash, 68 direct debit, 10 else), VAT id,
-- invoice mail address (mailed invoices when given), elba, BIC and IBAN; a new one without newsletter, Christmas
-- mail and SMS, as the customer window makes it. @Mandant and @ver (the farm's client
-- and record version in Weldator) are not kept.
CREATE PROCEDURE bovikundeneinsp
    @Betriebsnummer NVARCHAR(20),
    @Mandant NVARCHAR(20),
    @Hofname NVARCHAR(255),
    @Strasse NVARCHAR(255),
    @Plz NVARCHAR(20),
    @Ort NVARCHAR(100),
    @Tel NVARCHAR(50),
    @Handy NVARCHAR(50),
    @gmon BIT,
    @Zahlungsbedingung BIGINT,
    @tgd BIT,
    @ama BIT,
    @Atu NVARCHAR(50),
    @Email NVARCHAR(255),
    @elba BIT,
    @Bic NVARCHAR(20),
    @Iban NVARCHAR(50),
    @ver NVARCHAR(20)
AS
BEGIN
    IF NOT EXISTS (SELECT Id FROM Kunden WHERE Kundennummer = @Betriebsnummer)
        INSERT INTO Kunden (Kundennummer, KNr, Firmenkunde, Nettorechnung, news, weihn, sms)
        SELECT @Betriebsnummer, ISNULL(MAX(KNr), 0) + 1, 1, 0, 0, 0, 0 FROM Kunden
    UPDATE Kunden SET Name1 = @Hofname, Strasse = @Strasse, Plz = @Plz, Ort = @Ort, Telefon1 = @Tel, Telefon2 = @Handy,
        gmon = @gmon, ZahlungsbedingungId = @Zahlungsbedingung, tgd = @tgd, ama = @ama, UId = @Atu, Email1 = @Email,
        emaile = CASE WHEN ISNULL(@Email, '') = '' THEN 0 ELSE 1 END, elba = @elba, Swift = @Bic, IBAN = @Iban
    WHERE Kundennummer = @Betriebsnummer
END
GO

-- "Artikeln": medicine @Nr as the article of that number, new or updated: text, VAT rate, minimum stock, group
-- (1 single article, 2 treatment, 3 stall occupancy), price, unit and administration; its details (ArtikelDetails)
-- as the treatment's article search reads them: handed over or given (@Abgabe), a quantity of 1 or, without one
-- (@Menge 0), asked for (waage). The medicine's further data (remarks, instructions, withdrawal periods, ...) is not
-- kept.
CREATE PROCEDURE boviartikelneinsp
    @Nr NVARCHAR(50),
    @Text NVARCHAR(MAX),
    @MwSt REAL,
    @Null REAL,
    @Mindestbestand REAL,
    @Artikelgruppe BIGINT,
    @aaa BIT,
    @Bemerkung NVARCHAR(MAX),
    @Verabreichung NVARCHAR(50),
    @Anleitung NVARCHAR(MAX),
    @Pharma NVARCHAR(50),
    @a_art BIT,
    @fw INT,
    @mw INT,
    @sfw INT,
    @pfw INT,
    @zfw INT,
    @di NVARCHAR(20),
    @dinr NVARCHAR(20),
    @Preis REAL,
    @tgp10 REAL,
    @Einheit NVARCHAR(20),
    @Abgabe INT,
    @anti BIT,
    @Charge NVARCHAR(30),
    @ohr BIT,
    @Menge INT
AS
BEGIN
    IF NOT EXISTS (SELECT Id FROM Artikel WHERE ArtikelId = @Nr)
        INSERT INTO Artikel (ArtikelId, ArtikelArt, Rabatt, Einkaufspreis) VALUES (@Nr, 0, 0, 0)
    UPDATE Artikel SET Text = @Text, MwStSatz = @MwSt, Mindestbestand = @Mindestbestand, Artikelgruppe = @Artikelgruppe,
        Preis = @Preis, Listenpreis = @Preis, Einheit = @Einheit, Verabreichungsdauer = @Verabreichung
    WHERE ArtikelId = @Nr
    IF NOT EXISTS (SELECT d.Id FROM ArtikelDetails d JOIN Artikel a ON a.Id = d.ArtikelId WHERE a.ArtikelId = @Nr)
        INSERT INTO ArtikelDetails (ArtikelId) SELECT Id FROM Artikel WHERE ArtikelId = @Nr
    UPDATE ArtikelDetails SET Menge = @Menge, waage = CASE WHEN @Menge = 0 THEN 1 ELSE 0 END, Abgabe = @Abgabe, Einheit = @Einheit,
        Preis = @Preis, Listenpreis = @Preis, Einkaufspreis = 0, Rabatt = 0, Summe = @Preis
    WHERE ArtikelId = (SELECT MIN(Id) FROM Artikel WHERE ArtikelId = @Nr)
END
GO

-- "Tiere": the animal of ear tag @Ohrmarkennummer in the herd of farm @Betriebsnummer, new or updated.
CREATE PROCEDURE bovirindereinsp
    @Betriebsnummer NVARCHAR(20),
    @Ohrmarkennummer NVARCHAR(20),
    @Geburtsdatum DATETIME,
    @Name NVARCHAR(100),
    @Laktationen INT,
    @Geschlecht NVARCHAR(10),
    @Rasse NVARCHAR(10),
    @Mutter NVARCHAR(20),
    @Vater NVARCHAR(20)
AS
BEGIN
    IF NOT EXISTS (SELECT Id FROM TierStamm WHERE Ohrmarkennummer = @Ohrmarkennummer)
        INSERT INTO TierStamm (Ohrmarkennummer, kurz) VALUES (@Ohrmarkennummer, RIGHT(@Ohrmarkennummer, 4))
    UPDATE TierStamm SET KundenId = (SELECT MIN(Id) FROM Kunden WHERE Kundennummer = @Betriebsnummer),
        Geburtsdatum = @Geburtsdatum, Name = @Name, Laktationen = @Laktationen, Geschlecht = @Geschlecht, Rasse = @Rasse,
        Mutter = @Mutter, Vater = @Vater
    WHERE Ohrmarkennummer = @Ohrmarkennummer
END
GO

-- The copied treatment @Nr taken over once (toolStripButton8 for each): paid in full it becomes a paid invoice
-- (StatusId 5, its payment in Bezahlt), else an order that the month's billing turns into a delivery note. The
-- document is the farm's, made by the vet (clerk whose Emailbcc is TIERARZT) on the treatment's day, with the
-- treatment number as ExterneNr and the positions' medicines as articles. Returns the document's Id (0 if the
-- treatment was taken over before).
CREATE PROCEDURE bovibehaneinspein
    @Nr BIGINT
AS
BEGIN
    DECLARE @neu BIGINT, @kunde BIGINT, @sa BIGINT, @datum DATETIME, @preis DECIMAL(12,2), @bezahlt DECIMAL(12,2)
    SET @neu = 0
    SELECT @kunde = k.Id, @sa = s.Id, @datum = b.DATUM, @preis = b.PREIS, @bezahlt = b.BEZAHLT
    FROM behandlung b LEFT OUTER JOIN Kunden k ON k.Kundennummer = b.LFBIS LEFT OUTER JOIN Sachbearbeiter s ON s.Emailbcc = b.TIERARZT
    WHERE b.NR = @Nr AND b.RechnungId IS NULL AND b.AuftragId IS NULL
    IF @kunde IS NOT NULL AND @preis = @bezahlt
    BEGIN
        INSERT INTO Rechnungen (LastUpdate, Nummer, RNummer, Datum, StatusId, ZDatum, KundenId, SachbearbeiterId,
            ZahlungsbedingungId, LieferbedingungId, Firmenkunde, Anrede, Titel, Vorname, Name1, Name2, Strasse, Plz, Ort,
            ExterneNr, Rechnungsbetrag)
        SELECT 0, (SELECT ISNULL(MAX(Nummer), 0) + 1 FROM Rechnungen), CAST((SELECT ISNULL(MAX(Nummer), 0) + 1 FROM Rechnungen) AS NVARCHAR(50)),
            @datum, 5, @datum, Id, ISNULL(@sa, 0), ISNULL(ZahlungsbedingungId, 0), ISNULL(LieferbedingungId, 0), Firmenkunde,
            Anrede, Titel, Vorname, Name1, Name2, Strasse, Plz, Ort, CAST(@Nr AS NVARCHAR(50)), @preis
        FROM Kunden WHERE Id = @kunde
        SET @neu = CAST(SCOPE_IDENTITY() AS BIGINT)
        INSERT INTO RechnungenDetails (LastUpdate, RechnungId, Position, ArtikelId, Text, Menge, Einkaufspreis, Preis, Rabatt, MwStSatz, Summe, Einheit)
        SELECT 0, @neu, p.NR, a.Id, p.MTEXT, p.MENG, 0, p.PREIS, 0, p.mwst, p.MENG * p.PREIS, p.EINHEIT
        FROM POSBEH p LEFT OUTER JOIN Artikel a ON a.ArtikelId = CAST(p.MEDI AS NVARCHAR(50)) WHERE p.BE = @Nr
        INSERT INTO Bezahlt (RechnungId, Datum, Zahlungsart, Zahlungsbetrag, Rechnungsbetrag, geschenkt)
        SELECT @neu, @datum, ZAHLUNGSART, BEZAHLT, PREIS, 0 FROM behandlung WHERE NR = @Nr
        UPDATE behandlung SET RechnungId = @neu WHERE NR = @Nr
    END
    ELSE IF @kunde IS NOT NULL
    BEGIN
        INSERT INTO Auftraege (LastUpdate, Nummer, AuNummer, Datum, StatusId, KundenId, SachbearbeiterId,
            ZahlungsbedingungId, LieferbedingungId, Firmenkunde, Anrede, Titel, Vorname, Name1, Name2, Strasse, Plz, Ort, ExterneNr)
        SELECT 0, (SELECT ISNULL(MAX(Nummer), 0) + 1 FROM Auftraege), CAST((SELECT ISNULL(MAX(Nummer), 0) + 1 FROM Auftraege) AS NVARCHAR(50)),
            @datum, 1, Id, ISNULL(@sa, 0), ISNULL(ZahlungsbedingungId, 0), ISNULL(LieferbedingungId, 0), Firmenkunde,
            Anrede, Titel, Vorname, Name1, Name2, Strasse, Plz, Ort, CAST(@Nr AS NVARCHAR(50))
        FROM Kunden WHERE Id = @kunde
        SET @neu = CAST(SCOPE_IDENTITY() AS BIGINT)
        INSERT INTO AuftraegeDetails (LastUpdate, AuftragId, Position, ArtikelId, Text, Menge, Einkaufspreis, Preis, Rabatt, MwStSatz, Summe)
        SELECT 0, @neu, p.NR, a.Id, p.MTEXT, p.MENG, 0, p.PREIS, 0, p.mwst, p.MENG * p.PREIS
        FROM POSBEH p LEFT OUTER JOIN Artikel a ON a.ArtikelId = CAST(p.MEDI AS NVARCHAR(50)) WHERE p.BE = @Nr
        UPDATE behandlung SET AuftragId = @neu WHERE NR = @Nr
    END
    SELECT @neu
END
GO

-- "IM": the paid treatments copied from the day of treatment @Nr on (the first one the window copied, in order of
-- their day), each taken over as a paid invoice (bovibehaneinspein).
CREATE PROCEDURE bovibehaneinsp
    @Nr BIGINT
AS
BEGIN
    DECLARE @b BIGINT
    DECLARE @ab DATETIME
    SET @ab = (SELECT DATUM FROM behandlung WHERE NR = @Nr)
    SET @b = (SELECT MIN(NR) FROM behandlung WHERE DATUM >= @ab AND PREIS = BEZAHLT AND RechnungId IS NULL AND AuftragId IS NULL)
    WHILE @b IS NOT NULL
    BEGIN
        EXEC bovibehaneinspein @b
        SET @b = (SELECT MIN(NR) FROM behandlung WHERE NR > @b AND DATUM >= @ab AND PREIS = BEZAHLT AND RechnungId IS NULL AND AuftragId IS NULL)
    END
END
GO

-- "Übernehmen" and "ea" of the open treatments: the treatments copied from the day of treatment @Nr on that are not
-- paid in full, each taken over as an order (bovibehaneinspein).
CREATE PROCEDURE bovibehaneinspauftrag
    @Nr BIGINT
AS
BEGIN
    DECLARE @b BIGINT
    DECLARE @ab DATETIME
    SET @ab = (SELECT DATUM FROM behandlung WHERE NR = @Nr)
    SET @b = (SELECT MIN(NR) FROM behandlung WHERE DATUM >= @ab AND PREIS <> BEZAHLT AND RechnungId IS NULL AND AuftragId IS NULL)
    WHILE @b IS NOT NULL
    BEGIN
        EXEC bovibehaneinspein @b
        SET @b = (SELECT MIN(NR) FROM behandlung WHERE NR > @b AND DATUM >= @ab AND PREIS <> BEZAHLT AND RechnungId IS NULL AND AuftragId IS NULL)
    END
END
GO
