-- Settings of the till's registered receipts (RKSV) on this machine: receipts are signed online (Beleg.SigAuswahl,
-- Signatur.AlgSig) by the signing service at SigOnlineUrl with SigOnlineBenutzer/SigOnlinePW, and the annual receipt
-- is checked by FinanzOnline at FinanzonlineUrl (Finanzonline.Belegpr). Both point at the stand-ins that start.sh
-- starts on 127.0.0.1:8200 (stubs/Rksv).
INSERT INTO Einstellungen (Schluessel, ValueBool) VALUES ('RegistrierkasseOnline', 1)
INSERT INTO Einstellungen (Schluessel, ValueString) VALUES ('SigOnlineUrl', 'http://127.0.0.1:8200/asignrkonline/v2/')
INSERT INTO Einstellungen (Schluessel, ValueString) VALUES ('SigOnlineBenutzer', 'kassa')
INSERT INTO Einstellungen (Schluessel, ValueString) VALUES ('SigOnlinePW', 'kassa')
INSERT INTO Einstellungen (Schluessel, ValueString) VALUES ('FinanzonlineUrl', 'http://127.0.0.1:8200/fon')
INSERT INTO Einstellungen (Schluessel, ValueString) VALUES ('FinanzonlineTid', 'kassa')
INSERT INTO Einstellungen (Schluessel, ValueString) VALUES ('FinanzonlineBenid', 'kassa')
INSERT INTO Einstellungen (Schluessel, ValueString) VALUES ('FinanzonlinePin', 'kassa')
GO

-- The till's receipt printer (BerichteD; the invoice window's "Kassadrucker" shows with it): the queue of the PDF
-- printer that stands in for it on this machine (stubs/Bondrucker).
INSERT INTO Einstellungen (Schluessel, ValueString) VALUES ('Standardkassadrucker', 'Bondrucker')
GO
