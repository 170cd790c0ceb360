-- Positions deleted from receipts and invoices (RechnungenDetails) are kept with the time of their deletion. The till
-- switches the trigger off while it deletes a receipt whose positions it has just moved into a delivery note
-- (Kassa_system.AuftLiefer), as they are not lost there.
CREATE TABLE Test_Audit (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Geloescht DATETIME NULL,
    RechnungenDetailsId BIGINT NULL,
    RechnungId BIGINT NULL,
    Position INT NULL,
    ArtikelId BIGINT NULL,
    Text NVARCHAR(MAX) NULL,
    Menge REAL NULL,
    Preis REAL NULL,
    MwStSatz REAL NULL,
    Summe REAL NULL
)
GO

CREATE TRIGGER udt_Test_Audit_delete ON RechnungenDetails AFTER DELETE
AS
BEGIN
    INSERT INTO Test_Audit (Geloescht, RechnungenDetailsId, RechnungId, Position, ArtikelId, Text, Menge, Preis, MwStSatz, Summe)
    SELECT GETDATE(), Id, RechnungId, Position, ArtikelId, Text, Menge, Preis, MwStSatz, Summe FROM deleted
END
GO
