-- Bookkeeping (TabFibu through DBAccess): the business years (EinstellungFibu), the bookings (Fibu_Buchen),
-- the chart of accounts with its balances (Fibu_Konten, the bank window's account lists, the positions'
-- accounts), the open items (Fibu_Opanzeige), tax codes and cost centres.

-- The business years, oldest first (EinstellungFibu's year list).
CREATE PROCEDURE FibuJahr
AS
BEGIN
    SELECT Id, Jahr, Beginn, Ende FROM fibu_Jahr ORDER BY Jahr
END
GO

-- Business year @Jahr, entered from 1 January to 31 December the first time it is chosen; a year without a
-- chart of accounts gets the chart of the nearest year before it (or else after it), without the evaluation
-- keys Ktrnr and bwapos, which an account has once (see Fibu_RAHMEN).
CREATE PROCEDURE FibuJahrselect
    @Jahr INT
AS
BEGIN
    IF NOT EXISTS (SELECT 1 FROM fibu_Jahr WHERE Jahr = @Jahr)
        INSERT INTO fibu_Jahr (Jahr, Beginn, Ende)
        VALUES (@Jahr, CONVERT(DATETIME, '01.01.' + CAST(@Jahr AS NVARCHAR(4)), 104), CONVERT(DATETIME, '31.12.' + CAST(@Jahr AS NVARCHAR(4)), 104))
    IF NOT EXISTS (SELECT 1 FROM Fibu_RAHMEN WHERE Jahr = @Jahr)
    BEGIN
        DECLARE @von INT
        SELECT @von = MAX(Jahr) FROM Fibu_RAHMEN WHERE Jahr < @Jahr
        IF @von IS NULL SELECT @von = MIN(Jahr) FROM Fibu_RAHMEN
        INSERT INTO Fibu_RAHMEN (Jahr, Ktonr, Konto, Klasse, guvpos)
        SELECT @Jahr, Ktonr, Konto, Klasse, guvpos FROM Fibu_RAHMEN WHERE Jahr = @von
    END
    SELECT Id, Jahr, Beginn, Ende FROM fibu_Jahr WHERE Jahr = @Jahr
END
GO

-- One row per booking as the booking window enters it: Kontonr (debit) an Gegenkonto (credit), the gross
-- Betrag, the tax code StId and cost centre Kanummer, read back from the booking's lines. The list below
-- names its columns with their types, as the window writes the rows back.
CREATE VIEW Fibu_Buchungen
AS
SELECT b.Id, b.LastUpdate, b.Bdat, b.Belegnr,
    (SELECT MIN(d.Kontonr) FROM Fibu_Buchungsdetails d WHERE d.BuchungId = b.Id AND d.soll <> 0 AND ISNULL(d.Bnr, 0) <> 3) AS Kontonr,
    (SELECT MIN(d.Kontonr) FROM Fibu_Buchungsdetails d WHERE d.BuchungId = b.Id AND d.haben <> 0 AND ISNULL(d.Bnr, 0) <> 3) AS Gegenkonto,
    (SELECT SUM(d.soll) FROM Fibu_Buchungsdetails d WHERE d.BuchungId = b.Id) AS Betrag,
    (SELECT MAX(d.StId) FROM Fibu_Buchungsdetails d WHERE d.BuchungId = b.Id) AS StId,
    (SELECT MAX(d.Kanummer) FROM Fibu_Buchungsdetails d WHERE d.BuchungId = b.Id) AS Kanummer,
    b.Opnr, b.Text, b.Buchungsart, b.Art, b.Jahr, b.Stapel, b.Lfdnt
FROM fibu_BUCH b
GO

-- The bookings of year @Jahr entered as @Art ('D' in the dialog, 'S' from a batch), of kind @Buchungsart
-- (0: all kinds), in date order (Fibu_Buchen's list; FibuUpdateTable writes it back as "Fibu_Buchungen").
CREATE PROCEDURE Fibubuchungselectoverview
    @Jahr NVARCHAR(10),
    @Art NVARCHAR(1),
    @Buchungsart INT = 0
AS
BEGIN
    SELECT Id, LastUpdate, Bdat, Belegnr, CAST(Kontonr AS BIGINT) AS Kontonr, CAST(Gegenkonto AS BIGINT) AS Gegenkonto,
        CAST(Betrag AS MONEY) AS Betrag, CAST(StId AS NVARCHAR(2)) AS StId, CAST(Kanummer AS INT) AS Kanummer, Opnr, Text,
        Buchungsart, Art, Jahr, Stapel, Lfdnt
    FROM Fibu_Buchungen
    WHERE Jahr = CAST(@Jahr AS INT) AND Art = @Art AND (@Buchungsart = 0 OR Buchungsart = @Buchungsart)
    ORDER BY Bdat, Id
END
GO

-- The lines of booking @Id with the names of their accounts (the window passes @art 0).
CREATE PROCEDURE Fibubuch
    @Id BIGINT,
    @art INT = 0
AS
BEGIN
    SELECT d.Bnr, d.Kontonr, r.Konto, d.soll, d.haben, d.Stproz, d.Steuerbetrag, d.Kanummer
    FROM Fibu_Buchungsdetails d
        JOIN fibu_BUCH b ON b.Id = d.BuchungId
        LEFT OUTER JOIN Fibu_RAHMEN r ON r.Ktonr = d.Kontonr AND r.Jahr = b.Jahr
    WHERE d.BuchungId = @Id
    ORDER BY d.Bnr, d.Id
END
GO

-- Writes the lines of booking @BuchungId: @Kontonr an @Gegenkonto over the gross @Betrag. With a tax code the
-- tax goes with the ledger account: with the contra account (output tax) when the debit account is a
-- personal, receivable or payable account (200000 and up, classes 2 and 3), else with the debit account
-- (input tax). Bnr 1 is the other account's line, 2 the net line, 3 the tax line. A supplier's invoice
-- enters the goods received book. A personal account not yet in the year's chart is added with the name
-- of its customer (200000 + number) or supplier (300000 + Id), with its Ktrnr only if no year has it.
CREATE PROCEDURE Fibu_Buchungszeilen
    @BuchungId BIGINT,
    @Kontonr BIGINT,
    @Gegenkonto BIGINT,
    @Betrag MONEY,
    @StId NVARCHAR(2),
    @Kanummer INT,
    @Jahr INT
AS
BEGIN
    DECLARE @proz INT, @steuer MONEY, @netto MONEY, @ust BIGINT, @vst BIGINT
    SELECT @proz = Stproz, @ust = Umsatzsteuerkonto, @vst = Vorsteuerkonto FROM Fibu_Steuer WHERE StId = @StId
    SET @proz = ISNULL(@proz, 0)
    SET @Kanummer = ISNULL(@Kanummer, 0)
    SET @steuer = ROUND(@Betrag * @proz / (100 + @proz), 2)
    SET @netto = @Betrag - @steuer
    IF @proz = 0
    BEGIN
        INSERT INTO Fibu_Buchungsdetails (BuchungId, Kontonr, soll, haben, Kanummer, Bnr)
        VALUES (@BuchungId, @Kontonr, @Betrag, 0, @Kanummer, 1)
        INSERT INTO Fibu_Buchungsdetails (BuchungId, Kontonr, soll, haben, Stproz, StId, Kanummer, Bnr)
        VALUES (@BuchungId, @Gegenkonto, 0, @Betrag, 0, @StId, @Kanummer, 2)
    END
    ELSE IF @Kontonr >= 200000 OR @Kontonr / 1000 IN (2, 3)
    BEGIN
        INSERT INTO Fibu_Buchungsdetails (BuchungId, Kontonr, soll, haben, Kanummer, Bnr, SAkonto)
        VALUES (@BuchungId, @Kontonr, @Betrag, 0, @Kanummer, 1, CASE WHEN @Kontonr >= 200000 AND @Kontonr < 300000 THEN 2000 END)
        INSERT INTO Fibu_Buchungsdetails (BuchungId, Kontonr, soll, haben, Stproz, StId, Steuerkonto, Steuerbetrag, Kanummer, Bnr)
        VALUES (@BuchungId, @Gegenkonto, 0, @netto, @proz, @StId, CAST(@ust AS NVARCHAR(20)), @steuer, @Kanummer, 2)
        INSERT INTO Fibu_Buchungsdetails (BuchungId, Kontonr, soll, haben, Kanummer, Bnr)
        VALUES (@BuchungId, @ust, 0, @steuer, @Kanummer, 3)
    END
    ELSE
    BEGIN
        INSERT INTO Fibu_Buchungsdetails (BuchungId, Kontonr, soll, haben, Kanummer, Bnr, SAkonto)
        VALUES (@BuchungId, @Gegenkonto, 0, @Betrag, @Kanummer, 1, CASE WHEN @Gegenkonto >= 300000 THEN 3300 END)
        INSERT INTO Fibu_Buchungsdetails (BuchungId, Kontonr, soll, haben, Stproz, StId, Steuerkonto, Steuerbetrag, Kanummer, Bnr)
        VALUES (@BuchungId, @Kontonr, @netto, 0, @proz, @StId, CAST(@vst AS NVARCHAR(20)), @steuer, @Kanummer, 2)
        INSERT INTO Fibu_Buchungsdetails (BuchungId, Kontonr, soll, haben, Kanummer, Bnr)
        VALUES (@BuchungId, @vst, @steuer, 0, @Kanummer, 3)
        IF @Gegenkonto >= 300000
            INSERT INTO Fibu_Wareneingangsbuch (LieferantId, Datum, Text, BuchId)
            SELECT @Gegenkonto, Bdat, Text, Id FROM fibu_BUCH WHERE Id = @BuchungId
    END
    INSERT INTO Fibu_RAHMEN (Jahr, Ktonr, Ktrnr, Konto, Klasse)
    SELECT @Jahr, 200000 + KNr, CASE WHEN NOT EXISTS (SELECT 1 FROM Fibu_RAHMEN WHERE Ktonr = 200000 + Kunden.KNr) THEN 200000 + KNr END, ISNULL(Name1, '') + ' ' + ISNULL(Vorname, ''), 2 FROM Kunden
    WHERE 200000 + KNr IN (@Kontonr, @Gegenkonto) AND NOT EXISTS (SELECT 1 FROM Fibu_RAHMEN WHERE Jahr = @Jahr AND Ktonr = 200000 + Kunden.KNr)
    INSERT INTO Fibu_RAHMEN (Jahr, Ktonr, Ktrnr, Konto, Klasse)
    SELECT @Jahr, 300000 + Id, CASE WHEN NOT EXISTS (SELECT 1 FROM Fibu_RAHMEN WHERE Ktonr = 300000 + Lieferanten.Id) THEN 300000 + Id END, Name1, 3 FROM Lieferanten
    WHERE 300000 + Id IN (@Kontonr, @Gegenkonto) AND NOT EXISTS (SELECT 1 FROM Fibu_RAHMEN WHERE Jahr = @Jahr AND Ktonr = 300000 + Lieferanten.Id)
END
GO

-- Builds the open items anew from the bookings: one item per personal account (200000 and up) and item
-- number (the booking's Opnr, or else its Belegnr), with the sums of its debit and credit lines.
CREATE PROCEDURE Fibu_OpBuchen
AS
BEGIN
    DELETE FROM Fibu_Op WHERE B_art = 0
    INSERT INTO Fibu_Op (Kontonr, Rechnungid, Opnr, Datum, Betrags, Betragh, B_art, BuchungId)
    SELECT d.Kontonr, MAX(ISNULL(b.Lfdnt, b.Id)), ISNULL(b.Opnr, b.Belegnr), MIN(b.Bdat), SUM(d.soll), SUM(d.haben), 0, MIN(b.Id)
    FROM Fibu_Buchungsdetails d JOIN fibu_BUCH b ON b.Id = d.BuchungId
    WHERE d.Kontonr >= 200000 AND ISNULL(b.Opnr, b.Belegnr) IS NOT NULL
    GROUP BY d.Kontonr, ISNULL(b.Opnr, b.Belegnr)
END
GO

-- The booking window's rows written back (FibuUpdateTable with "Fibu_Buchungen"): a new booking with its
-- lines; returns its Id.
CREATE PROCEDURE Fibu_BuchungenInsert
    @LastUpdate BIGINT = 0,
    @Bdat DATETIME = NULL,
    @Belegnr NVARCHAR(50) = NULL,
    @Kontonr BIGINT = NULL,
    @Gegenkonto BIGINT = NULL,
    @Betrag MONEY = 0,
    @StId NVARCHAR(2) = NULL,
    @Kanummer INT = 0,
    @Opnr NVARCHAR(50) = NULL,
    @Text NVARCHAR(255) = NULL,
    @Buchungsart INT = NULL,
    @Art NVARCHAR(1) = NULL,
    @Jahr INT = NULL,
    @Stapel BIGINT = NULL,
    @Lfdnt BIGINT = NULL
AS
BEGIN
    DECLARE @Id BIGINT
    INSERT INTO fibu_BUCH (LastUpdate, Bdat, Belegnr, Text, Art, Buchungsart, Jahr, Stapel, Lfdnt, Opnr)
    VALUES (@LastUpdate, @Bdat, @Belegnr, @Text, ISNULL(@Art, 'D'), @Buchungsart, ISNULL(@Jahr, YEAR(@Bdat)), ISNULL(@Stapel, 0), @Lfdnt, @Opnr)
    SET @Id = SCOPE_IDENTITY()
    SET @Jahr = ISNULL(@Jahr, YEAR(@Bdat))
    EXEC Fibu_Buchungszeilen @Id, @Kontonr, @Gegenkonto, @Betrag, @StId, @Kanummer, @Jahr
    EXEC Fibu_OpBuchen
    SELECT CAST(@Id AS BIGINT)
END
GO

-- A changed booking: its values and its lines anew; returns 1.
CREATE PROCEDURE Fibu_BuchungenUpdate
    @Id BIGINT,
    @LastUpdate BIGINT = 0,
    @Bdat DATETIME = NULL,
    @Belegnr NVARCHAR(50) = NULL,
    @Kontonr BIGINT = NULL,
    @Gegenkonto BIGINT = NULL,
    @Betrag MONEY = 0,
    @StId NVARCHAR(2) = NULL,
    @Kanummer INT = 0,
    @Opnr NVARCHAR(50) = NULL,
    @Text NVARCHAR(255) = NULL,
    @Buchungsart INT = NULL,
    @Art NVARCHAR(1) = NULL,
    @Jahr INT = NULL,
    @Stapel BIGINT = NULL,
    @Lfdnt BIGINT = NULL
AS
BEGIN
    UPDATE fibu_BUCH SET LastUpdate = @LastUpdate, Bdat = @Bdat, Belegnr = @Belegnr, Text = @Text, Buchungsart = @Buchungsart,
        Stapel = ISNULL(@Stapel, 0), Lfdnt = @Lfdnt, Opnr = @Opnr
    WHERE Id = @Id
    SELECT @Jahr = Jahr FROM fibu_BUCH WHERE Id = @Id
    DELETE FROM Fibu_Buchungsdetails WHERE BuchungId = @Id
    DELETE FROM Fibu_Wareneingangsbuch WHERE BuchId = @Id
    EXEC Fibu_Buchungszeilen @Id, @Kontonr, @Gegenkonto, @Betrag, @StId, @Kanummer, @Jahr
    EXEC Fibu_OpBuchen
    SELECT CAST(1 AS INT)
END
GO

-- A booking deleted with its lines; returns 0.
CREATE PROCEDURE Fibu_BuchungenDelete
    @Id BIGINT,
    @LastUpdate BIGINT = 0
AS
BEGIN
    DELETE FROM Fibu_Buchungsdetails WHERE BuchungId = @Id
    DELETE FROM Fibu_Wareneingangsbuch WHERE BuchId = @Id
    DELETE FROM fibu_BUCH WHERE Id = @Id
    EXEC Fibu_OpBuchen
    SELECT CAST(0 AS INT)
END
GO

-- The kinds of booking (@art 0: all, else that one) with the account they go against; @jahr is passed by
-- the caller.
CREATE PROCEDURE fibubuchungsart
    @art INT = 0,
    @jahr INT = 0
AS
BEGIN
    SELECT Id, Text, Kontonr FROM Fibu_Buchungsart WHERE @art = 0 OR Id = @art ORDER BY Id
END
GO

-- The tax codes; @sql is a WHERE fragment the caller may build (empty: all).
CREATE PROCEDURE Fibusteuer
    @sql NVARCHAR(MAX) = NULL
AS
BEGIN
    DECLARE @stmt NVARCHAR(MAX)
    SET @stmt = 'SELECT StId, Stproz, Text, Vorsteuerkonto, Umsatzsteuerkonto FROM Fibu_Steuer ' + ISNULL(@sql, '') + ' ORDER BY StId'
    EXEC(@stmt)
END
GO

-- Cost centres (@art 1) or cost units (@art 2).
CREATE PROCEDURE FibuKostenstelle
    @art INT
AS
BEGIN
    SELECT Nummer, Text FROM Fibu_Kostenstelle WHERE Art = @art ORDER BY Nummer
END
GO

-- The accounts of year @Jahr for choosing one: Ktonr, and Konto as number and name; @sql is a WHERE
-- fragment the caller may build, @art is passed by the caller (the bank window: "55").
CREATE PROCEDURE Fibukontooverview
    @Jahr INT,
    @sql NVARCHAR(MAX) = NULL,
    @art NVARCHAR(10) = NULL
AS
BEGIN
    DECLARE @stmt NVARCHAR(MAX)
    SET @stmt = 'SELECT Ktonr, CAST(Ktonr AS NVARCHAR(20)) + '' '' + ISNULL(Konto, '''') AS Konto FROM Fibu_RAHMEN WHERE Jahr = '
        + CAST(@Jahr AS NVARCHAR(10)) + ' ' + ISNULL(@sql, '') + ' ORDER BY Ktonr'
    EXEC(@stmt)
END
GO

-- The accounts of year @Jahr whose number starts with @Konto: nr and Konto, the name (the positions'
-- account lists); @art is passed by the caller.
CREATE PROCEDURE Fibukontosuche
    @Konto NVARCHAR(20) = '',
    @art NVARCHAR(10) = NULL,
    @jahr INT
AS
BEGIN
    SELECT Ktonr AS nr, Konto FROM Fibu_RAHMEN
    WHERE Jahr = @jahr AND CAST(Ktonr AS NVARCHAR(20)) LIKE ISNULL(@Konto, '') + '%'
    ORDER BY Ktonr
END
GO

-- The accounts of year @Jahr with the sums of their bookings in the year up to month @m ('0': the whole
-- year): soll, haben and the balance saldo (Fibu_Konten); @sql is a WHERE fragment the caller may build,
-- @art is passed by the caller.
CREATE PROCEDURE Fibukontosalden
    @Jahr INT,
    @sql NVARCHAR(MAX) = NULL,
    @art NVARCHAR(10) = NULL,
    @m NVARCHAR(2) = '0'
AS
BEGIN
    DECLARE @stmt NVARCHAR(MAX)
    SET @stmt = 'SELECT r.Id, r.Ktonr, r.Konto, r.Klasse, ISNULL(s.soll, 0) AS soll, ISNULL(s.haben, 0) AS haben,
            ISNULL(s.soll, 0) - ISNULL(s.haben, 0) AS saldo
        FROM Fibu_RAHMEN r LEFT OUTER JOIN (
            SELECT d.Kontonr, SUM(d.soll + d.esoll) AS soll, SUM(d.haben + d.ehaben) AS haben
            FROM Fibu_Buchungsdetails d JOIN fibu_BUCH b ON b.Id = d.BuchungId
            WHERE b.Jahr = ' + CAST(@Jahr AS NVARCHAR(10)) + ' AND (' + ISNULL(@m, '0') + ' = 0 OR MONTH(b.Bdat) <= ' + ISNULL(@m, '0') + ')
            GROUP BY d.Kontonr) s ON s.Kontonr = r.Ktonr
        WHERE r.Jahr = ' + CAST(@Jahr AS NVARCHAR(10)) + ' ' + ISNULL(@sql, '') + ' ORDER BY r.Ktonr'
    EXEC(@stmt)
END
GO

-- Account @Id of the chart copied to year @j (unless the year has it), without its Ktrnr and bwapos; returns
-- the Id of the year's account.
CREATE PROCEDURE fibukontokopieren
    @Id BIGINT,
    @j INT
AS
BEGIN
    INSERT INTO Fibu_RAHMEN (Jahr, Ktonr, Konto, Klasse, guvpos)
    SELECT @j, Ktonr, Konto, Klasse, guvpos FROM Fibu_RAHMEN r
    WHERE Id = @Id AND NOT EXISTS (SELECT 1 FROM Fibu_RAHMEN WHERE Jahr = @j AND Ktonr = r.Ktonr)
    SELECT CAST(MAX(n.Id) AS BIGINT) FROM Fibu_RAHMEN n JOIN Fibu_RAHMEN r ON r.Ktonr = n.Ktonr
    WHERE r.Id = @Id AND n.Jahr = @j
END
GO

-- Account @ktonr deleted from the chart of year @j unless it has bookings in that year (its Ktrnr and bwapos
-- go to its row of another year); returns 1 when it was deleted, else 0.
CREATE PROCEDURE fibukontoloschen
    @ktonr NVARCHAR(20),
    @j INT
AS
BEGIN
    IF EXISTS (SELECT 1 FROM Fibu_Buchungsdetails d JOIN fibu_BUCH b ON b.Id = d.BuchungId
               WHERE b.Jahr = @j AND d.Kontonr = CAST(@ktonr AS BIGINT))
    BEGIN
        SELECT CAST(0 AS BIGINT)
        RETURN
    END
    UPDATE Fibu_RAHMEN SET Ktrnr = (SELECT MAX(r.Ktrnr) FROM Fibu_RAHMEN r WHERE r.Jahr = @j AND r.Ktonr = CAST(@ktonr AS BIGINT)),
        bwapos = (SELECT MAX(r.bwapos) FROM Fibu_RAHMEN r WHERE r.Jahr = @j AND r.Ktonr = CAST(@ktonr AS BIGINT))
    WHERE Id = (SELECT MIN(n.Id) FROM Fibu_RAHMEN n WHERE n.Ktonr = CAST(@ktonr AS BIGINT) AND n.Jahr <> @j) AND Ktrnr IS NULL
    DELETE FROM Fibu_RAHMEN WHERE Jahr = @j AND Ktonr = CAST(@ktonr AS BIGINT)
    SELECT CAST(1 AS BIGINT)
END
GO

-- The items of the personal accounts whose number is like @Konto ('%': all) dated in year @Jahr or still
-- open; @art 0 only the open ones. offen is what is left to pay.
CREATE PROCEDURE FibuOP
    @Jahr INT,
    @Konto NVARCHAR(20) = '%',
    @art INT = 0
AS
BEGIN
    SELECT o.Id, o.Kontonr, r.Konto, o.Opnr, o.Datum, o.Betrags, o.Betragh,
        CASE WHEN o.Kontonr >= 300000 THEN o.Betragh - o.Betrags ELSE o.Betrags - o.Betragh END AS offen
    FROM Fibu_Op o LEFT OUTER JOIN Fibu_RAHMEN r ON r.Ktonr = o.Kontonr AND r.Jahr = @Jahr
    WHERE CAST(o.Kontonr AS NVARCHAR(20)) LIKE ISNULL(@Konto, '%')
        AND (YEAR(o.Datum) = @Jahr OR o.Betrags <> o.Betragh)
        AND (@art <> 0 OR o.Betrags <> o.Betragh)
    ORDER BY o.Kontonr, o.Datum
END
GO
