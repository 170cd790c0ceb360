-- Heat billing's exports (WExport, "WExport" in the band Wärme): the credit notes of a number range as bank transfer
-- lines ("Export Bank u. Fibu").

-- DBAccess.gutschriftExport: the customers' credit notes of the year @Jahr numbered @von to @bis (all when empty),
-- each with its customer's number and bank account (BIC and IBAN, else bank code and account), net, tax and gross
-- amount; row is the credit note's number, datum the day @datum of the transfer as the window gives it.
CREATE PROCEDURE GutschriftExportExport
    @Jahr VARCHAR(10),
    @von VARCHAR(20),
    @bis VARCHAR(20),
    @datum VARCHAR(50)
AS
BEGIN
    SELECT g.GNummer AS row, k.Kundennummer AS kundennr, g.Name1, ISNULL(NULLIF(k.Swift, ''), k.BLZ) AS blz,
        ISNULL(NULLIF(k.IBAN, ''), k.Konto) AS konto, CAST(ROUND(s.Netto, 2) AS DECIMAL(12,2)) AS SummeNetto,
        CAST(ROUND(s.Brutto - s.Netto, 2) AS DECIMAL(12,2)) AS MWST, CAST(ROUND(s.Brutto, 2) AS DECIMAL(12,2)) AS SummeBrutto,
        @datum AS datum
    FROM Gutschrift g
        JOIN Kunden k ON k.Id = g.KundenId
        JOIN (SELECT GutschriftId, SUM(Summe) AS Netto, SUM(Summe * (1 + ISNULL(MwStSatz, 0) / 100)) AS Brutto
            FROM GutschriftDetails GROUP BY GutschriftId) AS s ON s.GutschriftId = g.Id
    WHERE YEAR(g.Datum) = CAST(@Jahr AS INT) AND ISNULL(g.Lieferant, 0) = 0
        AND g.Nummer >= CAST(ISNULL(NULLIF(@von, ''), '0') AS BIGINT)
        AND g.Nummer <= CAST(ISNULL(NULLIF(@bis, ''), '999999999') AS BIGINT)
    ORDER BY g.Nummer
END
GO
