-- The incoming invoice window (Rechnungseingang): its record by Id (none for a new one, -1), saved through
-- RechnungseingangUpdateTable (BaseDataTable.Insert/Update: one parameter per column of the record; Update
-- also takes @Id and @LastUpdateOld).

CREATE PROCEDURE RechnungseingangSelectById
    @Id BIGINT
AS
BEGIN
    SELECT * FROM Rechnungseingang WHERE Id = @Id
END
GO

CREATE PROCEDURE RechnungseingangInsert
    @LastUpdate BIGINT = 0,
    @LieferantId BIGINT = NULL,
    @Name1 NVARCHAR(255) = NULL,
    @Name2 NVARCHAR(255) = NULL,
    @Vorname NVARCHAR(100) = NULL,
    @Strasse NVARCHAR(255) = NULL,
    @Plz NVARCHAR(20) = NULL,
    @Ort NVARCHAR(100) = NULL,
    @Nummer NVARCHAR(50) = NULL,
    @Rechnungsdatum DATETIME = NULL,
    @Zahldatum DATETIME = NULL,
    @Betrag REAL = NULL,
    @Zahlungsziel INT = NULL,
    @Skonto REAL = NULL,
    @Skontodatum DATETIME = NULL,
    @Skontobetrag REAL = NULL,
    @Skontotage INT = NULL,
    @Bemerkung NVARCHAR(MAX) = NULL,
    @Kundendaten NVARCHAR(MAX) = NULL,
    @blz NVARCHAR(20) = NULL,
    @konto NVARCHAR(50) = NULL,
    @IBAN NVARCHAR(50) = NULL,
    @Swift NVARCHAR(20) = NULL
AS
BEGIN
    INSERT INTO Rechnungseingang (LastUpdate, LieferantId, Name1, Name2, Vorname, Strasse, Plz, Ort, Nummer, Rechnungsdatum,
        Zahldatum, Betrag, Zahlungsziel, Skonto, Skontodatum, Skontobetrag, Skontotage, Bemerkung, Kundendaten, blz, konto,
        IBAN, Swift)
    VALUES (ISNULL(@LastUpdate, 0), @LieferantId, @Name1, @Name2, @Vorname, @Strasse, @Plz, @Ort, @Nummer, @Rechnungsdatum,
        @Zahldatum, @Betrag, @Zahlungsziel, @Skonto, @Skontodatum, @Skontobetrag, @Skontotage, @Bemerkung, @Kundendaten, @blz,
        @konto, @IBAN, @Swift)
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

CREATE PROCEDURE RechnungseingangUpdate
    @Id BIGINT,
    @LastUpdateOld BIGINT,
    @LastUpdate BIGINT = NULL,
    @LieferantId BIGINT = NULL,
    @Name1 NVARCHAR(255) = NULL,
    @Name2 NVARCHAR(255) = NULL,
    @Vorname NVARCHAR(100) = NULL,
    @Strasse NVARCHAR(255) = NULL,
    @Plz NVARCHAR(20) = NULL,
    @Ort NVARCHAR(100) = NULL,
    @Nummer NVARCHAR(50) = NULL,
    @Rechnungsdatum DATETIME = NULL,
    @Zahldatum DATETIME = NULL,
    @Betrag REAL = NULL,
    @Zahlungsziel INT = NULL,
    @Skonto REAL = NULL,
    @Skontodatum DATETIME = NULL,
    @Skontobetrag REAL = NULL,
    @Skontotage INT = NULL,
    @Bemerkung NVARCHAR(MAX) = NULL,
    @Kundendaten NVARCHAR(MAX) = NULL,
    @blz NVARCHAR(20) = NULL,
    @konto NVARCHAR(50) = NULL,
    @IBAN NVARCHAR(50) = NULL,
    @Swift NVARCHAR(20) = NULL
AS
BEGIN
    UPDATE Rechnungseingang SET
        LastUpdate = @LastUpdate,
        LieferantId = @LieferantId,
        Name1 = @Name1,
        Name2 = @Name2,
        Vorname = @Vorname,
        Strasse = @Strasse,
        Plz = @Plz,
        Ort = @Ort,
        Nummer = @Nummer,
        Rechnungsdatum = @Rechnungsdatum,
        Zahldatum = @Zahldatum,
        Betrag = @Betrag,
        Zahlungsziel = @Zahlungsziel,
        Skonto = @Skonto,
        Skontodatum = @Skontodatum,
        Skontobetrag = @Skontobetrag,
        Skontotage = @Skontotage,
        Bemerkung = @Bemerkung,
        Kundendaten = @Kundendaten,
        blz = @blz,
        konto = @konto,
        IBAN = @IBAN,
        Swift = @Swift
    WHERE Id = @Id AND LastUpdate = @LastUpdateOld
    IF @@ROWCOUNT = 1
        SELECT CAST(1 AS INT)
    ELSE
        SELECT CAST(0 AS INT)
END
GO
