/*
 * Handlers of the credit note form for status changes, the customer and series e-mail, documents,
 * conversion, printing and disposal. Release and reset write the new status straight to the
 * database, reload the record into the binding source, lock or unlock the editors and then log the
 * action as a row in EmailSp. Picking a status in cboStatusAn sets which toolbar buttons are
 * visible and, for status 3, writes payment fields. Most actions call DBAccess directly with SQL
 * built from the form's id and control texts, so they act on the saved record rather than on
 * unsaved edits.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    public partial class Gutschrift : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        /// <summary>
        /// Saves first so that the account check and the status update see the current positions.
        /// If gridDetails.prufenkontierung rejects the record, nothing is changed and only a
        /// message appears.
        /// </summary>
        private void toolStripButton20_Click(object sender, EventArgs e)
        {
            // freigabe
            Save();
            if (gridDetails.prufenkontierung(id))
            {
                DBAccess.StatusSp(" update Gutschrift set statusid = 8 where id =" + id);

                // The record is read again after the update so the form shows status 8. A new
                // table object comes back, so the ColumnChanged handler must be attached again or
                // later edits would go unnoticed.
                gutschrift = DBAccess.GutschriftSelectById(id);
                gutschrift.ColumnChanged += new DataColumnChangeEventHandler(gutschrift_ColumnChanged);
                bsrcgutschrift.DataSource = gutschrift;


                // The log text is built here but only written at the end, after the controls are
                // locked.
                String Gga = " Insert into EmailSp (Datum,Export,ArtId,Login,Pc,Druckart,art) values ('" + DateTime.Now + "',' '," + id + ",'" + Properties.Settings.Default.admin + "','" + SystemInformation.ComputerName.ToString() + "','zum Versenden freigegeben',5) ";

                tMainSave.Enabled = false;
                txtVorwort.Enabled = false;
                txtNachwort.Enabled = false;
                grpAnschrift.Enabled = false;
                groupBox4.Enabled = false;
                panel1.Enabled = false;
                gridDetails.ReadOnly = true;
                toolStripButton21.Visible = true;
                // Setting SelectedIndex raises cboStatusAn_SelectedIndexChanged_1 when the index
                // changes, so the status picture and button visibility are updated too.
                cboStatusAn.SelectedIndex = 5;
                DBAccess.StatusSp(Gga);
            }
            else
                MessageBox.Show("Kontierung fehlerhaft oder nicht vorhanden!");
        }

        private void cboStatusAn_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            AktPicStatusAn();
            // A value that is missing or does not parse as a number skips the whole switch, so the
            // buttons keep their current state.
            long status = 1;

            if (cboStatusAn.SelectedValue != null && Int64.TryParse(cboStatusAn.SelectedValue.ToString(), out status))
            {
                switch (status)
                {
                    case 1:
                        // With the setting off, the check button is left as it is, not hidden.
                        if (Properties.Settings.Default.Rechnungsprufung) toolStripButton19.Visible = true;    //prüfen
                        break;
                    case 2:
                        toolStripButton19.Visible = false;      //prüfen
                        break;
                    case 3:
                        {
                            toolStripButton19.Visible = false;      //prüfen
                            // Sets bank and cash to 0 and the payment date to now, but only while
                            // zdatum is null, so choosing status 3 again keeps the first payment
                            // date.
                            string Status = " update  Gutschrift set bank =0,bar =0,zdatum = '" + DateTime.Now + "' where zdatum is null and Id =" + id;
                            DBAccess.StatusSp(Status);
                        }
                        break;
                    case 4:
                        toolStripButton19.Visible = false;      //prüfen
                        break;
                    case 5:
                        toolStripButton19.Visible = false;      //prüfen
                        break;
                    case 6:
                        toolStripButton19.Visible = false;      //prüfen
                        break;
                    case 7:
                        toolStripButton19.Visible = false;      //prüfen
                        break;
                    case 8:
                        toolStripButton19.Visible = false;      //prüfen
                        // Status 8 shows the reset button, the same as a release does.
                        toolStripButton21.Visible = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Mirrors the release: sets status 1, reloads the record with its handler, unlocks the
        /// editors and writes a log row last. It also enables gridDetails and grpDaten, which the
        /// release leaves alone.
        /// </summary>
        private void toolStripButton21_Click(object sender, EventArgs e)
        {
            // zurückstellen
            DBAccess.StatusSp(" update gutschrift set statusid = 1 where id =" + id);

            gutschrift = DBAccess.GutschriftSelectById(id);
            gutschrift.ColumnChanged += new DataColumnChangeEventHandler(gutschrift_ColumnChanged);
            bsrcgutschrift.DataSource = gutschrift;


            String Gga = " Insert into EmailSp (Datum,Export,ArtId,Login,Pc,Druckart,art) values ('" + DateTime.Now + "',' '," + id + ",'" + Properties.Settings.Default.admin + "','" + SystemInformation.ComputerName.ToString() + "','zurückgestellt auf offen',5) ";

            tMainSave.Enabled = true;
            gridDetails.Enabled = true;
            gridDetails.ReadOnly = false;
            panel1.Enabled = true;
            txtVorwort.Enabled = true;
            txtNachwort.Enabled = true;
            grpAnschrift.Enabled = true;
            groupBox4.Enabled = true;
            grpDaten.Enabled = true;
            // Goes through the same status handler as above; index 1 is set here, index 5 on
            // release.
            cboStatusAn.SelectedIndex = 1;
            DBAccess.StatusSp(Gga);
        }

        private void toolStripButton22_Click(object sender, EventArgs e)
        {
            //histo
            // Mono activates the window only when it is loaded: a log written since (printing, Prüfen) is looked for now.
            if (DBAccess.Historie(id, 5, 144).Rows.Count > 0) toolStripButton22.Tag = 1;
            // Convert.ToInt16 turns a null Tag into 0, so a Tag never set and no rows found both
            // lead to the message.
            if (Convert.ToInt16(toolStripButton22.Tag) == 0)
            {
                MessageBox.Show("Keine Historie zu dieser Gutschrift vorhanden");
                return;
            }
            // The history is shown in the positions grid, with the same type 5 used in the lookup
            // above.
            gridDetails.histo(id, 5);
        }

        private void cboStatus_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            // Only the picture is updated here; button visibility is handled by the other status
            // handler.
            AktPicStatusAn();
        }

        private void cboStatusLi_SelectedIndexChanged(object sender, EventArgs e)
        {
            AktPicStatusLi();
        }

        private void cboStatusAu_SelectedIndexChanged(object sender, EventArgs e)
        {
            AktPicStatusAu();
        }

        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            //dokument dazu suchen
            datad = DBAccess.DocumentSelectOverview(Convert.ToInt64(txtKundenId.Text), 112);
            // Turning off column generation keeps the grid to its designer columns instead of one
            // per result field.
            datadocument.AutoGenerateColumns = false;
            datadocument.DataSource = datad;
        }

        /// <summary>
        /// Builds a new credit note from this one and the rows ticked in Auswahl in Urechnung, then
        /// opens it and closes this form.
        /// </summary>
        private void toolStripButton9_Click(object sender, EventArgs e)
        {
            txtOrt.Focus();
            long zzz = 0;
            float summe = 0;
            int aaa = 1;

            if (aaa == 1)
            {
                // zzz receives the id of the newly created credit note, which the detail copies
                // and the LastUpdate stamp below refer to.
                zzz = DBAccess.GutschriftUmwandlungGById(id, 0, Properties.Settings.Default.Sa);

                try
                {
                    foreach (DataRow dr in Urechnung.Rows)
                    {
                        // A DBNull tick is treated as not chosen, so it is never passed to
                        // Convert.ToBoolean.
                        if ((dr["Auswahl"] != System.DBNull.Value) && (Convert.ToBoolean(dr["Auswahl"])))
                        {

                            DBAccess.GutschriftUmwandlungByDetailsG((Int64)dr["Id"], zzz, id);
                            summe += (float)dr["Bruttosumme"];
                        }
                    }
                    // Stamps every detail of the new credit note with the current tick count.
                    DBAccess.StatusSp("update GutschriftDetails set LastUpdate = " + DateTime.Now.Ticks + " where GutschriftId = " + zzz);
                }
                catch (Exception)
                {
                    // The failure is only reported; the new form is still opened with whatever was
                    // created up to that point.
                    MessageBox.Show("Fehler beim erzeugen von Gutschrift;");
                }


                int res = 4;
                // The toggle state becomes the second constructor argument: 4 when checked, else
                // 0.
                if (toolStripButton6.Checked)
                    res = 4;
                else
                    res = 0;

                Gutschrift ng = new Gutschrift(zzz, res);
                // The new form docks into this form's panel before this one closes.
                ng.Show(DockPanel);
                Close();
            }
        }

        private void toolStripButton6_CheckedChanged(object sender, EventArgs e)
        {
            // The icon follows the checked state, so the toggle's value can be seen.
            if (!toolStripButton6.Checked) toolStripButton6.Image = global::TeldaTec.Win.Properties.Resources.pick; else toolStripButton6.Image = global::TeldaTec.Win.Properties.Resources.pickok;
        }

        private void txtrNummer_TextChanged_1(object sender, EventArgs e)
        {
            // A zero number is shown as an empty box.
            if (txtrNummer.Text == "0")
                txtrNummer.Text = "";
        }

        private void txtNummerLi_TextChanged(object sender, EventArgs e)
        {
            if (txtNummerLi.Text == "0")
                txtNummerLi.Text = "";
        }

        private void txtNummerAu_TextChanged(object sender, EventArgs e)
        {
            if (txtNummerAu.Text == "0")
                txtNummerAu.Text = "";
        }

        private void toolStripButton14_Click_1(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://maps.google.at/maps?f=q&hl=de&q=" + txtStrasse.Text + ",+" + txtPlz.Text + "+" + txtOrt.Text);
        }

        private void txtEmail1_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // If the customer id text does not parse, kundenId stays 0.
            long kundenId;
            Int64.TryParse(txtKundenId.Text, out kundenId);
            // The union adds a marker row so the query always returns a row. If the first value is
            // that marker or an empty string, no series address is asked about.
            String ms = DBAccess.SQLExstring("SELECT isnull( [email],'') FROM [dbo].[SerieRechnungen] ss  left outer join [dbo].[Serie] s on s.SerieId = ss.id where kundenid = " + kundenId + " union select 'zzzz' as a order by a");
            if ((ms != "zzzz") && ms != "")     //steht in Serienrechnungen also soll geändert werden
            {
                DialogResult resultu = MessageBox.Show(ms + "  mit  " + txtEmail1.Text + "  änderung in Serienrechnung übernehmen?", "E-Mail ?", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                if (resultu == DialogResult.Yes)
                {
                    Int64 idd = DBAccess.SQLEx("SELECT s.id FROM [dbo].[SerieRechnungen] ss  left outer join [dbo].[Serie] s on s.SerieId = ss.id where kundenid = " + kundenId);
                    // Single quotes in the address are doubled so they do not end the SQL string
                    // literal.
                    DBAccess.StatusSp(" update [dbo].[Serie] set email ='" + txtEmail1.Text.Replace("'", "''") + "' where id = " + idd);
                }
            }
        }

        private void txtEmail2_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            long kundenId;
            Int64.TryParse(txtKundenId.Text, out kundenId);
            String ms = DBAccess.SQLExstring("SELECT isnull( [email],'') FROM [dbo].[SerieRechnungen] ss  left outer join [dbo].[Serie] s on s.SerieId = ss.id where kundenid = " + kundenId + " union select 'zzzz' as a order by a");
            // Same logic as for the first e-mail box, using the second box's text.
            if (ms != "zzzz" && ms != "")     //steht in Serienrechnungen also soll geändert werden
            {
                DialogResult resultu = MessageBox.Show(ms + "  mit  " + txtEmail2.Text + "  änderung in Serienrechnung übernehmen?", "E-Mail ?", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                if (resultu == DialogResult.Yes)
                {
                    Int64 idd = DBAccess.SQLEx("SELECT s.id FROM [dbo].[SerieRechnungen] ss  left outer join [dbo].[Serie] s on s.SerieId = ss.id where kundenid = " + kundenId);
                    DBAccess.StatusSp(" update [dbo].[Serie] set email ='" + txtEmail2.Text.Replace("'", "''") + "' where id = " + idd);
                }
            }
        }

        //  UID Übernehmen
        private void button21_Click(object sender, EventArgs e)
        {

            // EndEdit pushes pending bound edits into kunden before it is written.
            bsrcKunden.EndEdit();
            DBAccess.KundenUpdateTable(kunden);
            ander = false;
            // The checkbox's bool becomes the text True or False as the procedure's third
            // argument.
            DBAccess.StatusSp("[dbo].[Nettorechnung_kor]  " + id + ",6," + chkNettorechnung.Checked);
            String sabnd = " Insert into EmailSp (Datum,Export,ArtId,Login,Pc,Druckart,art) values ('" + DateTime.Now + "','Kunden daten G '," + id + ",'" + Properties.Settings.Default.admin + "','" + SystemInformation.ComputerName.ToString() + "','änderung',6)";
            DBAccess.StatusSp(sabnd);
            // The tax setting is saved as "True" or "False", as the positions grid reads it, and kept after the form closes.
            if (chkNettorechnung.Checked) Properties.Settings.Default.mwst = "True"; else Properties.Settings.Default.mwst = "False";
            Properties.Settings.Default.Save();
            // The positions are reopened so they are shown with the tax setting just saved.
            gridDetails.Open(RvsTyp.Gutschrift, id, 1, 0, "0");
            MessageBox.Show(" UID - Nummer auf Gutschrift übernommen");
        }

        private void linkLabel1_LinkClicked_2(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Asks for confirmation only when a delivery name is already filled in.
            if (txtNameL.Text != "")
            {
                DialogResult resultu = MessageBox.Show("Wollen Sie die Lieferanschrift wechseln?", "Kunde?", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                if (resultu == DialogResult.Yes) OpenKundenAuswahlL();
            }
            else
            {
                OpenKundenAuswahlL();
            }
        }

        private void tMain_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        private void toolStripButton33_Click(object sender, EventArgs e)
        {
            //Datei downloaden
            if (datadocument.SelectedRows.Count > 0)
            {
                DataRow dr = ((DataRowView)datadocument.SelectedRows[0].DataBoundItem).Row;
                SaveFileDialog sv = new SaveFileDialog();
                sv.Filter = "Dokument |*.pdf;*.doc;*.xls;*.xlsx;*.docx;*.JPG;*.jpg;*.cdr;*.zip;*.tif;*.eml;*.msg;*.bmp;*.txt;*.rtf;*.dxf;*.dwg;*.step";
                // The stored document name is offered as the local file name.
                sv.FileName = (string)dr["name"];
                sv.ShowDialog();

                if (sv.FileName != "")
                {
                    FTPS sFtp = new FTPS();

                    // The progress window is reused while open and created again after it has been
                    // closed and disposed.
                    if (fort == null || fort.IsDisposed)
                    {
                        fort = new Fortschritt("1", Convert.ToString(ti), "Download");
                        // DoEvents lets the progress window paint before the blocking download
                        // starts.
                        Application.DoEvents();
                    }


                    fort.Show();
                    Application.DoEvents();
                    Int64 lid = (Int64)dr["Id"]; ;
                    string FileNameString = Convert.ToString(lid);
                    // The remote file is found by its path plus the row's numeric Id, not by its
                    // name.
                    if (!sFtp.GetFile((String)dr["Pfad"] + FileNameString, sv.FileName)) MessageBox.Show("Fehler");
                    // Closing the modeless window disposes it, so the next download creates a new
                    // one.
                    fort.Close();
                }
            }
        }

        private void buchhaltungLöschenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show("Buchhaltung löschen ?", "Buchhaltung?", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            if (result == DialogResult.Yes)
            {
                // Clears the record's Buchhaltung value only after the user confirms.
                DBAccess.StatusSp(" update Gutschrift set Buchhaltung  = NULL where id = " + id);
            }
        }

        private void toolStripButton3_Click_1(object sender, EventArgs e)
        {
            // Saves before the checks so the row count and the saved state are current.
            Save();
            // A single row while the grid is editable counts as no positions entered, and printing
            // stops.
            if ((gridDetails.RowCount == 1) && !gridDetails.ReadOnly)
            {
                MessageBox.Show("Keine Daten zum Anzeigen, bitte mindest eine Position erfassen!", "Keine Daten?", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (!IsSaved()) return;
            Print(true);
        }

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer-created components container is only disposed on an explicit dispose,
            // not from the finalizer path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
