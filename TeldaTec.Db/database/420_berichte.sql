-- The evaluations of the Berichte window (RecordSource "Auswertung (art, anzahl, von, bis)" of the
-- reports MR_, Artikel, Artikel_Grafik and Artikel_GrafikM in Berichte.xml): the invoice positions of
-- @d1..@d2 summed, at most @anzahl rows. @art 0: per customer (kundennummer, name); otherwise per
-- article (artikelnr, Artkelname), 1 and 2 by net amount, 11 and 22 by quantity, the largest first.
CREATE PROCEDURE Auswertung
    @art INT,
    @anzahl INT,
    @d1 DATETIME,
    @d2 DATETIME
AS
BEGIN
    IF @art = 0
        SELECT TOP (@anzahl) k.Kundennummer AS kundennummer, LTRIM(ISNULL(k.Vorname, '') + ' ' + ISNULL(k.Name1, '')) AS name,
            SUM(d.Menge) AS menge, SUM(d.Summe) AS netto,
            ROUND(SUM(d.Summe * (d.MwStSatz / 100 + 1)), 2) AS brutto
        FROM Rechnungen r
            INNER JOIN RechnungenDetails d ON d.RechnungId = r.Id
            LEFT OUTER JOIN Kunden k ON k.Id = r.KundenId
        WHERE r.Datum BETWEEN @d1 AND @d2
        GROUP BY k.Kundennummer, k.Vorname, k.Name1
        ORDER BY SUM(d.Summe) DESC
    ELSE
        SELECT TOP (@anzahl) a.ArtikelId AS artikelnr, ISNULL(a.Text, d.Text) AS Artkelname,
            SUM(d.Menge) AS menge, SUM(d.Summe) AS netto,
            ROUND(SUM(d.Summe * (d.MwStSatz / 100 + 1)), 2) AS brutto
        FROM Rechnungen r
            INNER JOIN RechnungenDetails d ON d.RechnungId = r.Id
            LEFT OUTER JOIN Artikel a ON a.Id = d.ArtikelId
        WHERE r.Datum BETWEEN @d1 AND @d2
        GROUP BY a.ArtikelId, ISNULL(a.Text, d.Text)
        ORDER BY CASE WHEN @art IN (11, 22) THEN SUM(d.Menge) ELSE SUM(d.Summe) END DESC
END
GO
