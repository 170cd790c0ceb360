-- A new employee (Mitarbeiter window, opened by "Neu" of the Mitarbeiterliste): its number and code.

-- The highest employee number (KNr) as BIGINT, 0 without employees; DBAccess.MitarbeiterSelectMaxNr reads it as
-- (long)Rows[0][0] and the window gives a new employee the next one.
CREATE PROCEDURE MitarbeiterSelectMaxNr
    @NummernKreis NVARCHAR(50) = NULL,
    @NummernZeit INT = 0
AS
BEGIN
    SELECT CAST(ISNULL(MAX(KNr), 0) AS BIGINT) AS MaxNr FROM Mitarbeiter
END
GO

-- The code (Kundennummer) of a new employee, as text (DBAccess.MitarbeiterSelectMaxken): one above the highest
-- numeric code so far, "1" without employees.
CREATE PROCEDURE MitarbeiterSelectKenn
AS
BEGIN
    SELECT CAST(ISNULL(MAX(CAST(Kundennummer AS BIGINT)), 0) + 1 AS NVARCHAR(50)) AS Kenn
    FROM Mitarbeiter WHERE ISNUMERIC(Kundennummer) = 1
END
GO
