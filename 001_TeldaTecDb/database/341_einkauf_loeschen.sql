-- Einkaufliste "Löschen": a price request through LieferungenDeleteById (checks LastUpdate), an order
-- through BestellungDeleteById (by Id only). Both return INT 0 when the row is gone, -1 otherwise.

CREATE PROCEDURE LieferungenDelete
    @Id BIGINT,
    @LastUpdate BIGINT
AS
BEGIN
    DELETE FROM Lieferungen WHERE Id = @Id AND LastUpdate = @LastUpdate
    IF @@ROWCOUNT = 0
        SELECT CAST(-1 AS INT)
    ELSE
        SELECT CAST(0 AS INT)
END
GO

CREATE PROCEDURE BestellungDelete
    @Id BIGINT
AS
BEGIN
    DELETE FROM Lieferungen WHERE Id = @Id
    IF @@ROWCOUNT = 0
        SELECT CAST(-1 AS INT)
    ELSE
        SELECT CAST(0 AS INT)
END
GO
