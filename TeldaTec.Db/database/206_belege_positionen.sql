-- Positions of offers, orders and delivery notes (the positions grid GridArtikel of the editors Angebot, Auftrag and
-- Lieferschein, through DBAccess.AngeboteDetails*, AuftraegeDetails*, LieferscheinDetails*), the positions to pick
-- from when a document is turned into another one (tab "weiterverarbeiten"), a new article made from a position
-- (*Artikelnrneu), the copy of a document (*Kopie) and the status texts of these documents and of credit notes.
-- The positions' select gives every amount (0 for none), as the grid needs them; Insert and Update take one
-- parameter per column of it, as BaseDataTable.Insert/Update send them; Update returns INT 1 when the row was
-- changed, 0 when @LastUpdateOld is stale; Delete returns INT 0 when the row was deleted, -1 when Id and LastUpdate
-- match no row.

INSERT INTO AngeboteStatus (Id, Text) VALUES (1, 'Offen')
INSERT INTO AngeboteStatus (Id, Text) VALUES (2, 'Gedruckt')
INSERT INTO AngeboteStatus (Id, Text) VALUES (3, 'Storniert')
INSERT INTO AngeboteStatus (Id, Text) VALUES (5, 'Erledigt')
INSERT INTO AuftraegeStatus (Id, Text) VALUES (1, 'Offen')
INSERT INTO AuftraegeStatus (Id, Text) VALUES (2, 'Gedruckt')
INSERT INTO AuftraegeStatus (Id, Text) VALUES (3, 'Storniert')
INSERT INTO AuftraegeStatus (Id, Text) VALUES (5, 'Erledigt')
INSERT INTO LieferscheinStatus (Id, Text) VALUES (1, 'Offen')
INSERT INTO LieferscheinStatus (Id, Text) VALUES (2, 'Gedruckt')
INSERT INTO LieferscheinStatus (Id, Text) VALUES (3, 'Storniert')
INSERT INTO LieferscheinStatus (Id, Text) VALUES (5, 'Erledigt')
INSERT INTO GutschriftStatus (Id, Text) VALUES (1, 'Offen')
INSERT INTO GutschriftStatus (Id, Text) VALUES (2, 'Gedruckt')
INSERT INTO GutschriftStatus (Id, Text) VALUES (3, 'Storniert')
INSERT INTO GutschriftStatus (Id, Text) VALUES (5, 'Ausbezahlt')
INSERT INTO GutschriftStatus (Id, Text) VALUES (7, 'Freigegeben')
INSERT INTO GutschriftStatus (Id, Text) VALUES (8, 'Zurückgestellt')
GO

CREATE PROCEDURE AngeboteDetailsSelectByAngebotId
    @AngebotId BIGINT
AS
BEGIN
    SELECT Id, LastUpdate, AngebotId, Position, ArtikelId, Text, Menge, ISNULL(Einkaufspreis, 0) AS Einkaufspreis,
        ISNULL(Preis, 0) AS Preis, ISNULL(Rabatt, 0) AS Rabatt, ISNULL(MwStSatz, 0) AS MwStSatz, ISNULL(Summe, 0) AS Summe,
        ISNULL(Listenpreis, 0) AS Listenpreis, ISNULL(Einheit, '') AS Einheit, SetId, SetIdd
    FROM AngeboteDetails WHERE AngebotId = @AngebotId ORDER BY Position, Id
END
GO

-- @TierId and @ohr narrow the positions of a vet order to an animal; 0 and '0' are all positions.
CREATE PROCEDURE AuftraegeDetailsSelectByAuftragId
    @AuftragId BIGINT,
    @TierId BIGINT = 0,
    @ohr NVARCHAR(50) = '0'
AS
BEGIN
    SELECT Id, LastUpdate, AuftragId, Position, ArtikelId, Text, Menge, ISNULL(Einkaufspreis, 0) AS Einkaufspreis,
        ISNULL(Preis, 0) AS Preis, ISNULL(Rabatt, 0) AS Rabatt, ISNULL(MwStSatz, 0) AS MwStSatz, ISNULL(Summe, 0) AS Summe,
        ISNULL(Listenpreis, 0) AS Listenpreis, ISNULL(Einheit, '') AS Einheit, SetId, SetIdd
    FROM AuftraegeDetails WHERE AuftragId = @AuftragId ORDER BY Position, Id
END
GO

-- AuftragId: the order a delivery note's position was delivered from.
CREATE PROCEDURE LieferscheinDetailsSelectByAngebotId
    @LieferscheinId BIGINT
AS
BEGIN
    SELECT Id, LastUpdate, LieferscheinId, Position, ArtikelId, Text, Menge, ISNULL(Einkaufspreis, 0) AS Einkaufspreis,
        ISNULL(Preis, 0) AS Preis, ISNULL(Rabatt, 0) AS Rabatt, ISNULL(MwStSatz, 0) AS MwStSatz, ISNULL(Summe, 0) AS Summe,
        ISNULL(Listenpreis, 0) AS Listenpreis, ISNULL(Einheit, '') AS Einheit, SetId, SetIdd, ISNULL(AuftragId, 0) AS AuftragId
    FROM LieferscheineDetails WHERE LieferscheinId = @LieferscheinId ORDER BY Position, Id
END
GO

CREATE PROCEDURE AngeboteDetailsInsert
    @LastUpdate BIGINT = NULL,
    @AngebotId BIGINT = NULL,
    @Position INT = NULL,
    @ArtikelId BIGINT = NULL,
    @Text NVARCHAR(MAX) = NULL,
    @Menge REAL = NULL,
    @Einkaufspreis REAL = NULL,
    @Preis REAL = NULL,
    @Rabatt REAL = NULL,
    @MwStSatz REAL = NULL,
    @Summe REAL = NULL,
    @Listenpreis REAL = NULL,
    @Einheit NVARCHAR(50) = NULL,
    @SetId BIGINT = NULL,
    @SetIdd BIGINT = NULL
AS
BEGIN
    INSERT INTO AngeboteDetails (LastUpdate, AngebotId, Position, ArtikelId, Text, Menge, Einkaufspreis, Preis, Rabatt,
        MwStSatz, Summe, Listenpreis, Einheit, SetId, SetIdd)
    VALUES (@LastUpdate, @AngebotId, @Position, @ArtikelId, @Text, @Menge, @Einkaufspreis, @Preis,
        @Rabatt, @MwStSatz, @Summe, @Listenpreis, @Einheit, @SetId, @SetIdd)
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

CREATE PROCEDURE AngeboteDetailsUpdate
    @Id BIGINT,
    @LastUpdateOld BIGINT,
    @LastUpdate BIGINT = NULL,
    @AngebotId BIGINT = NULL,
    @Position INT = NULL,
    @ArtikelId BIGINT = NULL,
    @Text NVARCHAR(MAX) = NULL,
    @Menge REAL = NULL,
    @Einkaufspreis REAL = NULL,
    @Preis REAL = NULL,
    @Rabatt REAL = NULL,
    @MwStSatz REAL = NULL,
    @Summe REAL = NULL,
    @Listenpreis REAL = NULL,
    @Einheit NVARCHAR(50) = NULL,
    @SetId BIGINT = NULL,
    @SetIdd BIGINT = NULL
AS
BEGIN
    UPDATE AngeboteDetails SET
        LastUpdate = @LastUpdate,
        AngebotId = @AngebotId,
        Position = @Position,
        ArtikelId = @ArtikelId,
        Text = @Text,
        Menge = @Menge,
        Einkaufspreis = @Einkaufspreis,
        Preis = @Preis,
        Rabatt = @Rabatt,
        MwStSatz = @MwStSatz,
        Summe = @Summe,
        Listenpreis = @Listenpreis,
        Einheit = @Einheit,
        SetId = @SetId,
        SetIdd = @SetIdd
    WHERE Id = @Id AND LastUpdate = @LastUpdateOld
    IF @@ROWCOUNT = 1
        SELECT CAST(1 AS INT)
    ELSE
        SELECT CAST(0 AS INT)
END
GO

CREATE PROCEDURE AngeboteDetailsDelete
    @Id BIGINT,
    @LastUpdate BIGINT
AS
BEGIN
    DELETE FROM AngeboteDetails WHERE Id = @Id AND LastUpdate = @LastUpdate
    IF @@ROWCOUNT = 0
        SELECT CAST(-1 AS INT)
    ELSE
        SELECT CAST(0 AS INT)
END
GO

CREATE PROCEDURE AuftraegeDetailsInsert
    @LastUpdate BIGINT = NULL,
    @AuftragId BIGINT = NULL,
    @Position INT = NULL,
    @ArtikelId BIGINT = NULL,
    @Text NVARCHAR(MAX) = NULL,
    @Menge REAL = NULL,
    @Einkaufspreis REAL = NULL,
    @Preis REAL = NULL,
    @Rabatt REAL = NULL,
    @MwStSatz REAL = NULL,
    @Summe REAL = NULL,
    @Listenpreis REAL = NULL,
    @Einheit NVARCHAR(50) = NULL,
    @SetId BIGINT = NULL,
    @SetIdd BIGINT = NULL
AS
BEGIN
    INSERT INTO AuftraegeDetails (LastUpdate, AuftragId, Position, ArtikelId, Text, Menge, Einkaufspreis, Preis, Rabatt,
        MwStSatz, Summe, Listenpreis, Einheit, SetId, SetIdd)
    VALUES (@LastUpdate, @AuftragId, @Position, @ArtikelId, @Text, @Menge, @Einkaufspreis, @Preis,
        @Rabatt, @MwStSatz, @Summe, @Listenpreis, @Einheit, @SetId, @SetIdd)
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

CREATE PROCEDURE AuftraegeDetailsUpdate
    @Id BIGINT,
    @LastUpdateOld BIGINT,
    @LastUpdate BIGINT = NULL,
    @AuftragId BIGINT = NULL,
    @Position INT = NULL,
    @ArtikelId BIGINT = NULL,
    @Text NVARCHAR(MAX) = NULL,
    @Menge REAL = NULL,
    @Einkaufspreis REAL = NULL,
    @Preis REAL = NULL,
    @Rabatt REAL = NULL,
    @MwStSatz REAL = NULL,
    @Summe REAL = NULL,
    @Listenpreis REAL = NULL,
    @Einheit NVARCHAR(50) = NULL,
    @SetId BIGINT = NULL,
    @SetIdd BIGINT = NULL
AS
BEGIN
    UPDATE AuftraegeDetails SET
        LastUpdate = @LastUpdate,
        AuftragId = @AuftragId,
        Position = @Position,
        ArtikelId = @ArtikelId,
        Text = @Text,
        Menge = @Menge,
        Einkaufspreis = @Einkaufspreis,
        Preis = @Preis,
        Rabatt = @Rabatt,
        MwStSatz = @MwStSatz,
        Summe = @Summe,
        Listenpreis = @Listenpreis,
        Einheit = @Einheit,
        SetId = @SetId,
        SetIdd = @SetIdd
    WHERE Id = @Id AND LastUpdate = @LastUpdateOld
    IF @@ROWCOUNT = 1
        SELECT CAST(1 AS INT)
    ELSE
        SELECT CAST(0 AS INT)
END
GO

CREATE PROCEDURE AuftraegeDetailsDelete
    @Id BIGINT,
    @LastUpdate BIGINT
AS
BEGIN
    DELETE FROM AuftraegeDetails WHERE Id = @Id AND LastUpdate = @LastUpdate
    IF @@ROWCOUNT = 0
        SELECT CAST(-1 AS INT)
    ELSE
        SELECT CAST(0 AS INT)
END
GO

CREATE PROCEDURE LieferscheinDetailsInsert
    @LastUpdate BIGINT = NULL,
    @LieferscheinId BIGINT = NULL,
    @Position INT = NULL,
    @ArtikelId BIGINT = NULL,
    @Text NVARCHAR(MAX) = NULL,
    @Menge REAL = NULL,
    @Einkaufspreis REAL = NULL,
    @Preis REAL = NULL,
    @Rabatt REAL = NULL,
    @MwStSatz REAL = NULL,
    @Summe REAL = NULL,
    @Listenpreis REAL = NULL,
    @Einheit NVARCHAR(50) = NULL,
    @SetId BIGINT = NULL,
    @SetIdd BIGINT = NULL,
    @AuftragId BIGINT = NULL
AS
BEGIN
    INSERT INTO LieferscheineDetails (LastUpdate, LieferscheinId, Position, ArtikelId, Text, Menge, Einkaufspreis, Preis, Rabatt,
        MwStSatz, Summe, Listenpreis, Einheit, SetId, SetIdd, AuftragId)
    VALUES (@LastUpdate, @LieferscheinId, @Position, @ArtikelId, @Text, @Menge, @Einkaufspreis, @Preis,
        @Rabatt, @MwStSatz, @Summe, @Listenpreis, @Einheit, @SetId, @SetIdd, @AuftragId)
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

CREATE PROCEDURE LieferscheinDetailsUpdate
    @Id BIGINT,
    @LastUpdateOld BIGINT,
    @LastUpdate BIGINT = NULL,
    @LieferscheinId BIGINT = NULL,
    @Position INT = NULL,
    @ArtikelId BIGINT = NULL,
    @Text NVARCHAR(MAX) = NULL,
    @Menge REAL = NULL,
    @Einkaufspreis REAL = NULL,
    @Preis REAL = NULL,
    @Rabatt REAL = NULL,
    @MwStSatz REAL = NULL,
    @Summe REAL = NULL,
    @Listenpreis REAL = NULL,
    @Einheit NVARCHAR(50) = NULL,
    @SetId BIGINT = NULL,
    @SetIdd BIGINT = NULL,
    @AuftragId BIGINT = NULL
AS
BEGIN
    UPDATE LieferscheineDetails SET
        LastUpdate = @LastUpdate,
        LieferscheinId = @LieferscheinId,
        Position = @Position,
        ArtikelId = @ArtikelId,
        Text = @Text,
        Menge = @Menge,
        Einkaufspreis = @Einkaufspreis,
        Preis = @Preis,
        Rabatt = @Rabatt,
        MwStSatz = @MwStSatz,
        Summe = @Summe,
        Listenpreis = @Listenpreis,
        Einheit = @Einheit,
        SetId = @SetId,
        SetIdd = @SetIdd,
        AuftragId = @AuftragId
    WHERE Id = @Id AND LastUpdate = @LastUpdateOld
    IF @@ROWCOUNT = 1
        SELECT CAST(1 AS INT)
    ELSE
        SELECT CAST(0 AS INT)
END
GO

CREATE PROCEDURE LieferscheinDetailsDelete
    @Id BIGINT,
    @LastUpdate BIGINT
AS
BEGIN
    DELETE FROM LieferscheineDetails WHERE Id = @Id AND LastUpdate = @LastUpdate
    IF @@ROWCOUNT = 0
        SELECT CAST(-1 AS INT)
    ELSE
        SELECT CAST(0 AS INT)
END
GO

-- The positions of an offer, order or delivery note to pick from (Auswahl, all picked) when it is turned into another
-- document. A delivery note's @LieferscheinId may name several notes, separated by commas.
CREATE PROCEDURE AngeboteDetailsSelectByAngebotIdU
    @AngebotId BIGINT
AS
BEGIN
    SELECT AngeboteDetails.Id, AngeboteDetails.AngebotId, AngeboteDetails.Position, Artikel.ArtikelId AS artikelnr, AngeboteDetails.Text,
        ISNULL(AngeboteDetails.Menge, 0) AS Menge, AngeboteDetails.Preis,
        CAST(AngeboteDetails.Summe * (1 + ISNULL(AngeboteDetails.MwStSatz, 0) / 100) AS REAL) AS Bruttosumme, CAST(1 AS BIT) AS Auswahl
    FROM AngeboteDetails
        LEFT OUTER JOIN Artikel ON Artikel.Id = AngeboteDetails.ArtikelId
    WHERE AngeboteDetails.AngebotId = @AngebotId
    ORDER BY AngeboteDetails.AngebotId, AngeboteDetails.Position, AngeboteDetails.Id
END
GO

CREATE PROCEDURE AuftragDetailsSelectByAuftragIdU
    @AngebotId BIGINT
AS
BEGIN
    SELECT AuftraegeDetails.Id, AuftraegeDetails.AuftragId, AuftraegeDetails.Position, Artikel.ArtikelId AS artikelnr, AuftraegeDetails.Text,
        ISNULL(AuftraegeDetails.Menge, 0) AS Menge, AuftraegeDetails.Preis,
        CAST(AuftraegeDetails.Summe * (1 + ISNULL(AuftraegeDetails.MwStSatz, 0) / 100) AS REAL) AS Bruttosumme, CAST(1 AS BIT) AS Auswahl
    FROM AuftraegeDetails
        LEFT OUTER JOIN Artikel ON Artikel.Id = AuftraegeDetails.ArtikelId
    WHERE AuftraegeDetails.AuftragId = @AngebotId
    ORDER BY AuftraegeDetails.AuftragId, AuftraegeDetails.Position, AuftraegeDetails.Id
END
GO

CREATE PROCEDURE LieferscheinSelectByIdU
    @LieferscheinId NVARCHAR(MAX)
AS
BEGIN
    SELECT LieferscheineDetails.Id, LieferscheineDetails.LieferscheinId, LieferscheineDetails.Position, Artikel.ArtikelId AS artikelnr, LieferscheineDetails.Text,
        ISNULL(LieferscheineDetails.Menge, 0) AS Menge, LieferscheineDetails.Preis,
        CAST(LieferscheineDetails.Summe * (1 + ISNULL(LieferscheineDetails.MwStSatz, 0) / 100) AS REAL) AS Bruttosumme, CAST(1 AS BIT) AS Auswahl
    FROM LieferscheineDetails
        LEFT OUTER JOIN Artikel ON Artikel.Id = LieferscheineDetails.ArtikelId
    WHERE ',' + REPLACE(@LieferscheinId, ' ', '') + ',' LIKE '%,' + CAST(LieferscheineDetails.LieferscheinId AS NVARCHAR(20)) + ',%'
    ORDER BY LieferscheineDetails.LieferscheinId, LieferscheineDetails.Position, LieferscheineDetails.Id
END
GO

-- A new article numbered @artikelnr from the position @Id (text, unit, VAT and prices); the position then refers to
-- it. Returns the article's Id.
CREATE PROCEDURE AngeboteArtikelnrneu
    @artikelnr NVARCHAR(50),
    @Id BIGINT
AS
BEGIN
    DECLARE @neu BIGINT
    INSERT INTO Artikel (LastUpdate, ArtikelId, Text, Einheit, MwStSatz, Einkaufspreis, Listenpreis, Rabatt, Preis)
    SELECT 0, @artikelnr, Text, Einheit, MwStSatz, Einkaufspreis, Listenpreis, 0, Preis FROM AngeboteDetails WHERE Id = @Id
    SET @neu = SCOPE_IDENTITY()
    UPDATE AngeboteDetails SET ArtikelId = @neu WHERE Id = @Id
    SELECT @neu
END
GO

CREATE PROCEDURE AuftraegeArtikelnrneu
    @artikelnr NVARCHAR(50),
    @Id BIGINT
AS
BEGIN
    DECLARE @neu BIGINT
    INSERT INTO Artikel (LastUpdate, ArtikelId, Text, Einheit, MwStSatz, Einkaufspreis, Listenpreis, Rabatt, Preis)
    SELECT 0, @artikelnr, Text, Einheit, MwStSatz, Einkaufspreis, Listenpreis, 0, Preis FROM AuftraegeDetails WHERE Id = @Id
    SET @neu = SCOPE_IDENTITY()
    UPDATE AuftraegeDetails SET ArtikelId = @neu WHERE Id = @Id
    SELECT @neu
END
GO

CREATE PROCEDURE LieferscheineArtikelnrneu
    @artikelnr NVARCHAR(50),
    @Id BIGINT
AS
BEGIN
    DECLARE @neu BIGINT
    INSERT INTO Artikel (LastUpdate, ArtikelId, Text, Einheit, MwStSatz, Einkaufspreis, Listenpreis, Rabatt, Preis)
    SELECT 0, @artikelnr, Text, Einheit, MwStSatz, Einkaufspreis, Listenpreis, 0, Preis FROM LieferscheineDetails WHERE Id = @Id
    SET @neu = SCOPE_IDENTITY()
    UPDATE LieferscheineDetails SET ArtikelId = @neu WHERE Id = @Id
    SELECT @neu
END
GO

-- A copy of the document @Id with its customer, net flag and positions, dated today and open, without number (the editor
-- numbers it when it saves it). Returns the copy's Id.
CREATE PROCEDURE AngebotKopie
    @Id BIGINT,
    @LastUpdate BIGINT = 0
AS
BEGIN
    DECLARE @neu BIGINT
    INSERT INTO Angebote (LastUpdate, Datum, StatusId, KundenId, AnsprechpartnerId, SachbearbeiterId, ZahlungsbedingungId, LieferbedingungId, Firmenkunde,
        Anrede, Titel, Vorname, Name1, Name2, Strasse, Plz, Ort, ExterneNr, Vorwort, Nachwort, Nettoan)
    SELECT @LastUpdate, CAST(CONVERT(NVARCHAR(8), GETDATE(), 112) AS DATETIME), 1, KundenId, AnsprechpartnerId, SachbearbeiterId, ZahlungsbedingungId, LieferbedingungId, Firmenkunde,
        Anrede, Titel, Vorname, Name1, Name2, Strasse, Plz, Ort, ExterneNr, Vorwort, Nachwort, Nettoan
    FROM Angebote WHERE Id = @Id
    SET @neu = SCOPE_IDENTITY()
    INSERT INTO AngeboteDetails (LastUpdate, AngebotId, Position, ArtikelId, Text, Menge, Einkaufspreis, Preis, Rabatt, MwStSatz, Summe, Listenpreis, Einheit)
    SELECT 0, @neu, Position, ArtikelId, Text, Menge, Einkaufspreis, Preis, Rabatt, MwStSatz, Summe, Listenpreis, Einheit
    FROM AngeboteDetails WHERE AngebotId = @Id
    SELECT @neu
END
GO

CREATE PROCEDURE AuftragKopie
    @Id BIGINT,
    @LastUpdate BIGINT = 0
AS
BEGIN
    DECLARE @neu BIGINT
    INSERT INTO Auftraege (LastUpdate, Datum, StatusId, KundenId, AnsprechpartnerId, SachbearbeiterId, ZahlungsbedingungId, LieferbedingungId, Firmenkunde,
        Anrede, Titel, Vorname, Name1, Name2, Strasse, Plz, Ort, ExterneNr, Vorwort, Nachwort, Nettoau)
    SELECT @LastUpdate, CAST(CONVERT(NVARCHAR(8), GETDATE(), 112) AS DATETIME), 1, KundenId, AnsprechpartnerId, SachbearbeiterId, ZahlungsbedingungId, LieferbedingungId, Firmenkunde,
        Anrede, Titel, Vorname, Name1, Name2, Strasse, Plz, Ort, ExterneNr, Vorwort, Nachwort, Nettoau
    FROM Auftraege WHERE Id = @Id
    SET @neu = SCOPE_IDENTITY()
    INSERT INTO AuftraegeDetails (LastUpdate, AuftragId, Position, ArtikelId, Text, Menge, Einkaufspreis, Preis, Rabatt, MwStSatz, Summe, Listenpreis, Einheit)
    SELECT 0, @neu, Position, ArtikelId, Text, Menge, Einkaufspreis, Preis, Rabatt, MwStSatz, Summe, Listenpreis, Einheit
    FROM AuftraegeDetails WHERE AuftragId = @Id
    SELECT @neu
END
GO

CREATE PROCEDURE LieferscheinKopie
    @Id BIGINT,
    @LastUpdate BIGINT = 0
AS
BEGIN
    DECLARE @neu BIGINT
    INSERT INTO Lieferscheine (LastUpdate, Datum, StatusId, KundenId, AnsprechpartnerId, SachbearbeiterId, ZahlungsbedingungId, LieferbedingungId, Firmenkunde,
        Anrede, Titel, Vorname, Name1, Name2, Strasse, Plz, Ort, ExterneNr, Vorwort, Nachwort, Nettoli)
    SELECT @LastUpdate, CAST(CONVERT(NVARCHAR(8), GETDATE(), 112) AS DATETIME), 1, KundenId, AnsprechpartnerId, SachbearbeiterId, ZahlungsbedingungId, LieferbedingungId, Firmenkunde,
        Anrede, Titel, Vorname, Name1, Name2, Strasse, Plz, Ort, ExterneNr, Vorwort, Nachwort, Nettoli
    FROM Lieferscheine WHERE Id = @Id
    SET @neu = SCOPE_IDENTITY()
    INSERT INTO LieferscheineDetails (LastUpdate, LieferscheinId, Position, ArtikelId, Text, Menge, Einkaufspreis, Preis, Rabatt, MwStSatz, Summe, Listenpreis, Einheit)
    SELECT 0, @neu, Position, ArtikelId, Text, Menge, Einkaufspreis, Preis, Rabatt, MwStSatz, Summe, Listenpreis, Einheit
    FROM LieferscheineDetails WHERE LieferscheinId = @Id
    SELECT @neu
END
GO
