-- Commissions (Provisionliste, "Provision" under Finanzen): the clerks with the net sales of their invoices and
-- the commission of them (each invoice's Provision in percent of its net amount); an invoice's rate is edited in
-- the clerk's list of invoices and written back through BaseDataTable.UpdateTable (table name "Provision").

-- DBAccess.ProvisionSelectOverview: each clerk (all with @Id 0, else clerk @Id) with the net sales and the
-- commission of his invoices.
CREATE PROCEDURE ProvisionSelectOverview
    @Id INT
AS
BEGIN
    SELECT s.Id, s.Name, CAST(ISNULL(SUM(d.Summe), 0) AS REAL) AS Umsatz,
        CAST(ROUND(ISNULL(SUM(d.Summe * ISNULL(r.Provision, 0) / 100), 0), 2) AS REAL) AS Provision
    FROM Sachbearbeiter s
        LEFT OUTER JOIN Rechnungen r ON r.SachbearbeiterId = s.Id
        LEFT OUTER JOIN RechnungenDetails d ON d.RechnungId = r.Id
    WHERE @Id = 0 OR s.Id = @Id
    GROUP BY s.Id, s.Name
    ORDER BY s.Name
END
GO

-- DBAccess.ProvisionDetailsSelectByProvisionId: the invoices of clerk @Id with their net amount, commission rate
-- (Provision, percent) and commission (Betrag), newest first.
CREATE PROCEDURE ProvisionSelectOverviewId
    @Id BIGINT
AS
BEGIN
    SELECT r.Id, r.LastUpdate, r.RNummer, r.Datum, r.Name1,
        CAST(ISNULL((SELECT SUM(Summe) FROM RechnungenDetails WHERE RechnungId = r.Id), 0) AS REAL) AS Netto,
        CAST(ISNULL(r.Provision, 0) AS REAL) AS Provision,
        CAST(ROUND(ISNULL((SELECT SUM(Summe) FROM RechnungenDetails WHERE RechnungId = r.Id), 0) * ISNULL(r.Provision, 0) / 100, 2) AS REAL) AS Betrag
    FROM Rechnungen r WHERE r.SachbearbeiterId = @Id
    ORDER BY r.Datum DESC, r.Id DESC
END
GO

-- The commission rate of invoice @Id; the other columns of the list are not written. Returns 1 when saved.
CREATE PROCEDURE ProvisionUpdate
    @Id BIGINT,
    @LastUpdateOld BIGINT,
    @LastUpdate BIGINT = NULL,
    @RNummer NVARCHAR(50) = NULL,
    @Datum DATETIME = NULL,
    @Name1 NVARCHAR(255) = NULL,
    @Netto REAL = NULL,
    @Provision REAL = NULL,
    @Betrag REAL = NULL
AS
BEGIN
    UPDATE Rechnungen SET LastUpdate = @LastUpdate, Provision = @Provision WHERE Id = @Id AND LastUpdate = @LastUpdateOld
    IF @@ROWCOUNT = 1 SELECT CAST(1 AS INT) ELSE SELECT CAST(0 AS INT)
END
GO
