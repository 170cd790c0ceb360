-- The print rows of a price request and of an order to a supplier (Viewer.OpenPreisanfrage and OpenBestellung from
-- Bestellung's "Drucken"): one row for each position (one without positions), in the column order of the offer's
-- print rows (the viewer copies them by position into RepAngebot.Angebot and reads the salutation text at 15), the
-- supplier in place of the customer (LieferantId); DBAccess adds MWST10, MWST20 and MWST13.

-- The purchase document @Id (Lieferungen) with its supplier, for the two procedures below.
CREATE PROCEDURE LieferungSelectPrint
    @Id BIGINT
AS
BEGIN
    SELECT
        h.Id AS Id,
        h.LieferantenId AS LieferantId,
        l.Kundennummer AS Kundennummer,
        h.Nummer AS Nummer,
        h.LNummer AS anummer,
        h.Datum AS Datum,
        h.StatusId AS StatusId,
        '' AS Anrede,
        '' AS Titel,
        h.Vorname AS Vorname,
        h.Name1 AS Name1,
        l.Name2 AS Name2,
        '' AS Ansprechpartner,
        h.Strasse AS Strasse,
        h.Plz AS Plz,
        h.Vorwort AS Vorwort,
        h.Ort AS Ort,
        '' AS Land,
        h.Nachwort AS Nachwort,
        1 AS Firmenkunde,
        '' AS Liefer,
        NULL AS ExterneNr,
        l.UId AS UId,
        s.Name AS Sachbearbeiter,
        lb.Name AS Lieferbedingung,
        z.Name AS ZB,
        ISNULL(z.Skonto, 0) AS Skonto,
        '' AS Text1,
        l.Telefon1 AS Telefon1,
        l.Email1 AS Email1,
        d.Position AS Position,
        d.ArtikelId AS ArtikelId,
        d.Text AS Text,
        d.Menge AS Menge,
        d.Einheit AS Einheit,
        d.Preis AS Preis,
        d.Rabatt AS Rabatt,
        ISNULL(d.MwStSatz, 0) AS MwStSatz,
        ISNULL(d.Summe, 0) AS Summe,
        ISNULL(d.Summe, 0) * (1 - ISNULL(z.Skonto, 0) / 100) AS Summesk,
        d.Einkaufspreis AS Einkaufspreis,
        h.DDatum AS DDatum
    FROM Lieferungen h
        LEFT OUTER JOIN Lieferanten l ON l.Id = h.LieferantenId
        LEFT OUTER JOIN Sachbearbeiter s ON s.Id = h.SachbearbeiterId
        LEFT OUTER JOIN Lieferbedingungen lb ON lb.Id = h.LieferbedingungId
        LEFT OUTER JOIN Zahlungsbedingungen z ON z.Id = h.ZahlungsbedingungId
        LEFT OUTER JOIN LieferungenDetails d ON d.LieferungId = h.Id
    WHERE h.Id = @Id
    ORDER BY d.Position, d.Id
END
GO

-- TabLieferungen.prSelectPrintById: the price request.
CREATE PROCEDURE PreisanfrageSelectPrintById
    @Id BIGINT
AS
BEGIN
    EXEC LieferungSelectPrint @Id
END
GO

-- TabLieferungen.BESelectPrintById: the order to the supplier.
CREATE PROCEDURE BestellSelectPrintById
    @Id BIGINT
AS
BEGIN
    EXEC LieferungSelectPrint @Id
END
GO
