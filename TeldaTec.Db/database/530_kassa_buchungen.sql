-- The till's cash bookings into the bookkeeping tables (600_fibu_tabellen.sql): change money at the start of the day
-- (Buchungsart 112), expenses (111), private withdrawals and deposits (108, 109) and the day's bank deposit of the
-- closing (117, Abschlus2). The cash account of the till is 2700; the day overview (KassaTagesabschlus) shows them.

-- A booking header of till @Kassa on @Bdat (dd.MM.yyyy, with or without time) of the kind @Buchungsart, made by the
-- cashier @Bedienerid; @Belegnr is the receipt number where the caller gives one. Returns its Id.
CREATE PROCEDURE FibubuchInsert
    @Kassa INT,
    @Bdat NVARCHAR(30),
    @Zahlungsart NVARCHAR(50),
    @Text NVARCHAR(255),
    @Buchungsart INT,
    @Art NVARCHAR(1),
    @Jahr INT,
    @Bedienerid INT,
    @Belegnr NVARCHAR(50) = NULL
AS
BEGIN
    INSERT INTO fibu_BUCH (Bdat, Belegnr, Text, Art, Buchungsart, Zahlungsart, Jahr, Kassa, Bedienerid)
    VALUES (CONVERT(DATETIME, @Bdat, 104), @Belegnr, @Text, @Art, @Buchungsart, @Zahlungsart, @Jahr, @Kassa, @Bedienerid)
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

-- Deletes the bookings of kind @Buchungsart of till @Kassa on the day of @Bdat (dd.MM.yyyy ...) with their lines, so
-- that entering the change money or the bank deposit again replaces it.
CREATE PROCEDURE Fibu_Buchunglöschen
    @Buchungsart INT,
    @Bdat NVARCHAR(30),
    @Kassa INT
AS
BEGIN
    DECLARE @von DATETIME
    SET @von = CONVERT(DATETIME, LEFT(@Bdat, 10), 104)
    DELETE FROM Fibu_Buchungsdetails WHERE BuchungId IN (SELECT Id FROM fibu_BUCH WHERE Buchungsart = @Buchungsart
        AND Kassa = @Kassa AND Bdat >= @von AND Bdat < DATEADD(day, 1, @von))
    DELETE FROM fibu_BUCH WHERE Buchungsart = @Buchungsart AND Kassa = @Kassa AND Bdat >= @von
        AND Bdat < DATEADD(day, 1, @von)
END
GO

-- A line of booking @BuchungId (an expense's cash line): account, amounts, tax rate and code, cost centre (the till)
-- and unit, tax account and tax, kind of line and collective account. @Text names the book it comes from.
CREATE PROCEDURE Fibu_BuchungsdetailsInsert
    @BuchungId BIGINT,
    @LastUpdate BIGINT,
    @Kontonr BIGINT,
    @ehaben MONEY,
    @esoll MONEY,
    @soll MONEY,
    @haben MONEY,
    @Text NVARCHAR(50),
    @Stproz INT,
    @StId NVARCHAR(2),
    @Kanummer INT,
    @Kbnummer INT,
    @Steuerkonto NVARCHAR(20),
    @Steuerbetrag MONEY,
    @Bnr INT,
    @SAkonto BIGINT
AS
BEGIN
    INSERT INTO Fibu_Buchungsdetails (BuchungId, LastUpdate, Kontonr, ehaben, esoll, soll, haben, Stproz, StId, Kanummer,
        Kbnummer, Steuerkonto, Steuerbetrag, Bnr, SAkonto)
    VALUES (@BuchungId, @LastUpdate, @Kontonr, @ehaben, @esoll, @soll, @haben, @Stproz, @StId, @Kanummer, @Kbnummer,
        @Steuerkonto, @Steuerbetrag, @Bnr, @SAkonto)
END
GO

-- The texts of the till's expenses so far, for the choice of the next one.
CREATE PROCEDURE Fibu_Text
AS
BEGIN
    SELECT DISTINCT Text FROM fibu_BUCH WHERE Buchungsart = 111 AND Text IS NOT NULL ORDER BY Text
END
GO

-- The cash bookings of till @Kassa on day @Datum (dd.MM.yyyy) as the till's finance panel edits them (baraus).
CREATE PROCEDURE KassaBuchungen
    @Kassa INT,
    @Datum NVARCHAR(30)
AS
BEGIN
    DECLARE @von DATETIME
    SET @von = CONVERT(DATETIME, LEFT(@Datum, 10), 104)
    SELECT * FROM fibu_BUCH WHERE Kassa = @Kassa AND Bdat >= @von AND Bdat < DATEADD(day, 1, @von) ORDER BY Bdat, Id
END
GO
