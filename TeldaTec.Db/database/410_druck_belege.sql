-- The print rows of an offer, an order and a delivery note (Viewer.OpenAngebot, OpenAuftrag,
-- OpenLieferschein): one row for each position (one without positions), header and address on every
-- row, in the column order of the typed tables RepAngebot.Angebot, RepAuftraege.Auftraege and
-- RepLieferschein.Lieferschein (the viewers copy by position and read the salutation text at 15);
-- DBAccess adds MWST10, MWST20 and MWST13.

-- The rows of document @Id of the table @Beleg (Angebote, Auftraege or Lieferscheine), for the three
-- procedures below.
CREATE PROCEDURE BelegSelectPrintById
    @Id BIGINT,
    @Beleg NVARCHAR(50)
AS
BEGIN
    DECLARE @Details NVARCHAR(50), @Fk NVARCHAR(50), @Nummer NVARCHAR(50), @Nummername NVARCHAR(50), @stmt NVARCHAR(MAX)
    SELECT @Details = @Beleg + 'Details', @Fk = 'AngebotId', @Nummer = 'ANummer', @Nummername = 'anummer'
    IF @Beleg = 'Auftraege' SELECT @Fk = 'AuftragId', @Nummer = 'AuNummer', @Nummername = 'auNummer'
    IF @Beleg = 'Lieferscheine' SELECT @Fk = 'LieferscheinId', @Nummer = 'LNummer', @Nummername = 'lNummer1'
    SET @stmt = 'SELECT
        h.Id AS Id,
        h.KundenId AS KundenId,
        k.Kundennummer AS Kundennummer,
        h.Nummer AS Nummer,
        h.' + @Nummer + ' AS ' + @Nummername + ',
        h.Datum AS Datum,
        h.StatusId AS StatusId,
        h.Anrede AS Anrede,
        h.Titel AS Titel,
        h.Vorname AS Vorname,
        h.Name1 AS Name1,
        h.Name2 AS Name2,
        LTRIM(ISNULL(a.Vorname, '''') + '' '' + ISNULL(a.Name, '''')) AS Ansprechpartner,
        h.Strasse AS Strasse,
        h.Plz AS Plz,
        h.Vorwort AS Vorwort,
        h.Ort AS Ort,
        k.Land AS Land,
        h.Nachwort AS Nachwort,
        ISNULL(h.Firmenkunde, 0) AS Firmenkunde,
        '''' AS Liefer,
        h.ExterneNr AS ExterneNr,
        k.UId AS UId,
        s.Name AS Sachbearbeiter,
        l.Name AS Lieferbedingung,
        z.Name AS ZB,
        ISNULL(z.Skonto, 0) AS Skonto,
        '''' AS Text1,
        k.Telefon1 AS Telefon1,
        k.Email1 AS Email1,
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
    FROM ' + @Beleg + ' h
        LEFT OUTER JOIN Kunden k ON k.Id = h.KundenId
        LEFT OUTER JOIN Ansprechpartner a ON a.Id = h.AnsprechpartnerId
        LEFT OUTER JOIN Sachbearbeiter s ON s.Id = h.SachbearbeiterId
        LEFT OUTER JOIN Lieferbedingungen l ON l.Id = h.LieferbedingungId
        LEFT OUTER JOIN Zahlungsbedingungen z ON z.Id = h.ZahlungsbedingungId
        LEFT OUTER JOIN ' + @Details + ' d ON d.' + @Fk + ' = h.Id
        LEFT OUTER JOIN Artikel ar ON ar.Id = d.ArtikelId
    WHERE h.Id = @Id
    ORDER BY d.Position, d.Id'
    EXEC sp_executesql @stmt, N'@Id BIGINT', @Id
END
GO

-- DBAccess.AngeboteSelectPrintById: the offer.
CREATE PROCEDURE AngeboteSelectPrintById
    @Id BIGINT
AS
BEGIN
    EXEC BelegSelectPrintById @Id, 'Angebote'
END
GO

-- DBAccess.AuftraegeSelectPrintById: the order.
CREATE PROCEDURE AuftraegeSelectPrintById
    @Id BIGINT
AS
BEGIN
    EXEC BelegSelectPrintById @Id, 'Auftraege'
END
GO

-- DBAccess.LieferscheinSelectPrintById: the delivery note.
CREATE PROCEDURE LieferscheinSelectPrintById
    @Id BIGINT
AS
BEGIN
    EXEC BelegSelectPrintById @Id, 'Lieferscheine'
END
GO

-- The contact person of a document (DBAccess.AnsprechpartnerSelectByIdA, the viewers' mail
-- recipient): @Art is the document kind (RvsTyp: 1 offer, 2 order, 3 delivery note, 4 invoice,
-- 5 credit note), @Id the document; the address is the customer's.
CREATE PROCEDURE AnsprechpartnerSelectByIdA
    @Id BIGINT,
    @Art SMALLINT
AS
BEGIN
    SELECT a.Id, a.KundenId, a.Anrede, a.Titel, a.Vorname, a.Name AS Name1, k.Strasse, k.Plz, k.Ort,
        a.Telefon1, a.Telefon2, k.Telefon3, a.Email AS Email1, k.Email2
    FROM Ansprechpartner a
        LEFT OUTER JOIN Kunden k ON k.Id = a.KundenId
    WHERE a.Id = CASE @Art
        WHEN 1 THEN (SELECT AnsprechpartnerId FROM Angebote WHERE Id = @Id)
        WHEN 2 THEN (SELECT AnsprechpartnerId FROM Auftraege WHERE Id = @Id)
        WHEN 3 THEN (SELECT AnsprechpartnerId FROM Lieferscheine WHERE Id = @Id)
        WHEN 4 THEN (SELECT AnsprechpartnerId FROM Rechnungen WHERE Id = @Id)
        WHEN 5 THEN (SELECT AnsprechpartnerId FROM Gutschrift WHERE Id = @Id) END
END
GO

-- How the customer of a document wants it sent (DBAccess.Printrecht, the viewer's button to
-- highlight): the customer's Versand choice of the kind @art (RvsTyp as above) as INT; no row for
-- other kinds.
CREATE PROCEDURE Printrecht
    @Id BIGINT,
    @art INT
AS
BEGIN
    SELECT CAST(CASE @art WHEN 1 THEN k.ad WHEN 2 THEN k.aud WHEN 3 THEN k.lid WHEN 4 THEN k.red ELSE k.gud END AS INT)
    FROM Kunden k
    WHERE @art BETWEEN 1 AND 5 AND k.Id = CASE @art
        WHEN 1 THEN (SELECT KundenId FROM Angebote WHERE Id = @Id)
        WHEN 2 THEN (SELECT KundenId FROM Auftraege WHERE Id = @Id)
        WHEN 3 THEN (SELECT KundenId FROM Lieferscheine WHERE Id = @Id)
        WHEN 4 THEN (SELECT KundenId FROM Rechnungen WHERE Id = @Id)
        WHEN 5 THEN (SELECT KundenId FROM Gutschrift WHERE Id = @Id) END
END
GO
