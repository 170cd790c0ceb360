-- Bank statements (Bankbeleg): the lines of an imported ';' CSV export, the rules that give them their
-- account, the accounts changed in the window, and their bookings against the bank account 2800.

-- One line of the bank export (Bankbeleg.GetDataTable passes fields 5, 6, 7, 10, 11, 13, 15, 16, 17, 18 and 21
-- of the line): booking date (dd.MM.yyyy), signed amount, amount shown, ordering party, purpose, payment
-- reference, name, second name line, IBAN, BIC and the balance after the line.
CREATE PROCEDURE Raiba_import
    @Datum NVARCHAR(30),
    @betrag NVARCHAR(30),
    @betrag1 NVARCHAR(30),
    @Auftragsgeberinformation NVARCHAR(255),
    @Verwendungszweck NVARCHAR(255),
    @Zahlungsreferenz NVARCHAR(255),
    @Kundenname NVARCHAR(255),
    @Kundenname2 NVARCHAR(255),
    @IBAN NVARCHAR(50),
    @BIC NVARCHAR(20),
    @Saldo NVARCHAR(30)
AS
BEGIN
    INSERT INTO Fibu_Kontoauszug_Raiba (Datum, betrag, betrag1, Auftragsgeberinformation, Verwendungszweck, Zahlungsreferenz,
        Kundenname, Kundenname2, IBAN, BIC, Saldo)
    VALUES (CONVERT(DATETIME, @Datum, 104), CAST(@betrag AS MONEY), CAST(@betrag1 AS MONEY), @Auftragsgeberinformation, @Verwendungszweck,
        @Zahlungsreferenz, @Kundenname, @Kundenname2, @IBAN, @BIC, CAST(NULLIF(@Saldo, '') AS MONEY))
END
GO

-- The rules applied to the lines without an account: a line whose name, ordering party or purpose holds a
-- rule's Suchtext gets its account (the newest rule first).
CREATE PROCEDURE Fibu_Regel_be
AS
BEGIN
    UPDATE Fibu_Kontoauszug_Raiba SET Fibukonto_R = (
        SELECT MAX(r.Kontonr) FROM Fibu_Regel r WHERE r.Id = (
            SELECT MAX(g.Id) FROM Fibu_Regel g
            WHERE ISNULL(Fibu_Kontoauszug_Raiba.Kundenname, '') + ' ' + ISNULL(Fibu_Kontoauszug_Raiba.Auftragsgeberinformation, '') + ' '
                + ISNULL(Fibu_Kontoauszug_Raiba.Verwendungszweck, '') LIKE '%' + g.Suchtext + '%'))
    WHERE Fibukonto_R IS NULL
END
GO

-- A rule stored from Bankbeleg_Regel (FibuUpdateTable with "Fibu_Regel"); returns its Id.
CREATE PROCEDURE Fibu_RegelInsert
    @LastUpdate BIGINT = 0,
    @Suchtext NVARCHAR(255),
    @Kontonr BIGINT
AS
BEGIN
    INSERT INTO Fibu_Regel (LastUpdate, Suchtext, Kontonr) VALUES (@LastUpdate, @Suchtext, @Kontonr)
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

-- The bank window's lines written back (FibuUpdateTable with "Fibu_Bankbelege"): a line added by hand
-- (returns its Id), a line's account changed (returns 1), a line deleted (returns 0).
CREATE PROCEDURE Fibu_BankbelegeInsert
    @LastUpdate BIGINT = 0,
    @Datum DATETIME = NULL,
    @betrag MONEY = NULL,
    @betrag1 MONEY = NULL,
    @Auftragsgeberinformation NVARCHAR(255) = NULL,
    @Verwendungszweck NVARCHAR(255) = NULL,
    @Zahlungsreferenz NVARCHAR(255) = NULL,
    @Kundenname NVARCHAR(255) = NULL,
    @Kundenname2 NVARCHAR(255) = NULL,
    @IBAN NVARCHAR(50) = NULL,
    @BIC NVARCHAR(20) = NULL,
    @Saldo MONEY = NULL,
    @Fibukonto_R BIGINT = NULL
AS
BEGIN
    INSERT INTO Fibu_Kontoauszug_Raiba (LastUpdate, Datum, betrag, betrag1, Auftragsgeberinformation, Verwendungszweck, Zahlungsreferenz,
        Kundenname, Kundenname2, IBAN, BIC, Saldo, Fibukonto_R)
    VALUES (@LastUpdate, @Datum, @betrag, ISNULL(@betrag1, @betrag), @Auftragsgeberinformation, @Verwendungszweck, @Zahlungsreferenz,
        @Kundenname, @Kundenname2, @IBAN, @BIC, @Saldo, @Fibukonto_R)
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

CREATE PROCEDURE Fibu_BankbelegeUpdate
    @Id BIGINT,
    @LastUpdate BIGINT = 0,
    @Datum DATETIME = NULL,
    @betrag MONEY = NULL,
    @betrag1 MONEY = NULL,
    @Auftragsgeberinformation NVARCHAR(255) = NULL,
    @Verwendungszweck NVARCHAR(255) = NULL,
    @Zahlungsreferenz NVARCHAR(255) = NULL,
    @Kundenname NVARCHAR(255) = NULL,
    @Kundenname2 NVARCHAR(255) = NULL,
    @IBAN NVARCHAR(50) = NULL,
    @BIC NVARCHAR(20) = NULL,
    @Saldo MONEY = NULL,
    @Fibukonto_R BIGINT = NULL
AS
BEGIN
    UPDATE Fibu_Kontoauszug_Raiba SET LastUpdate = @LastUpdate, Fibukonto_R = @Fibukonto_R WHERE Id = @Id
    SELECT CAST(1 AS INT)
END
GO

CREATE PROCEDURE Fibu_BankbelegeDelete
    @Id BIGINT,
    @LastUpdate BIGINT = 0
AS
BEGIN
    DELETE FROM Fibu_Kontoauszug_Raiba WHERE Id = @Id
    SELECT CAST(0 AS INT)
END
GO

-- Books every line that has an account and no booking yet (toolbar "Verbuchen"): a booking of kind 3 (Bank)
-- from the line (Stapel), money received on 2800 against the line's account, money paid on the line's
-- account against 2800. A payment on a personal account pays the open item whose number the purpose or
-- the payment reference names.
CREATE PROCEDURE FibubuchInsert_bank
AS
BEGIN
    INSERT INTO fibu_BUCH (Bdat, Belegnr, Text, Art, Buchungsart, Zahlungsart, Jahr, Stapel, Opnr)
    SELECT k.Datum, 'B' + CAST(k.Id AS NVARCHAR(20)), ISNULL(NULLIF(k.Verwendungszweck, ''), k.Kundenname), 'S', 3, 'Bank', YEAR(k.Datum), k.Id,
        (SELECT MAX(o.Opnr) FROM Fibu_Op o WHERE o.Kontonr = k.Fibukonto_R AND o.Betrags <> o.Betragh
            AND ISNULL(k.Verwendungszweck, '') + ' ' + ISNULL(k.Zahlungsreferenz, '') LIKE '%' + o.Opnr + '%')
    FROM Fibu_Kontoauszug_Raiba k
    WHERE k.Fibukonto_R IS NOT NULL AND NOT EXISTS (SELECT 1 FROM fibu_BUCH WHERE Stapel = k.Id)
    INSERT INTO Fibu_Buchungsdetails (BuchungId, Kontonr, soll, haben, Bnr)
    SELECT b.Id, CASE WHEN k.betrag >= 0 THEN 2800 ELSE k.Fibukonto_R END, ABS(k.betrag), 0, 1
    FROM fibu_BUCH b JOIN Fibu_Kontoauszug_Raiba k ON k.Id = b.Stapel
    WHERE NOT EXISTS (SELECT 1 FROM Fibu_Buchungsdetails WHERE BuchungId = b.Id)
    INSERT INTO Fibu_Buchungsdetails (BuchungId, Kontonr, soll, haben, Bnr)
    SELECT b.Id, CASE WHEN k.betrag >= 0 THEN k.Fibukonto_R ELSE 2800 END, 0, ABS(k.betrag), 2
    FROM fibu_BUCH b JOIN Fibu_Kontoauszug_Raiba k ON k.Id = b.Stapel
    WHERE NOT EXISTS (SELECT 1 FROM Fibu_Buchungsdetails WHERE BuchungId = b.Id AND Bnr = 2)
    EXEC Fibu_OpBuchen
END
GO
