-- The print rows of a payment reminder or dunning letter (Viewer.OpenMahnungr/OpenMahnung, FlexViewer.OpenMahnungr
-- from the invoice list's "Mahnwesen" menu), levels 1 (Zahlungserinnerung) to 4 (3. Mahnung): one row for each open
-- invoice, in the column order of the typed table RepMahnung.Mahnung (copied by position); DBAccess adds the fee
-- (nach) and the total as rows of their own. The dates of an invoice's reminders for that menu come from MahnungAnzeige.

-- The open invoices of the customer @KundenId (status above 3), or the invoice @Id, at level @Stufe.
CREATE PROCEDURE MahnungSelectPrint
    @Id BIGINT,
    @KundenId BIGINT,
    @Stufe NVARCHAR(1)
AS
BEGIN
    SELECT
        r.Id AS Id,
        r.KundenId AS KundenId,
        k.Kundennummer AS Kundennummer,
        r.RNummer AS rNummer,
        r.Datum AS Datum,
        r.ZDatum AS ZDatum,
        @Stufe AS Stufe,
        r.Anrede AS Anrede,
        r.Titel AS Titel,
        r.Vorname AS Vorname,
        r.Name1 AS Name1,
        r.Name2 AS Name2,
        LTRIM(ISNULL(a.Vorname, '') + ' ' + ISNULL(a.Name, '')) AS Ansprechpartner,
        r.Strasse AS Strasse,
        r.Plz AS Plz,
        r.Ort AS Ort,
        k.Land AS Land,
        ISNULL(r.Firmenkunde, 0) AS Firmenkunde,
        CASE @Stufe WHEN '1' THEN 'Zahlungserinnerung' ELSE CAST(CAST(@Stufe AS INT) - 1 AS NVARCHAR(2)) + '. Mahnung' END AS Mahnstufe,
        'Rechnung ' + ISNULL(r.RNummer, '') AS SBVN,
        ISNULL(r.Rechnungsbetrag, ISNULL((SELECT SUM(Summe * (1 + ISNULL(MwStSatz, 0) / 100)) FROM RechnungenDetails WHERE RechnungenDetails.RechnungId = r.Id), 0)) AS Summe,
        ISNULL((SELECT SUM(Zahlungsbetrag) FROM Bezahlt WHERE Bezahlt.RechnungId = r.Id), 0) AS Zahlung,
        CAST(0 AS REAL) AS nach,
        '' AS Liefer,
        CAST(NULL AS NVARCHAR(255)) AS Art
    FROM Rechnungen r
        LEFT OUTER JOIN Kunden k ON k.Id = r.KundenId
        LEFT OUTER JOIN Ansprechpartner a ON a.Id = r.AnsprechpartnerId
    WHERE r.Id = @Id OR (r.KundenId = @KundenId AND r.StatusId > 3)
    ORDER BY r.Datum, r.Id
END
GO

-- TabMahnung.SelectPrintByrId with level 1: the invoice @Id.
CREATE PROCEDURE MahnungenSelectPrintByrId1
    @Id BIGINT
AS
BEGIN
    EXEC MahnungSelectPrint @Id, NULL, '1'
END
GO

-- TabMahnung.SelectPrintById with level 1: the open invoices of the customer @KundenId.
CREATE PROCEDURE MahnungenSelectPrintById1
    @KundenId BIGINT
AS
BEGIN
    EXEC MahnungSelectPrint NULL, @KundenId, '1'
END
GO

-- TabMahnung.SelectPrintByrId with level 2: the invoice @Id.
CREATE PROCEDURE MahnungenSelectPrintByrId2
    @Id BIGINT
AS
BEGIN
    EXEC MahnungSelectPrint @Id, NULL, '2'
END
GO

-- TabMahnung.SelectPrintById with level 2: the open invoices of the customer @KundenId.
CREATE PROCEDURE MahnungenSelectPrintById2
    @KundenId BIGINT
AS
BEGIN
    EXEC MahnungSelectPrint NULL, @KundenId, '2'
END
GO

-- TabMahnung.SelectPrintByrId with level 3: the invoice @Id.
CREATE PROCEDURE MahnungenSelectPrintByrId3
    @Id BIGINT
AS
BEGIN
    EXEC MahnungSelectPrint @Id, NULL, '3'
END
GO

-- TabMahnung.SelectPrintById with level 3: the open invoices of the customer @KundenId.
CREATE PROCEDURE MahnungenSelectPrintById3
    @KundenId BIGINT
AS
BEGIN
    EXEC MahnungSelectPrint NULL, @KundenId, '3'
END
GO

-- TabMahnung.SelectPrintByrId with level 4: the invoice @Id.
CREATE PROCEDURE MahnungenSelectPrintByrId4
    @Id BIGINT
AS
BEGIN
    EXEC MahnungSelectPrint @Id, NULL, '4'
END
GO

-- TabMahnung.SelectPrintById with level 4: the open invoices of the customer @KundenId.
CREATE PROCEDURE MahnungenSelectPrintById4
    @KundenId BIGINT
AS
BEGIN
    EXEC MahnungSelectPrint NULL, @KundenId, '4'
END
GO

-- DBAccess.Mahnung (the invoice list's "Mahnwesen" menu): the dates of the invoice's reminders, m1 to m4.
CREATE PROCEDURE MahnungAnzeige
    @Id BIGINT
AS
BEGIN
    SELECT MahnDatum1 AS m1, MahnDatum2 AS m2, MahnDatum3 AS m3, MahnDatum4 AS m4 FROM Rechnungen WHERE Id = @Id
END
GO
