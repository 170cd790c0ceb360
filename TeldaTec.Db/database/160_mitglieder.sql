-- Members of the cooperative (Genossenschaft, opened by "Mitglieder" with the Heizwerk setting): every
-- customer with his membership (Mitglied: member number, entry, exit, shares), edited in the Mitglied
-- dialog and written through BaseDataTable.UpdateTable (TabMitglied "Mitglied").

CREATE TABLE Mitglied (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LastUpdate BIGINT NOT NULL DEFAULT 0,
    KundenId BIGINT NULL,
    Mitgliedsnummer NVARCHAR(50) NULL,
    Eintritt DATETIME NULL,
    Austritt DATETIME NULL,
    Anteile REAL NULL,
    Anmerkung NVARCHAR(MAX) NULL
)
GO

-- DBAccess.Genladen: the customers (Id is the customer's) with their membership.
CREATE PROCEDURE ZahlerGenladen
AS
BEGIN
    SELECT Kunden.Id, Kunden.Kundennummer, Kunden.Name1, Kunden.Vorname, Kunden.Strasse, Kunden.Plz, Kunden.Ort,
        Mitglied.Mitgliedsnummer, Mitglied.Eintritt, Mitglied.Austritt, Mitglied.Anteile
    FROM Kunden LEFT OUTER JOIN Mitglied ON Mitglied.KundenId = Kunden.Id
    ORDER BY Kunden.Name1, Kunden.Vorname
END
GO

-- DBAccess.MitgliederSelectById: the membership of customer @Id; @Art, the caller's kind, selects nothing here.
CREATE PROCEDURE MitgliedSelectInfo
    @Id BIGINT,
    @Art BIGINT = 0
AS
BEGIN
    SELECT Id, LastUpdate, KundenId, Mitgliedsnummer, Eintritt, Austritt, Anteile, Anmerkung FROM Mitglied WHERE KundenId = @Id
END
GO

CREATE PROCEDURE MitgliedInsert
    @LastUpdate BIGINT = NULL,
    @KundenId BIGINT = NULL,
    @Mitgliedsnummer NVARCHAR(50) = NULL,
    @Eintritt DATETIME = NULL,
    @Austritt DATETIME = NULL,
    @Anteile REAL = NULL,
    @Anmerkung NVARCHAR(MAX) = NULL
AS
BEGIN
    INSERT INTO Mitglied (LastUpdate, KundenId, Mitgliedsnummer, Eintritt, Austritt, Anteile, Anmerkung)
    VALUES (@LastUpdate, @KundenId, @Mitgliedsnummer, @Eintritt, @Austritt, @Anteile, @Anmerkung)
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

-- Returns INT 1 when the row was changed, 0 when @LastUpdateOld is stale.
CREATE PROCEDURE MitgliedUpdate
    @Id BIGINT,
    @LastUpdateOld BIGINT,
    @LastUpdate BIGINT = NULL,
    @KundenId BIGINT = NULL,
    @Mitgliedsnummer NVARCHAR(50) = NULL,
    @Eintritt DATETIME = NULL,
    @Austritt DATETIME = NULL,
    @Anteile REAL = NULL,
    @Anmerkung NVARCHAR(MAX) = NULL
AS
BEGIN
    UPDATE Mitglied SET LastUpdate = @LastUpdate, KundenId = @KundenId, Mitgliedsnummer = @Mitgliedsnummer, Eintritt = @Eintritt,
        Austritt = @Austritt, Anteile = @Anteile, Anmerkung = @Anmerkung
    WHERE Id = @Id AND LastUpdate = @LastUpdateOld
    IF @@ROWCOUNT = 1 SELECT CAST(1 AS INT) ELSE SELECT CAST(0 AS INT)
END
GO

-- Returns INT 0 when the row was deleted, -1 when Id and LastUpdate match no row.
CREATE PROCEDURE MitgliedDelete
    @Id BIGINT,
    @LastUpdate BIGINT
AS
BEGIN
    DELETE FROM Mitglied WHERE Id = @Id AND LastUpdate = @LastUpdate
    IF @@ROWCOUNT = 0 SELECT CAST(-1 AS INT) ELSE SELECT CAST(0 AS INT)
END
GO
