-- Stock: every movement of an article's stock (goods received, production, stock count corrections), per
-- store (LagerId: a Bezeichnungen row of Art 11; 0 the main store). An article's stock is the sum of its
-- movements.
CREATE TABLE Lagerbewegung (
    Id BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Datum DATETIME NULL DEFAULT GETDATE(),
    ArtikelId BIGINT NOT NULL,
    LagerId BIGINT NOT NULL DEFAULT 0,
    Menge REAL NOT NULL,
    Vorgang NVARCHAR(50) NULL,
    VorgangId BIGINT NULL
)
GO
