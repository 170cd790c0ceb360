-- Void receipts, the monthly and annual zero receipts (RKSV) and the deletion of parked receipts of the till.

-- The void receipt of receipt @Id (Kassa_system "Stornieren"): a new receipt of the same till and cashier with the
-- next number, the positions and payments with negative amounts and StatusId 3. Returns its Id.
CREATE PROCEDURE KassabonerstellenStorno
    @Id BIGINT
AS
BEGIN
    DECLARE @neu BIGINT
    INSERT INTO Rechnungen (Datum, ZDatum, StatusId, Nummer, RNummer, kassa, Benutzer, KundenId, SachbearbeiterId,
        ZahlungsbedingungId, LieferbedingungId, Firmenkunde, Anrede, Titel, Vorname, Name1, Name2, Strasse, Plz, Ort,
        Rechnungsbetrag, geprüft, LFirmenkunde, MonatsRechnung, Bank, Bar, Nettore)
    SELECT GETDATE(), GETDATE(), 3, (SELECT ISNULL(MAX(r2.Nummer), 0) + 1 FROM Rechnungen r2 WHERE r2.kassa = r.kassa),
        'S' + ISNULL(RNummer, ''), kassa, Benutzer, KundenId, SachbearbeiterId, ZahlungsbedingungId, LieferbedingungId,
        Firmenkunde, Anrede, Titel, Vorname, Name1, Name2, Strasse, Plz, Ort, -ISNULL(Rechnungsbetrag, 0), geprüft,
        LFirmenkunde, MonatsRechnung, Bank, Bar, Nettore
    FROM Rechnungen r WHERE Id = @Id
    SET @neu = CAST(SCOPE_IDENTITY() AS BIGINT)
    INSERT INTO RechnungenDetails (RechnungId, Position, ArtikelId, Text, Menge, Einkaufspreis, Preis, Rabatt, MwStSatz,
        Summe, Listenpreis, Einheit)
    SELECT @neu, Position, ArtikelId, Text, -Menge, Einkaufspreis, Preis, Rabatt, MwStSatz, -Summe, Listenpreis, Einheit
    FROM RechnungenDetails WHERE RechnungId = @Id
    INSERT INTO Bezahlt (RechnungId, Datum, Zahlungsart, Zahlungsbetrag, Rechnungsbetrag, geschenkt,
        Kassenidentifikationsnummer)
    SELECT @neu, GETDATE(), Zahlungsart, -Zahlungsbetrag, -Rechnungsbetrag, 0, Kassenidentifikationsnummer
    FROM Bezahlt WHERE RechnungId = @Id
    SELECT @neu
END
GO

-- Which zero receipt till @kassa owes (Rechnungen.Monatsbeleg): -1 a monthly one (also the start receipt of a till
-- that has none), -2 the annual one (the last month was December), 0 none: one is owed when the till's last zero
-- receipt is of an earlier month (KassaMonatJahr1 on today).
CREATE PROCEDURE KassaMonatJahr
    @kassa INT
AS
BEGIN
    DECLARE @heute DATETIME
    SET @heute = GETDATE()
    EXEC KassaMonatJahr1 @kassa, @heute
END
GO

-- A zero receipt of till @kassa by the clerk @sa: @art 'Monatsbeleg' or 'Jahresbeleg', or the start receipt
-- ('Startbeleg') while the till has none. Paid (StatusId 5) with the amount 0, dated today (KassabonerstellenNullerbeleg1);
-- returns its Id.
CREATE PROCEDURE KassabonerstellenNullerbeleg
    @kassa INT,
    @sa BIGINT,
    @art NVARCHAR(50)
AS
BEGIN
    DECLARE @heute DATETIME
    SET @heute = GETDATE()
    EXEC KassabonerstellenNullerbeleg1 @kassa, @sa, @art, @heute
END
GO

-- Deletes the parked receipts (open receipts of a till, StatusId 1) with their positions.
CREATE PROCEDURE RechnunglöschenKassa
AS
BEGIN
    DELETE FROM RechnungenDetails WHERE RechnungId IN (SELECT Id FROM Rechnungen WHERE StatusId = 1 AND kassa IS NOT NULL)
    DELETE FROM Rechnungen WHERE StatusId = 1 AND kassa IS NOT NULL
END
GO
