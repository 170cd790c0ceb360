-- Supplier list (Lieferantenliste, BaseDataTable.SelectOverview); @SQL is the caller's WHERE fragment.
CREATE PROCEDURE LieferantenSelectOverview
    @SQL NVARCHAR(MAX) = NULL
AS
BEGIN
    DECLARE @stmt NVARCHAR(MAX)
    SET @stmt = 'SELECT * FROM Lieferanten ' + ISNULL(@SQL, '')
    EXEC(@stmt)
END
GO

CREATE PROCEDURE LieferantenSelectById
    @Id BIGINT
AS
BEGIN
    SELECT * FROM Lieferanten WHERE Id = @Id
END
GO

-- The highest supplier number (KNr) as BIGINT, 0 without suppliers; FormLieferant(t) gives a new supplier
-- the next one. @NummernKreis/@NummernZeit: the caller always passes 'Gesamt' and 0 (one number range).
CREATE PROCEDURE LieferantSelectMaxNr
    @NummernKreis NVARCHAR(50) = NULL,
    @NummernZeit INT = 0
AS
BEGIN
    SELECT CAST(ISNULL(MAX(KNr), 0) AS BIGINT) AS MaxNr FROM Lieferanten
END
GO

-- FormLieferant(t) create a supplier by copying the one row of [rvs_Master].[dbo].[Lieferanten], the
-- template of new suppliers (the columns the form leaves out: Telefon1, Land, Nettorechnung ...). That row
-- is kept blank here; a master database without it gets one.
IF NOT EXISTS (SELECT 1 FROM [rvs_Master].[dbo].[Lieferanten])
    INSERT INTO [rvs_Master].[dbo].[Lieferanten] (LastUpdate, Firmenkunde, Nettorechnung) VALUES (0, 0, 0)
GO
