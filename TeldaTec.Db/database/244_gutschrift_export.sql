-- The bank list of the credit notes (the credit note list's "Export", through DBAccess.GutschriftExport, shown in
-- the export window, which writes it as CSV).

-- The customers' credit notes of the day @datum with the customer's bank account and the gross amount to transfer
-- (for the bank's ELBA).
CREATE PROCEDURE BankeinzugslisteelbagutPrintBy
    @datum DATETIME
AS
BEGIN
    SELECT g.Id, g.GNummer, g.Datum, k.Kundennummer, g.Vorname, g.Name1, k.IBAN, k.Swift AS BIC,
        (SELECT SUM(Summe * (1 + ISNULL(MwStSatz, 0) / 100)) FROM GutschriftDetails WHERE GutschriftId = g.Id) AS SummeBrutto
    FROM Gutschrift g JOIN Kunden k ON k.Id = g.KundenId
    WHERE ISNULL(g.Lieferant, 0) = 0 AND CONVERT(NVARCHAR(8), g.Datum, 112) = CONVERT(NVARCHAR(8), @datum, 112)
    ORDER BY g.Nummer
END
GO
