-- Delivery notes (TabLieferschein, through DBAccess): the list (Lieferscheinliste) and the editor (Lieferschein).

-- Delivery note list; @Sql is the WHERE fragment the caller builds (e.g. " where Lieferscheine.SachbearbeiterId = 3").
-- DBAccess hides SummeNetto, SummeBrutto and Sachbearbeiter.
CREATE PROCEDURE LieferscheinSelectOverview
    @Sql NVARCHAR(MAX) = NULL
AS
BEGIN
    DECLARE @stmt NVARCHAR(MAX)
    SET @stmt = 'SELECT Lieferscheine.Id, Lieferscheine.LastUpdate, Lieferscheine.KundenId, Lieferscheine.LNummer AS Nummer, Lieferscheine.Datum,
        Kunden.Kundennummer, Lieferscheine.Name1, Lieferscheine.Vorname, Lieferscheine.Ort, LieferscheinStatus.Text AS Status,
        Lieferscheine.StatusId, Lieferscheine.DDatum, Sachbearbeiter.Name AS Sachbearbeiter, Summen.SummeNetto, Summen.SummeBrutto
    FROM Lieferscheine
        LEFT OUTER JOIN Kunden ON Kunden.Id = Lieferscheine.KundenId
        LEFT OUTER JOIN LieferscheinStatus ON LieferscheinStatus.Id = Lieferscheine.StatusId
        LEFT OUTER JOIN Sachbearbeiter ON Sachbearbeiter.Id = Lieferscheine.SachbearbeiterId
        LEFT OUTER JOIN (SELECT LieferscheinId, SUM(Summe) AS SummeNetto, SUM(Summe * (1 + ISNULL(MwStSatz, 0) / 100)) AS SummeBrutto
            FROM LieferscheineDetails GROUP BY LieferscheinId) AS Summen ON Summen.LieferscheinId = Lieferscheine.Id ' + ISNULL(@Sql, '')
    EXEC(@stmt)
END
GO

-- The note with the number, date and status of the offer and the order it was made from (hidden by DBAccess).
CREATE PROCEDURE LieferscheinSelectById
    @Id BIGINT
AS
BEGIN
    SELECT Lieferscheine.*,
        (SELECT MAX(ANummer) FROM Angebote WHERE LieferscheinWId = @Id) AS AnNummer,
        (SELECT MAX(Datum) FROM Angebote WHERE LieferscheinWId = @Id) AS AnDatum,
        (SELECT MAX(StatusId) FROM Angebote WHERE LieferscheinWId = @Id) AS AnStatusId,
        (SELECT MAX(AuNummer) FROM Auftraege WHERE LieferscheinWId = @Id) AS AuNummer,
        (SELECT MAX(Datum) FROM Auftraege WHERE LieferscheinWId = @Id) AS AuDatum,
        (SELECT MAX(StatusId) FROM Auftraege WHERE LieferscheinWId = @Id) AS AuStatusId
    FROM Lieferscheine WHERE Id = @Id
END
GO
