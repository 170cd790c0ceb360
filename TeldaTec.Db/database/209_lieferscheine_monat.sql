-- The delivery notes of a month turned into invoices (the delivery note list's "Monatsrechnungen", through
-- DBAccess.LieferscheinUmwandelmonat): the notes of the month @Monat of @Jahr that are neither invoiced nor cancelled,
-- by customer; the list makes one invoice per customer of their positions. @Art and @sa as the list passes them.
CREATE PROCEDURE LieferscheinnUmwandelnLMonat
    @Art INT = 0,
    @Monat INT,
    @Jahr INT,
    @sa NVARCHAR(50) = NULL
AS
BEGIN
    SELECT Id, KundenId, LNummer, Datum
    FROM Lieferscheine
    WHERE YEAR(Datum) = @Jahr AND MONTH(Datum) = @Monat AND RechnungWId IS NULL AND ISNULL(StatusId, 0) <> 3
        AND KundenId IS NOT NULL
    ORDER BY KundenId, Datum, Id
END
GO
