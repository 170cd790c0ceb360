-- Positions of the purchase documents: LieferungenDetails those of a price request or order (LieferungId),
-- LieferungenDetails1 those of its goods receipt (Lieferung, GridWaren) with the supplier's delivery note
-- number and date. A goods receipt position raises the stock (Lagerbewegung) by its quantity when it is
-- saved; Gebucht keeps what it has booked, so a changed quantity books the difference and a deleted
-- position takes its quantity back.

CREATE TABLE LieferungenDetails (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LastUpdate BIGINT NOT NULL DEFAULT 0,
    SetId BIGINT NULL,
    SetIdd BIGINT NULL,
    Position INT NULL,
    LieferungId BIGINT NULL,
    ArtikelId BIGINT NULL,
    Text NVARCHAR(MAX) NULL,
    Menge REAL NULL,
    Einheit NVARCHAR(20) NULL,
    Einkaufspreis REAL NULL,
    Listenpreis REAL NULL,
    Preis REAL NULL,
    Rabatt REAL NULL,
    MwStSatz REAL NULL,
    Summe REAL NULL,
    Anmerkung NVARCHAR(MAX) NULL,
    CreateDate DATETIME NULL DEFAULT GETDATE()
)
GO

CREATE TABLE LieferungenDetails1 (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LastUpdate BIGINT NOT NULL DEFAULT 0,
    SetId BIGINT NULL,
    SetIdd BIGINT NULL,
    Position INT NULL,
    LieferungId BIGINT NULL,
    ArtikelId BIGINT NULL,
    Text NVARCHAR(MAX) NULL,
    Menge REAL NULL,
    Einheit NVARCHAR(20) NULL,
    Einkaufspreis REAL NULL,
    Listenpreis REAL NULL,
    Preis REAL NULL,
    Rabatt REAL NULL,
    MwStSatz REAL NULL,
    Summe REAL NULL,
    LagerId BIGINT NULL,
    liefernr NVARCHAR(50) NULL,
    lieferdatum NVARCHAR(30) NULL,
    Gebucht REAL NOT NULL DEFAULT 0,
    CreateDate DATETIME NULL DEFAULT GETDATE()
)
GO

-- The goods receipt of purchase document @LieferungId (GridWaren.Open; @Art is passed as 0). Opened for the
-- first time, it takes the document's positions, not yet booked. DBAccess makes the columns NOT NULL
-- (CalcColumnsW, which gives every other column the default 0, so the date is kept as text, as
-- GridWaren.Save writes it): an empty delivery note number comes as '', an empty date as ' ', which
-- Lieferung takes for today.
CREATE PROCEDURE LieferungenDetails1SelectByLieferungId
    @LieferungId BIGINT,
    @Art INT = 0
AS
BEGIN
    IF NOT EXISTS (SELECT 1 FROM LieferungenDetails1 WHERE LieferungId = @LieferungId)
        INSERT INTO LieferungenDetails1 (LastUpdate, Position, LieferungId, ArtikelId, Text, Menge, Einheit, Einkaufspreis,
            Listenpreis, Preis, Rabatt, MwStSatz, Summe)
        SELECT 0, Position, LieferungId, ArtikelId, Text, Menge, Einheit, Einkaufspreis, Listenpreis, Preis, Rabatt, MwStSatz, Summe
        FROM LieferungenDetails WHERE LieferungId = @LieferungId ORDER BY Position, Id
    SELECT Id, LastUpdate, SetId, SetIdd, Position, LieferungId, ArtikelId, Text, Menge, ISNULL(Einheit, 'Stk') AS Einheit,
        ISNULL(Einkaufspreis, 0) AS Einkaufspreis, ISNULL(Listenpreis, 0) AS Listenpreis, ISNULL(Preis, 0) AS Preis,
        ISNULL(Rabatt, 0) AS Rabatt, ISNULL(MwStSatz, 20) AS MwStSatz, ISNULL(Summe, 0) AS Summe, ISNULL(LagerId, 0) AS LagerId,
        ISNULL(liefernr, '') AS liefernr, ISNULL(lieferdatum, ' ') AS lieferdatum
    FROM LieferungenDetails1 WHERE LieferungId = @LieferungId ORDER BY Position, Id
END
GO

CREATE PROCEDURE LieferungenDetails1Insert
    @LastUpdate BIGINT = 0,
    @SetId BIGINT = NULL,
    @SetIdd BIGINT = NULL,
    @Position INT = NULL,
    @LieferungId BIGINT = NULL,
    @ArtikelId BIGINT = NULL,
    @Text NVARCHAR(MAX) = NULL,
    @Menge REAL = NULL,
    @Einheit NVARCHAR(20) = NULL,
    @Einkaufspreis REAL = NULL,
    @Listenpreis REAL = NULL,
    @Preis REAL = NULL,
    @Rabatt REAL = NULL,
    @MwStSatz REAL = NULL,
    @Summe REAL = NULL,
    @LagerId BIGINT = NULL,
    @liefernr NVARCHAR(50) = NULL,
    @lieferdatum NVARCHAR(30) = NULL
AS
BEGIN
    INSERT INTO LieferungenDetails1 (LastUpdate, SetId, SetIdd, Position, LieferungId, ArtikelId, Text, Menge, Einheit,
        Einkaufspreis, Listenpreis, Preis, Rabatt, MwStSatz, Summe, LagerId, liefernr, lieferdatum, Gebucht)
    VALUES (ISNULL(@LastUpdate, 0), @SetId, @SetIdd, @Position, @LieferungId, @ArtikelId, @Text, @Menge, @Einheit,
        @Einkaufspreis, @Listenpreis, @Preis, @Rabatt, @MwStSatz, @Summe, @LagerId, @liefernr, @lieferdatum,
        CASE WHEN @ArtikelId IS NULL THEN 0 ELSE ISNULL(@Menge, 0) END)
    DECLARE @Id BIGINT
    SET @Id = CAST(SCOPE_IDENTITY() AS BIGINT)
    IF @ArtikelId IS NOT NULL AND ISNULL(@Menge, 0) <> 0
        INSERT INTO Lagerbewegung (ArtikelId, LagerId, Menge, Vorgang, VorgangId)
        VALUES (@ArtikelId, ISNULL(@LagerId, 0), @Menge, 'Wareneingang', @LieferungId)
    SELECT @Id
END
GO

CREATE PROCEDURE LieferungenDetails1Update
    @Id BIGINT,
    @LastUpdateOld BIGINT,
    @LastUpdate BIGINT = NULL,
    @SetId BIGINT = NULL,
    @SetIdd BIGINT = NULL,
    @Position INT = NULL,
    @LieferungId BIGINT = NULL,
    @ArtikelId BIGINT = NULL,
    @Text NVARCHAR(MAX) = NULL,
    @Menge REAL = NULL,
    @Einheit NVARCHAR(20) = NULL,
    @Einkaufspreis REAL = NULL,
    @Listenpreis REAL = NULL,
    @Preis REAL = NULL,
    @Rabatt REAL = NULL,
    @MwStSatz REAL = NULL,
    @Summe REAL = NULL,
    @LagerId BIGINT = NULL,
    @liefernr NVARCHAR(50) = NULL,
    @lieferdatum NVARCHAR(30) = NULL
AS
BEGIN
    IF @ArtikelId IS NOT NULL
        INSERT INTO Lagerbewegung (ArtikelId, LagerId, Menge, Vorgang, VorgangId)
        SELECT @ArtikelId, ISNULL(@LagerId, 0), ISNULL(@Menge, 0) - Gebucht, 'Wareneingang', @LieferungId
        FROM LieferungenDetails1 WHERE Id = @Id AND LastUpdate = @LastUpdateOld AND ISNULL(@Menge, 0) <> Gebucht
    UPDATE LieferungenDetails1 SET LastUpdate = @LastUpdate, SetId = @SetId, SetIdd = @SetIdd, Position = @Position,
        LieferungId = @LieferungId, ArtikelId = @ArtikelId, Text = @Text, Menge = @Menge, Einheit = @Einheit,
        Einkaufspreis = @Einkaufspreis, Listenpreis = @Listenpreis, Preis = @Preis, Rabatt = @Rabatt, MwStSatz = @MwStSatz,
        Summe = @Summe, LagerId = @LagerId, liefernr = @liefernr, lieferdatum = @lieferdatum,
        Gebucht = CASE WHEN @ArtikelId IS NULL THEN Gebucht ELSE ISNULL(@Menge, 0) END
    WHERE Id = @Id AND LastUpdate = @LastUpdateOld
    IF @@ROWCOUNT = 1
        SELECT CAST(1 AS INT)
    ELSE
        SELECT CAST(0 AS INT)
END
GO

CREATE PROCEDURE LieferungenDetails1Delete
    @Id BIGINT,
    @LastUpdate BIGINT
AS
BEGIN
    INSERT INTO Lagerbewegung (ArtikelId, LagerId, Menge, Vorgang, VorgangId)
    SELECT ArtikelId, ISNULL(LagerId, 0), -Gebucht, 'Wareneingang', LieferungId
    FROM LieferungenDetails1 WHERE Id = @Id AND LastUpdate = @LastUpdate AND ArtikelId IS NOT NULL AND Gebucht <> 0
    DELETE FROM LieferungenDetails1 WHERE Id = @Id AND LastUpdate = @LastUpdate
    IF @@ROWCOUNT = 0
        SELECT CAST(-1 AS INT)
    ELSE
        SELECT CAST(0 AS INT)
END
GO
