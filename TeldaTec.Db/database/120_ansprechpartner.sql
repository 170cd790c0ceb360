-- Contact persons (TabAnsprechpartner; the customer window reads them with
-- AnsprechpartnerSelectById(Id, 1) and writes them through BaseDataTable.UpdateTable).

-- @Id is the customer's Id, @art the kind of owner (1 = customer).
CREATE PROCEDURE AnsprechpartnerSelectById
    @Id BIGINT,
    @art SMALLINT
AS
BEGIN
    SELECT * FROM Ansprechpartner WHERE KundenId = @Id AND Art = @art ORDER BY Id
END
GO

CREATE PROCEDURE AnsprechpartnerInsert
    @LastUpdate BIGINT = NULL,
    @KundenId BIGINT = NULL,
    @Art SMALLINT = NULL,
    @Anrede NVARCHAR(50) = NULL,
    @Titel NVARCHAR(50) = NULL,
    @Vorname NVARCHAR(100) = NULL,
    @Name NVARCHAR(255) = NULL,
    @Funktion NVARCHAR(100) = NULL,
    @Telefon1 NVARCHAR(50) = NULL,
    @Telefon2 NVARCHAR(50) = NULL,
    @Email NVARCHAR(255) = NULL,
    @Anmerkung NVARCHAR(MAX) = NULL
AS
BEGIN
    INSERT INTO Ansprechpartner (LastUpdate, KundenId, Art, Anrede, Titel, Vorname, Name, Funktion, Telefon1, Telefon2, Email,
        Anmerkung)
    VALUES (@LastUpdate, @KundenId, @Art, @Anrede, @Titel, @Vorname, @Name, @Funktion, @Telefon1, @Telefon2,
        @Email, @Anmerkung)
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

-- Returns INT 1 when the row was changed; 0 (nothing changed) when @LastUpdateOld is stale.
CREATE PROCEDURE AnsprechpartnerUpdate
    @Id BIGINT,
    @LastUpdateOld BIGINT,
    @LastUpdate BIGINT = NULL,
    @KundenId BIGINT = NULL,
    @Art SMALLINT = NULL,
    @Anrede NVARCHAR(50) = NULL,
    @Titel NVARCHAR(50) = NULL,
    @Vorname NVARCHAR(100) = NULL,
    @Name NVARCHAR(255) = NULL,
    @Funktion NVARCHAR(100) = NULL,
    @Telefon1 NVARCHAR(50) = NULL,
    @Telefon2 NVARCHAR(50) = NULL,
    @Email NVARCHAR(255) = NULL,
    @Anmerkung NVARCHAR(MAX) = NULL
AS
BEGIN
    UPDATE Ansprechpartner SET
        LastUpdate = @LastUpdate,
        KundenId = @KundenId,
        Art = @Art,
        Anrede = @Anrede,
        Titel = @Titel,
        Vorname = @Vorname,
        Name = @Name,
        Funktion = @Funktion,
        Telefon1 = @Telefon1,
        Telefon2 = @Telefon2,
        Email = @Email,
        Anmerkung = @Anmerkung
    WHERE Id = @Id AND LastUpdate = @LastUpdateOld
    IF @@ROWCOUNT = 1
        SELECT CAST(1 AS INT)
    ELSE
        SELECT CAST(0 AS INT)
END
GO

-- Returns INT 0 when the row was deleted, -1 when Id and LastUpdate match no row.
CREATE PROCEDURE AnsprechpartnerDelete
    @Id BIGINT,
    @LastUpdate BIGINT
AS
BEGIN
    DELETE FROM Ansprechpartner WHERE Id = @Id AND LastUpdate = @LastUpdate
    IF @@ROWCOUNT = 0
        SELECT CAST(-1 AS INT)
    ELSE
        SELECT CAST(0 AS INT)
END
GO
