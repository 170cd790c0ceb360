-- Turning an offer, order or delivery note into another document (the editors' tab "weiterverarbeiten", through the
-- DBAccess methods AngebotUmwandlung*, AuftragUmwandlung*, LieferscheinUmwandlung*, RechnungenUmwandlungLLById,
-- LieferUmwandlungLLById, FertigungUmwandlung*, ...): first the header procedure makes the new document for the
-- source @Id's customer, dated today, open, with the clerk @sa (the source's clerk if @sa is empty), net (Nettoan,
-- Nettoau, Nettoli, an invoice's Nettore) as the source is, and returns its Id; then the details procedure copies each picked position @Id of the source @nr into the new document @n and
-- returns the new position's Id (@rest: the quantity to take over, all of it when null). Offers, orders and delivery
-- notes get their number when their editor saves them; invoices, credit notes and production orders are numbered
-- here (the next number of the invoice's number range of today, of all credit notes and of all production orders).
-- The source remembers the invoice (RechnungWId) and delivery note (LieferscheinWId) it was turned into (a delivery
-- note also when only its positions go into an invoice, as the month's notes of a customer do), and a delivery note's
-- position the order it was delivered from (AuftragId).

-- Offer to offer, order, delivery note and invoice
CREATE PROCEDURE AngebotUmwandelnAn
    @Id BIGINT,
    @LastUpdate BIGINT = 0,
    @sa NVARCHAR(50) = NULL
AS
BEGIN
    DECLARE @sb BIGINT
    SET @sb = NULL
    IF ISNULL(@sa, '') <> ''
        SET @sb = CAST(@sa AS BIGINT)
    DECLARE @neu BIGINT
    INSERT INTO Angebote (LastUpdate, Datum, StatusId, KundenId, AnsprechpartnerId, SachbearbeiterId, ZahlungsbedingungId, LieferbedingungId, Firmenkunde,
        Anrede, Titel, Vorname, Name1, Name2, Strasse, Plz, Ort, ExterneNr, Vorwort, Nachwort, Nettoan)
    SELECT @LastUpdate, CAST(CONVERT(NVARCHAR(8), GETDATE(), 112) AS DATETIME), 1, KundenId, AnsprechpartnerId, ISNULL(@sb, SachbearbeiterId), ZahlungsbedingungId, LieferbedingungId,
        Firmenkunde, Anrede, Titel, Vorname, Name1, Name2, Strasse, Plz, Ort, ExterneNr, Vorwort, Nachwort, Nettoan
    FROM Angebote WHERE Id = @Id
    SET @neu = SCOPE_IDENTITY()
    SELECT @neu
END
GO

CREATE PROCEDURE AngebotUmwandeln
    @Id BIGINT,
    @LastUpdate BIGINT = 0,
    @sa NVARCHAR(50) = NULL
AS
BEGIN
    DECLARE @sb BIGINT
    SET @sb = NULL
    IF ISNULL(@sa, '') <> ''
        SET @sb = CAST(@sa AS BIGINT)
    DECLARE @neu BIGINT
    INSERT INTO Auftraege (LastUpdate, Datum, StatusId, KundenId, AnsprechpartnerId, SachbearbeiterId, ZahlungsbedingungId, LieferbedingungId, Firmenkunde,
        Anrede, Titel, Vorname, Name1, Name2, Strasse, Plz, Ort, ExterneNr, Vorwort, Nachwort, Nettoau)
    SELECT @LastUpdate, CAST(CONVERT(NVARCHAR(8), GETDATE(), 112) AS DATETIME), 1, KundenId, AnsprechpartnerId, ISNULL(@sb, SachbearbeiterId), ZahlungsbedingungId, LieferbedingungId,
        Firmenkunde, Anrede, Titel, Vorname, Name1, Name2, Strasse, Plz, Ort, ExterneNr, Vorwort, Nachwort, Nettoan
    FROM Angebote WHERE Id = @Id
    SET @neu = SCOPE_IDENTITY()
    SELECT @neu
END
GO

CREATE PROCEDURE AngebotUmwandelnL
    @Id BIGINT,
    @LastUpdate BIGINT = 0,
    @sa NVARCHAR(50) = NULL
AS
BEGIN
    DECLARE @sb BIGINT
    SET @sb = NULL
    IF ISNULL(@sa, '') <> ''
        SET @sb = CAST(@sa AS BIGINT)
    DECLARE @neu BIGINT
    INSERT INTO Lieferscheine (LastUpdate, Datum, StatusId, KundenId, AnsprechpartnerId, SachbearbeiterId, ZahlungsbedingungId, LieferbedingungId, Firmenkunde,
        Anrede, Titel, Vorname, Name1, Name2, Strasse, Plz, Ort, ExterneNr, Vorwort, Nachwort, Nettoli)
    SELECT @LastUpdate, CAST(CONVERT(NVARCHAR(8), GETDATE(), 112) AS DATETIME), 1, KundenId, AnsprechpartnerId, ISNULL(@sb, SachbearbeiterId), ZahlungsbedingungId, LieferbedingungId,
        Firmenkunde, Anrede, Titel, Vorname, Name1, Name2, Strasse, Plz, Ort, ExterneNr, Vorwort, Nachwort, Nettoan
    FROM Angebote WHERE Id = @Id
    SET @neu = SCOPE_IDENTITY()
    UPDATE Angebote SET LieferscheinWId = @neu WHERE Id = @Id
    SELECT @neu
END
GO

CREATE PROCEDURE AngebotUmwandelnR
    @Id BIGINT,
    @LastUpdate BIGINT = 0,
    @sa NVARCHAR(50) = NULL
AS
BEGIN
    DECLARE @sb BIGINT
    SET @sb = NULL
    IF ISNULL(@sa, '') <> ''
        SET @sb = CAST(@sa AS BIGINT)
    DECLARE @neu BIGINT
    DECLARE @nr BIGINT
    DECLARE @kreis NVARCHAR(50)
    SELECT @kreis = ValueString FROM Einstellungen WHERE Schluessel = 'SwRechnungenKreis'
    SELECT @nr = ISNULL(MAX(Nummer), 0) + 1 FROM Rechnungen
    WHERE ISNULL(@kreis, '') NOT IN ('Jahr', 'Monat')
        OR (@kreis = 'Jahr' AND YEAR(Datum) = YEAR(GETDATE()))
        OR (@kreis = 'Monat' AND YEAR(Datum) * 100 + MONTH(Datum) = YEAR(GETDATE()) * 100 + MONTH(GETDATE()))
    INSERT INTO Rechnungen (LastUpdate, Nummer, RNummer, Datum, StatusId, ZDatum, Bank, Bar, LFirmenkunde, geprüft,
        MonatsRechnung, kassa, Provision, Nettore, KundenId, AnsprechpartnerId, SachbearbeiterId, ZahlungsbedingungId, LieferbedingungId, Firmenkunde,
        Anrede, Titel, Vorname, Name1, Name2, Strasse, Plz, Ort, ExterneNr, Vorwort, Nachwort)
    SELECT @LastUpdate, @nr, CAST(@nr AS NVARCHAR(50)), CAST(CONVERT(NVARCHAR(8), GETDATE(), 112) AS DATETIME), 1, CAST('1900-01-01' AS DATETIME), 0, 0, 0, 0,
        0, 0, 0, ISNULL(Nettoan, 0), KundenId, AnsprechpartnerId, ISNULL(@sb, SachbearbeiterId), ZahlungsbedingungId, LieferbedingungId,
        ISNULL(Firmenkunde, 0), Anrede, Titel, Vorname, Name1, Name2, Strasse, Plz, Ort, ExterneNr, Vorwort, Nachwort
    FROM Angebote WHERE Id = @Id
    SET @neu = SCOPE_IDENTITY()
    UPDATE Angebote SET RechnungWId = @neu WHERE Id = @Id
    SELECT @neu
END
GO

CREATE PROCEDURE AngeboteUmwandelndetailsAn
    @Id BIGINT,
    @n BIGINT,
    @nr BIGINT = NULL
AS
BEGIN
    INSERT INTO AngeboteDetails (LastUpdate, AngebotId, Position, ArtikelId, Text, Menge, Einkaufspreis, Preis, Rabatt, MwStSatz, Summe, Listenpreis, Einheit, SetId, SetIdd)
    SELECT 0, @n, Position, ArtikelId, Text, Menge, Einkaufspreis, Preis, Rabatt, MwStSatz, Summe, Listenpreis, Einheit, SetId, SetIdd
    FROM AngeboteDetails WHERE Id = @Id
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

CREATE PROCEDURE AngebotUmwandelndetails
    @Id BIGINT,
    @n BIGINT,
    @nr BIGINT = NULL
AS
BEGIN
    INSERT INTO AuftraegeDetails (LastUpdate, AuftragId, Position, ArtikelId, Text, Menge, Einkaufspreis, Preis, Rabatt, MwStSatz, Summe, Listenpreis, Einheit, SetId, SetIdd)
    SELECT 0, @n, Position, ArtikelId, Text, Menge, Einkaufspreis, Preis, Rabatt, MwStSatz, Summe, Listenpreis, Einheit, SetId, SetIdd
    FROM AngeboteDetails WHERE Id = @Id
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

CREATE PROCEDURE AngebotUmwandelndetailsL
    @Id BIGINT,
    @n BIGINT,
    @nr BIGINT = NULL
AS
BEGIN
    INSERT INTO LieferscheineDetails (LastUpdate, LieferscheinId, Position, ArtikelId, Text, Menge, Einkaufspreis, Preis, Rabatt, MwStSatz, Summe, Listenpreis, Einheit, SetId, SetIdd)
    SELECT 0, @n, Position, ArtikelId, Text, Menge, Einkaufspreis, Preis, Rabatt, MwStSatz, Summe, Listenpreis, Einheit, SetId, SetIdd
    FROM AngeboteDetails WHERE Id = @Id
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

CREATE PROCEDURE AngebotUmwandelndetailsR
    @Id BIGINT,
    @n BIGINT,
    @nr BIGINT = NULL
AS
BEGIN
    INSERT INTO RechnungenDetails (LastUpdate, RechnungId, Position, ArtikelId, Text, Menge, Einkaufspreis, Preis, Rabatt, MwStSatz, Summe, Listenpreis, Einheit, SetId, SetIdd)
    SELECT 0, @n, Position, ArtikelId, Text, Menge, Einkaufspreis, Preis, Rabatt, MwStSatz, Summe, Listenpreis, Einheit, SetId, SetIdd
    FROM AngeboteDetails WHERE Id = @Id
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

-- Order to offer, order (a copy; @r as the caller sends it), delivery note, invoice and production order
CREATE PROCEDURE AuftraegeUmwandelnAn
    @Id BIGINT,
    @LastUpdate BIGINT = 0,
    @sa NVARCHAR(50) = NULL
AS
BEGIN
    DECLARE @sb BIGINT
    SET @sb = NULL
    IF ISNULL(@sa, '') <> ''
        SET @sb = CAST(@sa AS BIGINT)
    DECLARE @neu BIGINT
    INSERT INTO Angebote (LastUpdate, Datum, StatusId, KundenId, AnsprechpartnerId, SachbearbeiterId, ZahlungsbedingungId, LieferbedingungId, Firmenkunde,
        Anrede, Titel, Vorname, Name1, Name2, Strasse, Plz, Ort, ExterneNr, Vorwort, Nachwort, Nettoan)
    SELECT @LastUpdate, CAST(CONVERT(NVARCHAR(8), GETDATE(), 112) AS DATETIME), 1, KundenId, AnsprechpartnerId, ISNULL(@sb, SachbearbeiterId), ZahlungsbedingungId, LieferbedingungId,
        Firmenkunde, Anrede, Titel, Vorname, Name1, Name2, Strasse, Plz, Ort, ExterneNr, Vorwort, Nachwort, Nettoau
    FROM Auftraege WHERE Id = @Id
    SET @neu = SCOPE_IDENTITY()
    SELECT @neu
END
GO

CREATE PROCEDURE AuftraegeUmwandelnAu
    @Id BIGINT,
    @LastUpdate BIGINT = 0,
    @sa NVARCHAR(50) = NULL,
    @r BIT = 0
AS
BEGIN
    DECLARE @sb BIGINT
    SET @sb = NULL
    IF ISNULL(@sa, '') <> ''
        SET @sb = CAST(@sa AS BIGINT)
    DECLARE @neu BIGINT
    INSERT INTO Auftraege (LastUpdate, Datum, StatusId, KundenId, AnsprechpartnerId, SachbearbeiterId, ZahlungsbedingungId, LieferbedingungId, Firmenkunde,
        Anrede, Titel, Vorname, Name1, Name2, Strasse, Plz, Ort, ExterneNr, Vorwort, Nachwort, Nettoau)
    SELECT @LastUpdate, CAST(CONVERT(NVARCHAR(8), GETDATE(), 112) AS DATETIME), 1, KundenId, AnsprechpartnerId, ISNULL(@sb, SachbearbeiterId), ZahlungsbedingungId, LieferbedingungId,
        Firmenkunde, Anrede, Titel, Vorname, Name1, Name2, Strasse, Plz, Ort, ExterneNr, Vorwort, Nachwort, Nettoau
    FROM Auftraege WHERE Id = @Id
    SET @neu = SCOPE_IDENTITY()
    SELECT @neu
END
GO

CREATE PROCEDURE AuftraegeUmwandelnL
    @Id BIGINT,
    @LastUpdate BIGINT = 0,
    @sa NVARCHAR(50) = NULL
AS
BEGIN
    DECLARE @sb BIGINT
    SET @sb = NULL
    IF ISNULL(@sa, '') <> ''
        SET @sb = CAST(@sa AS BIGINT)
    DECLARE @neu BIGINT
    INSERT INTO Lieferscheine (LastUpdate, Datum, StatusId, KundenId, AnsprechpartnerId, SachbearbeiterId, ZahlungsbedingungId, LieferbedingungId, Firmenkunde,
        Anrede, Titel, Vorname, Name1, Name2, Strasse, Plz, Ort, ExterneNr, Vorwort, Nachwort, Nettoli)
    SELECT @LastUpdate, CAST(CONVERT(NVARCHAR(8), GETDATE(), 112) AS DATETIME), 1, KundenId, AnsprechpartnerId, ISNULL(@sb, SachbearbeiterId), ZahlungsbedingungId, LieferbedingungId,
        Firmenkunde, Anrede, Titel, Vorname, Name1, Name2, Strasse, Plz, Ort, ExterneNr, Vorwort, Nachwort, Nettoau
    FROM Auftraege WHERE Id = @Id
    SET @neu = SCOPE_IDENTITY()
    UPDATE Auftraege SET LieferscheinWId = @neu WHERE Id = @Id
    SELECT @neu
END
GO

CREATE PROCEDURE AuftraegeUmwandelnR
    @Id BIGINT,
    @LastUpdate BIGINT = 0,
    @sa NVARCHAR(50) = NULL
AS
BEGIN
    DECLARE @sb BIGINT
    SET @sb = NULL
    IF ISNULL(@sa, '') <> ''
        SET @sb = CAST(@sa AS BIGINT)
    DECLARE @neu BIGINT
    DECLARE @nr BIGINT
    DECLARE @kreis NVARCHAR(50)
    SELECT @kreis = ValueString FROM Einstellungen WHERE Schluessel = 'SwRechnungenKreis'
    SELECT @nr = ISNULL(MAX(Nummer), 0) + 1 FROM Rechnungen
    WHERE ISNULL(@kreis, '') NOT IN ('Jahr', 'Monat')
        OR (@kreis = 'Jahr' AND YEAR(Datum) = YEAR(GETDATE()))
        OR (@kreis = 'Monat' AND YEAR(Datum) * 100 + MONTH(Datum) = YEAR(GETDATE()) * 100 + MONTH(GETDATE()))
    INSERT INTO Rechnungen (LastUpdate, Nummer, RNummer, Datum, StatusId, ZDatum, Bank, Bar, LFirmenkunde, geprüft,
        MonatsRechnung, kassa, Provision, Nettore, KundenId, AnsprechpartnerId, SachbearbeiterId, ZahlungsbedingungId, LieferbedingungId, Firmenkunde,
        Anrede, Titel, Vorname, Name1, Name2, Strasse, Plz, Ort, ExterneNr, Vorwort, Nachwort)
    SELECT @LastUpdate, @nr, CAST(@nr AS NVARCHAR(50)), CAST(CONVERT(NVARCHAR(8), GETDATE(), 112) AS DATETIME), 1, CAST('1900-01-01' AS DATETIME), 0, 0, 0, 0,
        0, 0, 0, ISNULL(Nettoau, 0), KundenId, AnsprechpartnerId, ISNULL(@sb, SachbearbeiterId), ZahlungsbedingungId, LieferbedingungId,
        ISNULL(Firmenkunde, 0), Anrede, Titel, Vorname, Name1, Name2, Strasse, Plz, Ort, ExterneNr, Vorwort, Nachwort
    FROM Auftraege WHERE Id = @Id
    SET @neu = SCOPE_IDENTITY()
    UPDATE Auftraege SET RechnungWId = @neu WHERE Id = @Id
    SELECT @neu
END
GO

CREATE PROCEDURE AuftraegeUmwandelnF
    @Id BIGINT,
    @LastUpdate BIGINT = 0,
    @sa NVARCHAR(50) = NULL
AS
BEGIN
    DECLARE @sb BIGINT
    SET @sb = NULL
    IF ISNULL(@sa, '') <> ''
        SET @sb = CAST(@sa AS BIGINT)
    DECLARE @nr BIGINT
    SELECT @nr = ISNULL(MAX(Nummer), 0) + 1 FROM Fertigungsauftrag
    INSERT INTO Fertigungsauftrag (LastUpdate, Nummer, FNummer, Datum, StatusId, KundenId, AuftragId, SachbearbeiterId,
        Name1, Vorname, Ort)
    SELECT @LastUpdate, @nr, CAST(@nr AS NVARCHAR(50)), CAST(CONVERT(NVARCHAR(8), GETDATE(), 112) AS DATETIME), 1, KundenId, Id,
        ISNULL(@sb, SachbearbeiterId), Name1, Vorname, Ort
    FROM Auftraege WHERE Id = @Id
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

CREATE PROCEDURE AuftraegeUmwandelnDetailsAn
    @Id BIGINT,
    @n BIGINT,
    @nr BIGINT = NULL
AS
BEGIN
    INSERT INTO AngeboteDetails (LastUpdate, AngebotId, Position, ArtikelId, Text, Menge, Einkaufspreis, Preis, Rabatt, MwStSatz, Summe, Listenpreis, Einheit, SetId, SetIdd)
    SELECT 0, @n, Position, ArtikelId, Text, Menge, Einkaufspreis, Preis, Rabatt, MwStSatz, Summe, Listenpreis, Einheit, SetId, SetIdd
    FROM AuftraegeDetails WHERE Id = @Id
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

CREATE PROCEDURE AuftraegeUmwandelnDetailsAu
    @Id BIGINT,
    @n BIGINT,
    @nr BIGINT = NULL
AS
BEGIN
    INSERT INTO AuftraegeDetails (LastUpdate, AuftragId, Position, ArtikelId, Text, Menge, Einkaufspreis, Preis, Rabatt, MwStSatz, Summe, Listenpreis, Einheit, SetId, SetIdd)
    SELECT 0, @n, Position, ArtikelId, Text, Menge, Einkaufspreis, Preis, Rabatt, MwStSatz, Summe, Listenpreis, Einheit, SetId, SetIdd
    FROM AuftraegeDetails WHERE Id = @Id
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

CREATE PROCEDURE AuftraegeUmwandelnDetailsL
    @Id BIGINT,
    @n BIGINT,
    @nr BIGINT = NULL,
    @rest REAL = NULL
AS
BEGIN
    INSERT INTO LieferscheineDetails (LastUpdate, LieferscheinId, Position, ArtikelId, Text, Menge, Einkaufspreis, Preis, Rabatt, MwStSatz, Summe, Listenpreis, Einheit, SetId, SetIdd, AuftragId)
    SELECT 0, @n, Position, ArtikelId, Text, ISNULL(@rest, Menge), Einkaufspreis, Preis, Rabatt, MwStSatz,
        CAST(CASE WHEN @rest IS NULL THEN Summe ELSE Preis * @rest END AS REAL), Listenpreis, Einheit, SetId, SetIdd, @nr
    FROM AuftraegeDetails WHERE Id = @Id
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

CREATE PROCEDURE AuftraegeUmwandelnDetailsR
    @Id BIGINT,
    @n BIGINT,
    @nr BIGINT = NULL,
    @rest REAL = NULL
AS
BEGIN
    INSERT INTO RechnungenDetails (LastUpdate, RechnungId, Position, ArtikelId, Text, Menge, Einkaufspreis, Preis, Rabatt, MwStSatz, Summe, Listenpreis, Einheit, SetId, SetIdd)
    SELECT 0, @n, Position, ArtikelId, Text, ISNULL(@rest, Menge), Einkaufspreis, Preis, Rabatt, MwStSatz,
        CAST(CASE WHEN @rest IS NULL THEN Summe ELSE Preis * @rest END AS REAL), Listenpreis, Einheit, SetId, SetIdd
    FROM AuftraegeDetails WHERE Id = @Id
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

CREATE PROCEDURE AuftraegeUmwandelnDetailsF
    @Id BIGINT,
    @n BIGINT,
    @nr BIGINT = NULL,
    @rest REAL = NULL
AS
BEGIN
    INSERT INTO FertigungsauftragDetails (LastUpdate, FertigungsauftragId, ArtikelId, Text, Menge, Preis, MwStSatz, Summe)
    SELECT 0, @n, ArtikelId, Text, ISNULL(@rest, Menge), Preis, MwStSatz,
        CAST(CASE WHEN @rest IS NULL THEN Summe ELSE Preis * @rest END AS REAL)
    FROM AuftraegeDetails WHERE Id = @Id
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

-- How many delivery notes and production orders were made from the order @Id (Anzahl), and the newest note (Id).
CREATE PROCEDURE AuftragLieferscheinanzahl
    @Id BIGINT
AS
BEGIN
    SELECT COUNT(DISTINCT LieferscheinId) AS Anzahl FROM LieferscheineDetails WHERE AuftragId = @Id
END
GO

CREATE PROCEDURE AuftragLieferscheinneu
    @Id BIGINT
AS
BEGIN
    SELECT MAX(LieferscheinId) AS Id FROM LieferscheineDetails WHERE AuftragId = @Id
END
GO

CREATE PROCEDURE AuftragFertigunganzahl
    @Id BIGINT
AS
BEGIN
    SELECT COUNT(*) AS Anzahl FROM Fertigungsauftrag WHERE AuftragId = @Id
END
GO


-- Delivery note to delivery note, invoice and credit note (for the note's invoice, numbered as RechnungenUmwandelnG)
CREATE PROCEDURE LieferscheineUmwandelnL
    @Id BIGINT,
    @LastUpdate BIGINT = 0,
    @sa NVARCHAR(50) = NULL
AS
BEGIN
    DECLARE @sb BIGINT
    SET @sb = NULL
    IF ISNULL(@sa, '') <> ''
        SET @sb = CAST(@sa AS BIGINT)
    DECLARE @neu BIGINT
    INSERT INTO Lieferscheine (LastUpdate, Datum, StatusId, KundenId, AnsprechpartnerId, SachbearbeiterId, ZahlungsbedingungId, LieferbedingungId, Firmenkunde,
        Anrede, Titel, Vorname, Name1, Name2, Strasse, Plz, Ort, ExterneNr, Vorwort, Nachwort, Nettoli)
    SELECT @LastUpdate, CAST(CONVERT(NVARCHAR(8), GETDATE(), 112) AS DATETIME), 1, KundenId, AnsprechpartnerId, ISNULL(@sb, SachbearbeiterId), ZahlungsbedingungId, LieferbedingungId,
        Firmenkunde, Anrede, Titel, Vorname, Name1, Name2, Strasse, Plz, Ort, ExterneNr, Vorwort, Nachwort, Nettoli
    FROM Lieferscheine WHERE Id = @Id
    SET @neu = SCOPE_IDENTITY()
    SELECT @neu
END
GO

CREATE PROCEDURE LieferscheineUmwandelnR
    @Id BIGINT,
    @LastUpdate BIGINT = 0,
    @sa NVARCHAR(50) = NULL
AS
BEGIN
    DECLARE @sb BIGINT
    SET @sb = NULL
    IF ISNULL(@sa, '') <> ''
        SET @sb = CAST(@sa AS BIGINT)
    DECLARE @neu BIGINT
    DECLARE @nr BIGINT
    DECLARE @kreis NVARCHAR(50)
    SELECT @kreis = ValueString FROM Einstellungen WHERE Schluessel = 'SwRechnungenKreis'
    SELECT @nr = ISNULL(MAX(Nummer), 0) + 1 FROM Rechnungen
    WHERE ISNULL(@kreis, '') NOT IN ('Jahr', 'Monat')
        OR (@kreis = 'Jahr' AND YEAR(Datum) = YEAR(GETDATE()))
        OR (@kreis = 'Monat' AND YEAR(Datum) * 100 + MONTH(Datum) = YEAR(GETDATE()) * 100 + MONTH(GETDATE()))
    INSERT INTO Rechnungen (LastUpdate, Nummer, RNummer, Datum, StatusId, ZDatum, Bank, Bar, LFirmenkunde, geprüft,
        MonatsRechnung, kassa, Provision, Nettore, KundenId, AnsprechpartnerId, SachbearbeiterId, ZahlungsbedingungId, LieferbedingungId, Firmenkunde,
        Anrede, Titel, Vorname, Name1, Name2, Strasse, Plz, Ort, ExterneNr, Vorwort, Nachwort)
    SELECT @LastUpdate, @nr, CAST(@nr AS NVARCHAR(50)), CAST(CONVERT(NVARCHAR(8), GETDATE(), 112) AS DATETIME), 1, CAST('1900-01-01' AS DATETIME), 0, 0, 0, 0,
        0, 0, 0, ISNULL(Nettoli, 0), KundenId, AnsprechpartnerId, ISNULL(@sb, SachbearbeiterId), ZahlungsbedingungId, LieferbedingungId,
        ISNULL(Firmenkunde, 0), Anrede, Titel, Vorname, Name1, Name2, Strasse, Plz, Ort, ExterneNr, Vorwort, Nachwort
    FROM Lieferscheine WHERE Id = @Id
    SET @neu = SCOPE_IDENTITY()
    UPDATE Lieferscheine SET RechnungWId = @neu WHERE Id = @Id
    SELECT @neu
END
GO

CREATE PROCEDURE LieferscheineUmwandelng
    @Id BIGINT,
    @LastUpdate BIGINT = 0,
    @sa NVARCHAR(50) = NULL
AS
BEGIN
    DECLARE @sb BIGINT
    SET @sb = NULL
    IF ISNULL(@sa, '') <> ''
        SET @sb = CAST(@sa AS BIGINT)
    DECLARE @nr BIGINT
    SELECT @nr = ISNULL(MAX(Nummer), 0) + 1 FROM Gutschrift
    INSERT INTO Gutschrift (LastUpdate, UpdateDate, Nummer, GNummer, Datum, StatusId, RechnungId, KundenId, AnsprechpartnerId, SachbearbeiterId, ZahlungsbedingungId, LieferbedingungId, Firmenkunde,
        Anrede, Titel, Vorname, Name1, Name2, Strasse, Plz, Ort, ExterneNr, Vorwort, Nachwort)
    SELECT @LastUpdate, GETDATE(), @nr, CAST(@nr AS NVARCHAR(50)), CAST(CONVERT(NVARCHAR(8), GETDATE(), 112) AS DATETIME), 1, RechnungWId, KundenId, AnsprechpartnerId, ISNULL(@sb, SachbearbeiterId), ZahlungsbedingungId, LieferbedingungId,
        Firmenkunde, Anrede, Titel, Vorname, Name1, Name2, Strasse, Plz, Ort, ExterneNr, Vorwort, Nachwort
    FROM Lieferscheine WHERE Id = @Id
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

CREATE PROCEDURE LieferscheineUmwandelnDetailsL
    @Id BIGINT,
    @n BIGINT,
    @nr BIGINT = NULL
AS
BEGIN
    INSERT INTO LieferscheineDetails (LastUpdate, LieferscheinId, Position, ArtikelId, Text, Menge, Einkaufspreis, Preis, Rabatt, MwStSatz, Summe, Listenpreis, Einheit, SetId, SetIdd)
    SELECT 0, @n, Position, ArtikelId, Text, Menge, Einkaufspreis, Preis, Rabatt, MwStSatz, Summe, Listenpreis, Einheit, SetId, SetIdd
    FROM LieferscheineDetails WHERE Id = @Id
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

CREATE PROCEDURE LieferscheineUmwandelnDetailsR
    @Id BIGINT,
    @n BIGINT,
    @nr BIGINT = NULL
AS
BEGIN
    INSERT INTO RechnungenDetails (LastUpdate, RechnungId, Position, ArtikelId, Text, Menge, Einkaufspreis, Preis, Rabatt, MwStSatz, Summe, Listenpreis, Einheit, SetId, SetIdd)
    SELECT 0, @n, Position, ArtikelId, Text, Menge, Einkaufspreis, Preis, Rabatt, MwStSatz, Summe, Listenpreis, Einheit, SetId, SetIdd
    FROM LieferscheineDetails WHERE Id = @Id
    DECLARE @neu BIGINT
    SET @neu = SCOPE_IDENTITY()
    UPDATE Lieferscheine SET RechnungWId = @n WHERE Id = @nr
    SELECT @neu
END
GO

CREATE PROCEDURE LieferscheineUmwandelnDetailsG
    @Id BIGINT,
    @n BIGINT,
    @nr BIGINT = NULL
AS
BEGIN
    INSERT INTO GutschriftDetails (LastUpdate, GutschriftId, Position, ArtikelId, Text, Menge, Einkaufspreis, Preis, Rabatt, MwStSatz, Summe, Listenpreis, Einheit, SetId, SetIdd)
    SELECT 0, @n, Position, ArtikelId, Text, Menge, Einkaufspreis, Preis, Rabatt, MwStSatz, Summe, Listenpreis, Einheit, SetId, SetIdd
    FROM LieferscheineDetails WHERE Id = @Id
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO
