-- Paying out a credit note (the credit note window's tab "Zahlungsausgang": "Auszahlung buchen", "Zahlung ändern",
-- "Zahlung löschen", through DBAccess.AuszahlungZa / Auszahl and the text command updateAuszahlung).

-- The payouts of a credit note: the date, Bar or Bank, the amount paid out, the credit note's gross total then and
-- the discount given (geschenkt).
CREATE TABLE Auszahlung (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    GutschriftId BIGINT NULL,
    Datum DATETIME NULL,
    Zahlungsart NVARCHAR(50) NULL,
    Zahlungsbetrag REAL NULL,
    Rechnungsbetrag REAL NULL,
    geschenkt REAL NULL
)
GO

-- What is still to be paid out of the credit note @Id (s): its gross total less its payouts.
CREATE PROCEDURE AuszahlungZa
    @Id BIGINT
AS
BEGIN
    SELECT CAST(ISNULL((SELECT SUM(Summe * (1 + ISNULL(MwStSatz, 0) / 100)) FROM GutschriftDetails WHERE GutschriftId = @Id), 0)
        - ISNULL((SELECT SUM(Zahlungsbetrag) FROM Auszahlung WHERE GutschriftId = @Id), 0) AS REAL) AS s
END
GO

-- The payouts of the credit note @Id, every amount given (0 for none).
CREATE PROCEDURE Auszahl
    @Id BIGINT
AS
BEGIN
    SELECT Id, GutschriftId, Datum, Zahlungsart, ISNULL(Zahlungsbetrag, 0) AS Zahlungsbetrag,
        ISNULL(Rechnungsbetrag, 0) AS Rechnungsbetrag, ISNULL(geschenkt, 0) AS geschenkt
    FROM Auszahlung WHERE GutschriftId = @Id ORDER BY Datum, Id
END
GO

-- Books the payout @Id (0: a new one) of the credit note @GutschriftId: date, Bar or Bank, amount and discount.
CREATE PROCEDURE updateAuszahlung
    @Id BIGINT,
    @GutschriftId BIGINT,
    @Datum DATETIME,
    @Zahlungsart NVARCHAR(50),
    @Zahlungsbetrag REAL,
    @geschenkt REAL = 0
AS
BEGIN
    DECLARE @gesamt REAL
    SELECT @gesamt = SUM(Summe * (1 + ISNULL(MwStSatz, 0) / 100)) FROM GutschriftDetails WHERE GutschriftId = @GutschriftId
    IF @Id = 0
        INSERT INTO Auszahlung (GutschriftId, Datum, Zahlungsart, Zahlungsbetrag, Rechnungsbetrag, geschenkt)
        VALUES (@GutschriftId, @Datum, @Zahlungsart, @Zahlungsbetrag, @gesamt, @geschenkt)
    ELSE
        UPDATE Auszahlung SET Datum = @Datum, Zahlungsart = @Zahlungsart, Zahlungsbetrag = @Zahlungsbetrag,
            Rechnungsbetrag = @gesamt, geschenkt = @geschenkt
        WHERE Id = @Id AND GutschriftId = @GutschriftId
END
GO

-- The credit note's (@Id) net flag set by "UID übernehmen" (@art 6); @art 5 is the invoice's (Rechnungen.Nettore).
CREATE PROCEDURE Nettorechnung_kor
    @Id BIGINT,
    @art INT,
    @netto BIT
AS
BEGIN
    IF @art = 6
        UPDATE Gutschrift SET Nettogu = @netto WHERE Id = @Id
    IF @art = 5
        UPDATE Rechnungen SET Nettore = @netto WHERE Id = @Id
END
GO
