-- The customer's documents of one kind, as the customer list shows them below the customers
-- (GridDetailsKunde.Open; also TabMitglied for a member's offers): the positions, with the document
-- (Idr, which the list opens), its number (Rnummer), date and status, as RechnungSelectByIdkunde does
-- for invoices. Their positions have no combined prices, so SetId is empty.

CREATE PROCEDURE AngebotSelectByIdkunde
    @Kunde BIGINT
AS
BEGIN
    SELECT AngeboteDetails.Id, AngeboteDetails.LastUpdate, AngeboteDetails.Position, AngeboteDetails.ArtikelId, AngeboteDetails.Text, AngeboteDetails.Menge, AngeboteDetails.Einkaufspreis, AngeboteDetails.Preis,
        AngeboteDetails.Rabatt, AngeboteDetails.MwStSatz, AngeboteDetails.Summe, CAST(NULL AS BIGINT) AS SetId, Angebote.Id AS Idr, Angebote.ANummer AS Rnummer, Angebote.Datum, Angebote.StatusId
    FROM AngeboteDetails INNER JOIN Angebote ON Angebote.Id = AngeboteDetails.AngebotId
    WHERE Angebote.KundenId = @Kunde
    ORDER BY Angebote.Datum DESC, AngeboteDetails.Position
END
GO

CREATE PROCEDURE AuftragSelectByIdkunde
    @Kunde BIGINT
AS
BEGIN
    SELECT AuftraegeDetails.Id, AuftraegeDetails.LastUpdate, AuftraegeDetails.Position, AuftraegeDetails.ArtikelId, AuftraegeDetails.Text, AuftraegeDetails.Menge, AuftraegeDetails.Einkaufspreis, AuftraegeDetails.Preis,
        AuftraegeDetails.Rabatt, AuftraegeDetails.MwStSatz, AuftraegeDetails.Summe, CAST(NULL AS BIGINT) AS SetId, Auftraege.Id AS Idr, Auftraege.AuNummer AS Rnummer, Auftraege.Datum, Auftraege.StatusId
    FROM AuftraegeDetails INNER JOIN Auftraege ON Auftraege.Id = AuftraegeDetails.AuftragId
    WHERE Auftraege.KundenId = @Kunde
    ORDER BY Auftraege.Datum DESC, AuftraegeDetails.Position
END
GO

CREATE PROCEDURE LieferscheinSelectByIdkunde
    @Kunde BIGINT
AS
BEGIN
    SELECT LieferscheineDetails.Id, LieferscheineDetails.LastUpdate, LieferscheineDetails.Position, LieferscheineDetails.ArtikelId, LieferscheineDetails.Text, LieferscheineDetails.Menge, LieferscheineDetails.Einkaufspreis, LieferscheineDetails.Preis,
        LieferscheineDetails.Rabatt, LieferscheineDetails.MwStSatz, LieferscheineDetails.Summe, CAST(NULL AS BIGINT) AS SetId, Lieferscheine.Id AS Idr, Lieferscheine.LNummer AS Rnummer, Lieferscheine.Datum, Lieferscheine.StatusId
    FROM LieferscheineDetails INNER JOIN Lieferscheine ON Lieferscheine.Id = LieferscheineDetails.LieferscheinId
    WHERE Lieferscheine.KundenId = @Kunde
    ORDER BY Lieferscheine.Datum DESC, LieferscheineDetails.Position
END
GO
