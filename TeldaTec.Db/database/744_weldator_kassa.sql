-- The cash treatments of the Weldator program taken over by Weldator_Abgleich (tab "Bar Behandlungen", Übernehmen) as
-- registered receipts (RKSV) of the till @kassa the window names (229): each receipt B of the copied receipts (KASSIER,
-- the amounts by VAT rate M1 to M7 and BETRAG) becomes the paid receipt of that Id, dated as in Weldator, after the
-- zero receipts the till owes by then.

-- Which zero receipt till @kassa owes on @datum (KassaMonatJahr asks for today): -1 a monthly one (also the start
-- receipt of a till that has none), -2 the annual one (@datum is in January), 0 none: one is owed when the till's last
-- zero receipt is of an earlier month.
CREATE PROCEDURE KassaMonatJahr1
    @kassa INT,
    @datum DATETIME
AS
BEGIN
    DECLARE @letzter DATETIME
    SELECT @letzter = MAX(b.Datum) FROM Bezahlt b JOIN Rechnungen r ON r.Id = b.RechnungId
    WHERE r.kassa = @kassa AND b.Zahlungsart IN ('Startbeleg', 'Monatsbeleg', 'Jahresbeleg')
    IF @letzter IS NULL
        SELECT CAST(-1 AS BIGINT)
    ELSE IF YEAR(@letzter) * 12 + MONTH(@letzter) < YEAR(@datum) * 12 + MONTH(@datum)
        SELECT CAST(CASE WHEN MONTH(@datum) = 1 THEN -2 ELSE -1 END AS BIGINT)
    ELSE
        SELECT CAST(0 AS BIGINT)
END
GO

-- The zero receipt @art ('Monatsbeleg' or 'Jahresbeleg', or the start receipt 'Startbeleg' while the till has none)
-- of till @kassa by the clerk @sa dated @datum (KassabonerstellenNullerbeleg: today), paid (StatusId 5) with the amount
-- 0; returns its Id.
CREATE PROCEDURE KassabonerstellenNullerbeleg1
    @kassa INT,
    @sa BIGINT,
    @art NVARCHAR(50),
    @datum DATETIME
AS
BEGIN
    DECLARE @neu BIGINT
    DECLARE @nummer BIGINT
    SELECT @nummer = ISNULL(MAX(Nummer), 0) + 1 FROM Rechnungen WHERE kassa = @kassa
    IF NOT EXISTS (SELECT b.Id FROM Bezahlt b JOIN Rechnungen r ON r.Id = b.RechnungId
        WHERE r.kassa = @kassa AND b.Zahlungsart = 'Startbeleg')
        SET @art = 'Startbeleg'
    INSERT INTO Rechnungen (Datum, ZDatum, StatusId, Nummer, RNummer, kassa, SachbearbeiterId, Name1, Rechnungsbetrag,
        geprüft, Firmenkunde, LFirmenkunde, MonatsRechnung, Bank, Bar, Nettore)
    VALUES (@datum, @datum, 5, @nummer, CAST(@nummer AS NVARCHAR(50)), @kassa, @sa, @art, 0, 0, 0, 0, 0, 0, 0, 0)
    SET @neu = CAST(SCOPE_IDENTITY() AS BIGINT)
    INSERT INTO Bezahlt (RechnungId, Datum, Zahlungsart, Zahlungsbetrag, Rechnungsbetrag, geschenkt,
        Kassenidentifikationsnummer)
    VALUES (@neu, @datum, @art, 0, 0, 0, CAST(@kassa AS NVARCHAR(50)))
    SELECT @neu
END
GO

-- The cash receipt @Id of the copied receipts taken over by the vet @sa (@art as the window passes it): the paid
-- receipt of till 229 with that Id, a position for each VAT rate with the amount paid at it, and its cash payment;
-- an invoice of that Id already there only gets the payment. Returns its receipt data as kassa_AuswertungDEB.
CREATE PROCEDURE kassa_AuswertungDEB1
    @art INT,
    @Id BIGINT,
    @sa BIGINT
AS
BEGIN
    DECLARE @datum DATETIME, @betrag REAL, @b20 REAL, @b10 REAL, @b13 REAL, @b0 REAL
    SELECT @datum = MIN(Cast(CONVERT(CHAR(10), DATUM, 104) + ' ' + CAST(TIM AS NVARCHAR(8)) AS DATETIME)),
        @b20 = SUM(ISNULL(M2, 0) + ISNULL(M4, 0)), @b10 = SUM(ISNULL(M1, 0) + ISNULL(M3, 0)),
        @b13 = SUM(ISNULL(M6, 0) + ISNULL(M7, 0)), @b0 = SUM(ISNULL(BETRAG, 0))
    FROM KASSIER WHERE B = @Id
    SET @betrag = @b20 + @b10 + @b13 + @b0
    IF NOT EXISTS (SELECT Id FROM Rechnungen WHERE Id = @Id)
    BEGIN
        SET IDENTITY_INSERT Rechnungen ON
        INSERT INTO Rechnungen (Id, LastUpdate, Datum, ZDatum, StatusId, Nummer, RNummer, kassa, SachbearbeiterId, Name1,
            Rechnungsbetrag, geprüft, Firmenkunde, LFirmenkunde, MonatsRechnung, Bank, Bar, Nettore, ExterneNr)
        SELECT @Id, 0, @datum, @datum, 5, ISNULL(MAX(Nummer), 0) + 1, CAST(ISNULL(MAX(Nummer), 0) + 1 AS NVARCHAR(50)), 229, @sa,
            'Barbehandlung', @betrag, 0, 0, 0, 0, 0, 1, 0, CAST(@Id AS NVARCHAR(50))
        FROM Rechnungen WHERE kassa = 229
        SET IDENTITY_INSERT Rechnungen OFF
        INSERT INTO RechnungenDetails (LastUpdate, RechnungId, Position, Text, Menge, Einkaufspreis, Preis, Rabatt, MwStSatz, Summe, Einheit)
        SELECT 0, @Id, Position, 'Behandlung', 1, 0, Brutto / (1 + Satz / 100), 0, Satz, Brutto / (1 + Satz / 100), 'Stk'
        FROM (SELECT 1 AS Position, CAST(20 AS REAL) AS Satz, @b20 AS Brutto
            UNION ALL SELECT 2, CAST(10 AS REAL), @b10
            UNION ALL SELECT 3, CAST(13 AS REAL), @b13
            UNION ALL SELECT 4, CAST(0 AS REAL), @b0) AS Saetze
        WHERE Brutto <> 0
    END
    IF NOT EXISTS (SELECT Id FROM Bezahlt WHERE RechnungId = @Id)
        INSERT INTO Bezahlt (RechnungId, Datum, Zahlungsart, Zahlungsbetrag, Rechnungsbetrag, geschenkt, Kassenidentifikationsnummer)
        SELECT @Id, ISNULL(@datum, Datum), 'Bar', ISNULL(@betrag, Rechnungsbetrag), ISNULL(@betrag, Rechnungsbetrag), 0, '229'
        FROM Rechnungen WHERE Id = @Id
    EXEC kassa_AuswertungDEB @Id
END
GO
