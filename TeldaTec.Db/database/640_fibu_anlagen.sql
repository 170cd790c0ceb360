-- Fixed assets (Fibu_Anlagenliste): the register and the depreciation plan of an asset.

-- The assets of kind @art ('%': all).
CREATE PROCEDURE Fibuanlagenoverview
    @art NVARCHAR(50) = '%'
AS
BEGIN
    SELECT Id, LastUpdate, Anlagennr, Bezeichnung, Art, Kontonr, Anschaffungsdatum, Anschaffungswert, Nutzungsdauer
    FROM Fibu_Anlagen WHERE ISNULL(Art, '') LIKE ISNULL(@art, '%') ORDER BY Anlagennr, Id
END
GO

-- The depreciation plan of asset @Id up to year @Jahr: straight-line over its useful life from the year it
-- was bought, each year with the book value at its start, the depreciation and the book value at its end.
CREATE PROCEDURE FibuanlagendetailsId
    @Id BIGINT,
    @Jahr INT
AS
BEGIN
    SELECT YEAR(a.Anschaffungsdatum) + n.n AS Jahr,
        ROUND(a.Anschaffungswert - a.Anschaffungswert * n.n / a.Nutzungsdauer, 2) AS Buchwert_Beginn,
        ROUND(a.Anschaffungswert / a.Nutzungsdauer, 2) AS AfA,
        ROUND(a.Anschaffungswert - a.Anschaffungswert * (n.n + 1) / a.Nutzungsdauer, 2) AS Buchwert_Ende
    FROM Fibu_Anlagen a
        CROSS JOIN (SELECT e.n + 10 * z.n AS n
            FROM (SELECT 0 AS n UNION ALL SELECT 1 UNION ALL SELECT 2 UNION ALL SELECT 3 UNION ALL SELECT 4 UNION ALL SELECT 5
                UNION ALL SELECT 6 UNION ALL SELECT 7 UNION ALL SELECT 8 UNION ALL SELECT 9) e
            CROSS JOIN (SELECT 0 AS n UNION ALL SELECT 1 UNION ALL SELECT 2 UNION ALL SELECT 3 UNION ALL SELECT 4) z) n
    WHERE a.Id = @Id AND n.n < a.Nutzungsdauer AND YEAR(a.Anschaffungsdatum) + n.n <= @Jahr
    ORDER BY Jahr
END
GO

-- The register's rows written back (FibuUpdateTable with "Fibu_Anlagen"): a new asset (returns its Id), a
-- changed one (returns 1), a deleted one (returns 0).
CREATE PROCEDURE Fibu_AnlagenInsert
    @LastUpdate BIGINT = 0,
    @Anlagennr NVARCHAR(50) = NULL,
    @Bezeichnung NVARCHAR(255) = NULL,
    @Art NVARCHAR(50) = NULL,
    @Kontonr BIGINT = NULL,
    @Anschaffungsdatum DATETIME = NULL,
    @Anschaffungswert MONEY = NULL,
    @Nutzungsdauer INT = NULL
AS
BEGIN
    INSERT INTO Fibu_Anlagen (LastUpdate, Anlagennr, Bezeichnung, Art, Kontonr, Anschaffungsdatum, Anschaffungswert, Nutzungsdauer)
    VALUES (@LastUpdate, @Anlagennr, @Bezeichnung, @Art, @Kontonr, @Anschaffungsdatum, @Anschaffungswert, @Nutzungsdauer)
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

CREATE PROCEDURE Fibu_AnlagenUpdate
    @Id BIGINT,
    @LastUpdate BIGINT = 0,
    @Anlagennr NVARCHAR(50) = NULL,
    @Bezeichnung NVARCHAR(255) = NULL,
    @Art NVARCHAR(50) = NULL,
    @Kontonr BIGINT = NULL,
    @Anschaffungsdatum DATETIME = NULL,
    @Anschaffungswert MONEY = NULL,
    @Nutzungsdauer INT = NULL
AS
BEGIN
    UPDATE Fibu_Anlagen SET LastUpdate = @LastUpdate, Anlagennr = @Anlagennr, Bezeichnung = @Bezeichnung, Art = @Art, Kontonr = @Kontonr,
        Anschaffungsdatum = @Anschaffungsdatum, Anschaffungswert = @Anschaffungswert, Nutzungsdauer = @Nutzungsdauer
    WHERE Id = @Id
    SELECT CAST(1 AS INT)
END
GO

CREATE PROCEDURE Fibu_AnlagenDelete
    @Id BIGINT,
    @LastUpdate BIGINT = 0
AS
BEGIN
    DELETE FROM Fibu_Anlagen WHERE Id = @Id
    SELECT CAST(0 AS INT)
END
GO
