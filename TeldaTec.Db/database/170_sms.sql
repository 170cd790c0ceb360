-- The SMS gateway the SMS window sends through (setting SMSServer): the gateway stand-in on this machine.
INSERT INTO Einstellungen (Schluessel, ValueString) VALUES ('SMSServer', 'http://127.0.0.1:8025/')
GO

-- The customers the SMS window sends to (DBAccess.handysuchen): those who take SMS (the customer window's
-- SMS box, Kunden.sms) with their mobile number (Kunden.smsemail) as Handy; @Id 0 gives all, else that customer.
CREATE PROCEDURE HandySelectOverview
    @Id BIGINT = 0
AS
BEGIN
    SELECT Id, Kundennummer, Name1, Vorname, Ort, smsemail AS Handy FROM Kunden
    WHERE sms = 1 AND ISNULL(smsemail, '') <> '' AND (@Id = 0 OR Id = @Id)
    ORDER BY Name1, Vorname
END
GO
