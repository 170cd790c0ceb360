-- The invoice's print rows for the C1 layouts that take an invoice by its RecordSource or the rows it gives: one row
-- for each position of invoice @Id with the invoice's address, number, date, texts and terms, the kind of its terms
-- (zbart: Zahlungsbedingungen.artid) and each position's tax and gross amount for the layouts' totals. The callers'
-- flags (invoices 1, credit notes 0, ..., the layout's kind) choose nothing else for one invoice.

-- FlexViewer's reminder mail (layout Bericht_Rechnung of Verkauf_Report.flxr, the reminded invoice attached):
-- "RechnungensammelSelectPrintByIde id, 1,0,0,2".
CREATE PROCEDURE RechnungensammelSelectPrintByIde
    @Id BIGINT,
    @Rechnungen INT = 1,
    @Gutschriften INT = 0,
    @Rueck INT = 0,
    @Art INT = 0
AS
BEGIN
    SELECT r.Id, r.RNummer, r.Datum, k.Kundennummer, r.Anrede, r.Titel, r.Vorname, r.Name1, r.Name2, r.Strasse,
        r.Plz, r.Ort, r.Vorwort, r.Nachwort, z.Name AS ZB, z.artid AS zbart, d.Position, d.Menge, d.Einheit, d.Text,
        d.Preis, ISNULL(d.MwStSatz, 0) AS MwStSatz, ISNULL(d.Summe, 0) AS Summe,
        ISNULL(d.Summe, 0) * ISNULL(d.MwStSatz, 0) / 100 AS MwSt,
        ISNULL(d.Summe, 0) * (1 + ISNULL(d.MwStSatz, 0) / 100) AS Brutto
    FROM Rechnungen r
        LEFT OUTER JOIN Kunden k ON k.Id = r.KundenId
        LEFT OUTER JOIN Zahlungsbedingungen z ON z.Id = r.ZahlungsbedingungId
        LEFT OUTER JOIN RechnungenDetails d ON d.RechnungId = r.Id
    WHERE r.Id = @Id
    ORDER BY d.Position, d.Id
END
GO

-- Reportviewer's invoice print (the invoice list's "Drucken" with the setting Rechnungaaa, layout Rechnung3 of
-- Fibu_Report.xml), its RecordSource "RechnungensammelSelectPrintByIder (id, 1,0,0,0)".
CREATE PROCEDURE RechnungensammelSelectPrintByIder
    @Id BIGINT,
    @Rechnungen INT = 1,
    @Gutschriften INT = 0,
    @Rueck INT = 0,
    @Art INT = 0
AS
BEGIN
    EXEC RechnungensammelSelectPrintByIde @Id, @Rechnungen, @Gutschriften, @Rueck, @Art
END
GO
