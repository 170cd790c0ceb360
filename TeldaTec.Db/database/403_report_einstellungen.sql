-- The report definitions the viewers load from the report folder, one setting for each document
-- kind (Einstellungen.Laden("ReportRechnung", ...) and so on); the files ship in
-- TeldaTec.Win/Reports and reach the folder through the Report table at the program's start.
INSERT INTO Einstellungen (Schluessel, ValueString) VALUES ('ReportRechnung', 'Rechnung.rdlc')
INSERT INTO Einstellungen (Schluessel, ValueString) VALUES ('ReportGutschrift', 'Gutschrift.rdlc')
INSERT INTO Einstellungen (Schluessel, ValueString) VALUES ('ReportAngebot', 'Angebot.rdlc')
INSERT INTO Einstellungen (Schluessel, ValueString) VALUES ('ReportAuftrag', 'Auftrag.rdlc')
INSERT INTO Einstellungen (Schluessel, ValueString) VALUES ('ReportLieferschein', 'Lieferschein.rdlc')
INSERT INTO Einstellungen (Schluessel, ValueString) VALUES ('ReportMahnung', 'Mahnung.rdlc')
INSERT INTO Einstellungen (Schluessel, ValueString) VALUES ('ReportTime', 'Zeit.rdlc')
INSERT INTO Einstellungen (Schluessel, ValueString) VALUES ('ReportPreisAn', 'Preisanfrage.rdlc')
INSERT INTO Einstellungen (Schluessel, ValueString) VALUES ('ReportBestell', 'Bestellung.rdlc')
GO
