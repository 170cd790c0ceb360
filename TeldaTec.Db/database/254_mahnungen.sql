-- Dunning (MahnungenListe, through DBAccess.MahnungenSelectOverview): the printed invoices not yet paid, with the
-- level of their reminders (MahnDatum1: payment reminder, MahnDatum2-4: 1st to 3rd dunning letter).

-- Every invoice printed or sent (status 2) or in dunning (status 4): its customer, printed number, date, gross
-- total and the level reached (0 none, 1 payment reminder, 2-4 dunning letter 1-3) with the reminders' dates.
CREATE PROCEDURE MahnungenSelectOverview
AS
BEGIN
    SELECT r.Id, r.LastUpdate, r.KundenId, k.Kundennummer, r.RNummer, r.Datum, r.DDatum AS Druckdatum, r.Name1, r.Vorname, r.Ort,
        (SELECT SUM(Summe * (1 + ISNULL(MwStSatz, 0) / 100)) FROM RechnungenDetails WHERE RechnungId = r.Id) AS SummeBrutto,
        CASE WHEN r.MahnDatum4 IS NOT NULL THEN 4 WHEN r.MahnDatum3 IS NOT NULL THEN 3 WHEN r.MahnDatum2 IS NOT NULL THEN 2
            WHEN r.MahnDatum1 IS NOT NULL THEN 1 ELSE 0 END AS Stufe,
        r.MahnDatum1, r.MahnDatum2, r.MahnDatum3, r.MahnDatum4
    FROM Rechnungen r LEFT OUTER JOIN Kunden k ON k.Id = r.KundenId
    WHERE r.StatusId IN (2, 4)
    ORDER BY r.Datum, r.Id
END
GO
