-- The till's receipts as registered receipts (RKSV): their receipt number, signing data and payments, as the
-- receipt print (BerichteD) and the invoice prints (Viewer) read them.

-- Receipt data of invoice @Id for signing: its number and date, the running receipt number of its till (belegnr:
-- the payments of that till up to this one, or the number stored at its first print), the stored machine-readable
-- code (Aufbereitet, empty before signing), the number of the payment row (DEPid) and the kind of payment; for
-- Reportviewer's invoice print also an invoice not paid yet, with its gross amounts at 20, 10, 13 and 0 % (mwstb20 ...),
-- the payment's till identification (kid) and the till (hh).
CREATE PROCEDURE kassa_AuswertungDEB
    @Id BIGINT
AS
BEGIN
    SELECT r.RNummer AS rnummer, r.Datum,
        ISNULL(b.Belegnr, (SELECT COUNT(*) FROM Bezahlt b2 JOIN Rechnungen r2 ON r2.Id = b2.RechnungId
            WHERE ISNULL(r2.kassa, 0) = ISNULL(r.kassa, 0) AND b2.Id <= b.Id)) AS belegnr,
        ISNULL(b.Aufbereitet, '') AS Aufbereitet, b.Id AS DEPid, ISNULL(b.Zahlungsart, '') AS Zahlungsart,
        (SELECT ISNULL(SUM(Summe * 1.2), 0) FROM RechnungenDetails WHERE RechnungId = r.Id AND MwStSatz = 20) AS mwstb20,
        (SELECT ISNULL(SUM(Summe * 1.1), 0) FROM RechnungenDetails WHERE RechnungId = r.Id AND MwStSatz = 10) AS mwstb10,
        (SELECT ISNULL(SUM(Summe * 1.13), 0) FROM RechnungenDetails WHERE RechnungId = r.Id AND MwStSatz = 13) AS mwstb13,
        (SELECT ISNULL(SUM(Summe), 0) FROM RechnungenDetails WHERE RechnungId = r.Id AND ISNULL(MwStSatz, 0) = 0) AS mwstb00,
        ISNULL(b.Kassenidentifikationsnummer, '') AS kid, r.kassa AS hh
    FROM Rechnungen r LEFT OUTER JOIN Bezahlt b ON b.RechnungId = r.Id
    WHERE r.Id = @Id
END
GO

-- The payments of invoice @Id: as the invoice's payment tab lists them (the Bezahlt columns) and as the till's
-- prints sum them: amount given (kassiert, the amount paid where the till kept none), change (heraus), voucher
-- (gutschein), invoice amount and the till that took it.
CREATE PROCEDURE Bezahl
    @Id BIGINT
AS
BEGIN
    SELECT Id, Datum, Zahlungsart, Zahlungsbetrag, geschenkt, ISNULL(kassiert, ISNULL(Zahlungsbetrag, 0)) AS kassiert,
        ISNULL(heraus, 0) AS heraus, ISNULL(geschenkt, 0) AS gutschein, ISNULL(Rechnungsbetrag, 0) AS Rechnungsbetrag,
        Kassenidentifikationsnummer
    FROM Bezahlt WHERE RechnungId = @Id ORDER BY Id
END
GO

-- The customer of the customer card @id scanned at the till (its customer number): Id, name, the password the till
-- asks for (Telefon1, with the setting chkfaktor) and the keypad code (fax2).
CREATE PROCEDURE Kundenrf
    @id NVARCHAR(50)
AS
BEGIN
    SELECT Id, Name1 AS name, ISNULL(Telefon1, '') AS Telefon1, ISNULL(Fax2, '') AS fax2
    FROM Kunden WHERE Kundennummer = @id
END
GO
