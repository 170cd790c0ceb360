-- The orders and delivery notes an invoice was made from (the invoice window's double click on "…Aufträge" or
-- "…Lieferscheine", through DBAccess.Auftraegeaus).

-- The positions of the documents that were turned into the invoice @Id: @art 2 the order positions (uAuftragid),
-- @art 53 the delivery note positions (ULieferscheinId).
CREATE PROCEDURE AuftraegeAuswahl
    @Id BIGINT,
    @art INT
AS
BEGIN
    IF @art = 2
        SELECT AuftraegeDetails.Id AS uAuftragid FROM AuftraegeDetails
        WHERE AuftraegeDetails.AuftragId IN (SELECT Id FROM Auftraege WHERE RechnungWId = @Id)
    ELSE
        SELECT LieferscheineDetails.Id AS ULieferscheinId FROM LieferscheineDetails
        WHERE LieferscheineDetails.LieferscheinId IN (SELECT Id FROM Lieferscheine WHERE RechnungWId = @Id)
END
GO
