-- The print rows of an invoice and a credit note: one row for each position (one without
-- positions), the document's header and address on every row. The viewers copy each row by position
-- into the typed tables of Reports/RepDataSets.cs (RepRechnungen.Rechnungen, RepGutschrift.Gutschrift),
-- after DBAccess has added MWST10, MWST20, Rechnungsbetrag, MWST13 and Art; they read the salutation
-- text at 16 (invoice) and 40 (credit note), the due date at 56, the total at 67 and 61, and the
-- invoice's payment kind at 30.

-- DBAccess.RechnungenSelectPrintById: the invoice for Viewer.OpenRechnungen and the mails of monthly invoices.
CREATE PROCEDURE RechnungenSelectPrintById
    @Id BIGINT
AS
BEGIN
    SELECT
        r.Id AS Id,
        r.KundenId AS KundenId,
        k.Kundennummer AS Kundennummer,
        r.Nummer AS Nummer,
        r.RNummer AS rNummer,
        r.Datum AS Datum,
        r.StatusId AS StatusId,
        r.Anrede AS Anrede,
        r.Titel AS Titel,
        r.Vorname AS Vorname,
        r.Name1 AS Name1,
        r.Name2 AS Name2,
        LTRIM(ISNULL(a.Vorname, '') + ' ' + ISNULL(a.Name, '')) AS Ansprechpartner,
        r.Strasse AS Strasse,
        r.Plz AS Plz,
        r.Ort AS Ort,
        r.Vorwort AS Vorwort,
        r.Nachwort AS Nachwort,
        k.Land AS Land,
        ISNULL(r.Firmenkunde, 0) AS Firmenkunde,
        CASE WHEN ISNULL(r.LName1, '') = '' THEN '' ELSE LTRIM(ISNULL(r.LVorname, '') + ' ' + r.LName1) + CHAR(13) + CHAR(10) + ISNULL(r.LStrasse, '') + CHAR(13) + CHAR(10) + ISNULL(r.LPlz, '') + ' ' + ISNULL(r.LOrt, '') END AS Liefer,
        r.ExterneNr AS ExterneNr,
        k.UId AS UId,
        s.Name AS Sachbearbeiter,
        l.Name AS Lieferbedingung,
        z.Name AS ZB,
        ISNULL(z.Skonto, 0) AS Skonto,
        '' AS Text1,
        k.Telefon1 AS Telefon1,
        k.Email1 AS Email1,
        (SELECT TOP 1 Zahlungsart FROM Bezahlt WHERE Bezahlt.RechnungId = r.Id ORDER BY Bezahlt.Id) AS Zahlungsart,
        (SELECT SUM(Zahlungsbetrag) FROM Bezahlt WHERE Bezahlt.RechnungId = r.Id) AS Bezahlt,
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
        r.LFirmenkunde AS LFirmenkunde,
        r.LAnrede AS LAnrede,
        r.LTitel AS LTitel,
        r.LVorname AS LVorname,
        r.LName1 AS LName1,
        r.LName2 AS LName2,
        r.LStrasse AS LStrasse,
        r.LPlz AS LPlz,
        r.LOrt AS LOrt,
        r.Bank AS Bank,
        r.Bar AS Bar,
        r.Termindatum AS Termindatum,
        r.DDatum AS DDatum,
        r.ZDatum AS ZDatum,
        r.MonatsRechnung AS MonatsRechnung,
        r.Provision AS Provision,
        r.kassa AS kassa,
        r.MahnDatum1 AS MahnDatum1,
        r.MahnDatum2 AS MahnDatum2,
        r.MahnDatum3 AS MahnDatum3,
        r.MahnDatum4 AS MahnDatum4,
        r.Rechnungsbetragsk AS Rechnungsbetragsk
    FROM Rechnungen r
        LEFT OUTER JOIN Kunden k ON k.Id = r.KundenId
        LEFT OUTER JOIN Ansprechpartner a ON a.Id = r.AnsprechpartnerId
        LEFT OUTER JOIN Sachbearbeiter s ON s.Id = r.SachbearbeiterId
        LEFT OUTER JOIN Lieferbedingungen l ON l.Id = r.LieferbedingungId
        LEFT OUTER JOIN Zahlungsbedingungen z ON z.Id = r.ZahlungsbedingungId
        LEFT OUTER JOIN RechnungenDetails d ON d.RechnungId = r.Id
    WHERE r.Id = @Id
    ORDER BY d.Position, d.Id
END
GO

-- DBAccess.GutschriftSelectPrintById: the credit note for Viewer.OpenGutschrift; Rechnung is the number of its invoice.
CREATE PROCEDURE GutschriftSelectPrintById
    @Id BIGINT
AS
BEGIN
    SELECT
        g.Id AS Id,
        g.KundenId AS KundenId,
        k.Kundennummer AS Kundennummer,
        g.Nummer AS Nummer,
        g.GNummer AS rNummer,
        g.Datum AS Datum,
        g.StatusId AS StatusId,
        g.Anrede AS Anrede,
        g.Titel AS Titel,
        g.Vorname AS Vorname,
        g.Name1 AS Name1,
        g.Name2 AS Name2,
        LTRIM(ISNULL(a.Vorname, '') + ' ' + ISNULL(a.Name, '')) AS Ansprechpartner,
        g.Strasse AS Strasse,
        g.Plz AS Plz,
        g.Ort AS Ort,
        g.Nachwort AS Nachwort,
        k.Land AS Land,
        ISNULL(g.Firmenkunde, 0) AS Firmenkunde,
        '' AS Liefer,
        g.ExterneNr AS ExterneNr,
        k.UId AS UId,
        s.Name AS Sachbearbeiter,
        l.Name AS Lieferbedingung,
        z.Name AS ZB,
        ISNULL(z.Skonto, 0) AS Skonto,
        '' AS Text1,
        k.Telefon1 AS Telefon1,
        k.Email1 AS Email1,
        g.RechnungId AS RechnungId,
        CAST(NULL AS REAL) AS Bezahlt,
        d.Position AS Position,
        d.ArtikelId AS ArtikelId,
        d.Text AS Text,
        d.Menge AS Menge,
        ar.Einheit AS Einheit,
        d.Preis AS Preis,
        d.Rabatt AS Rabatt,
        ISNULL(d.MwStSatz, 0) AS MwStSatz,
        ISNULL(d.Summe, 0) AS Summe,
        g.Vorwort AS Vorwort,
        ISNULL(d.Summe, 0) * (1 - ISNULL(z.Skonto, 0) / 100) AS Summesk,
        d.Einkaufspreis AS Einkaufspreis,
        re.RNummer AS Rechnung,
        g.Bank AS Bank,
        g.Bar AS Bar,
        g.Druckart AS Druckart,
        g.DDatum AS DDatum,
        g.Provision AS Provision,
        k.Telefon2 AS Telefon2,
        k.Email2 AS Email2,
        k.IBAN AS IBAN,
        k.Swift AS Swift,
        k.Konto AS Konto,
        k.BLZ AS BLZ,
        g.UpdateDate AS UpdateDate,
        g.ZDatum AS ZDatum,
        g.LieferId AS LieferId,
        g.CreateDate AS CreateDate
    FROM Gutschrift g
        LEFT OUTER JOIN Kunden k ON k.Id = g.KundenId
        LEFT OUTER JOIN Ansprechpartner a ON a.Id = g.AnsprechpartnerId
        LEFT OUTER JOIN Sachbearbeiter s ON s.Id = g.SachbearbeiterId
        LEFT OUTER JOIN Lieferbedingungen l ON l.Id = g.LieferbedingungId
        LEFT OUTER JOIN Zahlungsbedingungen z ON z.Id = g.ZahlungsbedingungId
        LEFT OUTER JOIN Rechnungen re ON re.Id = g.RechnungId
        LEFT OUTER JOIN GutschriftDetails d ON d.GutschriftId = g.Id
        LEFT OUTER JOIN Artikel ar ON ar.Id = d.ArtikelId
    WHERE g.Id = @Id
    ORDER BY d.Position, d.Id
END
GO
