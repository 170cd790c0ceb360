-- Generic procedures of BaseDataTable. Select, Selectn and Selectean pass a table name
-- (always one of the program's own names) and get the whole table.

CREATE PROCEDURE BaseSelect
    @TableName VARCHAR(128)
AS
BEGIN
    DECLARE @stmt NVARCHAR(MAX)
    SET @stmt = 'SELECT * FROM [dbo].[' + @TableName + ']'
    EXEC(@stmt)
END
GO
