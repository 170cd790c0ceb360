-- Address and bank helpers of the customer, supplier, employee and invoice windows: postcodes with
-- their municipality (Gemnam) and localities (Ortschaft), the streets already used, and the banks by
-- bank code. The windows read the postcode and bank lists from the user database (TabUser); the
-- scripts run into every database, so the company database has them too. The lists ship empty:
-- no postcode or bank directory is served here.

CREATE TABLE Ortschaften (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    plz NVARCHAR(20) NULL,
    Gemnam NVARCHAR(100) NULL,
    Ortschaft NVARCHAR(100) NULL
)
GO

CREATE TABLE Banken (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    blz NVARCHAR(20) NULL,
    bic NVARCHAR(20) NULL,
    Name NVARCHAR(255) NULL
)
GO

-- Positionsdaten.LoadPosPlz ("" = all): postcode and municipality, for the "PLZ Ort" and "Ort PLZ"
-- suggestions of the postcode and town boxes.
CREATE PROCEDURE BenutzerSelectByNameplz
    @plz NVARCHAR(20)
AS
BEGIN
    SELECT DISTINCT plz, Gemnam FROM Ortschaften WHERE plz LIKE @plz + '%' ORDER BY plz, Gemnam
END
GO

-- DBAccess.plzsuchen1: the localities of a postcode, offered with the streets.
CREATE PROCEDURE BenutzerSelectByNameplz1
    @plz NVARCHAR(20)
AS
BEGIN
    SELECT DISTINCT Ortschaft FROM Ortschaften WHERE plz = @plz ORDER BY Ortschaft
END
GO

-- DBAccess.MaillisteSelect1("KundeStrasseSelect", plz): the streets of the customers with that
-- postcode ("" = all), as name.
CREATE PROCEDURE KundeStrasseSelect
    @plz VARCHAR(20)
AS
BEGIN
    SELECT DISTINCT Strasse AS name FROM Kunden
    WHERE Strasse IS NOT NULL AND Strasse <> '' AND (@plz = '' OR Plz = @plz) ORDER BY name
END
GO

-- Positionsdaten.LoadPosPlz: first names, company second names, names and e-mail addresses already
-- used, as name, for the customer window's suggestions.
CREATE PROCEDURE KundeNamevSelect
AS
BEGIN
    SELECT DISTINCT Vorname AS name FROM Kunden WHERE Vorname IS NOT NULL AND Vorname <> '' ORDER BY name
END
GO

CREATE PROCEDURE KundeName2Select
AS
BEGIN
    SELECT DISTINCT Name2 AS name FROM Kunden WHERE Name2 IS NOT NULL AND Name2 <> '' ORDER BY name
END
GO

CREATE PROCEDURE KundeNameSelect
AS
BEGIN
    SELECT DISTINCT Name1 AS name FROM Kunden WHERE Name1 IS NOT NULL AND Name1 <> '' ORDER BY name
END
GO

CREATE PROCEDURE MaillisteSelect
AS
BEGIN
    SELECT DISTINCT Email1 AS name FROM Kunden WHERE Email1 IS NOT NULL AND Email1 <> '' ORDER BY name
END
GO

-- The BIC of a bank code, '' for an unknown one (F11 in the customer window's cboLb reads the value
-- of every customer and skips ''): "BIC suchen" reads the first value, Rechnungseingang and the
-- customer's IBAN calculation the column bic.
CREATE PROCEDURE BenutzerSelectByBic
    @blz NVARCHAR(20)
AS
BEGIN
    SELECT ISNULL((SELECT TOP 1 bic FROM Banken WHERE blz = @blz), '') AS bic
END
GO
