-- Serial invoices (TabRechnungen/TabSerieRechnung, through DBAccess): the list (SerieRechnungenListe) and the
-- serial invoice window (SerieRechnung).

-- List of the serial invoices; @SQL is the WHERE fragment the caller builds. anz is the number of months an
-- invoice is made in (DBAccess.AddRpros: yearly amount = SummeNetto * anz); SummeDB is the margin over the
-- purchase prices, SummeDBs the net sales it is a share of.
CREATE PROCEDURE RechnungenSelectOverviewSerie
    @SQL NVARCHAR(MAX) = NULL
AS
BEGIN
    DECLARE @stmt NVARCHAR(MAX)
    SET @stmt = 'SELECT SerieRechnungen.Id, SerieRechnungen.LastUpdate, SerieRechnungen.KundenId, Kunden.Kundennummer, SerieRechnungen.Name1,
        SerieRechnungen.Vorname, SerieRechnungen.Ort, Serie.Aktiv, Serie.Datum, Serie.Endedatum, Serie.Druckart, Serie.Email,
        CAST(ISNULL(Serie.Janner, 0) AS INT) + CAST(ISNULL(Serie.Feb, 0) AS INT) + CAST(ISNULL(Serie.Marz, 0) AS INT)
            + CAST(ISNULL(Serie.April, 0) AS INT) + CAST(ISNULL(Serie.Mai, 0) AS INT) + CAST(ISNULL(Serie.Juni, 0) AS INT)
            + CAST(ISNULL(Serie.Juli, 0) AS INT) + CAST(ISNULL(Serie.August, 0) AS INT) + CAST(ISNULL(Serie.Sept, 0) AS INT)
            + CAST(ISNULL(Serie.Okt, 0) AS INT) + CAST(ISNULL(Serie.Nov, 0) AS INT) + CAST(ISNULL(Serie.Dez, 0) AS INT) AS anz,
        SerieRechnungen.gesperrt, Sachbearbeiter.Name AS Sachbearbeiter, Summen.SummeNetto, Summen.SummeBrutto, Summen.SummeDB,
        Summen.SummeNetto AS SummeDBs
    FROM SerieRechnungen
        LEFT OUTER JOIN Kunden ON Kunden.Id = SerieRechnungen.KundenId
        LEFT OUTER JOIN Serie ON Serie.SerieId = SerieRechnungen.Id
        LEFT OUTER JOIN Sachbearbeiter ON Sachbearbeiter.Id = SerieRechnungen.SachbearbeiterId
        LEFT OUTER JOIN (SELECT RechnungId, SUM(Summe) AS SummeNetto, SUM(Summe * (1 + ISNULL(MwStSatz, 0) / 100)) AS SummeBrutto,
            SUM(Summe - ISNULL(Einkaufspreis, 0) * ISNULL(Menge, 0)) AS SummeDB
            FROM SerieRechnungDetails GROUP BY RechnungId) AS Summen ON Summen.RechnungId = SerieRechnungen.Id ' + ISNULL(@SQL, '')
    EXEC(@stmt)
END
GO

-- The window doesn't allow nulls in DDatum (1900-01-02 is its "no date") and in the two customer flags.
CREATE PROCEDURE SerieRechnungenSelectById
    @Id BIGINT
AS
BEGIN
    SELECT Id, LastUpdate, KundenId, gesperrt, UpdateDate, Datum, ISNULL(DDatum, CAST('1900-01-02' AS DATETIME)) AS DDatum,
        StatusId, LieferId, AnsprechpartnerId, SachbearbeiterId, ZahlungsbedingungId, LieferbedingungId,
        ISNULL(Firmenkunde, 0) AS Firmenkunde, Anrede, Titel, Vorname, Name1, Name2, Strasse, Plz, Ort,
        ISNULL(LFirmenkunde, 0) AS LFirmenkunde, LAnrede, LTitel, LVorname, LName1, LName2, LStrasse, LPlz, LOrt,
        ExterneNr, Vorwort, Nachwort, Provision, MonatsRechnung
    FROM SerieRechnungen WHERE Id = @Id
END
GO
