-- The order to a supplier once it is sent: the viewers' status batch after saving, printing or mailing it
-- ("BestellungMenge id;update Lieferungen set DDatum = ..." in ViewerNeu, FlexViewer and Reportviewer) marks an
-- open order (state 1) as ordered (state 2, 'bestellt'), as FlexViewer's print does with its own update.
CREATE PROCEDURE BestellungMenge
    @Id BIGINT
AS
BEGIN
    UPDATE Lieferungen SET StatusId = 2 WHERE Id = @Id AND Art = 2 AND StatusId = 1
END
GO
