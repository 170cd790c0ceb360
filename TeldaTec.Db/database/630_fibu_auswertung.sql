-- Bookkeeping evaluations: the positions of the GuV and the BWA (Fibu_AusDef), the profit and loss account,
-- the suppliers' open items and the VAT return U30 that Fibu_Report prints, and a customer's bookings
-- (Kunde's Fibu tab).

-- The positions of evaluation @art ('GUV', 'BWA'); Fibu_AusDef returns the chosen Varbez.
CREATE PROCEDURE Fibuausdef
    @art NVARCHAR(10)
AS
BEGIN
    SELECT Varbez, VarText, Posnr, Kennzahl FROM Fibu_ausdef WHERE Kennung = @art ORDER BY Posnr
END
GO

-- The profit and loss account from @von to @bis (dd.MM.yyyy, @bis with its time; Fibu_Report's GUV layout):
-- the sums of the accounts of each position, ss a debit and hh a credit surplus, gruppe the heading of
-- the position's group; @a and @b are passed by the caller.
CREATE PROCEDURE FibuGuV
    @von NVARCHAR(30),
    @bis NVARCHAR(30),
    @a INT = 1,
    @b INT = 1
AS
BEGIN
    SELECT b.Posnr, b.Pfad, b.VarText, b.Varbez,
        CASE WHEN b.s - b.h < 0 THEN 0 ELSE b.s - b.h END AS ss,
        CASE WHEN b.s - b.h < 0 THEN b.h - b.s ELSE 0 END AS hh, b.Kennzahl, b.gruppe
    FROM (SELECT f.Posnr, f.VarText, f.Kennzahl, f.Pfad, f.Varbez, ISNULL(SUM(de.soll), 0) AS s, ISNULL(SUM(de.haben), 0) AS h,
            (SELECT MAX(g.VarText) FROM Fibu_ausdef g WHERE g.gruppe = f.gruppe AND g.Kennung = 'GUV' AND g.Kennzahl = 0) AS gruppe
        FROM Fibu_ausdef f
            LEFT OUTER JOIN (SELECT DISTINCT Ktonr, guvpos FROM Fibu_RAHMEN) ra ON ra.guvpos = f.Varbez
            LEFT OUTER JOIN Fibu_Buchungsdetails de ON de.Kontonr = ra.Ktonr
                AND de.BuchungId IN (SELECT Id FROM fibu_BUCH WHERE Bdat BETWEEN CONVERT(DATETIME, @von, 104) AND CONVERT(DATETIME, @bis, 104))
        WHERE f.Kennung = 'GUV' AND f.Kennzahl > 0
        GROUP BY f.Posnr, f.VarText, f.Varbez, f.Kennzahl, f.Pfad, f.gruppe) AS b
    ORDER BY b.Posnr
END
GO

-- The suppliers' items (accounts 300000 and up) open on @stichtag (dd.MM.yyyy) in the form of the OP list:
-- the invoice's amount in haben, what was paid in soll; @von is passed by the caller. The supplier's name is
-- that of his account's row with Ktrnr, which the chart has once (see Fibu_RAHMEN).
CREATE PROCEDURE Fibu_LieferantenOP
    @stichtag NVARCHAR(30),
    @von NVARCHAR(30) = NULL
AS
BEGIN
    SELECT op.Kontonr, MAX(r.Konto) AS name, SUM(op.Betrags) AS soll, SUM(op.Betragh) AS haben, op.Rechnungid,
        op.Opnr AS rnummer, op.Datum AS datum, op.Datum
    FROM Fibu_Op op LEFT OUTER JOIN Fibu_RAHMEN r ON r.Ktonr = op.Kontonr AND r.Ktrnr IS NOT NULL
    WHERE op.Betragh <> op.Betrags AND op.B_art = 0 AND op.Kontonr >= 300000 AND op.Datum <= CONVERT(DATETIME, @stichtag, 104)
    GROUP BY op.Kontonr, op.Rechnungid, op.Opnr, op.Datum
    ORDER BY op.Kontonr, op.Datum
END
GO

-- The VAT return U30 from @d to @d2 (dd.MM.yyyy) into Fibu_U30 (Fibu_Report.OpenUST30 reads it): the net
-- revenue of the account class 4 in all and per rate with its tax, the input tax booked on 2500 to 2599,
-- and [095] the output tax less the input tax. Returns no rows.
CREATE PROCEDURE fibuU30
    @d NVARCHAR(30),
    @d2 NVARCHAR(30)
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @von DATETIME, @bis DATETIME
    SET @von = CONVERT(DATETIME, @d, 104)
    SET @bis = DATEADD(day, 1, CONVERT(DATETIME, @d2, 104))
    DELETE FROM Fibu_U30
    INSERT INTO Fibu_U30 ([000], [022], [029], [006], [060])
    SELECT
        ISNULL(SUM(CASE WHEN d.Kontonr BETWEEN 4000 AND 4999 THEN d.haben - d.soll END), 0),
        ISNULL(SUM(CASE WHEN d.Kontonr BETWEEN 4000 AND 4999 AND d.Stproz = 20 THEN d.haben - d.soll END), 0),
        ISNULL(SUM(CASE WHEN d.Kontonr BETWEEN 4000 AND 4999 AND d.Stproz = 10 THEN d.haben - d.soll END), 0),
        ISNULL(SUM(CASE WHEN d.Kontonr BETWEEN 4000 AND 4999 AND d.Stproz = 13 THEN d.haben - d.soll END), 0),
        ISNULL(SUM(CASE WHEN d.Kontonr BETWEEN 2500 AND 2599 THEN d.soll - d.haben END), 0)
    FROM Fibu_Buchungsdetails d JOIN fibu_BUCH b ON b.Id = d.BuchungId
    WHERE b.Bdat >= @von AND b.Bdat < @bis
    UPDATE Fibu_U30 SET u022 = ROUND([022] * 0.2, 2), u029 = ROUND([029] * 0.1, 2), u006 = ROUND([006] * 0.13, 2)
    UPDATE Fibu_U30 SET [095] = u022 + u029 + u006 - [060]
END
GO

-- The bookings on the personal account of customer number @Id (200000 + @Id) in year @j: date, number,
-- text, soll and haben (Kunde's Fibu tab); @t is passed by the caller.
CREATE PROCEDURE FibuSuche
    @Id BIGINT,
    @t INT = 0,
    @j INT
AS
BEGIN
    SELECT b.Bdat, b.Belegnr, b.Text, d.soll, d.haben
    FROM Fibu_Buchungsdetails d JOIN fibu_BUCH b ON b.Id = d.BuchungId
    WHERE d.Kontonr = 200000 + @Id AND b.Jahr = @j
    ORDER BY b.Bdat, b.Id
END
GO
