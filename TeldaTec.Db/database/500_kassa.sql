-- The till (Kassa_system): its article groups and article buttons, the receipt numbers per till, the cash
-- payment of a receipt and the day's overview. Receipts are invoices (Rechnungen with kassa and Benutzer).

-- Named entries of one Art, in their order. The till asks for 222, its article groups: the entries it adds
-- itself with Art 2 and akassa 1.
CREATE PROCEDURE BezeichnungSelectInfo
    @Art SMALLINT
AS
BEGIN
    IF @Art = 222
    BEGIN
        SELECT Id, Text, kurz, Textfarbe, Textgros, sort FROM Bezeichnungen WHERE Art = 2 AND akassa = 1 ORDER BY sort, Id
        RETURN
    END
    SELECT Id, Text, kurz, Textfarbe, Textgros, sort FROM Bezeichnungen WHERE Art = @Art ORDER BY sort, Id
END
GO

-- The article buttons of group @h (cell sort/sorty of the till's grid; Farbe is the button colour). @String,
-- @t and @lagerid (the store) are passed by the caller; articles are not kept per store here. The till's text
-- colour, text size and picture of a button are not kept either.
CREATE PROCEDURE ArtikelSelectoverwride_k
    @String NVARCHAR(255) = NULL,
    @t INT = 0,
    @h INT = 0,
    @lagerid INT = NULL
AS
BEGIN
    SELECT Id, Id AS artid, Text, Farbe, CAST(NULL AS NVARCHAR(50)) AS Artfarbe, CAST(NULL AS REAL) AS artGros,
        CAST(NULL AS VARBINARY(MAX)) AS foto, ISNULL(sort, 0) AS sort, ISNULL(sorty, 0) AS sorty
    FROM Artikel
    WHERE Artikelgruppe = @h
    ORDER BY sorty, sort, Id
END
GO

-- The article as a new receipt position takes it (GridArtikel.sucheean: by its Id or its EAN code, as the till's
-- EAN field passes it; ArtikelArt tells the till to ask for quantity, price, weight or voucher).
CREATE PROCEDURE ArtikelSelectByIdean
    @Id BIGINT
AS
BEGIN
    SELECT Id, ArtikelId, Text, ISNULL(Einheit, 'Stk') AS Einheit, ISNULL(MwStSatz, 20) AS MwStSatz,
        ISNULL(Einkaufspreis, 0) AS Einkaufspreis, ISNULL(Listenpreis, 0) AS Listenpreis, ISNULL(Preis, 0) AS Preis,
        ISNULL(Rabatt, 0) AS Rabatt, Kontierung, EAN, ISNULL(ArtikelArt, 0) AS ArtikelArt
    FROM Artikel WHERE Id = @Id OR EAN = @Id
END
GO

-- Highest receipt number of till @Kassanr: in all (@NummernKreis 'Gesamt'), in the year @NummernZeit ('Jahr',
-- yyyy) or in the month @NummernZeit ('Monat', yyyyMM).
CREATE PROCEDURE KassaSelectMaxNr
    @NummernKreis NVARCHAR(50) = 'Gesamt',
    @NummernZeit INT = 0,
    @Kassanr INT = 1
AS
BEGIN
    SELECT CAST(ISNULL(MAX(Nummer), 0) AS BIGINT) AS Nummer
    FROM Rechnungen
    WHERE kassa = @Kassanr
        AND (@NummernKreis NOT IN ('Jahr', 'Monat')
            OR (@NummernKreis = 'Jahr' AND YEAR(Datum) = @NummernZeit)
            OR (@NummernKreis = 'Monat' AND YEAR(Datum) * 100 + MONTH(Datum) = @NummernZeit))
END
GO

-- Number of payments taken at till @Kassa from day @Von to day @Bis (dd.MM.yyyy) and of its change money bookings
-- (112, Kassa_Anfang or Menü ▸ Wechselgeld) in that time; 0 makes the till open its day.
CREATE PROCEDURE Kassatagesbeginn
    @Kassa INT,
    @Von NVARCHAR(30),
    @Bis NVARCHAR(30)
AS
BEGIN
    SELECT CAST(COUNT(*) AS REAL) + (SELECT COUNT(*) FROM fibu_BUCH WHERE Kassa = @Kassa AND Buchungsart = 112
        AND Bdat >= CONVERT(DATETIME, @Von, 104) AND Bdat < DATEADD(day, 1, CONVERT(DATETIME, @Bis, 104)))
    FROM Bezahlt
    WHERE Kassenidentifikationsnummer = CAST(@Kassa AS NVARCHAR(50))
        AND Datum >= CONVERT(DATETIME, @Von, 104) AND Datum < DATEADD(day, 1, CONVERT(DATETIME, @Bis, 104))
END
GO

-- Cash payment of invoice @RechnungId (RechnungenListe, the till): its one payment row is written anew with the
-- amount and kind, the till of the invoice is kept with it, and the invoice is paid (StatusId 5) on @Datum. The till
-- passes the part paid with the voucher @Gutscheinnr as @geschenkt (Gutscheinwert subtracts it from the voucher)
-- and what the customer gave and got back (@kassiert, @heraus), which a reprint shows again.
CREATE PROCEDURE updateBezahlt
    @Id BIGINT,
    @RechnungId BIGINT,
    @Datum DATETIME,
    @Zahlungsart NVARCHAR(50),
    @Zahlungsbetrag REAL,
    @Rechnungsbetrag REAL,
    @geschenkt REAL = 0,
    @Gutscheinnr NVARCHAR(20) = NULL,
    @kassiert REAL = NULL,
    @heraus REAL = NULL
AS
BEGIN
    DECLARE @kassa NVARCHAR(50)
    SET @kassa = (SELECT CAST(kassa AS NVARCHAR(50)) FROM Rechnungen WHERE Id = @RechnungId)
    IF EXISTS (SELECT Id FROM Bezahlt WHERE RechnungId = @RechnungId)
        UPDATE Bezahlt SET Datum = @Datum, Zahlungsart = @Zahlungsart, Zahlungsbetrag = @Zahlungsbetrag,
            Rechnungsbetrag = @Rechnungsbetrag, Kassenidentifikationsnummer = @kassa, geschenkt = @geschenkt,
            Gutscheinnr = @Gutscheinnr, kassiert = @kassiert, heraus = @heraus
        WHERE RechnungId = @RechnungId
    ELSE
        INSERT INTO Bezahlt (RechnungId, Datum, Zahlungsart, Zahlungsbetrag, Rechnungsbetrag, geschenkt, Kassenidentifikationsnummer,
            Gutscheinnr, kassiert, heraus)
        VALUES (@RechnungId, @Datum, @Zahlungsart, @Zahlungsbetrag, @Rechnungsbetrag, @geschenkt, @kassa, @Gutscheinnr, @kassiert,
            @heraus)
    UPDATE Rechnungen SET StatusId = 5, ZDatum = @Datum, Rechnungsbetrag = @Rechnungsbetrag WHERE Id = @RechnungId
END
GO

-- The day's overview of till @Id on day @Datum (dd.MM.yyyy): each paid receipt with its kind of payment, then
-- the sum of each kind and the total, the till's cash bookings of the day (change money, expenses, private and bank
-- bookings on its cash account 2700) and the cash in the till (cash payments and those bookings). @kassastand,
-- @Bedienerid and @art are passed by the callers.
CREATE PROCEDURE KassaTagesabschlus
    @Id INT,
    @Datum NVARCHAR(30),
    @kassastand REAL = 0,
    @Bedienerid INT = 0,
    @art INT = 0
AS
BEGIN
    DECLARE @von DATETIME
    SET @von = CONVERT(DATETIME, LEFT(@Datum, 10), 104)
    SELECT Text, Betrag FROM (
        SELECT 1 AS Teil, Bezahlt.Id AS Nr, 'Beleg ' + ISNULL(Rechnungen.RNummer, '') + ' ' + ISNULL(Bezahlt.Zahlungsart, '') AS Text,
            Bezahlt.Zahlungsbetrag AS Betrag
        FROM Bezahlt JOIN Rechnungen ON Rechnungen.Id = Bezahlt.RechnungId
        WHERE Rechnungen.kassa = @Id AND Bezahlt.Datum >= @von AND Bezahlt.Datum < DATEADD(day, 1, @von)
        UNION ALL
        SELECT 2, 0, 'Summe ' + ISNULL(Bezahlt.Zahlungsart, ''), SUM(Bezahlt.Zahlungsbetrag)
        FROM Bezahlt JOIN Rechnungen ON Rechnungen.Id = Bezahlt.RechnungId
        WHERE Rechnungen.kassa = @Id AND Bezahlt.Datum >= @von AND Bezahlt.Datum < DATEADD(day, 1, @von)
        GROUP BY Bezahlt.Zahlungsart
        UNION ALL
        SELECT 3, 0, 'Gesamt', ISNULL(SUM(Bezahlt.Zahlungsbetrag), 0)
        FROM Bezahlt JOIN Rechnungen ON Rechnungen.Id = Bezahlt.RechnungId
        WHERE Rechnungen.kassa = @Id AND Bezahlt.Datum >= @von AND Bezahlt.Datum < DATEADD(day, 1, @von)
        UNION ALL
        SELECT 4, b.Id, CASE b.Buchungsart WHEN 112 THEN 'Wechselgeld' WHEN 111 THEN 'Ausgabe ' + ISNULL(b.Text, '')
            WHEN 117 THEN 'Bank' ELSE ISNULL(b.Zahlungsart, '') END, CAST(SUM(d.soll - d.haben) AS REAL)
        FROM fibu_BUCH b JOIN Fibu_Buchungsdetails d ON d.BuchungId = b.Id AND d.Kontonr = 2700
        WHERE b.Kassa = @Id AND b.Bdat >= @von AND b.Bdat < DATEADD(day, 1, @von)
        GROUP BY b.Id, b.Buchungsart, b.Text, b.Zahlungsart
        UNION ALL
        SELECT 5, 0, 'Kassastand', CAST(ISNULL((SELECT SUM(Bezahlt.Zahlungsbetrag) FROM Bezahlt
                JOIN Rechnungen ON Rechnungen.Id = Bezahlt.RechnungId
                WHERE Rechnungen.kassa = @Id AND Bezahlt.Zahlungsart = 'Bar' AND Bezahlt.Datum >= @von
                    AND Bezahlt.Datum < DATEADD(day, 1, @von)), 0)
            + ISNULL((SELECT SUM(d.soll - d.haben) FROM fibu_BUCH b JOIN Fibu_Buchungsdetails d ON d.BuchungId = b.Id
                WHERE d.Kontonr = 2700 AND b.Kassa = @Id AND b.Bdat >= @von AND b.Bdat < DATEADD(day, 1, @von)), 0) AS REAL)
    ) AS Tag
    ORDER BY Teil, Nr, Text
END
GO
