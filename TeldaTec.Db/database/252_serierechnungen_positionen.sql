-- The positions of a serial invoice (SerieRechnung's positions grid GridArtikel, through
-- DBAccess.SerieRechnungenDetailsSelectByRechnungenId / SerieRechnungenDetailsUpdateTable) and the e-mail
-- addresses its schedule can send to.

-- The positions of the serial invoice @RechnungenId (@Art is not used by its caller's call).
CREATE PROCEDURE RechnungenDetailsSelectBySerieRechnungenId
    @RechnungenId BIGINT,
    @Art VARCHAR(10) = NULL
AS
BEGIN
    SELECT * FROM SerieRechnungDetails WHERE RechnungId = @RechnungenId ORDER BY Position, Id
END
GO

-- Insert and Update take one parameter per column of RechnungenDetailsSelectBySerieRechnungenId, as
-- BaseDataTable.Insert/Update send them; Update returns INT 1 when the row was changed, 0 when @LastUpdateOld
-- is stale; Delete returns INT 0 when the row was deleted, -1 when Id and LastUpdate match no row.
CREATE PROCEDURE SerieRechnungDetailsInsert
    @LastUpdate BIGINT = NULL,
    @RechnungId BIGINT = NULL,
    @Position INT = NULL,
    @ArtikelId BIGINT = NULL,
    @Text NVARCHAR(MAX) = NULL,
    @Menge REAL = NULL,
    @Einkaufspreis REAL = NULL,
    @Preis REAL = NULL,
    @Rabatt REAL = NULL,
    @MwStSatz REAL = NULL,
    @Summe REAL = NULL,
    @Listenpreis REAL = NULL,
    @Einheit NVARCHAR(50) = NULL,
    @SetId BIGINT = NULL,
    @SetIdd BIGINT = NULL
AS
BEGIN
    INSERT INTO SerieRechnungDetails (LastUpdate, RechnungId, Position, ArtikelId, Text, Menge, Einkaufspreis, Preis,
        Rabatt, MwStSatz, Summe, Listenpreis, Einheit, SetId, SetIdd)
    VALUES (@LastUpdate, @RechnungId, @Position, @ArtikelId, @Text, @Menge, @Einkaufspreis, @Preis, @Rabatt,
        @MwStSatz, @Summe, @Listenpreis, @Einheit, @SetId, @SetIdd)
    SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO

CREATE PROCEDURE SerieRechnungDetailsUpdate
    @Id BIGINT,
    @LastUpdateOld BIGINT,
    @LastUpdate BIGINT = NULL,
    @RechnungId BIGINT = NULL,
    @Position INT = NULL,
    @ArtikelId BIGINT = NULL,
    @Text NVARCHAR(MAX) = NULL,
    @Menge REAL = NULL,
    @Einkaufspreis REAL = NULL,
    @Preis REAL = NULL,
    @Rabatt REAL = NULL,
    @MwStSatz REAL = NULL,
    @Summe REAL = NULL,
    @Listenpreis REAL = NULL,
    @Einheit NVARCHAR(50) = NULL,
    @SetId BIGINT = NULL,
    @SetIdd BIGINT = NULL
AS
BEGIN
    UPDATE SerieRechnungDetails SET
        LastUpdate = @LastUpdate,
        RechnungId = @RechnungId,
        Position = @Position,
        ArtikelId = @ArtikelId,
        Text = @Text,
        Menge = @Menge,
        Einkaufspreis = @Einkaufspreis,
        Preis = @Preis,
        Rabatt = @Rabatt,
        MwStSatz = @MwStSatz,
        Summe = @Summe,
        Listenpreis = @Listenpreis,
        Einheit = @Einheit,
        SetId = @SetId,
        SetIdd = @SetIdd
    WHERE Id = @Id AND LastUpdate = @LastUpdateOld
    IF @@ROWCOUNT = 1
        SELECT CAST(1 AS INT)
    ELSE
        SELECT CAST(0 AS INT)
END
GO

CREATE PROCEDURE SerieRechnungDetailsDelete
    @Id BIGINT,
    @LastUpdate BIGINT
AS
BEGIN
    DELETE FROM SerieRechnungDetails WHERE Id = @Id AND LastUpdate = @LastUpdate
    IF @@ROWCOUNT = 0
        SELECT CAST(-1 AS INT)
    ELSE
        SELECT CAST(0 AS INT)
END
GO

-- The e-mail addresses of the customer @KundenId and of his contacts (Name), for the e-mail choice of a
-- serial invoice's schedule.
CREATE PROCEDURE EmailSelect
    @KundenId BIGINT
AS
BEGIN
    SELECT Email1 AS Name FROM Kunden WHERE Id = @KundenId AND ISNULL(Email1, '') <> ''
    UNION SELECT Email2 FROM Kunden WHERE Id = @KundenId AND ISNULL(Email2, '') <> ''
    UNION SELECT Email FROM Ansprechpartner WHERE KundenId = @KundenId AND ISNULL(Email, '') <> ''
END
GO
