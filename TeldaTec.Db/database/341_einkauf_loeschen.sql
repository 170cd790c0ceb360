-- Einkaufliste "Löschen": a price request through LieferungenDeleteById (checks LastUpdate), an order
-- through BestellungDeleteById (by Id only), each with its positions (LieferungenDetails, 343). Both return
-- INT 0 when the row is gone, -1 otherwise.

CREATE PROCEDURE LieferungenDelete
    @Id BIGINT,
    @LastUpdate BIGINT
AS
BEGIN
    DELETE FROM Lieferungen WHERE Id = @Id AND LastUpdate = @LastUpdate
    IF @@ROWCOUNT = 0
        SELECT CAST(-1 AS INT)
    ELSE
    BEGIN
        DELETE FROM LieferungenDetails WHERE LieferungId = @Id
        SELECT CAST(0 AS INT)
    END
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
    BEGIN
        DELETE FROM LieferungenDetails WHERE LieferungId = @Id
        SELECT CAST(0 AS INT)
    END
END
GO
