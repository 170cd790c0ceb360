-- The invoice window's tabs and commands (Rechnungen, through DBAccess): payments, contacts, clerk, history and the
-- documents sent (from the log EmailSp, 404), closing texts, and an invoice turned into an invoice copy or an order.

-- The invoice's states as the window's status picture and its commands use them: open, paid in part (Teilzahlung),
-- cancelled (Löschen of an earlier number), reminded, paid, under review (Prüfen) and released (Freigeben).
INSERT INTO RechnungenStatus (Id, Text) VALUES (1, 'offen')
INSERT INTO RechnungenStatus (Id, Text) VALUES (2, 'teilbezahlt')
INSERT INTO RechnungenStatus (Id, Text) VALUES (3, 'storniert')
INSERT INTO RechnungenStatus (Id, Text) VALUES (4, 'gemahnt')
INSERT INTO RechnungenStatus (Id, Text) VALUES (5, 'bezahlt')
INSERT INTO RechnungenStatus (Id, Text) VALUES (7, 'in Prüfung')
INSERT INTO RechnungenStatus (Id, Text) VALUES (8, 'freigegeben')
GO

-- The amounts of the invoice @Id for its payment tab (Rechnungen.AnzeigeBezahl): the gross sum (rechnungsbetrag),
-- the discount of its payment term in percent (skonto), the gross sum less that discount (rechnungsbetragsk), the
-- last day of the discount (sko, ten days after the invoice date) and the payment term (Ziel).
CREATE PROCEDURE BezahlungZa
    @Id BIGINT
AS
BEGIN
    SELECT ISNULL(Summen.SummeBrutto, 0) AS rechnungsbetrag, ISNULL(Zahlungsbedingungen.Skonto, 0) AS skonto,
        CAST(ISNULL(Summen.SummeBrutto, 0) * (100 - ISNULL(Zahlungsbedingungen.Skonto, 0)) / 100 AS REAL) AS rechnungsbetragsk,
        DATEADD(day, 10, Rechnungen.Datum) AS sko, Zahlungsbedingungen.Name AS Ziel
    FROM Rechnungen
        LEFT OUTER JOIN Zahlungsbedingungen ON Zahlungsbedingungen.Id = Rechnungen.ZahlungsbedingungId
        LEFT OUTER JOIN (SELECT RechnungId, SUM(Summe * (1 + ISNULL(MwStSatz, 0) / 100)) AS SummeBrutto
            FROM RechnungenDetails GROUP BY RechnungId) AS Summen ON Summen.RechnungId = Rechnungen.Id
    WHERE Rechnungen.Id = @Id
END
GO

-- The contacts of the customer @Id (owner kind @art) for a document's contact list: Id and name.
CREATE PROCEDURE AnsprechpartnerSelectInfo
    @Id BIGINT,
    @art SMALLINT
AS
BEGIN
    SELECT Id, LTRIM(ISNULL(Vorname, '') + ' ' + ISNULL(Name, '')) AS Name
    FROM Ansprechpartner WHERE KundenId = @Id AND Art = @art ORDER BY Name
END
GO

-- The clerk @sb chosen in a document's clerk list, written at once: @art 4 is an invoice.
CREATE PROCEDURE Lager_ander
    @art INT,
    @sb BIGINT,
    @id BIGINT
AS
BEGIN
    IF @art = 4
        UPDATE Rechnungen SET SachbearbeiterId = @sb WHERE Id = @id
END
GO

-- The history of the document @Id of kind @art (its log in EmailSp); @art1 is passed by the callers.
CREATE PROCEDURE HistorieId
    @Id BIGINT,
    @art INT,
    @art1 INT = NULL
AS
BEGIN
    SELECT Datum, Druckart, Export, Login, Pc FROM EmailSp WHERE ArtId = @Id AND art = @art ORDER BY Datum
END
GO

-- The documents sent of the document @Id of kind @art (tab "Dokument versendet").
CREATE PROCEDURE DocSelectInfo
    @Id BIGINT,
    @art INT
AS
BEGIN
    SELECT Id, Datum, Export, Druckart, Login, Pc FROM EmailSp WHERE ArtId = @Id AND art = @art ORDER BY Datum DESC
END
GO

-- The closing text blocks are named entries (Bezeichnungen) of Art @LastUpdate; their text is kept in the settings
-- under the entry's Id. Returns the Id of the block named @Id, made if there is none yet.
CREATE PROCEDURE TextbausteinId
    @Id NVARCHAR(255),
    @LastUpdate INT
AS
BEGIN
    IF NOT EXISTS (SELECT 1 FROM Bezeichnungen WHERE Art = @LastUpdate AND Text = @Id)
        INSERT INTO Bezeichnungen (LastUpdate, Text, Art) VALUES (0, @Id, @LastUpdate)
    SELECT MAX(Id) FROM Bezeichnungen WHERE Art = @LastUpdate AND Text = @Id
END
GO

-- The text blocks whose stored text is @sql (the block a document's text came from).
CREATE PROCEDURE textbausteinsuchen
    @sql NVARCHAR(MAX)
AS
BEGIN
    SELECT Bezeichnungen.Id, Bezeichnungen.Text AS text
    FROM Bezeichnungen JOIN Einstellungen ON Einstellungen.Schluessel = CAST(Bezeichnungen.Id AS NVARCHAR(50))
    WHERE Einstellungen.ValueString = @sql
END
GO

-- A new invoice of today with the address, terms and texts of the invoice @Id, made by the clerk @sa (else the
-- invoice's); returns its Id. It gets its number when it is saved in the invoice window; its payment and print dates
-- are the window's "none" (1900-01-01, 1900-01-02).
CREATE PROCEDURE RechnungenUmwandelnR
    @Id BIGINT,
    @LastUpdate BIGINT = 0,
    @sa NVARCHAR(50) = NULL
AS
BEGIN
    INSERT INTO Rechnungen (LastUpdate, Datum, StatusId, KundenId, LieferId, AnsprechpartnerId, SachbearbeiterId,
        ZahlungsbedingungId, LieferbedingungId, Firmenkunde, Anrede, Titel, Vorname, Name1, Name2, Strasse, Plz, Ort,
        LFirmenkunde, LAnrede, LTitel, LVorname, LName1, LName2, LStrasse, LPlz, LOrt, ExterneNr, Vorwort, Nachwort,
        Provision, MonatsRechnung, geprüft, Bank, Bar, gesperrt, ZDatum, DDatum)
    SELECT @LastUpdate, CAST(CONVERT(NVARCHAR(8), GETDATE(), 112) AS DATETIME), 1, KundenId, LieferId, AnsprechpartnerId,
        CASE WHEN ISNULL(@sa, '') = '' THEN SachbearbeiterId ELSE CAST(@sa AS BIGINT) END, ZahlungsbedingungId,
        LieferbedingungId, ISNULL(Firmenkunde, 0), Anrede, Titel, Vorname, Name1, Name2, Strasse, Plz, Ort,
        ISNULL(LFirmenkunde, 0), LAnrede, LTitel, LVorname, LName1, LName2, LStrasse, LPlz, LOrt, ExterneNr, Vorwort,
        Nachwort, Provision, 0, 0, 0, 0, 0, '19000101', '19000102'
    FROM Rechnungen WHERE Id = @Id
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

-- Copies the position @Id of the invoice @nr into the invoice @n; returns the new position's Id.
CREATE PROCEDURE RechnungenUmwandelnDetailsR
    @Id BIGINT,
    @n BIGINT,
    @nr BIGINT
AS
BEGIN
    INSERT INTO RechnungenDetails (LastUpdate, RechnungId, Position, ArtikelId, Text, Menge, Einkaufspreis, Preis,
        Rabatt, MwStSatz, Summe, Listenpreis, Einheit, SetId, SetIdd)
    SELECT 0, @n, Position, ArtikelId, Text, Menge, Einkaufspreis, Preis, Rabatt, MwStSatz, Summe, Listenpreis, Einheit, SetId, SetIdd
    FROM RechnungenDetails WHERE Id = @Id AND RechnungId = @nr
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

-- A new order of today for the customer of the invoice @Id, made by the clerk @sa (else the invoice's) and linked
-- to the invoice (RechnungWId); returns its Id. It gets its number when it is saved in the order window.
CREATE PROCEDURE RechnungenUmwandelnAu
    @Id BIGINT,
    @LastUpdate BIGINT = 0,
    @sa NVARCHAR(50) = NULL
AS
BEGIN
    INSERT INTO Auftraege (LastUpdate, Datum, StatusId, KundenId, AnsprechpartnerId, SachbearbeiterId,
        ZahlungsbedingungId, LieferbedingungId, Firmenkunde, Anrede, Titel, Vorname, Name1, Name2, Strasse, Plz, Ort,
        ExterneNr, Vorwort, Nachwort, RechnungWId)
    SELECT @LastUpdate, CAST(CONVERT(NVARCHAR(8), GETDATE(), 112) AS DATETIME), 1, KundenId, AnsprechpartnerId,
        CASE WHEN ISNULL(@sa, '') = '' THEN SachbearbeiterId ELSE CAST(@sa AS BIGINT) END, ZahlungsbedingungId,
        LieferbedingungId, Firmenkunde, Anrede, Titel, Vorname, Name1, Name2, Strasse, Plz, Ort, ExterneNr, Vorwort,
        Nachwort, Id
    FROM Rechnungen WHERE Id = @Id
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

-- Copies the position @Id of the invoice @nr into the order @n; returns the new position's Id.
CREATE PROCEDURE RechnungenUmwandelnDetailsAu
    @Id BIGINT,
    @n BIGINT,
    @nr BIGINT
AS
BEGIN
    INSERT INTO AuftraegeDetails (LastUpdate, AuftragId, Position, ArtikelId, Text, Menge, Einkaufspreis, Preis, Rabatt,
        MwStSatz, Summe, Listenpreis, Einheit, SetId, SetIdd)
    SELECT 0, @n, Position, ArtikelId, Text, Menge, Einkaufspreis, Preis, Rabatt, MwStSatz, Summe, Listenpreis, Einheit, SetId, SetIdd
    FROM RechnungenDetails WHERE Id = @Id AND RechnungId = @nr
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO
