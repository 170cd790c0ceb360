-- Documents attached to a record (tabs "Dokumente" of the invoice, the credit note, the serial invoice and the
-- customer, through DBAccess.Documentinsert, DocumentSelectOverview and the text command Dokumentloschen). The file
-- itself lies on the FTPS server of the settings FTPSServer, FTPSBenutzer and FTPSPasswort, in the folder Pfad under
-- the document's Id.

-- A document: the record it belongs to (RechnungId) of the kind art (4 invoice, 12 customer, 44 credit note), the
-- server folder, the file's name, its size as shown (" [12 KB]") and when it was attached.
CREATE TABLE Dokument (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    RechnungId BIGINT NULL,
    Pfad NVARCHAR(255) NULL,
    name NVARCHAR(255) NULL,
    art INT NULL,
    grosse NVARCHAR(50) NULL,
    Datum DATETIME NULL
)
GO

-- The document server on this machine (stubs/Ftps/ftps.sh, started by start.sh and tests/run.sh).
INSERT INTO Einstellungen (Schluessel, ValueString) VALUES ('FTPSServer', '127.0.0.1:2121')
INSERT INTO Einstellungen (Schluessel, ValueString) VALUES ('FTPSBenutzer', 'teldatec')
INSERT INTO Einstellungen (Schluessel, ValueString) VALUES ('FTPSPasswort', 'teldatec')
GO

-- Stores a document attached to the record @RechnungId of the kind @art; returns its Id, under which the caller
-- uploads the file.
CREATE PROCEDURE DoKumentInsert
    @RechnungId BIGINT,
    @Pfad NVARCHAR(255),
    @name NVARCHAR(255),
    @art INT,
    @grosse NVARCHAR(50),
    @Datum DATETIME
AS
BEGIN
    INSERT INTO Dokument (RechnungId, Pfad, name, art, grosse, Datum) VALUES (@RechnungId, @Pfad, @name, @art, @grosse, @Datum)
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

-- The documents of the record @Id of the kind @art; @art 112 gives all documents of the customer @Id: his own and
-- those of his invoices and credit notes ("Alle Dokumente", "Kundendokumente").
CREATE PROCEDURE DocumentSelectOverview
    @Id BIGINT,
    @art INT
AS
BEGIN
    SELECT Id, RechnungId, Pfad, name, art, grosse, Datum FROM Dokument
    WHERE (art = @art AND RechnungId = @Id)
        OR (@art = 112 AND (art = 12 AND RechnungId = @Id
            OR art = 4 AND RechnungId IN (SELECT Id FROM Rechnungen WHERE KundenId = @Id)
            OR art = 44 AND RechnungId IN (SELECT Id FROM Gutschrift WHERE KundenId = @Id)))
    ORDER BY Datum, Id
END
GO
