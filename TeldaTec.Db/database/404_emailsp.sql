-- The log of what the viewers did with a document (the text SQL "Insert into EmailSp (Datum, Export, ArtId,
-- Login, Pc, Druckart, art)" of Viewer, FlexViewer and Reportviewer after Speichern, Drucken and the mails):
-- when, the file written, the document's Id, who and on which computer, what was done, and the document
-- kind (art: 1 offer, 2 order, 3 delivery note, 4 invoice, 5 credit note, 6 reminder, 11 price request,
-- 12 order to a supplier).
CREATE TABLE EmailSp (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Datum DATETIME NULL,
    Export NVARCHAR(MAX) NULL,
    ArtId BIGINT NULL,
    Login NVARCHAR(100) NULL,
    Pc NVARCHAR(100) NULL,
    Druckart NVARCHAR(50) NULL,
    art INT NULL
)
GO
