-- The print rows of a production order (Viewer.OpenFertigung from Fertigungsauftrag's "Drucken", with
-- the embedded RepProduktion.rdlc): one row for each position, in the column order of the invoice's
-- print rows (the viewer copies them by position into RepRechnungen.Rechnungen), the order's number
-- as AuNummer1; what an order does not have is NULL.

-- DBAccess.FertigungSelectPrintById: the production order.
CREATE PROCEDURE FertigungSelectPrintById
    @Id BIGINT
AS
BEGIN
    SELECT
        f.Id AS Id,
        f.KundenId AS KundenId,
        k.Kundennummer AS Kundennummer,
        f.Nummer AS Nummer,
        f.FNummer AS AuNummer1,
        f.Datum AS Datum,
        f.StatusId AS StatusId,
        k.Anrede AS Anrede,
        k.Titel AS Titel,
        f.Vorname AS Vorname,
        f.Name1 AS Name1,
        k.Name2 AS Name2,
        '' AS Ansprechpartner,
        k.Strasse AS Strasse,
        k.Plz AS Plz,
        f.Ort AS Ort,
        '' AS Vorwort,
        NULL AS Nachwort,
        k.Land AS Land,
        ISNULL(k.Firmenkunde, 0) AS Firmenkunde,
        '' AS Liefer,
        NULL AS ExterneNr,
        k.UId AS UId,
        s.Name AS Sachbearbeiter,
        NULL AS Lieferbedingung,
        NULL AS ZB,
        0 AS Skonto,
        '' AS Text1,
        k.Telefon1 AS Telefon1,
        k.Email1 AS Email1,
        NULL AS Zahlungsart,
        NULL AS Bezahlt,
        NULL AS Position,
        d.ArtikelId AS ArtikelId,
        d.Text AS Text,
        d.Menge AS Menge,
        ISNULL(ar.Einheit, 'Stk') AS Einheit,
        d.Preis AS Preis,
        NULL AS Rabatt,
        ISNULL(d.MwStSatz, 0) AS MwStSatz,
        ISNULL(d.Summe, 0) AS Summe,
        ISNULL(d.Summe, 0) AS Summesk,
        NULL AS Einkaufspreis,
        NULL AS LFirmenkunde,
        NULL AS LAnrede,
        NULL AS LTitel,
        NULL AS LVorname,
        NULL AS LName1,
        NULL AS LName2,
        NULL AS LStrasse,
        NULL AS LPlz,
        NULL AS LOrt,
        NULL AS Bank,
        NULL AS Bar,
        NULL AS Termindatum,
        NULL AS DDatum,
        NULL AS ZDatum,
        NULL AS MonatsRechnung,
        NULL AS Provision,
        NULL AS kassa,
        NULL AS MahnDatum1,
        NULL AS MahnDatum2,
        NULL AS MahnDatum3,
        NULL AS MahnDatum4,
        NULL AS Rechnungsbetragsk
    FROM Fertigungsauftrag f
        LEFT OUTER JOIN Kunden k ON k.Id = f.KundenId
        LEFT OUTER JOIN Sachbearbeiter s ON s.Id = f.SachbearbeiterId
        LEFT OUTER JOIN FertigungsauftragDetails d ON d.FertigungsauftragId = f.Id
        LEFT OUTER JOIN Artikel ar ON ar.Id = d.ArtikelId
    WHERE f.Id = @Id
    ORDER BY d.Id
END
GO
