-- Customer record (TabKunden, called through DBAccess by the customer window Kunde*.cs).
-- KundenInsert and KundenUpdate take one parameter per column of KundenSelectById's result, as
-- BaseDataTable.Insert/Update send them (Insert: all but Id and CreateDate; Update: the same plus Id
-- and LastUpdateOld).

CREATE PROCEDURE KundenSelectById
    @Id BIGINT,
    @art INT = 0
AS
BEGIN
    SELECT * FROM Kunden WHERE Id = @Id
END
GO

-- Highest customer number so far; DBAccess.KundenSelectMaxNr reads it as (long)Rows[0][0].
CREATE PROCEDURE KundenSelectMaxNr
    @NummernKreis NVARCHAR(50) = NULL,
    @NummernZeit INT = 0
AS
BEGIN
    SELECT CAST(ISNULL(MAX(KNr), 0) AS BIGINT) AS MaxNr FROM Kunden
END
GO

-- Customer list; @SQL is the WHERE fragment the caller builds (e.g. " where Name1 like 'M%'").
CREATE PROCEDURE KundenSelectOverview
    @SQL NVARCHAR(MAX) = NULL
AS
BEGIN
    DECLARE @stmt NVARCHAR(MAX)
    SET @stmt = 'SELECT * FROM Kunden ' + ISNULL(@SQL, '')
    EXEC(@stmt)
END
GO

-- Search by a text that may occur in the number, name, first name, street or town.
CREATE PROCEDURE KundeSelectByIdzusa
    @sq NVARCHAR(255)
AS
BEGIN
    SELECT * FROM Kunden
    WHERE Kundennummer LIKE '%' + @sq + '%' OR Name1 LIKE '%' + @sq + '%' OR Vorname LIKE '%' + @sq + '%'
        OR Strasse LIKE '%' + @sq + '%' OR Ort LIKE '%' + @sq + '%'
    ORDER BY Name1
END
GO

CREATE PROCEDURE KundenInsert
    @LastUpdate BIGINT = NULL,
    @Kundennummer NVARCHAR(50) = NULL,
    @KNr BIGINT = NULL,
    @Firmenkunde BIT = NULL,
    @Anrede NVARCHAR(50) = NULL,
    @Titel NVARCHAR(50) = NULL,
    @Vorname NVARCHAR(100) = NULL,
    @Name1 NVARCHAR(255) = NULL,
    @Name2 NVARCHAR(255) = NULL,
    @Strasse NVARCHAR(255) = NULL,
    @Plz NVARCHAR(20) = NULL,
    @Ort NVARCHAR(100) = NULL,
    @Land NVARCHAR(100) = NULL,
    @Telefon1 NVARCHAR(50) = NULL,
    @Telefon2 NVARCHAR(50) = NULL,
    @Telefon3 NVARCHAR(50) = NULL,
    @Fax1 NVARCHAR(50) = NULL,
    @Fax2 NVARCHAR(50) = NULL,
    @Email1 NVARCHAR(255) = NULL,
    @Email2 NVARCHAR(255) = NULL,
    @Website NVARCHAR(255) = NULL,
    @UId NVARCHAR(50) = NULL,
    @BLZ NVARCHAR(20) = NULL,
    @Konto NVARCHAR(50) = NULL,
    @IBAN NVARCHAR(50) = NULL,
    @Swift NVARCHAR(20) = NULL,
    @Nettorechnung BIT = NULL,
    @LieferbedingungId BIGINT = NULL,
    @ZahlungsbedingungId BIGINT = NULL,
    @Anmerkung NVARCHAR(MAX) = NULL,
    @anteile1 NVARCHAR(50) = NULL,
    @anteile2 NVARCHAR(50) = NULL,
    @anteile3 NVARCHAR(50) = NULL,
    @anteile4 NVARCHAR(50) = NULL,
    @tgd BIT = NULL,
    @gmon BIT = NULL,
    @bio BIT = NULL,
    @ama BIT = NULL,
    @elba BIT = NULL,
    @emaile BIT = NULL,
    @ad INT = NULL,
    @aud INT = NULL,
    @lid INT = NULL,
    @red INT = NULL,
    @gud INT = NULL,
    @Exportrechnung NVARCHAR(255) = NULL,
    @Exportgutschrift NVARCHAR(255) = NULL,
    @rucktemp REAL = NULL,
    @eichdatum DATETIME = NULL,
    @WarmePreisId BIGINT = NULL,
    @HeizwerkName BIGINT = NULL,
    @Anschlussgebuhr REAL = NULL,
    @kwabrechnung REAL = NULL,
    @kw REAL = NULL,
    @news BIT = NULL,
    @newsemail NVARCHAR(255) = NULL,
    @weihn BIT = NULL,
    @weihnemail NVARCHAR(255) = NULL,
    @sms BIT = NULL,
    @smsemail NVARCHAR(255) = NULL,
    @Excange NVARCHAR(255) = NULL
AS
BEGIN
    INSERT INTO Kunden (LastUpdate, Kundennummer, KNr, Firmenkunde, Anrede, Titel, Vorname, Name1, Name2, Strasse, Plz, Ort,
        Land, Telefon1, Telefon2, Telefon3, Fax1, Fax2, Email1, Email2, Website, UId, BLZ, Konto, IBAN,
        Swift, Nettorechnung, LieferbedingungId, ZahlungsbedingungId, Anmerkung, anteile1, anteile2,
        anteile3, anteile4, tgd, gmon, bio, ama, elba, emaile, ad, aud, lid, red, gud, Exportrechnung,
        Exportgutschrift, rucktemp, eichdatum, WarmePreisId, HeizwerkName, Anschlussgebuhr, kwabrechnung, kw,
        news, newsemail, weihn, weihnemail, sms, smsemail, Excange)
    VALUES (@LastUpdate, @Kundennummer, @KNr, @Firmenkunde, @Anrede, @Titel, @Vorname, @Name1, @Name2, @Strasse,
        @Plz, @Ort, @Land, @Telefon1, @Telefon2, @Telefon3, @Fax1, @Fax2, @Email1, @Email2, @Website, @UId,
        @BLZ, @Konto, @IBAN, @Swift, @Nettorechnung, @LieferbedingungId, @ZahlungsbedingungId, @Anmerkung,
        @anteile1, @anteile2, @anteile3, @anteile4, ISNULL(@tgd, 0), ISNULL(@gmon, 0), ISNULL(@bio, 0), ISNULL(@ama, 0), ISNULL(@elba, 0),
        ISNULL(@emaile, 0), ISNULL(@ad, 0), ISNULL(@aud, 0), ISNULL(@lid, 0),
        ISNULL(@red, 0), ISNULL(@gud, 0), @Exportrechnung, @Exportgutschrift, @rucktemp, @eichdatum, @WarmePreisId, @HeizwerkName,
        @Anschlussgebuhr, @kwabrechnung, @kw, @news, @newsemail, @weihn, @weihnemail, @sms, @smsemail,
        @Excange)
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

-- Returns INT 1 when the row was changed; 0 (nothing changed) when @LastUpdateOld is stale. Excange, the id of the
-- customer's Exchange contact, is kept: Excange.findex writes it after the window read the record.
CREATE PROCEDURE KundenUpdate
    @Id BIGINT,
    @LastUpdateOld BIGINT,
    @LastUpdate BIGINT = NULL,
    @Kundennummer NVARCHAR(50) = NULL,
    @KNr BIGINT = NULL,
    @Firmenkunde BIT = NULL,
    @Anrede NVARCHAR(50) = NULL,
    @Titel NVARCHAR(50) = NULL,
    @Vorname NVARCHAR(100) = NULL,
    @Name1 NVARCHAR(255) = NULL,
    @Name2 NVARCHAR(255) = NULL,
    @Strasse NVARCHAR(255) = NULL,
    @Plz NVARCHAR(20) = NULL,
    @Ort NVARCHAR(100) = NULL,
    @Land NVARCHAR(100) = NULL,
    @Telefon1 NVARCHAR(50) = NULL,
    @Telefon2 NVARCHAR(50) = NULL,
    @Telefon3 NVARCHAR(50) = NULL,
    @Fax1 NVARCHAR(50) = NULL,
    @Fax2 NVARCHAR(50) = NULL,
    @Email1 NVARCHAR(255) = NULL,
    @Email2 NVARCHAR(255) = NULL,
    @Website NVARCHAR(255) = NULL,
    @UId NVARCHAR(50) = NULL,
    @BLZ NVARCHAR(20) = NULL,
    @Konto NVARCHAR(50) = NULL,
    @IBAN NVARCHAR(50) = NULL,
    @Swift NVARCHAR(20) = NULL,
    @Nettorechnung BIT = NULL,
    @LieferbedingungId BIGINT = NULL,
    @ZahlungsbedingungId BIGINT = NULL,
    @Anmerkung NVARCHAR(MAX) = NULL,
    @anteile1 NVARCHAR(50) = NULL,
    @anteile2 NVARCHAR(50) = NULL,
    @anteile3 NVARCHAR(50) = NULL,
    @anteile4 NVARCHAR(50) = NULL,
    @tgd BIT = NULL,
    @gmon BIT = NULL,
    @bio BIT = NULL,
    @ama BIT = NULL,
    @elba BIT = NULL,
    @emaile BIT = NULL,
    @ad INT = NULL,
    @aud INT = NULL,
    @lid INT = NULL,
    @red INT = NULL,
    @gud INT = NULL,
    @Exportrechnung NVARCHAR(255) = NULL,
    @Exportgutschrift NVARCHAR(255) = NULL,
    @rucktemp REAL = NULL,
    @eichdatum DATETIME = NULL,
    @WarmePreisId BIGINT = NULL,
    @HeizwerkName BIGINT = NULL,
    @Anschlussgebuhr REAL = NULL,
    @kwabrechnung REAL = NULL,
    @kw REAL = NULL,
    @news BIT = NULL,
    @newsemail NVARCHAR(255) = NULL,
    @weihn BIT = NULL,
    @weihnemail NVARCHAR(255) = NULL,
    @sms BIT = NULL,
    @smsemail NVARCHAR(255) = NULL,
    @Excange NVARCHAR(255) = NULL
AS
BEGIN
    UPDATE Kunden SET
        LastUpdate = @LastUpdate,
        Kundennummer = @Kundennummer,
        KNr = @KNr,
        Firmenkunde = @Firmenkunde,
        Anrede = @Anrede,
        Titel = @Titel,
        Vorname = @Vorname,
        Name1 = @Name1,
        Name2 = @Name2,
        Strasse = @Strasse,
        Plz = @Plz,
        Ort = @Ort,
        Land = @Land,
        Telefon1 = @Telefon1,
        Telefon2 = @Telefon2,
        Telefon3 = @Telefon3,
        Fax1 = @Fax1,
        Fax2 = @Fax2,
        Email1 = @Email1,
        Email2 = @Email2,
        Website = @Website,
        UId = @UId,
        BLZ = @BLZ,
        Konto = @Konto,
        IBAN = @IBAN,
        Swift = @Swift,
        Nettorechnung = @Nettorechnung,
        LieferbedingungId = @LieferbedingungId,
        ZahlungsbedingungId = @ZahlungsbedingungId,
        Anmerkung = @Anmerkung,
        anteile1 = @anteile1,
        anteile2 = @anteile2,
        anteile3 = @anteile3,
        anteile4 = @anteile4,
        tgd = ISNULL(@tgd, 0),
        gmon = ISNULL(@gmon, 0),
        bio = ISNULL(@bio, 0),
        ama = ISNULL(@ama, 0),
        elba = ISNULL(@elba, 0),
        emaile = ISNULL(@emaile, 0),
        ad = ISNULL(@ad, 0),
        aud = ISNULL(@aud, 0),
        lid = ISNULL(@lid, 0),
        red = ISNULL(@red, 0),
        gud = ISNULL(@gud, 0),
        Exportrechnung = @Exportrechnung,
        Exportgutschrift = @Exportgutschrift,
        rucktemp = @rucktemp,
        eichdatum = @eichdatum,
        WarmePreisId = @WarmePreisId,
        HeizwerkName = @HeizwerkName,
        Anschlussgebuhr = @Anschlussgebuhr,
        kwabrechnung = @kwabrechnung,
        kw = @kw,
        news = @news,
        newsemail = @newsemail,
        weihn = @weihn,
        weihnemail = @weihnemail,
        sms = @sms,
        smsemail = @smsemail
    WHERE Id = @Id AND LastUpdate = @LastUpdateOld
    IF @@ROWCOUNT = 1
        SELECT CAST(1 AS INT)
    ELSE
        SELECT CAST(0 AS INT)
END
GO

-- Returns INT 0 when the row was deleted, -1 when Id and LastUpdate match no row.
CREATE PROCEDURE KundenDelete
    @Id BIGINT,
    @LastUpdate BIGINT
AS
BEGIN
    DELETE FROM Kunden WHERE Id = @Id AND LastUpdate = @LastUpdate
    IF @@ROWCOUNT = 0
        SELECT CAST(-1 AS INT)
    ELSE
        SELECT CAST(0 AS INT)
END
GO

-- Copies a customer without its number (the customer window assigns the next number when it opens
-- a record without one). Returns the new Id as BIGINT, 0 when @Id does not exist.
CREATE PROCEDURE Kundekopie
    @Id BIGINT
AS
BEGIN
    IF NOT EXISTS (SELECT 1 FROM Kunden WHERE Id = @Id)
    BEGIN
        SELECT CAST(0 AS BIGINT)
        RETURN
    END
    INSERT INTO Kunden (LastUpdate, Firmenkunde, Anrede, Titel, Vorname, Name1, Name2, Strasse, Plz, Ort, Land, Telefon1,
        Telefon2, Telefon3, Fax1, Fax2, Email1, Email2, Website, UId, BLZ, Konto, IBAN, Swift, Nettorechnung,
        LieferbedingungId, ZahlungsbedingungId, Anmerkung, anteile1, anteile2, anteile3, anteile4, tgd, gmon,
        bio, ama, elba, emaile, ad, aud, lid, red, gud, Exportrechnung, Exportgutschrift, rucktemp,
        eichdatum, WarmePreisId, HeizwerkName, Anschlussgebuhr, kwabrechnung, kw, news, newsemail, weihn,
        weihnemail, sms, smsemail, Excange)
    SELECT LastUpdate, Firmenkunde, Anrede, Titel, Vorname, Name1, Name2, Strasse, Plz, Ort, Land, Telefon1,
        Telefon2, Telefon3, Fax1, Fax2, Email1, Email2, Website, UId, BLZ, Konto, IBAN, Swift, Nettorechnung,
        LieferbedingungId, ZahlungsbedingungId, Anmerkung, anteile1, anteile2, anteile3, anteile4, tgd, gmon,
        bio, ama, elba, emaile, ad, aud, lid, red, gud, Exportrechnung, Exportgutschrift, rucktemp,
        eichdatum, WarmePreisId, HeizwerkName, Anschlussgebuhr, kwabrechnung, kw, news, newsemail, weihn,
        weihnemail, sms, smsemail, Excange
    FROM Kunden WHERE Id = @Id
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO
