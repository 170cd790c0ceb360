-- Purchase documents (Einkaufliste: price requests, orders, deliveries; Nummer is the document number
-- LNummer, the name that of the document's address) and incoming invoices
-- (Rechnungseingangsliste), each with the supplier's name (an incoming invoice keeps its own copy);
-- @SQL/@sql is the caller's WHERE fragment.

CREATE PROCEDURE LieferungenSelectOverview
    @SQL NVARCHAR(MAX) = NULL
AS
BEGIN
    DECLARE @stmt NVARCHAR(MAX)
    SET @stmt = 'SELECT Lieferungen.Id, Lieferungen.LastUpdate, Lieferungen.LNummer AS Nummer, Lieferungen.Datum, Lieferungen.Art,
        Lieferungen.LieferantenId, Lieferanten.Kundennummer, ISNULL(Lieferungen.Name1, Lieferanten.Name1) AS Name1,
        ISNULL(Lieferungen.Ort, Lieferanten.Ort) AS Ort, Lieferungen.StatusId,
        Lieferungen.DDatum, Lieferungen.SummeNetto, Lieferungen.SummeBrutto
    FROM Lieferungen LEFT OUTER JOIN Lieferanten ON Lieferanten.Id = Lieferungen.LieferantenId ' + ISNULL(@SQL, '')
    EXEC(@stmt)
END
GO

CREATE PROCEDURE RechnungseingangslisteOverview
    @sql NVARCHAR(MAX) = NULL
AS
BEGIN
    DECLARE @stmt NVARCHAR(MAX)
    SET @stmt = 'SELECT Rechnungseingang.Id, Rechnungseingang.LastUpdate, Rechnungseingang.Nummer, Rechnungseingang.Rechnungsdatum,
        Rechnungseingang.Zahldatum, Rechnungseingang.LieferantId, Rechnungseingang.Name1, Rechnungseingang.Betrag,
        Rechnungseingang.Skontodatum, Rechnungseingang.Skontobetrag, Rechnungseingang.Bemerkung
    FROM Rechnungseingang ' + ISNULL(@sql, '')
    EXEC(@stmt)
END
GO
