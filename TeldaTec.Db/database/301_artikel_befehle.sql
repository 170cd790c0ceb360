-- Commands of the article list (Artikelliste "Kopieren").

-- ArtikelKopieren (also called as Artikelkopieren): a copy of article @Id with all its columns; returns the
-- new Id as BIGINT, 0 when there is no such article.
CREATE PROCEDURE ArtikelKopieren
    @Id BIGINT
AS
BEGIN
    INSERT INTO Artikel (LastUpdate, ArtikelId, Text, Artikelgruppe, ArtikelArt, Einheit, MwStSatz, Einkaufspreis,
        Listenpreis, Rabatt, Preis, Kontierung, EAN, Farbe, sort, sorty, Favoriten, Verabreichungsdauer, DI, Mindestbestand)
    SELECT 0, ArtikelId, Text, Artikelgruppe, ArtikelArt, Einheit, MwStSatz, Einkaufspreis,
        Listenpreis, Rabatt, Preis, Kontierung, EAN, Farbe, sort, sorty, Favoriten, Verabreichungsdauer, DI, Mindestbestand
    FROM Artikel WHERE Id = @Id
    IF @@ROWCOUNT = 0
        SELECT CAST(0 AS BIGINT)
    ELSE
        SELECT CAST(SCOPE_IDENTITY() AS BIGINT)
END
GO
