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
