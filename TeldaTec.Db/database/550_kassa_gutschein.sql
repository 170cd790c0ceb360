-- Vouchers of the till: a voucher article (ArtikelArt 8) is sold under the voucher's code, which the till keeps as
-- the position's Kontierung (Kassa_system.textBox26); a voucher given in payment (txtgutschein) is kept with the
-- payment (Bezahlt.geschenkt, Gutscheinnr; updateBezahlt).

-- Voucher @Gutscheinnr: summe, what is left on it (the gross amount of the paid receipts' voucher positions sold
-- under the code, less what was paid with it), and the name and date of the receipt that sold it. No row for a code
-- never sold.
CREATE PROCEDURE Gutscheinwert
    @Gutscheinnr NVARCHAR(20)
AS
BEGIN
    SELECT CAST(SUM(d.Summe * (1 + ISNULL(d.MwStSatz, 0) / 100))
            - ISNULL((SELECT SUM(b.geschenkt) FROM Bezahlt b WHERE b.Gutscheinnr = @Gutscheinnr), 0) AS REAL) AS summe,
        MIN(r.Name1) AS name, MIN(r.Datum) AS datum
    FROM RechnungenDetails d
        JOIN Rechnungen r ON r.Id = d.RechnungId
        JOIN Artikel a ON a.Id = d.ArtikelId
    WHERE d.Kontierung = @Gutscheinnr AND a.ArtikelArt = 8 AND r.StatusId = 5
    HAVING COUNT(d.Id) > 0
END
GO
