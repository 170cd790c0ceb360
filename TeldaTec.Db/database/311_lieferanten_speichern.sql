-- The supplier editor (Lieferant) saves its row through LieferantenUpdateTable (BaseDataTable.Insert/
-- Update/Delete): one parameter per column of LieferantenSelectById's row (Update also takes @Id and
-- @LastUpdateOld); the supplier list deletes through LieferantDeleteById.

CREATE PROCEDURE LieferantenInsert
    @LastUpdate BIGINT = 0,
    @Kundennummer NVARCHAR(50) = NULL,
    @Name1 NVARCHAR(255) = NULL,
    @Name2 NVARCHAR(255) = NULL,
    @Strasse NVARCHAR(255) = NULL,
    @Plz NVARCHAR(20) = NULL,
    @Ort NVARCHAR(100) = NULL,
    @Telefon1 NVARCHAR(50) = NULL,
    @Telefon2 NVARCHAR(50) = NULL,
    @Telefon3 NVARCHAR(50) = NULL,
    @Fax1 NVARCHAR(50) = NULL,
    @Fax2 NVARCHAR(50) = NULL,
    @Email1 NVARCHAR(255) = NULL,
    @Email2 NVARCHAR(255) = NULL,
    @Website NVARCHAR(255) = NULL,
    @UId NVARCHAR(50) = NULL,
    @Anmerkung NVARCHAR(MAX) = NULL,
    @LieferbedingungId BIGINT = NULL,
    @ZahlungsbedingungId BIGINT = NULL,
    @Firmenkunde BIT = NULL,
    @Anrede NVARCHAR(50) = NULL,
    @Titel NVARCHAR(50) = NULL,
    @Vorname NVARCHAR(100) = NULL,
    @KNr BIGINT = NULL,
    @BLZ NVARCHAR(20) = NULL,
    @Konto NVARCHAR(50) = NULL,
    @Land NVARCHAR(100) = NULL,
    @IBAN NVARCHAR(50) = NULL,
    @Swift NVARCHAR(20) = NULL,
    @Nettorechnung BIT = NULL
AS
BEGIN
    INSERT INTO Lieferanten (LastUpdate, Kundennummer, Name1, Name2, Strasse, Plz, Ort, Telefon1, Telefon2, Telefon3,
        Fax1, Fax2, Email1, Email2, Website, UId, Anmerkung, LieferbedingungId, ZahlungsbedingungId, Firmenkunde,
        Anrede, Titel, Vorname, KNr, BLZ, Konto, Land, IBAN, Swift, Nettorechnung)
    VALUES (ISNULL(@LastUpdate, 0), @Kundennummer, @Name1, @Name2, @Strasse, @Plz, @Ort, @Telefon1, @Telefon2, @Telefon3,
        @Fax1, @Fax2, @Email1, @Email2, @Website, @UId, @Anmerkung, @LieferbedingungId, @ZahlungsbedingungId, @Firmenkunde,
        @Anrede, @Titel, @Vorname, @KNr, @BLZ, @Konto, @Land, @IBAN, @Swift, @Nettorechnung)
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

CREATE PROCEDURE LieferantenUpdate
    @Id BIGINT,
    @LastUpdateOld BIGINT,
    @LastUpdate BIGINT = NULL,
    @Kundennummer NVARCHAR(50) = NULL,
    @Name1 NVARCHAR(255) = NULL,
    @Name2 NVARCHAR(255) = NULL,
    @Strasse NVARCHAR(255) = NULL,
    @Plz NVARCHAR(20) = NULL,
    @Ort NVARCHAR(100) = NULL,
    @Telefon1 NVARCHAR(50) = NULL,
    @Telefon2 NVARCHAR(50) = NULL,
    @Telefon3 NVARCHAR(50) = NULL,
    @Fax1 NVARCHAR(50) = NULL,
    @Fax2 NVARCHAR(50) = NULL,
    @Email1 NVARCHAR(255) = NULL,
    @Email2 NVARCHAR(255) = NULL,
    @Website NVARCHAR(255) = NULL,
    @UId NVARCHAR(50) = NULL,
    @Anmerkung NVARCHAR(MAX) = NULL,
    @LieferbedingungId BIGINT = NULL,
    @ZahlungsbedingungId BIGINT = NULL,
    @Firmenkunde BIT = NULL,
    @Anrede NVARCHAR(50) = NULL,
    @Titel NVARCHAR(50) = NULL,
    @Vorname NVARCHAR(100) = NULL,
    @KNr BIGINT = NULL,
    @BLZ NVARCHAR(20) = NULL,
    @Konto NVARCHAR(50) = NULL,
    @Land NVARCHAR(100) = NULL,
    @IBAN NVARCHAR(50) = NULL,
    @Swift NVARCHAR(20) = NULL,
    @Nettorechnung BIT = NULL
AS
BEGIN
    UPDATE Lieferanten SET
        LastUpdate = @LastUpdate,
        Kundennummer = @Kundennummer,
        Name1 = @Name1,
        Name2 = @Name2,
        Strasse = @Strasse,
        Plz = @Plz,
        Ort = @Ort,
        Telefon1 = @Telefon1,
        Telefon2 = @Telefon2,
        Telefon3 = @Telefon3,
        Fax1 = @Fax1,
        Fax2 = @Fax2,
        Email1 = @Email1,
        Email2 = @Email2,
        Website = @Website,
        UId = @UId,
        Anmerkung = @Anmerkung,
        LieferbedingungId = @LieferbedingungId,
        ZahlungsbedingungId = @ZahlungsbedingungId,
        Firmenkunde = @Firmenkunde,
        Anrede = @Anrede,
        Titel = @Titel,
        Vorname = @Vorname,
        KNr = @KNr,
        BLZ = @BLZ,
        Konto = @Konto,
        Land = @Land,
        IBAN = @IBAN,
        Swift = @Swift,
        Nettorechnung = @Nettorechnung
    WHERE Id = @Id AND LastUpdate = @LastUpdateOld
    IF @@ROWCOUNT = 1
        SELECT CAST(1 AS INT)
    ELSE
        SELECT CAST(0 AS INT)
END
GO

CREATE PROCEDURE LieferantenDelete
    @Id BIGINT,
    @LastUpdate BIGINT
AS
BEGIN
    DELETE FROM Lieferanten WHERE Id = @Id AND LastUpdate = @LastUpdate
    IF @@ROWCOUNT = 0
        SELECT CAST(-1 AS INT)
    ELSE
        SELECT CAST(0 AS INT)
END
GO
