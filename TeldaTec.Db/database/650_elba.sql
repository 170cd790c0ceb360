-- ELBA bank payments of invoices (RechnungenListe's ELBA import and list, Elba_Verbuchen): the imported
-- lines, the invoices each line pays, and the payments booked to those invoices.

-- The imported lines: Art 'ELBA' (or 'Gutschrift'), verbucht the time they were booked to their invoices, manuell
-- set when their invoices were unlinked by hand (the invoice list's "Verknüpfung aufheben").
CREATE TABLE Elba_File (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Datum DATETIME NULL,
    Text NVARCHAR(500) NULL,
    Betrag REAL NULL,
    Art NVARCHAR(20) NULL,
    Skonto NVARCHAR(20) NULL,
    verbucht DATETIME NULL,
    manuell BIT NULL
)
GO

-- The invoices a line pays: Betragsk the invoice's amount after discount, elbabezahlt the line's amount.
CREATE TABLE Elba_Rechungid (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    ElbaId BIGINT NOT NULL,
    Rechnungid BIGINT NOT NULL,
    Betragsk REAL NULL,
    elbabezahlt REAL NULL
)
GO

-- One line of an ELBA export: booking date (dd.MM.yyyy), amount and text.
CREATE PROCEDURE Elba_import
    @Datum NVARCHAR(30),
    @Betrag NVARCHAR(30),
    @Text NVARCHAR(500)
AS
BEGIN
    INSERT INTO Elba_File (Datum, Betrag, Text, Art) VALUES (CONVERT(DATETIME, @Datum, 104), CAST(@Betrag AS REAL), @Text, 'ELBA')
END
GO

-- Each line not yet booked, without an invoice and not unlinked by hand gets the unpaid invoices whose number its
-- text names.
CREATE PROCEDURE Elba_zuordnung
AS
BEGIN
    INSERT INTO Elba_Rechungid (ElbaId, Rechnungid, Betragsk, elbabezahlt)
    SELECT e.Id, r.Id, r.Rechnungsbetragsk, e.Betrag
    FROM Elba_File e JOIN Rechnungen r ON e.Text LIKE '%' + r.RNummer + '%'
    WHERE e.verbucht IS NULL AND ISNULL(e.manuell, 0) = 0 AND ISNULL(r.RNummer, '') <> '' AND ISNULL(r.StatusId, 0) <> 5
        AND NOT EXISTS (SELECT 1 FROM Elba_Rechungid x WHERE x.ElbaId = e.Id)
END
GO

-- The invoices of the lines not yet booked are paid by bank on the line's date; the lines are booked.
CREATE PROCEDURE Elba_Verbuchen
AS
BEGIN
    UPDATE Rechnungen SET StatusId = 5, Bank = 1, Bar = 0,
        ZDatum = (SELECT MAX(e.Datum) FROM Elba_File e JOIN Elba_Rechungid x ON x.ElbaId = e.Id WHERE x.Rechnungid = Rechnungen.Id AND e.verbucht IS NULL)
    WHERE Id IN (SELECT x.Rechnungid FROM Elba_Rechungid x JOIN Elba_File e ON e.Id = x.ElbaId WHERE e.verbucht IS NULL)
    UPDATE Elba_File SET verbucht = GETDATE()
    WHERE verbucht IS NULL AND EXISTS (SELECT 1 FROM Elba_Rechungid x WHERE x.ElbaId = Elba_File.Id)
END
GO
