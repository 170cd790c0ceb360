-- Settings store (TabEinstellungen; TeldaTec.Logik.Einstellungen loads all rows through BaseSelect
-- and writes each value kind through EinstellungenInsUpd, passing NULL for the other kinds).

CREATE PROCEDURE EinstellungenSelectBySchluessel
    @Schluessel NVARCHAR(255)
AS
BEGIN
    SELECT * FROM Einstellungen WHERE Schluessel = @Schluessel
END
GO

-- Inserts or updates the key; a NULL value keeps what is stored for that kind.
-- Returns the row's Id (BIGINT), which the caller reads as success when > 0.
CREATE PROCEDURE EinstellungenInsUpd
    @Schluessel NVARCHAR(255),
    @ValueString NVARCHAR(MAX) = NULL,
    @ValueZahl REAL = NULL,
    @ValueBool BIT = NULL,
    @ValueImage VARBINARY(MAX) = NULL
AS
BEGIN
    DECLARE @Id BIGINT
    SELECT @Id = Id FROM Einstellungen WHERE Schluessel = @Schluessel
    IF @Id IS NULL
    BEGIN
        INSERT INTO Einstellungen (Schluessel, ValueString, ValueZahl, ValueBool, ValueImage)
        VALUES (@Schluessel, @ValueString, @ValueZahl, @ValueBool, @ValueImage)
        SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
    END
    ELSE
    BEGIN
        UPDATE Einstellungen SET
            ValueString = ISNULL(@ValueString, ValueString),
            ValueZahl = ISNULL(@ValueZahl, ValueZahl),
            ValueBool = ISNULL(@ValueBool, ValueBool),
            ValueImage = ISNULL(@ValueImage, ValueImage)
        WHERE Id = @Id
        SELECT @Id
    END
END
GO

-- Returns INT 0 when the row was deleted, -1 when Id and LastUpdate match no row.
CREATE PROCEDURE EinstellungenDelete
    @Id BIGINT,
    @LastUpdate BIGINT
AS
BEGIN
    DELETE FROM Einstellungen WHERE Id = @Id AND LastUpdate = @LastUpdate
    IF @@ROWCOUNT = 0
        SELECT CAST(-1 AS INT)
    ELSE
        SELECT CAST(0 AS INT)
END
GO
