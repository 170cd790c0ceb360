-- The print rows of a customer (Viewer.OpenKundendetails, OpenKundendetailsa, OpenKundenetiketten from
-- the customer window's print menu): the columns of the typed table RepKundendetails.Kundendetails in
-- its order (the viewer copies by position and adds RtfText, the free text or the header image).

-- DBAccess.KundendetailsSelectPrintById: the customer's data sheet.
CREATE PROCEDURE KundendetailsSelectPrintById
    @Id BIGINT
AS
BEGIN
    SELECT
        k.Id AS Id,
        k.Kundennummer AS Kundennummer,
        ISNULL(k.Firmenkunde, 0) AS Firmenkunde,
        k.Anrede AS Anrede,
        k.Titel AS Titel,
        k.Vorname AS Vorname,
        k.Name1 AS Name1,
        k.Name2 AS Name2,
        k.Strasse AS Strasse,
        k.Plz AS Plz,
        k.Ort AS Ort,
        k.Land AS Land,
        k.Telefon1 AS Telefon1,
        k.Telefon2 AS Telefon2,
        k.Telefon3 AS Telefon3,
        k.Fax1 AS Fax1,
        k.Email1 AS Email1,
        k.Email2 AS Email2,
        k.Website AS Website,
        k.UId AS UId,
        k.IBAN AS IBAN,
        k.Swift AS Swift,
        k.Anmerkung AS Anmerkung
    FROM Kunden k
    WHERE k.Id = @Id
END
GO

-- DBAccess.KundenetSelectPrintById: the customer's address label, in the same columns.
CREATE PROCEDURE KundenetSelectPrintById
    @Id BIGINT
AS
BEGIN
    EXEC KundendetailsSelectPrintById @Id
END
GO
