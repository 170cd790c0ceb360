-- The production order window (Fertigungsauftrag): the order with its customer's number and its positions
-- (FertigungDetailsSelectByAngebotId, @LieferscheinId is the production order's Id); production orders are made
-- from a customer's order (AuftraegeUmwandelnF/DetailsF).
CREATE PROCEDURE FertigungSelectById
    @Id BIGINT
AS
BEGIN
    SELECT Fertigungsauftrag.Id, Fertigungsauftrag.LastUpdate, Fertigungsauftrag.FNummer, Fertigungsauftrag.Datum,
        Fertigungsauftrag.StatusId, Fertigungsauftrag.AuftragId, Fertigungsauftrag.KundenId, Kunden.Kundennummer,
        Fertigungsauftrag.Name1, Fertigungsauftrag.Vorname, Fertigungsauftrag.Ort, Fertigungsauftrag.SachbearbeiterId
    FROM Fertigungsauftrag LEFT OUTER JOIN Kunden ON Kunden.Id = Fertigungsauftrag.KundenId
    WHERE Fertigungsauftrag.Id = @Id
END
GO

CREATE PROCEDURE FertigungDetailsSelectByAngebotId
    @LieferscheinId BIGINT
AS
BEGIN
    SELECT FertigungsauftragDetails.Id, FertigungsauftragDetails.LastUpdate, FertigungsauftragDetails.FertigungsauftragId,
        FertigungsauftragDetails.ArtikelId, Artikel.ArtikelId AS artikelnr, FertigungsauftragDetails.Text,
        FertigungsauftragDetails.Menge, ISNULL(Artikel.Einheit, 'Stk') AS Einheit, CAST(0 AS REAL) AS Einkaufspreis,
        CAST(0 AS REAL) AS Listenpreis, CAST(0 AS REAL) AS Rabatt, ISNULL(FertigungsauftragDetails.Preis, 0) AS Preis,
        ISNULL(FertigungsauftragDetails.MwStSatz, 20) AS MwStSatz, ISNULL(FertigungsauftragDetails.Summe, 0) AS Summe
    FROM FertigungsauftragDetails LEFT OUTER JOIN Artikel ON Artikel.Id = FertigungsauftragDetails.ArtikelId
    WHERE FertigungsauftragDetails.FertigungsauftragId = @LieferscheinId
    ORDER BY FertigungsauftragDetails.Id
END
GO
