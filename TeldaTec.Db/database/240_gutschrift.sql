-- Credit notes (TabGutschrift, through DBAccess): the list (GutschriftListe) and the credit note window (Gutschrift).

-- Credit note list; @Sql is the WHERE fragment the caller builds (the customers' or the suppliers' credit notes:
-- Gutschrift.Lieferant). DBAccess hides SummeNetto, SummeBrutto and Sachbearbeiter. A supplier's credit note shows the
-- supplier's number, and the suppliers' search names the table Lieferanten.
CREATE PROCEDURE GutschriftSelectOverview
    @Sql NVARCHAR(MAX) = NULL
AS
BEGIN
    DECLARE @stmt NVARCHAR(MAX)
    SET @stmt = 'SELECT Gutschrift.Id, Gutschrift.LastUpdate, Gutschrift.KundenId, Gutschrift.GNummer AS Nummer, Gutschrift.Datum,
        ISNULL(Kunden.Kundennummer, Lieferanten.Kundennummer) AS Kundennummer,
        Gutschrift.Name1, Gutschrift.Vorname, Gutschrift.Ort, GutschriftStatus.Text AS Status, Gutschrift.StatusId,
        Gutschrift.DDatum, Gutschrift.ZDatum, Rechnungen.RNummer, Sachbearbeiter.Name AS Sachbearbeiter, Summen.SummeNetto,
        Summen.SummeBrutto
    FROM Gutschrift
        LEFT OUTER JOIN Kunden ON Kunden.Id = Gutschrift.KundenId AND ISNULL(Gutschrift.Lieferant, 0) = 0
        LEFT OUTER JOIN Lieferanten ON Lieferanten.Id = Gutschrift.KundenId AND Gutschrift.Lieferant = 1
        LEFT OUTER JOIN GutschriftStatus ON GutschriftStatus.Id = Gutschrift.StatusId
        LEFT OUTER JOIN Rechnungen ON Rechnungen.Id = Gutschrift.RechnungId
        LEFT OUTER JOIN Sachbearbeiter ON Sachbearbeiter.Id = Gutschrift.SachbearbeiterId
        LEFT OUTER JOIN (SELECT GutschriftId, SUM(Summe) AS SummeNetto, SUM(Summe * (1 + ISNULL(MwStSatz, 0) / 100)) AS SummeBrutto
            FROM GutschriftDetails GROUP BY GutschriftId) AS Summen ON Summen.GutschriftId = Gutschrift.Id ' + ISNULL(@Sql, '')
    EXEC(@stmt)
END
GO

-- The credit note with the number, date and status of the invoice it refers to and of that invoice's order
-- and delivery note. The window doesn't allow nulls in the flags, numbers and dates it shows: a missing date
-- comes as 1900-01-01 (its "no date"), a missing flag, number or status as 0.
CREATE PROCEDURE GutschriftSelectById
    @Id BIGINT
AS
BEGIN
    DECLARE @keins DATETIME
    SET @keins = CAST('1900-01-01' AS DATETIME)
    SELECT Gutschrift.Id, Gutschrift.LastUpdate, Gutschrift.UpdateDate, Gutschrift.Nummer, Gutschrift.GNummer,
        Gutschrift.Datum, ISNULL(Gutschrift.DDatum, @keins) AS DDatum, Gutschrift.StatusId, Gutschrift.LieferId,
        Gutschrift.KundenId, Gutschrift.AnsprechpartnerId, Gutschrift.SachbearbeiterId, Gutschrift.ZahlungsbedingungId,
        Gutschrift.LieferbedingungId, ISNULL(Gutschrift.Firmenkunde, 0) AS Firmenkunde, Gutschrift.Anrede, Gutschrift.Titel,
        Gutschrift.Vorname, Gutschrift.Name1, Gutschrift.Name2, Gutschrift.Strasse, Gutschrift.Plz, Gutschrift.Ort,
        Gutschrift.ExterneNr, Gutschrift.Vorwort, Gutschrift.Nachwort, Gutschrift.Provision,
        ISNULL(Gutschrift.ZDatum, @keins) AS ZDatum, ISNULL(Gutschrift.Bank, 0) AS Bank, ISNULL(Gutschrift.Bar, 0) AS Bar,
        Gutschrift.Druckart, Gutschrift.RechnungId, ISNULL(Gutschrift.Lieferant, 0) AS Lieferant, Gutschrift.gesperrt,
        Gutschrift.CreateDate,
        ISNULL(Rechnungen.RNummer, '0') AS RNummer, ISNULL(Rechnungen.Datum, @keins) AS rDatum,
        ISNULL(Rechnungen.StatusId, 0) AS RStatusId,
        ISNULL((SELECT MAX(AuNummer) FROM Auftraege WHERE RechnungWId = Gutschrift.RechnungId), '0') AS AuNummer,
        ISNULL((SELECT MAX(Datum) FROM Auftraege WHERE RechnungWId = Gutschrift.RechnungId), @keins) AS AuDatum,
        ISNULL((SELECT MAX(StatusId) FROM Auftraege WHERE RechnungWId = Gutschrift.RechnungId), 0) AS AuStatusId,
        ISNULL((SELECT MAX(LNummer) FROM Lieferscheine WHERE RechnungWId = Gutschrift.RechnungId), '0') AS LiNummer,
        ISNULL((SELECT MAX(Datum) FROM Lieferscheine WHERE RechnungWId = Gutschrift.RechnungId), @keins) AS LiDatum,
        ISNULL((SELECT MAX(StatusId) FROM Lieferscheine WHERE RechnungWId = Gutschrift.RechnungId), 0) AS LiStatusId
    FROM Gutschrift LEFT OUTER JOIN Rechnungen ON Rechnungen.Id = Gutschrift.RechnungId
    WHERE Gutschrift.Id = @Id
END
GO
