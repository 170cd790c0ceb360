-- Offers (TabAngebote, through DBAccess): the offer list (Angebotsliste) and the offer editor (Angebot).

-- Offer list; @SQL is the WHERE fragment the caller builds (tables named Angebote, Kunden). DBAccess hides
-- SummeNetto, SummeBrutto and Sachbearbeiter; the sums are those of the positions.
CREATE PROCEDURE AngeboteSelectOverview
    @SQL NVARCHAR(MAX) = NULL
AS
BEGIN
    DECLARE @stmt NVARCHAR(MAX)
    SET @stmt = 'SELECT Angebote.Id, Angebote.LastUpdate, Angebote.KundenId, Angebote.ANummer AS Nummer, Angebote.Datum, Kunden.Kundennummer,
        Angebote.Name1, Angebote.Vorname, Angebote.Ort, AngeboteStatus.Text AS Status, Angebote.StatusId, Angebote.DDatum,
        Sachbearbeiter.Name AS Sachbearbeiter, Summen.SummeNetto, Summen.SummeBrutto
    FROM Angebote
        LEFT OUTER JOIN Kunden ON Kunden.Id = Angebote.KundenId
        LEFT OUTER JOIN AngeboteStatus ON AngeboteStatus.Id = Angebote.StatusId
        LEFT OUTER JOIN Sachbearbeiter ON Sachbearbeiter.Id = Angebote.SachbearbeiterId
        LEFT OUTER JOIN (SELECT AngebotId, SUM(Summe) AS SummeNetto, SUM(Summe * (1 + ISNULL(MwStSatz, 0) / 100)) AS SummeBrutto
            FROM AngeboteDetails GROUP BY AngebotId) AS Summen ON Summen.AngebotId = Angebote.Id ' + ISNULL(@SQL, '')
    EXEC(@stmt)
END
GO

CREATE PROCEDURE AngeboteSelectById
    @Id BIGINT
AS
BEGIN
    SELECT * FROM Angebote WHERE Id = @Id
END
GO
