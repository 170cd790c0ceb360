-- The customer window's tabs "Anmerkung" (the customers taken over from the Exchange contacts) and
-- "Aufträge" (the orders of a customer, shown for the installation rvs_jaltaro).

-- Excange.Excangekontaktaktu (tab "Anmerkung"), once for each contact changed in Exchange since the setting
-- exchangedatum, its values by position: the contact's job title holds the Id of its customer, who gets the
-- contact's names, address, phones, mail addresses, Exchange item id and note; a contact without one becomes
-- a new customer with the next KNr and the number @Kundennummer. The caller gives the contact's city before its
-- postcode. Returns the customer's Id as BIGINT, which the caller writes into the contact's job title.
CREATE PROCEDURE UpdatekundenEXcange
    @Kundennummer NVARCHAR(50),
    @Id BIGINT,
    @Vorname NVARCHAR(100),
    @Name1 NVARCHAR(255),
    @Name2 NVARCHAR(255),
    @Strasse NVARCHAR(255),
    @Ort NVARCHAR(100),
    @Plz NVARCHAR(20),
    @Telefon1 NVARCHAR(50),
    @Telefon2 NVARCHAR(50),
    @Telefon3 NVARCHAR(50),
    @Fax1 NVARCHAR(50),
    @Fax2 NVARCHAR(50),
    @Email1 NVARCHAR(255),
    @Email2 NVARCHAR(255),
    @Excange NVARCHAR(255),
    @Anmerkung NVARCHAR(MAX)
AS
BEGIN
    IF @Id IS NULL
    BEGIN
        INSERT INTO Kunden (LastUpdate, Kundennummer, KNr, Firmenkunde, Nettorechnung, Vorname, Name1, Name2, Strasse, Ort, Plz,
            Telefon1, Telefon2, Telefon3, Fax1, Fax2, Email1, Email2, Excange, Anmerkung)
        SELECT 0, @Kundennummer, ISNULL(MAX(KNr), 0) + 1, 0, 0, @Vorname, @Name1, @Name2, @Strasse, @Ort, @Plz,
            @Telefon1, @Telefon2, @Telefon3, @Fax1, @Fax2, @Email1, @Email2, @Excange, @Anmerkung FROM Kunden
        SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
        RETURN
    END
    UPDATE Kunden SET Vorname = @Vorname, Name1 = @Name1, Name2 = @Name2, Strasse = @Strasse, Ort = @Ort, Plz = @Plz,
        Telefon1 = @Telefon1, Telefon2 = @Telefon2, Telefon3 = @Telefon3, Fax1 = @Fax1, Fax2 = @Fax2, Email1 = @Email1,
        Email2 = @Email2, Excange = @Excange, Anmerkung = @Anmerkung
    WHERE Id = @Id
    IF @@ROWCOUNT = 1 SELECT CAST(@Id AS BIGINT) ELSE SELECT CAST(0 AS BIGINT)
END
GO

-- The orders of the customer Kundennr (tab "Aufträge", read with Select * and written through
-- BaseDataTable.UpdateTablevst "Jaltaro_Auf"): date and text of each order.
CREATE TABLE [1Aufträge1] (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LastUpdate BIGINT NOT NULL DEFAULT 0,
    Kundennr BIGINT NULL,
    Datum DATETIME NULL,
    Text NVARCHAR(MAX) NULL
)
GO

CREATE PROCEDURE Jaltaro_AufInsert
    @LastUpdate BIGINT = NULL,
    @Kundennr BIGINT = NULL,
    @Datum DATETIME = NULL,
    @Text NVARCHAR(MAX) = NULL
AS
BEGIN
    INSERT INTO [1Aufträge1] (LastUpdate, Kundennr, Datum, Text) VALUES (ISNULL(@LastUpdate, 0), @Kundennr, @Datum, @Text)
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

-- Returns INT 1 when the order was changed.
CREATE PROCEDURE Jaltaro_AufUpdate
    @Id BIGINT,
    @LastUpdate BIGINT = NULL,
    @Kundennr BIGINT = NULL,
    @Datum DATETIME = NULL,
    @Text NVARCHAR(MAX) = NULL
AS
BEGIN
    UPDATE [1Aufträge1] SET LastUpdate = ISNULL(@LastUpdate, 0), Kundennr = @Kundennr, Datum = @Datum, Text = @Text WHERE Id = @Id
    IF @@ROWCOUNT = 1 SELECT CAST(1 AS INT) ELSE SELECT CAST(0 AS INT)
END
GO

-- Returns INT 0 when the order was deleted, -1 when Id and LastUpdate match no row.
CREATE PROCEDURE Jaltaro_AufDelete
    @Id BIGINT,
    @LastUpdate BIGINT
AS
BEGIN
    DELETE FROM [1Aufträge1] WHERE Id = @Id AND LastUpdate = @LastUpdate
    IF @@ROWCOUNT = 0 SELECT CAST(-1 AS INT) ELSE SELECT CAST(0 AS INT)
END
GO
