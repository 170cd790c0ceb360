-- Treatments of the large-animal practice (Weldator, "Grossrinder" with Weldator.ini): a treatment is an order of
-- the farm (Auftraege, its customer number the farm number LFBIS) whose positions carry the treated animal's ear tag
-- and name, the diagnosis and the treatment's data (AuftraegeDetails); the ear-tag entry (Ohrmarken_eingabe) offers
-- the farm's herd, the article search (Artikel_suchen) adds the positions. At the month's end the treatments become
-- a delivery note per farm, which the delivery note list turns into the farm's invoice.

-- The details of an article as the treatment's article search reads them: the quantity a position takes (Menge,
-- asked for when the article is weighed, waage), whether it is handed to the farmer (Abgabe 1) or given by the vet
-- (0), its unit and prices.
CREATE TABLE ArtikelDetails (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LastUpdate BIGINT NOT NULL DEFAULT 0,
    ArtikelId BIGINT NULL,
    Menge REAL NULL,
    Einheit NVARCHAR(20) NULL,
    Einkaufspreis REAL NULL,
    Listenpreis REAL NULL,
    Preis REAL NULL,
    Rabatt REAL NULL,
    Summe REAL NULL,
    waage BIT NULL,
    Abgabe INT NULL,
    CreateDate DATETIME NULL DEFAULT GETDATE()
)
GO

-- DBAccess.Auswahlrinder (Ohrmarken_eingabe): the herd of the farm with the number @lfbis; the ear-tag entry reads
-- the ear tag in column 1 and the name in column 6.
CREATE PROCEDURE RinderselectOverview
    @lfbis INT
AS
BEGIN
    SELECT t.Id, t.Ohrmarkennummer, t.kurz, t.Geburtsdatum, t.Geschlecht, t.Rasse, t.Name
    FROM TierStamm t JOIN Kunden k ON k.Id = t.KundenId
    WHERE k.Kundennummer = CAST(@lfbis AS NVARCHAR(20))
    ORDER BY t.kurz
END
GO

-- DBAccess.BehandlungInsert (Weldator "Neu"): a new treatment of the farm with the number @Kundennummer by the vet
-- @SachbearbeiterId: an open order of today with the farm's address, numbered; the order @id instead when it exists.
-- @client (the workstation) is not kept. Returns the order's Id (0 when there is no such farm).
CREATE PROCEDURE BehandlungInsert
    @Kundennummer INT,
    @SachbearbeiterId INT,
    @ExterneNr NVARCHAR(50),
    @client NVARCHAR(100),
    @id BIGINT
AS
BEGIN
    DECLARE @neu BIGINT
    SET @neu = (SELECT Id FROM Auftraege WHERE Id = @id)
    IF @neu IS NULL
    BEGIN
        INSERT INTO Auftraege (LastUpdate, Nummer, AuNummer, Datum, StatusId, KundenId, SachbearbeiterId, ZahlungsbedingungId,
            LieferbedingungId, Firmenkunde, Anrede, Titel, Vorname, Name1, Name2, Strasse, Plz, Ort, ExterneNr)
        SELECT 0, (SELECT ISNULL(MAX(Nummer), 0) + 1 FROM Auftraege), CAST((SELECT ISNULL(MAX(Nummer), 0) + 1 FROM Auftraege) AS NVARCHAR(50)),
            CAST(CONVERT(NVARCHAR(8), GETDATE(), 112) AS DATETIME), 1, Id, @SachbearbeiterId, ZahlungsbedingungId, LieferbedingungId,
            Firmenkunde, Anrede, Titel, Vorname, Name1, Name2, Strasse, Plz, Ort, @ExterneNr
        FROM Kunden WHERE Id = (SELECT MIN(Id) FROM Kunden WHERE Kundennummer = CAST(@Kundennummer AS NVARCHAR(20)))
        SET @neu = CAST(ISNULL(SCOPE_IDENTITY(), 0) AS BIGINT)
    END
    SELECT @neu
END
GO

-- DBAccess.BehandlungUmwandlungByDetailseinzel (Artikel_suchen): article @Id as a position of treatment @n, @Menge
-- of it at its price, for the animal of ear tag @ohr and name @name, with the diagnosis and the treatment's data.
-- Returns the position's Id.
CREATE PROCEDURE BehandlungByDetailseinzelInsert1
    @Id BIGINT,
    @n BIGINT,
    @Menge NVARCHAR(20),
    @diak NVARCHAR(200),
    @di NVARCHAR(20),
    @vdauer NVARCHAR(50),
    @vfre NVARCHAR(50),
    @vort NVARCHAR(50),
    @Abgabe BIT,
    @ChargenNr NVARCHAR(30),
    @b NVARCHAR(50),
    @ohr NVARCHAR(20),
    @name NVARCHAR(100),
    @art NVARCHAR(50),
    @gruppenbeh NVARCHAR(50)
AS
BEGIN
    DECLARE @m REAL
    SET @m = CAST(@Menge AS REAL)
    INSERT INTO AuftraegeDetails (LastUpdate, AuftragId, Position, ArtikelId, Text, Menge, Einkaufspreis, Preis, Rabatt, MwStSatz,
        Summe, Listenpreis, Einheit, Abgabe, ChargenNr, di, diagnose, vdauer, vfre, vort, b, Ohr, nametier, Art, gruppenb)
    SELECT 0, @n, (SELECT ISNULL(MAX(Position), 0) + 1 FROM AuftraegeDetails WHERE AuftragId = @n), Id, Text, @m,
        ISNULL(Einkaufspreis, 0), ISNULL(Preis, 0), 0, MwStSatz, @m * ISNULL(Preis, 0), Listenpreis, Einheit, @Abgabe, @ChargenNr,
        @di, @diak, @vdauer, @vfre, @vort, @b, @ohr, @name, @art, @gruppenbeh
    FROM Artikel WHERE Id = @Id
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

-- Artikel_suchen, an article of group 2 (a treatment): its parts (Artikelunterdetails) as positions of treatment @n,
-- the article itself when it has none, for the animal of ear tag @ohr and name @name. @Menge is not used: the parts
-- keep their quantities.
CREATE PROCEDURE SerieUmwandelnDetailsAu
    @Id BIGINT,
    @n BIGINT,
    @Menge REAL,
    @art NVARCHAR(50),
    @b NVARCHAR(50),
    @ohr NVARCHAR(20),
    @di NVARCHAR(20),
    @diak NVARCHAR(200),
    @name NVARCHAR(100)
AS
BEGIN
    DECLARE @pos INT
    SET @pos = (SELECT ISNULL(MAX(Position), 0) FROM AuftraegeDetails WHERE AuftragId = @n)
    IF EXISTS (SELECT Id FROM Artikelunterdetails WHERE HauptartikelId = @Id)
        INSERT INTO AuftraegeDetails (LastUpdate, AuftragId, Position, ArtikelId, Text, Menge, Einkaufspreis, Preis, Rabatt, MwStSatz,
            Summe, Listenpreis, Einheit, Abgabe, di, diagnose, b, Ohr, nametier, Art, gruppenb)
        SELECT 0, @n, @pos + ISNULL(u.Position, 0) + 1, u.ArtikelId, ISNULL(u.Text, a.Text), u.Menge, ISNULL(u.Einkaufspreis, 0),
            ISNULL(u.Preis, 0), ISNULL(u.Rabatt, 0), u.MwStSatz, ISNULL(u.Menge, 0) * ISNULL(u.Preis, 0), u.Listenpreis, u.Einheit, 0,
            @di, @diak, @b, @ohr, @name, @art, ''
        FROM Artikelunterdetails u LEFT OUTER JOIN Artikel a ON a.Id = u.ArtikelId WHERE u.HauptartikelId = @Id
    ELSE
        INSERT INTO AuftraegeDetails (LastUpdate, AuftragId, Position, ArtikelId, Text, Menge, Einkaufspreis, Preis, Rabatt, MwStSatz,
            Summe, Listenpreis, Einheit, Abgabe, di, diagnose, b, Ohr, nametier, Art, gruppenb)
        SELECT 0, @n, @pos + 1, Id, Text, 1, ISNULL(Einkaufspreis, 0), ISNULL(Preis, 0), 0, MwStSatz, ISNULL(Preis, 0), Listenpreis,
            Einheit, 0, @di, @diak, @b, @ohr, @name, @art, ''
        FROM Artikel WHERE Id = @Id
END
GO

-- DBAccess.BehandlungSelectOverviewohr (Weldator, RinderStamm): the positions of the treatments with the farm, the
-- treated animal and its master record (TierId), newest first; @SQL is the window's WHERE clause.
CREATE PROCEDURE BehandlungSelectOverviewohr
    @SQL NVARCHAR(MAX) = NULL
AS
BEGIN
    DECLARE @stmt NVARCHAR(MAX)
    SET @stmt = 'SELECT Auftraege.Id, Auftraege.LastUpdate, Auftraege.AuNummer AS Nummer, Auftraege.Datum, Kunden.Kundennummer,
        Auftraege.Name1, AuftraegeDetails.Ohr, AuftraegeDetails.nametier AS Tiername, AuftraegeDetails.diagnose AS Diagnose,
        AuftraegeDetails.Text, AuftraegeDetails.Menge, AuftraegeDetails.Einheit, AuftraegeDetails.Summe,
        Lieferscheine.LNummer AS Lieferschein, Tiere.Id AS TierId
    FROM Auftraege
        JOIN AuftraegeDetails ON AuftraegeDetails.AuftragId = Auftraege.Id
        LEFT OUTER JOIN Kunden ON Kunden.Id = Auftraege.KundenId
        LEFT OUTER JOIN Lieferscheine ON Lieferscheine.Id = Auftraege.LieferscheinWId
        LEFT OUTER JOIN (SELECT MIN(Id) AS Id, Ohrmarkennummer FROM TierStamm GROUP BY Ohrmarkennummer) AS Tiere
            ON Tiere.Ohrmarkennummer = AuftraegeDetails.Ohr ' + ISNULL(@SQL, '') + '
    ORDER BY Auftraege.Datum DESC, Auftraege.Id DESC, AuftraegeDetails.Position'
    EXEC(@stmt)
END
GO

-- DBAccess.BehandlungUmwandelmonat1 (Weldator "Monatslieferscheine"): the treatments of the month @Monat of @Jahr
-- not yet on a delivery note, by farm; @Art and @sa as the window passes them.
CREATE PROCEDURE AuftragUmwandelnLMonat1
    @Art INT = 0,
    @Monat INT,
    @Jahr INT,
    @sa NVARCHAR(50) = NULL
AS
BEGIN
    SELECT Id, KundenId, AuNummer, Datum
    FROM Auftraege
    WHERE YEAR(Datum) = @Jahr AND MONTH(Datum) = @Monat AND LieferscheinWId IS NULL AND RechnungWId IS NULL
        AND KundenId IS NOT NULL AND EXISTS (SELECT Id FROM AuftraegeDetails WHERE AuftragId = Auftraege.Id AND Ohr IS NOT NULL)
    ORDER BY KundenId, Datum, Id
END
GO

-- DBAccess.BehandlungUmwandelmonat: those treatments (AuftragUmwandelnLMonat1) as one numbered delivery note per farm,
-- dated the month's last day, by the clerk @sa, with their positions; each treatment remembers its note. Returns the
-- notes made.
CREATE PROCEDURE AuftragUmwandelnLMonat
    @Art INT = 0,
    @Monat INT,
    @Jahr INT,
    @sa NVARCHAR(50) = NULL
AS
BEGIN
    DECLARE @kunde BIGINT, @auftrag BIGINT, @neu BIGINT, @erster BIGINT, @datum DATETIME
    SET @datum = DATEADD(DAY, -1, DATEADD(MONTH, 1, CAST(CAST(@Jahr * 10000 + @Monat * 100 + 1 AS NVARCHAR(8)) AS DATETIME)))
    SELECT Id, KundenId INTO #offen FROM Auftraege WHERE YEAR(Datum) = @Jahr AND MONTH(Datum) = @Monat AND LieferscheinWId IS NULL
        AND RechnungWId IS NULL AND EXISTS (SELECT Id FROM AuftraegeDetails WHERE AuftragId = Auftraege.Id AND Ohr IS NOT NULL)
    SET @kunde = (SELECT MIN(KundenId) FROM #offen)
    WHILE @kunde IS NOT NULL
    BEGIN
        INSERT INTO Lieferscheine (LastUpdate, Nummer, LNummer, Datum, StatusId, KundenId, SachbearbeiterId, ZahlungsbedingungId,
            LieferbedingungId, Firmenkunde, Anrede, Titel, Vorname, Name1, Name2, Strasse, Plz, Ort)
        SELECT 0, (SELECT ISNULL(MAX(Nummer), 0) + 1 FROM Lieferscheine), CAST((SELECT ISNULL(MAX(Nummer), 0) + 1 FROM Lieferscheine) AS NVARCHAR(50)),
            @datum, 1, Id, CAST(NULLIF(@sa, '') AS BIGINT), ZahlungsbedingungId, LieferbedingungId, Firmenkunde, Anrede, Titel, Vorname,
            Name1, Name2, Strasse, Plz, Ort
        FROM Kunden WHERE Id = @kunde
        SET @neu = CAST(SCOPE_IDENTITY() AS BIGINT)
        IF @erster IS NULL SET @erster = @neu
        SET @auftrag = (SELECT MIN(Id) FROM #offen WHERE KundenId = @kunde)
        WHILE @auftrag IS NOT NULL
        BEGIN
            INSERT INTO LieferscheineDetails (LastUpdate, LieferscheinId, Position, ArtikelId, Text, Menge, Einkaufspreis, Preis, Rabatt,
                MwStSatz, Summe, Listenpreis, Einheit, AuftragId)
            SELECT 0, @neu, (SELECT ISNULL(MAX(Position), 0) FROM LieferscheineDetails WHERE LieferscheinId = @neu) + Position, ArtikelId,
                Text + ' (' + ISNULL(Ohr, '') + ' ' + ISNULL(nametier, '') + ')', Menge, Einkaufspreis, Preis, Rabatt, MwStSatz, Summe,
                Listenpreis, Einheit, @auftrag
            FROM AuftraegeDetails WHERE AuftragId = @auftrag
            UPDATE Auftraege SET LieferscheinWId = @neu, StatusId = 2 WHERE Id = @auftrag
            SET @auftrag = (SELECT MIN(Id) FROM #offen WHERE KundenId = @kunde AND Id > @auftrag)
        END
        SET @kunde = (SELECT MIN(KundenId) FROM #offen WHERE KundenId > @kunde)
    END
    DROP TABLE #offen
    SELECT Id, KundenId, LNummer, Datum FROM Lieferscheine WHERE Id >= @erster ORDER BY Id
END
GO

-- DBAccess.verrech (Weldator "Verrechnen"): a charge to the farm with the number @lfbis: a numbered invoice of @datum
-- by the clerk @sb with the preface @vorw and one position of @menge times @betrag at @steuer % VAT, with the text
-- @text and the article @art (none when 0), added to the open invoice @r instead when @r is given. @betragland is
-- not kept. Returns the invoice's Id and number.
CREATE PROCEDURE lfl_verRechnung
    @lfbis BIGINT,
    @menge FLOAT,
    @betrag FLOAT,
    @steuer INT,
    @text NVARCHAR(MAX),
    @sb INT,
    @art BIGINT,
    @datum DATETIME,
    @r INT,
    @betragland FLOAT,
    @vorw NVARCHAR(MAX)
AS
BEGIN
    DECLARE @neu BIGINT
    SET @neu = (SELECT Id FROM Rechnungen WHERE Id = @r)
    IF @neu IS NULL
    BEGIN
        INSERT INTO Rechnungen (LastUpdate, RNummer, Datum, StatusId, ZDatum, Bank, Bar, geprüft, MonatsRechnung, kassa, Provision,
            Nettore, KundenId, SachbearbeiterId, ZahlungsbedingungId, LieferbedingungId, Firmenkunde, Anrede, Titel, Vorname, Name1,
            Name2, Strasse, Plz, Ort, LFirmenkunde, Vorwort)
        SELECT 0, '', @datum, 1, CAST('1900-01-01' AS DATETIME), 0, 0, 0, 0, 0, 0, 0, Id, @sb, ZahlungsbedingungId, LieferbedingungId,
            ISNULL(Firmenkunde, 0), Anrede, Titel, Vorname, Name1, Name2, Strasse, Plz, Ort, 0, @vorw
        FROM Kunden WHERE Id = (SELECT MIN(Id) FROM Kunden WHERE Kundennummer = CAST(@lfbis AS NVARCHAR(20)))
        SET @neu = CAST(SCOPE_IDENTITY() AS BIGINT)
        EXEC RechnungNummerMonat @neu
        UPDATE Rechnungen SET RNummer = CAST(Nummer AS NVARCHAR(50)) WHERE Id = @neu
    END
    INSERT INTO RechnungenDetails (LastUpdate, RechnungId, Position, ArtikelId, Text, Menge, Einkaufspreis, Preis, Rabatt, MwStSatz, Summe, Listenpreis, Einheit)
    VALUES (0, @neu, (SELECT ISNULL(MAX(Position), 0) + 1 FROM RechnungenDetails WHERE RechnungId = @neu), NULLIF(@art, 0), @text,
        @menge, 0, @betrag, 0, @steuer, @menge * @betrag, @betrag, NULL)
    UPDATE Rechnungen SET Rechnungsbetrag = (SELECT SUM(Summe * (1 + ISNULL(MwStSatz, 0) / 100)) FROM RechnungenDetails WHERE RechnungId = @neu)
    WHERE Id = @neu
    SELECT Id, RNummer FROM Rechnungen WHERE Id = @neu
END
GO
