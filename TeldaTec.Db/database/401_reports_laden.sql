-- The report definition files in the Report table: the program's start stores each definition it
-- ships (DBAccess.Reportinsert into the user database, Reportinsert_flxr into the company
-- database) unless the table holds it already, then writes the stored files into its report folder
-- (Einstellungen.reportladen, reportladenr, reportladenr_flxr).

-- Stores the file under its name @Pfad, replacing a stored file of that name; returns the row's Id.
CREATE PROCEDURE ReportInsert
    @Pfad NVARCHAR(255),
    @image VARBINARY(MAX)
AS
BEGIN
    DECLARE @Id BIGINT
    SELECT @Id = Id FROM Report WHERE Reportname = @Pfad
    IF @Id IS NULL
    BEGIN
        INSERT INTO Report (Reportname, Datei) VALUES (@Pfad, @image)
        SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
    END
    ELSE
    BEGIN
        UPDATE Report SET Datei = @image WHERE Id = @Id
        SELECT @Id
    END
END
GO

-- The stored file named @text as bytes (NULL without one).
CREATE PROCEDURE Reportladenr
    @text NVARCHAR(255)
AS
BEGIN
    SELECT Datei FROM Report WHERE Reportname = @text
END
GO

-- The stored file named @text as text (the definitions are plain ASCII XML).
CREATE PROCEDURE Reportladen
    @text NVARCHAR(255)
AS
BEGIN
    SELECT CAST(Datei AS VARCHAR(MAX)) FROM Report WHERE Reportname = @text
END
GO
