-- Credit notes (TabGutschrift, through DBAccess): the list (GutschriftListe) and the credit note window (Gutschrift).

-- Credit note list; @Sql is the WHERE fragment the caller builds. DBAccess hides SummeNetto, SummeBrutto and Sachbearbeiter.
CREATE PROCEDURE GutschriftSelectOverview
    @Sql NVARCHAR(MAX) = NULL
AS
BEGIN
    DECLARE @stmt NVARCHAR(MAX)
    SET @stmt = 'SELECT Gutschrift.Id, Gutschrift.KundenId, Gutschrift.GNummer AS Nummer, Gutschrift.Datum, Kunden.Kundennummer,
        Gutschrift.Name1, Gutschrift.Vorname, Gutschrift.Ort, GutschriftStatus.Text AS Status, Gutschrift.StatusId,
        Gutschrift.DDatum, Gutschrift.ZDatum, Rechnungen.RNummer, Sachbearbeiter.Name AS Sachbearbeiter, Summen.SummeNetto,
        Summen.SummeBrutto
    FROM Gutschrift
        LEFT OUTER JOIN Kunden ON Kunden.Id = Gutschrift.KundenId
        LEFT OUTER JOIN GutschriftStatus ON GutschriftStatus.Id = Gutschrift.StatusId
        LEFT OUTER JOIN Rechnungen ON Rechnungen.Id = Gutschrift.RechnungId
        LEFT OUTER JOIN Sachbearbeiter ON Sachbearbeiter.Id = Gutschrift.SachbearbeiterId
        LEFT OUTER JOIN (SELECT GutschriftId, SUM(Summe) AS SummeNetto, SUM(Summe * (1 + ISNULL(MwStSatz, 0) / 100)) AS SummeBrutto
            FROM GutschriftDetails GROUP BY GutschriftId) AS Summen ON Summen.GutschriftId = Gutschrift.Id ' + ISNULL(@Sql, '')
    EXEC(@stmt)
END
GO

-- The credit note with the number, date and status of the invoice it refers to and of that invoice's order
-- and delivery note.
CREATE PROCEDURE GutschriftSelectById
    @Id BIGINT
AS
BEGIN
    SELECT Gutschrift.*, Rechnungen.RNummer, Rechnungen.Datum AS rDatum, Rechnungen.StatusId AS RStatusId,
        (SELECT MAX(AuNummer) FROM Auftraege WHERE RechnungWId = Gutschrift.RechnungId) AS AuNummer,
        (SELECT MAX(Datum) FROM Auftraege WHERE RechnungWId = Gutschrift.RechnungId) AS AuDatum,
        (SELECT MAX(StatusId) FROM Auftraege WHERE RechnungWId = Gutschrift.RechnungId) AS AuStatusId,
        (SELECT MAX(LNummer) FROM Lieferscheine WHERE RechnungWId = Gutschrift.RechnungId) AS LiNummer,
        (SELECT MAX(Datum) FROM Lieferscheine WHERE RechnungWId = Gutschrift.RechnungId) AS LiDatum,
        (SELECT MAX(StatusId) FROM Lieferscheine WHERE RechnungWId = Gutschrift.RechnungId) AS LiStatusId
    FROM Gutschrift LEFT OUTER JOIN Rechnungen ON Rechnungen.Id = Gutschrift.RechnungId
    WHERE Gutschrift.Id = @Id
END
GO
