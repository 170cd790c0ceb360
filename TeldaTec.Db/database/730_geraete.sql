-- The devices of a customer that are serviced at an interval (Geräter, tab "Geräte mit Serviceintervall" of the
-- customer window): name, serial number, last service and interval in months; the next service follows from them.
-- Saved through BaseDataTable.UpdateTablevst (DBAccess.FibuUpdateTable with "Geraeteservice").

CREATE TABLE Geraeteservice (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LastUpdate BIGINT NOT NULL DEFAULT 0,
    KundenId BIGINT NULL,
    Bezeichnung NVARCHAR(255) NULL,
    Seriennummer NVARCHAR(100) NULL,
    Servicedatum DATETIME NULL,
    Intervall INT NULL
)
GO

-- The devices of customer @KundenId with their next service (Naechster), the next due first.
CREATE PROCEDURE GeraeteserviceSelectById
    @KundenId BIGINT
AS
BEGIN
    SELECT Id, LastUpdate, KundenId, Bezeichnung, Seriennummer, Servicedatum, Intervall,
        DATEADD(month, ISNULL(Intervall, 0), Servicedatum) AS Naechster
    FROM Geraeteservice WHERE KundenId = @KundenId
    ORDER BY DATEADD(month, ISNULL(Intervall, 0), Servicedatum), Id
END
GO

CREATE PROCEDURE GeraeteserviceInsert
    @LastUpdate BIGINT = NULL,
    @KundenId BIGINT = NULL,
    @Bezeichnung NVARCHAR(255) = NULL,
    @Seriennummer NVARCHAR(100) = NULL,
    @Servicedatum DATETIME = NULL,
    @Intervall INT = NULL
AS
BEGIN
    INSERT INTO Geraeteservice (LastUpdate, KundenId, Bezeichnung, Seriennummer, Servicedatum, Intervall)
    VALUES (ISNULL(@LastUpdate, 0), @KundenId, @Bezeichnung, @Seriennummer, @Servicedatum, @Intervall)
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

CREATE PROCEDURE GeraeteserviceUpdate
    @Id BIGINT,
    @LastUpdate BIGINT = NULL,
    @KundenId BIGINT = NULL,
    @Bezeichnung NVARCHAR(255) = NULL,
    @Seriennummer NVARCHAR(100) = NULL,
    @Servicedatum DATETIME = NULL,
    @Intervall INT = NULL
AS
BEGIN
    UPDATE Geraeteservice SET LastUpdate = ISNULL(@LastUpdate, 0), KundenId = @KundenId, Bezeichnung = @Bezeichnung,
        Seriennummer = @Seriennummer, Servicedatum = @Servicedatum, Intervall = @Intervall
    WHERE Id = @Id
    IF @@ROWCOUNT = 1 SELECT CAST(1 AS INT) ELSE SELECT CAST(0 AS INT)
END
GO

CREATE PROCEDURE GeraeteserviceDelete
    @Id BIGINT,
    @LastUpdate BIGINT = NULL
AS
BEGIN
    DELETE FROM Geraeteservice WHERE Id = @Id
    IF @@ROWCOUNT = 0 SELECT CAST(-1 AS INT) ELSE SELECT CAST(0 AS INT)
END
GO
