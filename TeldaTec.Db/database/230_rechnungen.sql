-- Invoices (TabRechnungen, through DBAccess): the invoice list (RechnungenListe), the management overview
-- (ChefRechnungenListe) and the invoice window (Rechnungen).

-- Invoice list; @SQL is the WHERE fragment the caller builds (e.g. " where kassa = 1 and Rechnungen.zdatum between ...",
-- " where CONVERT(CHAR(10), Datum,104 ) = '01.02.2024' and Sachbearbeiterid = 12"). Sums are those of the positions:
-- SummeDB is the margin over the purchase prices, SummeDBs the net sales it is a share of (DBAccess.AddRpro);
-- SummeBruttosk is the amount to pay after discount, Bezahlt the sum of the payments; Rechnungsbetragsk is the stored
-- amount after discount, else the gross sum less the payment term's discount (the payment dialog's second amount).
-- Benutzername and benutzerid: who a till receipt is for (the till reopens the open ones): its cashier, or the customer of a customer-card login.
CREATE PROCEDURE RechnungenSelectOverview
    @SQL NVARCHAR(MAX) = NULL
AS
BEGIN
    DECLARE @stmt NVARCHAR(MAX)
    SET @stmt = 'SELECT Rechnungen.KundenId, Rechnungen.Id, Rechnungen.RNummer AS Nummer, Rechnungen.RNummer, Rechnungen.Datum, Kunden.Kundennummer,
        Rechnungen.Name1, Rechnungen.Vorname, Rechnungen.Strasse, Rechnungen.Plz, Rechnungen.Ort, RechnungenStatus.Text AS Status,
        Rechnungen.StatusId, Rechnungen.DDatum, Rechnungen.ZDatum, Rechnungen.MahnDatum1, Rechnungen.MahnDatum2,
        Rechnungen.MahnDatum3, Rechnungen.MahnDatum4, Zahlungsbedingungen.Name AS Zahlungsbedingung, Zahlungsbedingungen.Skonto,
        Sachbearbeiter.Name AS Sachbearbeiter, Rechnungen.SachbearbeiterId, Rechnungen.Benutzer, Rechnungen.kassa,
        Rechnungen.geprüft, Summen.SummeNetto, Summen.SummeBrutto, Summen.SummeBrutto - Summen.SummeNetto AS MwSt,
        Zahlungen.Bezahlt, Summen.SummeBrutto - ISNULL(Zahlungen.Bezahlt, 0) AS Offen,
        ISNULL(Rechnungen.Rechnungsbetragsk, ISNULL(Summen.SummeBrutto, 0) * (100 - ISNULL(Zahlungsbedingungen.Skonto, 0)) / 100) AS Rechnungsbetragsk,
        Rechnungen.Rechnungsbetragsk AS SummeBruttosk, Kunden.IBAN, Kunden.Email1, Summen.SummeDB, Summen.SummeNetto AS SummeDBs,
        CASE WHEN Rechnungen.KundenId = Rechnungen.Benutzer THEN Kunden.Name1
            ELSE LTRIM(ISNULL(Mitarbeiter.Vorname, '''') + '' '' + ISNULL(Mitarbeiter.Name1, '''')) END AS Benutzername,
        CASE WHEN Rechnungen.KundenId = Rechnungen.Benutzer THEN Rechnungen.KundenId ELSE 0 END AS benutzerid
    FROM Rechnungen
        LEFT OUTER JOIN Kunden ON Kunden.Id = Rechnungen.KundenId
        LEFT OUTER JOIN Mitarbeiter ON Mitarbeiter.Id = Rechnungen.Benutzer
        LEFT OUTER JOIN RechnungenStatus ON RechnungenStatus.Id = Rechnungen.StatusId
        LEFT OUTER JOIN Zahlungsbedingungen ON Zahlungsbedingungen.Id = Rechnungen.ZahlungsbedingungId
        LEFT OUTER JOIN Sachbearbeiter ON Sachbearbeiter.Id = Rechnungen.SachbearbeiterId
        LEFT OUTER JOIN (SELECT RechnungId, SUM(Summe) AS SummeNetto, SUM(Summe * (1 + ISNULL(MwStSatz, 0) / 100)) AS SummeBrutto,
            SUM(Summe - ISNULL(Einkaufspreis, 0) * ISNULL(Menge, 0)) AS SummeDB
            FROM RechnungenDetails GROUP BY RechnungId) AS Summen ON Summen.RechnungId = Rechnungen.Id
        LEFT OUTER JOIN (SELECT RechnungId, SUM(Zahlungsbetrag) AS Bezahlt FROM Bezahlt GROUP BY RechnungId) AS Zahlungen
            ON Zahlungen.RechnungId = Rechnungen.Id ' + ISNULL(@SQL, '')
    EXEC(@stmt)
END
GO

-- The management overview lists the invoices as the invoice list does.
CREATE PROCEDURE RechnungenSelectOverviewchef
    @SQL NVARCHAR(MAX) = NULL
AS
BEGIN
    EXEC RechnungenSelectOverview @SQL
END
GO

-- The invoice with the number, date and status of the offer, order and delivery note it was made from;
-- numbers and status are '' and 0 without one (the invoice window allows no null there); made from several orders or
-- delivery notes, their count ("2 Aufträge", "3 Lieferscheine") stands for the number.
CREATE PROCEDURE RechnungenSelectById
    @Id BIGINT
AS
BEGIN
    SELECT Rechnungen.*,
        ISNULL((SELECT MAX(ANummer) FROM Angebote WHERE RechnungWId = @Id), '') AS AnNummer,
        (SELECT MAX(Datum) FROM Angebote WHERE RechnungWId = @Id) AS AnDatum,
        ISNULL((SELECT MAX(StatusId) FROM Angebote WHERE RechnungWId = @Id), 0) AS AnStatusId,
        CASE WHEN (SELECT COUNT(*) FROM Auftraege WHERE RechnungWId = @Id) > 1
            THEN CAST((SELECT COUNT(*) FROM Auftraege WHERE RechnungWId = @Id) AS NVARCHAR(10)) + ' Aufträge'
            ELSE ISNULL((SELECT MAX(AuNummer) FROM Auftraege WHERE RechnungWId = @Id), '') END AS AuNummer,
        (SELECT MAX(Datum) FROM Auftraege WHERE RechnungWId = @Id) AS AuDatum,
        ISNULL((SELECT MAX(StatusId) FROM Auftraege WHERE RechnungWId = @Id), 0) AS AuStatusId,
        CASE WHEN (SELECT COUNT(*) FROM Lieferscheine WHERE RechnungWId = @Id) > 1
            THEN CAST((SELECT COUNT(*) FROM Lieferscheine WHERE RechnungWId = @Id) AS NVARCHAR(10)) + ' Lieferscheine'
            ELSE (SELECT MAX(LNummer) FROM Lieferscheine WHERE RechnungWId = @Id) END AS LiNummer,
        (SELECT MAX(Datum) FROM Lieferscheine WHERE RechnungWId = @Id) AS LiDatum,
        ISNULL((SELECT MAX(StatusId) FROM Lieferscheine WHERE RechnungWId = @Id), 0) AS LiStatusId
    FROM Rechnungen WHERE Id = @Id
END
GO
