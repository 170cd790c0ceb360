-- Monthly invoices: MonatsRechnungListeNeu lists what is due in a month and makes the invoices of it
-- (TabRechnungen.AuswahlMonatsRListe, AuswahlMonatsRErz, AuswahlMonatsAErz); MonatsRechnungListe prints and
-- mails the invoices so made (TabRechnungen.AuswahlMonatsRDListe, DBAccess.Monatsdruck). A monthly invoice
-- has MonatsRechnung 1 until it is printed or mailed, MonatsrechnungId its serial invoice and Termindatum the
-- first of the month it is made for.

-- What is due in the month @Monat of @Jahr: the active serial invoices whose schedule ticks that month and
-- runs in it (Art 'Serie'), and the orders of that month (Art 'Auftrag'); RechnungId/Rechnungsnummer is the
-- invoice already made of it for that month. @datumneu (the new invoices' date) is not needed for the list.
CREATE PROCEDURE RechnungenmonatsSelectOverview
    @Jahr VARCHAR(10),
    @Monat VARCHAR(10),
    @datumneu DATETIME = NULL
AS
BEGIN
    DECLARE @jahrmonat INT
    SET @jahrmonat = CAST(@Jahr AS INT) * 100 + CAST(@Monat AS INT)
    SELECT s.Id, 'Serie' AS Art, s.KundenId, k.Kundennummer, s.Name1, s.Vorname, s.Ort,
        (SELECT SUM(Summe) FROM SerieRechnungDetails d WHERE d.RechnungId = s.Id) AS SummeNetto,
        Serie.Druckart, r.Id AS RechnungId, r.Nummer AS Rechnungsnummer, r.Datum AS Rechnungsdatum
    FROM SerieRechnungen s
        INNER JOIN Serie ON Serie.SerieId = s.Id
        LEFT OUTER JOIN Kunden k ON k.Id = s.KundenId
        LEFT OUTER JOIN Rechnungen r ON r.MonatsrechnungId = s.Id AND YEAR(r.Termindatum) * 100 + MONTH(r.Termindatum) = @jahrmonat
    WHERE Serie.Aktiv = 1
        AND YEAR(Serie.Datum) * 100 + MONTH(Serie.Datum) <= @jahrmonat
        AND (Serie.Endedatum IS NULL OR YEAR(Serie.Endedatum) * 100 + MONTH(Serie.Endedatum) >= @jahrmonat)
        AND 1 = CASE CAST(@Monat AS INT) WHEN 1 THEN Serie.Janner WHEN 2 THEN Serie.Feb WHEN 3 THEN Serie.Marz
            WHEN 4 THEN Serie.April WHEN 5 THEN Serie.Mai WHEN 6 THEN Serie.Juni WHEN 7 THEN Serie.Juli
            WHEN 8 THEN Serie.August WHEN 9 THEN Serie.Sept WHEN 10 THEN Serie.Okt WHEN 11 THEN Serie.Nov
            ELSE Serie.Dez END
    UNION ALL
    SELECT a.Id, 'Auftrag', a.KundenId, k.Kundennummer, a.Name1, a.Vorname, a.Ort,
        (SELECT SUM(Summe) FROM AuftraegeDetails d WHERE d.AuftragId = a.Id),
        NULL, r.Id, r.Nummer, r.Datum
    FROM Auftraege a
        LEFT OUTER JOIN Kunden k ON k.Id = a.KundenId
        LEFT OUTER JOIN Rechnungen r ON r.Id = a.RechnungWId
    WHERE YEAR(a.Datum) * 100 + MONTH(a.Datum) = @jahrmonat
    ORDER BY 5
END
GO

-- Gives the new invoice @Id the next invoice number of its date, in the number range of the setting
-- SwRechnungenKreis (all invoices, those of its year or of its month), and that number as its RNummer, as the
-- conversions to an invoice do.
CREATE PROCEDURE RechnungNummerMonat
    @Id BIGINT
AS
BEGIN
    DECLARE @kreis NVARCHAR(50)
    DECLARE @Datum DATETIME
    DECLARE @nr BIGINT
    SELECT @kreis = ValueString FROM Einstellungen WHERE Schluessel = 'SwRechnungenKreis'
    SELECT @Datum = Datum FROM Rechnungen WHERE Id = @Id
    SELECT @nr = ISNULL(MAX(Nummer), 0) + 1 FROM Rechnungen
        WHERE ISNULL(@kreis, '') NOT IN ('Jahr', 'Monat')
            OR (@kreis = 'Jahr' AND YEAR(Datum) = YEAR(@Datum))
            OR (@kreis = 'Monat' AND YEAR(Datum) * 100 + MONTH(Datum) = YEAR(@Datum) * 100 + MONTH(@Datum))
    UPDATE Rechnungen SET Nummer = @nr, RNummer = CAST(@nr AS NVARCHAR(50)) WHERE Id = @Id
END
GO

-- The invoice of the serial invoice @Id for the month of @datumalt, dated @Datum, with its positions; returns
-- its Id (with its invoice number, RechnungNummerMonat).
CREATE PROCEDURE RechnungKopieM
    @Id BIGINT,
    @Datum DATETIME,
    @datumalt DATETIME
AS
BEGIN
    DECLARE @neu BIGINT
    INSERT INTO Rechnungen (LastUpdate, Nummer, RNummer, Datum, StatusId, ZDatum, Bank, Bar, geprüft, MonatsRechnung,
        MonatsrechnungId, Termindatum, kassa, Provision, Nettore, Druckart, KundenId, LieferId, AnsprechpartnerId, SachbearbeiterId,
        ZahlungsbedingungId, LieferbedingungId, Firmenkunde, Anrede, Titel, Vorname, Name1, Name2, Strasse, Plz, Ort,
        LFirmenkunde, LAnrede, LTitel, LVorname, LName1, LName2, LStrasse, LPlz, LOrt, ExterneNr, Vorwort, Nachwort, Rechnungsbetrag)
    SELECT 0, NULL, '', @Datum, 1, CAST('1900-01-01' AS DATETIME), 0, 0, 0, 1,
        s.Id, @datumalt, 0, ISNULL(s.Provision, 0), 0, Serie.Druckart, s.KundenId, s.LieferId, s.AnsprechpartnerId, s.SachbearbeiterId,
        s.ZahlungsbedingungId, s.LieferbedingungId, ISNULL(s.Firmenkunde, 0), s.Anrede, s.Titel, s.Vorname, s.Name1, s.Name2, s.Strasse, s.Plz, s.Ort,
        ISNULL(s.LFirmenkunde, 0), s.LAnrede, s.LTitel, s.LVorname, s.LName1, s.LName2, s.LStrasse, s.LPlz, s.LOrt, s.ExterneNr, s.Vorwort, s.Nachwort,
        (SELECT SUM(Summe * (1 + ISNULL(MwStSatz, 0) / 100)) FROM SerieRechnungDetails WHERE RechnungId = s.Id)
    FROM SerieRechnungen s LEFT OUTER JOIN Serie ON Serie.SerieId = s.Id
    WHERE s.Id = @Id
    SET @neu = SCOPE_IDENTITY()
    EXEC RechnungNummerMonat @neu
    INSERT INTO RechnungenDetails (LastUpdate, RechnungId, Position, ArtikelId, Text, Menge, Einkaufspreis, Preis, Rabatt, MwStSatz, Summe, Listenpreis, Einheit)
    SELECT 0, @neu, Position, ArtikelId, Text, Menge, Einkaufspreis, Preis, Rabatt, MwStSatz, Summe, Listenpreis, Einheit
    FROM SerieRechnungDetails WHERE RechnungId = @Id ORDER BY Position, Id
    SELECT @neu
END
GO

-- An invoice of the serial invoice @Id made at once (SerienRechnungen, TabRechnungen.UmwandlungSerieById), dated
-- today; returns its Id (@LastUpdate is not needed for it).
CREATE PROCEDURE RechnungKopieSerie
    @Id BIGINT,
    @LastUpdate BIGINT = 0
AS
BEGIN
    DECLARE @heute DATETIME
    SET @heute = CAST(CONVERT(NVARCHAR(8), GETDATE(), 112) AS DATETIME)
    EXEC RechnungKopieM @Id, @heute, NULL
END
GO

-- The invoice of the order @Id, dated @Datum, with its positions, made in the monthly run for the month of
-- @datumalt; the order points to it (RechnungWId). Returns its Id.
CREATE PROCEDURE AuftragKopieM
    @Id BIGINT,
    @Datum DATETIME,
    @datumalt DATETIME
AS
BEGIN
    DECLARE @neu BIGINT
    INSERT INTO Rechnungen (LastUpdate, Nummer, RNummer, Datum, StatusId, ZDatum, Bank, Bar, geprüft, MonatsRechnung,
        Termindatum, kassa, Provision, Nettore, KundenId, AnsprechpartnerId, SachbearbeiterId, ZahlungsbedingungId, LieferbedingungId,
        Firmenkunde, Anrede, Titel, Vorname, Name1, Name2, Strasse, Plz, Ort, LFirmenkunde, ExterneNr, Vorwort, Nachwort, Rechnungsbetrag)
    SELECT 0, NULL, '', @Datum, 1, CAST('1900-01-01' AS DATETIME), 0, 0, 0, 1,
        @datumalt, 0, 0, 0, KundenId, AnsprechpartnerId, SachbearbeiterId, ZahlungsbedingungId, LieferbedingungId,
        ISNULL(Firmenkunde, 0), Anrede, Titel, Vorname, Name1, Name2, Strasse, Plz, Ort, 0, ExterneNr, Vorwort, Nachwort,
        (SELECT SUM(Summe * (1 + ISNULL(MwStSatz, 0) / 100)) FROM AuftraegeDetails WHERE AuftragId = @Id)
    FROM Auftraege WHERE Id = @Id
    SET @neu = SCOPE_IDENTITY()
    EXEC RechnungNummerMonat @neu
    INSERT INTO RechnungenDetails (LastUpdate, RechnungId, Position, ArtikelId, Text, Menge, Einkaufspreis, Preis, Rabatt, MwStSatz, Summe, Listenpreis, Einheit)
    SELECT 0, @neu, Position, ArtikelId, Text, Menge, Einkaufspreis, Preis, Rabatt, MwStSatz, Summe, Listenpreis, Einheit
    FROM AuftraegeDetails WHERE AuftragId = @Id ORDER BY Position, Id
    UPDATE Auftraege SET RechnungWId = @neu WHERE Id = @Id
    SELECT @neu
END
GO

-- The monthly invoices not yet printed or mailed: @r 1 those to be mailed (Druckart 'Mail'), 2 those to be
-- printed, 0 all; Email is the address a mailed one goes to (KundenreemailSelectById).
CREATE PROCEDURE RechnungenmonatsSelectOverviewdruck
    @r SMALLINT = 0
AS
BEGIN
    SELECT r.Id, r.Nummer, ISNULL(r.RNummer, '') AS RNummer, r.Datum, r.KundenId, k.Kundennummer, r.Name1, r.Vorname, r.Ort,
        r.Druckart, ISNULL(Serie.Email, k.Email1) AS Email, r.Rechnungsbetrag AS SummeBrutto
    FROM Rechnungen r
        LEFT OUTER JOIN Kunden k ON k.Id = r.KundenId
        LEFT OUTER JOIN Serie ON Serie.SerieId = r.MonatsrechnungId
    WHERE r.MonatsRechnung = 1
        AND (@r = 0 OR (@r = 1 AND r.Druckart = 'Mail') OR (@r = 2 AND ISNULL(r.Druckart, '') <> 'Mail'))
    ORDER BY r.Nummer
END
GO

-- The monthly invoice @Id has been printed (@h 'D') or mailed ('M'): it leaves the monthly invoices to print.
CREATE PROCEDURE monats
    @Id BIGINT,
    @h NVARCHAR(10)
AS
BEGIN
    UPDATE Rechnungen SET MonatsRechnung = 0 WHERE Id = @Id
END
GO

-- The recipient of the invoice @Id mailed (Viewer.OpenMonatsmailrechnung): the address of its serial invoice's
-- schedule, else the customer's first one, with the customer's address and phones.
CREATE PROCEDURE KundenreemailSelectById
    @Id BIGINT
AS
BEGIN
    SELECT ISNULL(NULLIF(Serie.Email, ''), k.Email1) AS Email, k.Vorname, k.Name1, k.Strasse, k.Plz, k.Ort,
        k.Telefon1, k.Telefon2, k.Telefon3
    FROM Rechnungen r
        INNER JOIN Kunden k ON k.Id = r.KundenId
        LEFT OUTER JOIN Serie ON Serie.SerieId = r.MonatsrechnungId
    WHERE r.Id = @Id
END
GO

-- The invoices dated from @d1 to @d2 to be printed together (Rechnungendrucken, TabKunden.AuswahlSelect): @r 1 only
-- those not yet printed, 0 all; @kassa 0 without the till's receipts, 1 with them (@Jahr is not needed for it).
CREATE PROCEDURE MonatsDruckR
    @Jahr VARCHAR(10) = NULL,
    @d1 DATETIME,
    @d2 DATETIME,
    @r INT = 0,
    @kassa INT = 0
AS
BEGIN
    SELECT r.Id, r.RNummer, r.Datum, r.KundenId, k.Kundennummer, r.Name1, r.Vorname, r.Ort, r.DDatum AS Druckdatum,
        (SELECT SUM(Summe * (1 + ISNULL(MwStSatz, 0) / 100)) FROM RechnungenDetails WHERE RechnungId = r.Id) AS SummeBrutto
    FROM Rechnungen r LEFT OUTER JOIN Kunden k ON k.Id = r.KundenId
    WHERE r.Datum >= @d1 AND r.Datum < DATEADD(DAY, 1, @d2)
        AND (@r = 0 OR r.DDatum IS NULL OR r.DDatum < '19000103')
        AND (@kassa = 1 OR ISNULL(r.kassa, 0) = 0)
    ORDER BY r.Datum, r.Nummer
END
GO
