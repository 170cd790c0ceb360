-- Making a credit note from the picked positions of another (the credit note window's tab "Gutschrift
-- weiterverarbeiten", button "Gutschrift", through DBAccess.GutschriftSelectByIdU, GutschriftUmwandlungGById and
-- GutschriftUmwandlungByDetailsG).

-- The positions of the credit note @GutschriftId to pick from; DBAccess adds Auswahl.
CREATE PROCEDURE GutschriftDetailsSelectByGutschriftIdU
    @GutschriftId BIGINT
AS
BEGIN
    SELECT GutschriftDetails.Id, GutschriftDetails.SetId, GutschriftDetails.SetIdd, GutschriftDetails.Position,
        Artikel.ArtikelId AS artikelnr, GutschriftDetails.Text, GutschriftDetails.Menge, GutschriftDetails.Preis,
        CAST(GutschriftDetails.Summe * (1 + ISNULL(GutschriftDetails.MwStSatz, 0) / 100) AS REAL) AS Bruttosumme
    FROM GutschriftDetails
        LEFT OUTER JOIN Artikel ON Artikel.Id = GutschriftDetails.ArtikelId
    WHERE GutschriftDetails.GutschriftId = @GutschriftId
    ORDER BY GutschriftDetails.Position, GutschriftDetails.Id
END
GO

-- A new credit note of today for the customer and invoice of the credit note @Id, with the next number of all
-- credit notes (as RechnungenUmwandelnG) and the clerk @sa (the source's clerk if @sa is empty). Returns its Id.
CREATE PROCEDURE GutschriftUmwandelnG
    @Id BIGINT,
    @LastUpdate BIGINT = 0,
    @sa NVARCHAR(50) = NULL
AS
BEGIN
    DECLARE @nr BIGINT
    DECLARE @sb BIGINT
    SET @sb = NULL
    IF ISNULL(@sa, '') <> ''
        SET @sb = CAST(@sa AS BIGINT)
    SELECT @nr = ISNULL(MAX(Nummer), 0) + 1 FROM Gutschrift
    INSERT INTO Gutschrift (LastUpdate, UpdateDate, Nummer, GNummer, Datum, StatusId, LieferId, KundenId, AnsprechpartnerId,
        SachbearbeiterId, ZahlungsbedingungId, LieferbedingungId, Firmenkunde, Anrede, Titel, Vorname, Name1, Name2,
        Strasse, Plz, Ort, ExterneNr, Vorwort, Nachwort, Provision, RechnungId)
    SELECT @LastUpdate, GETDATE(), @nr, CAST(@nr AS NVARCHAR(50)), CAST(CONVERT(NVARCHAR(8), GETDATE(), 112) AS DATETIME), 1,
        LieferId, KundenId, AnsprechpartnerId, ISNULL(@sb, SachbearbeiterId), ZahlungsbedingungId, LieferbedingungId,
        Firmenkunde, Anrede, Titel, Vorname, Name1, Name2, Strasse, Plz, Ort, ExterneNr, Vorwort, Nachwort, Provision,
        RechnungId
    FROM Gutschrift WHERE Id = @Id
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

-- Copies the credit note position @Id into the credit note @n (@nr is the source); returns the new position's Id.
CREATE PROCEDURE GutschriftUmwandelnDetailsG
    @Id BIGINT,
    @n BIGINT,
    @nr BIGINT = NULL
AS
BEGIN
    INSERT INTO GutschriftDetails (LastUpdate, GutschriftId, Position, ArtikelId, Text, Menge, Einkaufspreis, Preis, Rabatt,
        MwStSatz, Summe, Listenpreis, Einheit, SetId, SetIdd)
    SELECT 0, @n, Position, ArtikelId, Text, Menge, Einkaufspreis, Preis, Rabatt, MwStSatz, Summe, Listenpreis, Einheit, SetId, SetIdd
    FROM GutschriftDetails WHERE Id = @Id
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO
