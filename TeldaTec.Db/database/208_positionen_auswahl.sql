-- Pickers of earlier positions and of articles: PostionsAuswahl (the customer list's document grid, F3 while a text is
-- edited; DBAccess.ArtikelSelectTextByString) and Artikelsuch (DBAccess.ArtikelstSuche).

-- The invoice positions whose text contains @String, newest first, with the invoice's number, date and status and the
-- gross, margin and list price columns of the positions grid (the picker's caller copies them by column name). @t and
-- @h as the picker passes them (0).
CREATE PROCEDURE ArtikelSelectTextByStringP
    @String NVARCHAR(255) = NULL,
    @t INT = 0,
    @h INT = 0
AS
BEGIN
    SELECT d.Id, d.RechnungId, d.ArtikelId, d.Text, ISNULL(d.Menge, 0) AS Menge, ISNULL(d.MwStSatz, 0) AS MwStSatz,
        ISNULL(d.Einkaufspreis, 0) AS Einkaufspreis, ISNULL(d.Listenpreis, 0) AS Listenpreis, ISNULL(d.Rabatt, 0) AS Rabatt,
        ISNULL(d.Preis, 0) AS Preis, ISNULL(d.Summe, 0) AS Summe, d.Einheit,
        CAST(ISNULL(d.Einkaufspreis, 0) * (1 + ISNULL(d.MwStSatz, 0) / 100) AS REAL) AS EKBrutto,
        CAST(ISNULL(d.Listenpreis, 0) * (1 + ISNULL(d.MwStSatz, 0) / 100) AS REAL) AS LPBrutto,
        CAST(ISNULL(d.Preis, 0) * (1 + ISNULL(d.MwStSatz, 0) / 100) AS REAL) AS PreisBrutto,
        CAST(ISNULL(d.Summe, 0) * (1 + ISNULL(d.MwStSatz, 0) / 100) AS REAL) AS SummeBrutto,
        CAST(ISNULL(d.Summe, 0) - ISNULL(d.Menge, 0) * ISNULL(d.Einkaufspreis, 0) AS REAL) AS DB,
        CAST((ISNULL(d.Summe, 0) - ISNULL(d.Menge, 0) * ISNULL(d.Einkaufspreis, 0)) * (1 + ISNULL(d.MwStSatz, 0) / 100) AS REAL) AS DBBrutto,
        CAST(CASE WHEN ISNULL(d.Menge, 0) * ISNULL(d.Einkaufspreis, 0) = 0 THEN 0
            ELSE (d.Summe / (d.Menge * d.Einkaufspreis) - 1) * 100 END AS REAL) AS DBProz,
        Rechnungen.RNummer AS Rnummer, Rechnungen.Datum, Rechnungen.StatusId
    FROM RechnungenDetails d
        INNER JOIN Rechnungen ON Rechnungen.Id = d.RechnungId
    WHERE d.Text LIKE '%' + ISNULL(@String, '') + '%'
    ORDER BY Rechnungen.Datum DESC, d.Position
END
GO

-- The articles whose number, text or EAN contains @String, in Artikelsuch's columns.
CREATE PROCEDURE ArtikelselctstP
    @String NVARCHAR(255) = NULL
AS
BEGIN
    SELECT Id, ArtikelId, Text, MwStSatz, Einheit, Einkaufspreis, Preis, EAN AS ean
    FROM Artikel
    WHERE ArtikelId LIKE '%' + ISNULL(@String, '') + '%' OR Text LIKE '%' + ISNULL(@String, '') + '%'
        OR CAST(EAN AS NVARCHAR(50)) LIKE '%' + ISNULL(@String, '') + '%'
    ORDER BY Text
END
GO
