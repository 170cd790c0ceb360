-- The vet and heating parts of the customer window (Kunde): its patients (tab "Patienten", Patient), the history of
-- its treatments (tab "Historie") and the heat price and heating plant of a heat customer (Heizwerk setting).

-- DBAccess.PatientSelectById: the animals of customer @Id (Patienten, and the tab "Tierstamm" that edits them).
CREATE PROCEDURE TierStammSelectById
    @Id BIGINT
AS
BEGIN
    SELECT Id, LastUpdate, KundenId, Ohrmarkennummer, kurz, Name, Geburtsdatum, Geschlecht, Rasse, Laktationen, Mutter, Vater, Impfung
    FROM TierStamm WHERE KundenId = @Id ORDER BY Name, Ohrmarkennummer
END
GO

-- The animals of the tab "Tierstamm" saved by toolStripButton14 (DBAccess.FibuUpdateTable with "TierStamm").
CREATE PROCEDURE TierStammInsert
    @LastUpdate BIGINT = NULL,
    @KundenId BIGINT = NULL,
    @Ohrmarkennummer NVARCHAR(20) = NULL,
    @kurz NVARCHAR(10) = NULL,
    @Name NVARCHAR(100) = NULL,
    @Geburtsdatum DATETIME = NULL,
    @Geschlecht NVARCHAR(10) = NULL,
    @Rasse NVARCHAR(10) = NULL,
    @Laktationen INT = NULL,
    @Mutter NVARCHAR(20) = NULL,
    @Vater NVARCHAR(20) = NULL,
    @Impfung DATETIME = NULL
AS
BEGIN
    INSERT INTO TierStamm (LastUpdate, KundenId, Ohrmarkennummer, kurz, Name, Geburtsdatum, Geschlecht, Rasse, Laktationen, Mutter, Vater, Impfung)
    VALUES (ISNULL(@LastUpdate, 0), @KundenId, @Ohrmarkennummer, ISNULL(@kurz, RIGHT(@Ohrmarkennummer, 4)), @Name, @Geburtsdatum,
        @Geschlecht, @Rasse, @Laktationen, @Mutter, @Vater, @Impfung)
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

CREATE PROCEDURE TierStammUpdate
    @Id BIGINT,
    @LastUpdate BIGINT = NULL,
    @KundenId BIGINT = NULL,
    @Ohrmarkennummer NVARCHAR(20) = NULL,
    @kurz NVARCHAR(10) = NULL,
    @Name NVARCHAR(100) = NULL,
    @Geburtsdatum DATETIME = NULL,
    @Geschlecht NVARCHAR(10) = NULL,
    @Rasse NVARCHAR(10) = NULL,
    @Laktationen INT = NULL,
    @Mutter NVARCHAR(20) = NULL,
    @Vater NVARCHAR(20) = NULL,
    @Impfung DATETIME = NULL
AS
BEGIN
    UPDATE TierStamm SET LastUpdate = ISNULL(@LastUpdate, 0), KundenId = @KundenId, Ohrmarkennummer = @Ohrmarkennummer, kurz = @kurz,
        Name = @Name, Geburtsdatum = @Geburtsdatum, Geschlecht = @Geschlecht, Rasse = @Rasse, Laktationen = @Laktationen,
        Mutter = @Mutter, Vater = @Vater, Impfung = @Impfung
    WHERE Id = @Id
    IF @@ROWCOUNT = 1 SELECT CAST(1 AS INT) ELSE SELECT CAST(0 AS INT)
END
GO

CREATE PROCEDURE TierStammDelete
    @Id BIGINT,
    @LastUpdate BIGINT = NULL
AS
BEGIN
    DELETE FROM TierStamm WHERE Id = @Id
    IF @@ROWCOUNT = 0 SELECT CAST(-1 AS INT) ELSE SELECT CAST(0 AS INT)
END
GO

-- DBAccess.TierestammSelect: the history of the customer with the number @KundenId (KNr), newest first: his
-- invoices (@art 23, a = 1) or, with "Aufträge" checked, his orders (@art 22, a = 0), or only the document
-- @Auftragid when given; ExterneNr is the treatment they were made from. The positions carry no animal, so TierId
-- is 0 and @Tierid selects nothing. @art 0 (Impf): the animals whose vaccination is due by the end of next month, with
-- their owner's address, of all customers or of the customer @KundenId, or only the animal @Tierid.
CREATE PROCEDURE TierStammSelectOverview
    @KundenId BIGINT,
    @art INT,
    @Tierid BIGINT = 0,
    @Auftragid BIGINT = 0
AS
BEGIN
    IF @art = 0
    BEGIN
        SELECT t.Id, t.Name AS Tiername, t.Ohrmarkennummer, t.Impfung, k.Id AS KundenId, k.KNr, k.Anrede, k.Vorname, k.Name1,
            k.Strasse, k.Plz, k.Ort
        FROM TierStamm t JOIN Kunden k ON k.Id = t.KundenId
        WHERE t.Impfung < DATEADD(month, 2, DATEADD(day, 1 - DAY(GETDATE()), CAST(CONVERT(NVARCHAR(8), GETDATE(), 112) AS DATETIME)))
            AND (@KundenId = 0 OR k.KNr = @KundenId) AND (@Tierid = 0 OR t.Id = @Tierid)
        ORDER BY t.Impfung, k.Name1
        RETURN
    END
    SELECT r.Id, 1 AS a, CAST(0 AS BIGINT) AS TierId, r.Datum, r.RNummer AS Nummer, r.ExterneNr,
        CAST((SELECT SUM(Summe) FROM RechnungenDetails WHERE RechnungId = r.Id) AS REAL) AS Betrag
    FROM Rechnungen r JOIN Kunden k ON k.Id = r.KundenId
    WHERE @art = 23 AND k.KNr = @KundenId AND (@Auftragid = 0 OR r.Id = @Auftragid)
    UNION ALL
    SELECT o.Id, 0, CAST(0 AS BIGINT), o.Datum, o.AuNummer, o.ExterneNr,
        CAST((SELECT SUM(Summe) FROM AuftraegeDetails WHERE AuftragId = o.Id) AS REAL)
    FROM Auftraege o JOIN Kunden k ON k.Id = o.KundenId
    WHERE @art = 22 AND k.KNr = @KundenId AND (@Auftragid = 0 OR o.Id = @Auftragid)
    ORDER BY Datum DESC, Id DESC
END
GO

-- Heat prices (DBAccess.WarmepreisSelect through BaseSelect) and heating plants of the heat customers
-- (Kunden.WarmePreisId, Kunden.HeizwerkName).
CREATE TABLE Warmepreis (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LastUpdate BIGINT NOT NULL DEFAULT 0,
    Text NVARCHAR(255) NULL,
    Preis REAL NULL
)
GO

CREATE TABLE Heizwerk (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LastUpdate BIGINT NOT NULL DEFAULT 0,
    Name NVARCHAR(255) NULL
)
GO

-- DBAccess.HeizwerkSelect: the heating plants.
CREATE PROCEDURE HeizwerkSelect
AS
BEGIN
    SELECT Id, Name FROM Heizwerk ORDER BY Name
END
GO
