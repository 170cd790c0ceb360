-- The cattle master of the large-animal practice (RinderStamm, "Angebote" under Grosstiere): a farm's herd, the
-- treatments of the chosen animal and its inseminations, entered in the window and saved through
-- BaseDataTable.UpdateTablevst (DBAccess.FibuUpdateTable with "Besamung").

-- An insemination of the animal of ear tag Ohrmarkennummer: its day, the inseminator (a clerk) and the bull.
CREATE TABLE Besamung (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LastUpdate BIGINT NOT NULL DEFAULT 0,
    Ohrmarkennummer NVARCHAR(20) NULL,
    Datum DATETIME NULL,
    BesamerId BIGINT NULL,
    Stier NVARCHAR(100) NULL,
    Bemerkung NVARCHAR(255) NULL
)
GO

-- DBAccess.TierebeSelect: the treatments of animal @Id (the positions carrying its ear tag), newest first.
CREATE PROCEDURE TierStammdetailsSelectById
    @Id BIGINT
AS
BEGIN
    SELECT o.Datum, o.AuNummer AS Nummer, o.Name1, d.diagnose AS Diagnose, d.Text, d.Menge, d.Einheit, d.Summe
    FROM AuftraegeDetails d JOIN Auftraege o ON o.Id = d.AuftragId JOIN TierStamm t ON t.Ohrmarkennummer = d.Ohr
    WHERE t.Id = @Id
    ORDER BY o.Datum DESC, o.Id DESC, d.Position
END
GO

-- DBAccess.BesamerSelect: the inseminators to choose from (the clerks).
CREATE PROCEDURE Besamerid
AS
BEGIN
    SELECT Id, Name FROM Sachbearbeiter ORDER BY Name
END
GO

-- DBAccess.BesamungSelectById: the inseminations of the animal of ear tag @Id, newest first.
CREATE PROCEDURE BesamungSelectById
    @Id NVARCHAR(20)
AS
BEGIN
    SELECT Id, LastUpdate, Ohrmarkennummer, Datum, BesamerId, Stier, Bemerkung
    FROM Besamung WHERE Ohrmarkennummer = @Id ORDER BY Datum DESC, Id DESC
END
GO

CREATE PROCEDURE BesamungInsert
    @LastUpdate BIGINT = NULL,
    @Ohrmarkennummer NVARCHAR(20) = NULL,
    @Datum DATETIME = NULL,
    @BesamerId BIGINT = NULL,
    @Stier NVARCHAR(100) = NULL,
    @Bemerkung NVARCHAR(255) = NULL
AS
BEGIN
    INSERT INTO Besamung (LastUpdate, Ohrmarkennummer, Datum, BesamerId, Stier, Bemerkung)
    VALUES (ISNULL(@LastUpdate, 0), @Ohrmarkennummer, @Datum, @BesamerId, @Stier, @Bemerkung)
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

CREATE PROCEDURE BesamungUpdate
    @Id BIGINT,
    @LastUpdate BIGINT = NULL,
    @Ohrmarkennummer NVARCHAR(20) = NULL,
    @Datum DATETIME = NULL,
    @BesamerId BIGINT = NULL,
    @Stier NVARCHAR(100) = NULL,
    @Bemerkung NVARCHAR(255) = NULL
AS
BEGIN
    UPDATE Besamung SET LastUpdate = ISNULL(@LastUpdate, 0), Ohrmarkennummer = @Ohrmarkennummer, Datum = @Datum,
        BesamerId = @BesamerId, Stier = @Stier, Bemerkung = @Bemerkung
    WHERE Id = @Id
    IF @@ROWCOUNT = 1 SELECT CAST(1 AS INT) ELSE SELECT CAST(0 AS INT)
END
GO

CREATE PROCEDURE BesamungDelete
    @Id BIGINT,
    @LastUpdate BIGINT = NULL
AS
BEGIN
    DELETE FROM Besamung WHERE Id = @Id
    IF @@ROWCOUNT = 0 SELECT CAST(-1 AS INT) ELSE SELECT CAST(0 AS INT)
END
GO
