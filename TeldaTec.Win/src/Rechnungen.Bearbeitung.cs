/*
 * Loads one invoice row into the table `rechnung` each time the docked form is activated, gives
 * its columns defaults, binds the form's controls to it through `bsrcrechnung` once, and sets
 * toolbar buttons from status, settings and history. The other handlers build on that bound row.
 * They save contact persons under the invoice's customer and open linked offers, orders and
 * delivery notes in the dock panel, reusing a tab whose tooltip already holds the same id. They
 * also switch status-dependent buttons, keep closing-text blocks as settings, and split
 * postal-code input into code and place with street suggestions. The shared state is `rechnung`,
 * the one-time binding flag `erste`, and the dirty flag set through SetDirty and consumed by Save.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using WeifenLuo.WinFormsUI.Docking;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    public partial class Rechnungen : DockContent
    {
        /// <summary>
        /// Runs on every activation, so the row is read again from the database each time and the
        /// defaults are reapplied; an id below zero means a new invoice, which gets a fresh row
        /// through the binding source.
        /// </summary>
        private void Rechnungen_Activated(object sender, System.EventArgs e)
        {
            #region MyRegion

            // The table is replaced here, so the binding source is pointed at the new table
            // further down and the existing control bindings follow it.
            rechnung = DBAccess.RechnungenSelectById(id);
            // Default values take effect only for rows added after they are set, such as the
            // AddNew for a new invoice below; a loaded row keeps its stored values.
            rechnung.Columns["LieferbedingungId"].DefaultValue = 0;
            rechnung.Columns["ZahlungsbedingungId"].DefaultValue = 0;
            rechnung.Columns["SachbearbeiterId"].DefaultValue = 0;
            rechnung.Columns["StatusId"].DefaultValue = 0;
            rechnung.Columns["Datum"].DefaultValue = DateTime.Now;
            // Hidden mapping keeps these columns out of the table's XML output; the controls below
            // can still bind to them.
            rechnung.Columns["AnNummer"].ColumnMapping = MappingType.Hidden;
            rechnung.Columns["AnDatum"].ColumnMapping = MappingType.Hidden;
            rechnung.Columns["AnStatusId"].ColumnMapping = MappingType.Hidden;
            rechnung.Columns["AuNummer"].ColumnMapping = MappingType.Hidden;
            rechnung.Columns["AuDatum"].ColumnMapping = MappingType.Hidden;
            rechnung.Columns["AuStatusId"].ColumnMapping = MappingType.Hidden;
            rechnung.Columns["LiNummer"].ColumnMapping = MappingType.Hidden;
            rechnung.Columns["LiStatusId"].ColumnMapping = MappingType.Hidden;
            rechnung.Columns["geprüft"].DefaultValue = false;
            rechnung.Columns["geprüft"].AllowDBNull = false;
            rechnung.Columns["LFirmenkunde"].DefaultValue = false;
            rechnung.Columns["LFirmenkunde"].AllowDBNull = false;
            rechnung.Columns["Firmenkunde"].DefaultValue = false;
            rechnung.Columns["Firmenkunde"].AllowDBNull = false;
            rechnung.Columns["AnNummer"].DefaultValue = "";
            rechnung.Columns["AnNummer"].AllowDBNull = false;
            // These placeholder dates stand for "no date": the pickers showing them are blanked
            // further down and in the TextChanged handlers. DDatum uses the following day as its
            // placeholder and is checked against that value.
            rechnung.Columns["AnDatum"].DefaultValue = "01.01.1900";
            rechnung.Columns["AnStatusId"].DefaultValue = 0;
            rechnung.Columns["AnStatusId"].AllowDBNull = false;
            rechnung.Columns["ZDatum"].DefaultValue = "01.01.1900";
            rechnung.Columns["ZDatum"].AllowDBNull = false;
            rechnung.Columns["DDatum"].DefaultValue = "02.01.1900";
            rechnung.Columns["DDatum"].AllowDBNull = false;
            rechnung.Columns["AuNummer"].DefaultValue = "";
            rechnung.Columns["AuNummer"].AllowDBNull = false;
            rechnung.Columns["AuDatum"].DefaultValue = "01.01.1900";
            rechnung.Columns["AuStatusId"].DefaultValue = 0;
            rechnung.Columns["AuStatusId"].AllowDBNull = false;
            rechnung.Columns["AuDatum"].DefaultValue = "01.01.1900";
            rechnung.Columns["LiNummer"].DefaultValue = "";
            rechnung.Columns["LiDatum"].DefaultValue = DateTime.Now;

            rechnung.Columns["LiStatusId"].DefaultValue = 0;
            rechnung.Columns["LiStatusId"].AllowDBNull = false;
            rechnung.Columns["Bank"].DefaultValue = false;
            rechnung.Columns["Bank"].AllowDBNull = false;
            rechnung.Columns["Bar"].DefaultValue = false;
            rechnung.Columns["Bar"].AllowDBNull = false;

            DataTable dtxxx;
            String gtr;

            DataRow r;
            // Only an existing invoice has a row to read; Rows[0] relies on the query having
            // returned it.
            if (id > -1)
            {
                r = rechnung.Rows[0];
                string statreg = Convert.ToString(TeldaTec.Logik.DBAccess.Nettorechnung(r["Id"].ToString()));
                // For an invoice with status 1, the result of Nettorechnungre is written to the
                // user setting mwst and saved, so it persists beyond this form.
                if (Convert.ToInt16(r["StatusId"]) == 1)
                {
                    Properties.Settings.Default.mwst =
                        Convert.ToString(TeldaTec.Logik.DBAccess.Nettorechnungre(id.ToString()));
                    Properties.Settings.Default.Save();
                }
            }
            // Subscribed before the new-row values below are written, so those assignments also
            // reach Rechnungen_ColumnChanged, which sees each value before it is written.
            rechnung.ColumnChanging += Rechnungen_ColumnChanged;

            // Setting the data source before AddNew is required, since AddNew creates the row in
            // whatever table the source currently holds.
            bsrcrechnung.DataSource = rechnung;
            if (id < 0)
            {
                bsrcrechnung.AddNew();
                // The new row is reached through the current DataRowView; the string values are
                // converted by the DataRow to each column's type.
                DataRow row = ((DataRowView) bsrcrechnung.Current).Row;
                row["Bar"] = "False";
                row["Bank"] = "False";
                row["Monatsrechnung"] = "False";
                // A new invoice is open (status 1), as a new credit note is: printing marks only an open or
                // released invoice printed, and only a printed one reaches dunning.
                row["StatusId"] = "1";
                row["SachbearbeiterId"] = "2";
                row["gesperrt"] = "0";
                // newData marks the row as new; the dirty flag set here is cleared again by the
                // SetDirty(false) at the end of the region.
                newData = true;
                SetDirty(true);
            }

            // Bindings are added only on the first activation and the flag is then set to 0,
            // because adding a second binding for the same control property throws in WinForms.
            if (erste == 1)
            {
                txtLieferId.DataBindings.Add("Text", bsrcrechnung, "LieferId");
                txtKundenId.DataBindings.Add("Text", bsrcrechnung, "KundenId");
                optFirmenkunde.DataBindings.Add("Checked", bsrcrechnung, "Firmenkunde");
                cboAnrede.DataBindings.Add("Text", bsrcrechnung, "Anrede");
                cboTitel.DataBindings.Add("Text", bsrcrechnung, "Titel");
                txtName.DataBindings.Add("Text", bsrcrechnung, "Name1");
                txtName2.DataBindings.Add("Text", bsrcrechnung, "Name2");
                txtVorname.DataBindings.Add("Text", bsrcrechnung, "Vorname");
                txtStrasse.DataBindings.Add("Text", bsrcrechnung, "Strasse");
                txtPlz.DataBindings.Add("Text", bsrcrechnung, "Plz");
                txtOrt.DataBindings.Add("Text", bsrcrechnung, "Ort");
                txtexterne.DataBindings.Add("Text", bsrcrechnung, "ExterneNr");

                String filePath = "c://Alrevan//Temp";
                // The Heizwerk setting decides whether these extra fields are bound at all;
                // without it the controls stay unbound.
                if (Properties.Settings.Default.Heizwerk)
                {
                    datumbeginn.DataBindings.Add("Text", bsrcrechnung, "datuma");
                    datumende.DataBindings.Add("Text", bsrcrechnung, "datume");
                    txtruck1.DataBindings.Add("Text", bsrcrechnung, "ruck");
                    txtindexneuv.DataBindings.Add("Text", bsrcrechnung, "indexneuv");

                    txtindex.DataBindings.Add("Text", bsrcrechnung, "Indexw");
                    txtindexneu.DataBindings.Add("Text", bsrcrechnung, "Indexneu");
                }

                txtVorwort.DataBindings.Add("Text", bsrcrechnung, "Vorwort");
                txtNachwort.DataBindings.Add("Text", bsrcrechnung, "Nachwort");
                txtprovision.DataBindings.Add("Text", bsrcrechnung, "Provision");

                dateTimeliefer.DataBindings.Add("Text", bsrcrechnung, "Termindatum");
                txtrNummer.DataBindings.Add("Text", bsrcrechnung, "RNummer");
                txtNummer.DataBindings.Add("Text", bsrcrechnung, "Nummer");
                pickerDatum.DataBindings.Add("Text", bsrcrechnung, "Datum");
                pickerddatum.DataBindings.Add("Text", bsrcrechnung, "DDatum");

                txtNummerAu.DataBindings.Add("Text", bsrcrechnung, "AuNummer");
                pickerDatumAu.DataBindings.Add("Text", bsrcrechnung, "AuDatum");

                txtNummerAn.DataBindings.Add("Text", bsrcrechnung, "AnNummer");
                pickerDatumAn.DataBindings.Add("Text", bsrcrechnung, "AnDatum");

                txtNummerLi.DataBindings.Add("Text", bsrcrechnung, "LiNummer");
                pickerDatumLi.DataBindings.Add("Text", bsrcrechnung, "LiDatum");

                cboStatusLi.DataBindings.Add("SelectedValue", bsrcrechnung, "LiStatusId");
                cboStatusAu.DataBindings.Add("SelectedValue", bsrcrechnung, "AuStatusId");
                cboStatusAn.DataBindings.Add("SelectedValue", bsrcrechnung, "AnStatusId");
                cboStatus.DataBindings.Add("SelectedValue", bsrcrechnung, "StatusId");
                cboLb.DataBindings.Add("SelectedValue", bsrcrechnung, "LieferbedingungId");
                cboZb.DataBindings.Add("SelectedValue", bsrcrechnung, "ZahlungsbedingungId");
                cboSb.DataBindings.Add("SelectedValue", bsrcrechnung, "SachbearbeiterId");

                erste = 0;

                // The contact list is filled before SelectedValue is bound, so the stored
                // AnsprechpartnerId can be matched to an entry; without a customer id the list
                // stays empty.
                if (txtKundenId.Text != "")
                {
                    cboAn.ValueMember = "Id";
                    cboAn.DisplayMember = "Name";
                    cboAn.DataSource = DBAccess.AnsprechpartnerSelectInfo(Convert.ToInt32(txtKundenId.Text), 1);
                }

                cboAn.DataBindings.Add("SelectedValue", bsrcrechnung, "AnsprechpartnerId");

                optMonat.DataBindings.Add("Checked", bsrcrechnung, "MonatsRechnung");


                // These three fields come from the separate source bsrcBezahlt rather than from
                // the invoice row.
                txtIstSkonto.DataBindings.Add("Text", bsrcBezahlt, "skonto");
                txtIstdatumskonto.DataBindings.Add("Text", bsrcBezahlt, "sko");
                txtIstDBProz.DataBindings.Add("Text", bsrcBezahlt, "Ziel");
                radioButtongepruft.DataBindings.Add("Checked", bsrcrechnung, "geprüft");
                optFirmenkundeL.DataBindings.Add("Checked", bsrcrechnung, "LFirmenkunde");
                cboAnredeL.DataBindings.Add("Text", bsrcrechnung, "LAnrede");
                cboTitelL.DataBindings.Add("Text", bsrcrechnung, "LTitel");
                txtNameL.DataBindings.Add("Text", bsrcrechnung, "LName1");
                txtName2L.DataBindings.Add("Text", bsrcrechnung, "LName2");
                txtVornameL.DataBindings.Add("Text", bsrcrechnung, "LVorname");
                txtStrasseL.DataBindings.Add("Text", bsrcrechnung, "LStrasse");
                txtPlzL.DataBindings.Add("Text", bsrcrechnung, "LPlz");
                txtOrtL.DataBindings.Add("Text", bsrcrechnung, "LOrt");
                erste = 0;
            }

            // The sent-documents grid is loaded only when that tab is the selected one at
            // activation.
            if (tabControl1.SelectedTab.Text == "Dokument versendet")
            {
                datadoc = DBAccess.DocSelectOverview(id, 4);
                datagriddoc.AutoGenerateColumns = false;
                datagriddoc.DataSource = datadoc;
            }


            // The picker text is compared as formatted text, so only a placeholder shown exactly
            // as "01.01.1900 00:00:00" is blanked.
            if (pickerDatumLi.Text == "01.01.1900 00:00:00") pickerDatumLi.Text = "";
            if (pickerDatumAu.Text == "01.01.1900 00:00:00") pickerDatumAu.Text = "";
            if (pickerDatumAn.Text == "01.01.1900 00:00:00") pickerDatumAn.Text = "";
            if (pickerddatum.Text == "02.01.1900 00:00:00") pickerddatum.Text = "";
            if (viewer != null) viewer.Close();

            SetDirty(false);

            #endregion

            // Any history row returned for this invoice marks toolStripButton22 with Tag 1 and the
            // red status image; with no rows the button is left as it is.
            dtxxx = DBAccess.Historie(id, 4, 144);
            if (dtxxx.Rows.Count > 0)
            {
                toolStripButton22.Tag = 1;
                toolStripButton22.Image = Properties.Resources.StatusRot;
            }

            // The status is taken from the combo box's display text, which the binding above has
            // already set.
            gtr = cboStatus.Text;

            // With invoice checking enabled, the character at index 46 of the rights string must
            // be "1" and the status text must not be "bezahlt" for the three buttons to appear;
            // otherwise toolStripButton24 is shown only when a non-empty Standardkassadrucker
            // setting exists.
            if (Properties.Settings.Default.Rechnungsprufung)

            {
                string rechte = Properties.Settings.Default.Rechte;
                if (rechte.Substring(46, 1) == "1" && gtr != "bezahlt")
                {
                    toolStripButton20.Visible = true;
                    toolStripButton19.Visible = true;
                    toolStripButton21.Visible = true;
                }
            }
            else
            {
                String gx;

                if (TeldaTec.Logik.Einstellungen.Instance.Laden("Standardkassadrucker", out gx))
                {
                    if (gx != "")
                        toolStripButton24.Visible = true;
                }
            }

            gridDetails.Focus();
        }

        /// <summary>
        /// Saves the contacts, then reloads cboAn; the binding is cleared and added again so
        /// SelectedValue is matched against the new list. txtKundenId must hold a number here.
        /// </summary>
        private void toolStripButton13_Click(object sender, EventArgs e)
        {
            Savean();


            cboAn.ValueMember = "Id";
            cboAn.DisplayMember = "Name";
            cboAn.DataSource = DBAccess.AnsprechpartnerSelectInfo(Convert.ToInt32(txtKundenId.Text), 1);
            cboAn.DataBindings.Clear();
            cboAn.DataBindings.Add("SelectedValue", bsrcrechnung, "AnsprechpartnerId");
        }

        /// <summary>
        /// Assigns every contact row to the invoice's customer and writes the table; focus is moved
        /// first so a control still being edited commits its value before the rows are read.
        /// </summary>
        private void Savean()
        {
            txtName.Focus();


            foreach (DataRow row in Ansprechkunde.Rows)
            {
                // Deleted rows are skipped because reading their fields throws; rows with a null
                // or different customer get the current customer and Art 1.
                if (row.RowState != DataRowState.Deleted)
                    if (row["KundenId"] == DBNull.Value || (long) row["KundenId"] != Convert.ToInt64(txtKundenId.Text))
                    {
                        row["KundenId"] = Convert.ToInt64(txtKundenId.Text);
                        row["Art"] = 1;
                    }
            }
            TeldaTec.Logik.DBAccess.AnsprechpartnerDetailsUpdateTable(Ansprechkunde);
        }

        /// <summary>
        /// Leaving the form writes pending changes only when the dirty flag is set.
        /// </summary>
        private void Rechnungen_Leave(object sender, EventArgs e)
        {
            if (dirty) Save();
        }

        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            ColSettingsSave();
        }

        /// <summary>
        /// Only the displayed value is replaced by an icon for the mail and phone columns; the
        /// underlying cell data is unchanged.
        /// </summary>
        private void AnsprechpartnerGrid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (AnsprechpartnerGrid.Columns[e.ColumnIndex].Name == "colemail1")
                e.Value = Properties.Resources.mail1;

            if (AnsprechpartnerGrid.Columns[e.ColumnIndex].Name == "coltel1")
                e.Value = Properties.Resources.telefon;

            if (AnsprechpartnerGrid.Columns[e.ColumnIndex].Name == "coltel2")
                e.Value = Properties.Resources.telefon;
        }

        /// <summary>
        /// Entering a read-only cell sends a Tab key, so the cursor moves on to the next cell.
        /// </summary>
        private void AnsprechpartnerGrid_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (AnsprechpartnerGrid.Columns[e.ColumnIndex].ReadOnly)
            {
                SendKeys.Send("{TAB}");
            }
        }


        private void txtNummerAu_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (txtNummerAu.Text != "") OpenAuftraege(txtNummerAu.Text);
        }

        /// <summary>
        /// Two modes, chosen by the text of txtNummerAu. A single order number is looked up and
        /// opened. Text containing "Aufträge" instead opens a list filtered by the invoice's linked
        /// order detail ids. For example, ids 5 and 9 give " AuftraegeDetails.Id = 5 or
        /// AuftraegeDetails.Id = 9".
        /// </summary>
        private void OpenAuftraege(string a)
        {
            string x1 = "";
            int lid = 0;
            int i = 0;
            bool brk = false;
            var dt = DBAccess.Auftraegeaus(id, 2);
            if (txtNummerAu.Text.IndexOf("Aufträge", 0) == -1)
            {
                try
                {
                    // Single quotes in the number are doubled before it is placed in the query
                    // text.
                    lid = DBAccess.lieferint
                        (" select id from auftraege where aunummer = '" + a.Replace("'", "''") + "'");

                    // Every docked tab whose text starts with "Auft" and whose tooltip equals the
                    // order id is activated; the loop does not stop at a match, brk only records
                    // that one was found.
                    while (i < DockPanel.Contents.Count)
                    {
                        if (DockPanel.Contents[i].DockHandler.TabText.Substring(0, 4) == "Auft" &&
                            Convert.ToInt64(DockPanel.Contents[i].DockHandler.ToolTipText) == lid)
                        {
                            brk = true;
                            DockPanel.Contents[i].DockHandler.Activate();
                        }

                        string tst = DockPanel.ActiveDocument.DockHandler.ToolTipText;
                        i = i + 1;
                    }
                }
                finally
                {
                }


                // The lock state is read before deciding; a result of 11 shows a message instead
                // of opening the form.
                int gesperrt = TeldaTec.Logik.DBAccess.Auftraggesperrt(lid);
                if (!brk)
                {
                    if (gesperrt == 11)
                    {
                        MessageBox.Show(@"Auftrag von Anwender gesperrt!");
                    }
                    else
                    {
                        // A new order form gets this form's rowDaten before it is shown in the
                        // dock panel.
                        Auftrag frm = new Auftrag(lid, 0, 0);

                        frm.RowDaten = rowDaten;
                        frm.Show(DockPanel);
                    }
                }
            }
            else
            {
                foreach (DataRow row in dt.Rows)
                {
                    double p_rabatt = 0.00;
                    double x2 = 0.00;
                    double x3 = 0.00;
                    double x4 = 0.00;

                    // Only positive linked ids go into the filter; the first term has no "or"
                    // prefix, later ones are joined with " or ".
                    if (Convert.ToInt64(row["uAuftragid"]) > 0)
                        if (x1 == "")
                            x1 = x1 + " AuftraegeDetails.Id = " + Convert.ToString(row["uAuftragid"]);
                        else
                            x1 = x1 + " or AuftraegeDetails.Id = " + Convert.ToString(row["uAuftragid"]);
                }

                string y1 = "     Where  Auftraege.id in ( select auftragid from  AuftraegeDetails where " + x1 + ")";
                AuftraegeListe frm1 = new AuftraegeListe(0, y1);
                frm1.Show(DockPanel);
            }
        }

        private void txtNummerAn_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (txtNummerAn.Text != "") OpenAngebot(txtNummerAn.Text);
        }

        /// <summary>
        /// Finds the offer id by number, activates any open offer tab with that id, and otherwise
        /// opens a new offer form unless the lock query returns 11.
        /// </summary>
        private void OpenAngebot(string a)
        {
            int lid;
            lid = DBAccess.lieferint
                (" select id from angebote where anummer = '" + a.Replace("'", "''") + "'");

            int gesperrt = 0;
            gesperrt = TeldaTec.Logik.DBAccess.Angebotgesperrt(lid);
            int i = 0;
            bool brk = false;
            try
            {
                while (i < DockPanel.Contents.Count)
                {
                    // Tabs are matched on the first four characters of their tab text together
                    // with the id held in their tooltip.
                    if (DockPanel.Contents[i].DockHandler.TabText.Substring(0, 4) == "Ange" &&
                        Convert.ToInt64(DockPanel.Contents[i].DockHandler.ToolTipText) == lid)
                    {
                        brk = true;
                        DockPanel.Contents[i].DockHandler.Activate();
                    }

                    string tst = DockPanel.ActiveDocument.DockHandler.ToolTipText;
                    i = i + 1;
                }
            }
            finally
            {
            }

            if (!brk)
            {
                if (gesperrt == 11)
                {
                    MessageBox.Show(@"Angebot von Anwender gesperrt!");
                }
                else
                {
                    Angebot frm = new Angebot(lid, 0);
                    frm.RowDaten = rowDaten;
                    frm.Show(DockPanel);
                }
            }
        }

        private void txtNummerLi_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (txtNummerLi.Text != "") OpenLieferschein(txtNummerLi.Text);
        }

        /// <summary>
        /// Same pattern as OpenAuftraege for delivery notes. A single number is opened directly;
        /// text containing "Lieferscheine" opens a list filtered by the linked delivery-note detail
        /// ids from Auftraegeaus(id, 53).
        /// </summary>
        private void OpenLieferschein(string a)
        {
            string x1 = "";
            int lid;
            lid = DBAccess.lieferint
                (" select id from lieferscheine where lnummer = '" + a.Replace("'", "''") + "'");

            int gesperrt = 0;
            gesperrt = TeldaTec.Logik.DBAccess.Lieferscheingesperrt(lid);
            int i = 0;
            bool brk = false;
            var dt = DBAccess.Auftraegeaus(id, 53);

            if (txtNummerLi.Text.IndexOf("Lieferscheine", 0) == -1)
            {
                try
                {
                    while (i < DockPanel.Contents.Count)
                    {
                        if (DockPanel.Contents[i].DockHandler.TabText.Substring(0, 4) == "Lief" &&
                            Convert.ToInt64(DockPanel.Contents[i].DockHandler.ToolTipText) == lid)
                        {
                            brk = true;
                            DockPanel.Contents[i].DockHandler.Activate();
                        }

                        string tst = DockPanel.ActiveDocument.DockHandler.ToolTipText;
                        i = i + 1;
                    }
                }
                finally
                {
                }

                if (!brk)
                {
                    if (gesperrt == 11)
                    {
                        MessageBox.Show(@"Lieferschein von Anwender gesperrt!");
                    }
                    else
                    {
                        Lieferschein frm = new Lieferschein(lid, 0);
                        frm.RowDaten = rowDaten;
                        frm.Show(DockPanel);
                    }
                }
            }
            else
            {
                foreach (DataRow row in dt.Rows)
                {
                    double p_rabatt = 0.00;
                    double x2 = 0.00;
                    double x3 = 0.00;
                    double x4 = 0.00;

                    // Builds the OR chain from the positive ULieferscheinId values in the same way
                    // as for orders.
                    if (Convert.ToInt64(row["ULieferscheinId"]) > 0)
                        if (x1 == "")
                            x1 = x1 + " LieferscheineDetails.Id = " + Convert.ToString(row["ULieferscheinId"]);
                        else
                            x1 = x1 + " or LieferscheineDetails.Id = " + Convert.ToString(row["ULieferscheinId"]);
                }

                string y1 = "     Where  lieferscheine.id in ( select lieferscheinid from  LieferscheineDetails where " +
                            x1 + ")";
                Lieferscheinliste frm1 = new Lieferscheinliste(0, y1);
                frm1.Show(DockPanel);
            }
        }

        /// <summary>
        /// Opens the serial-invoice dialog modally for this invoice's id.
        /// </summary>
        private void button13_Click(object sender, EventArgs e)
        {
            SerienRechnungen frm = new SerienRechnungen(id);
            frm.ShowDialog();
        }

        private void toolStripMenuItem4_Click(object sender, EventArgs e)
        {
            ColSettingsSavedoc();
        }

        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            ColSettingsSaved();
        }

        /// <summary>
        /// AktPicStatus runs first for every change. toolStripButton19 is shown only for status 1
        /// with invoice checking enabled; all other listed statuses hide it. A value that does not
        /// parse as a number changes nothing.
        /// </summary>
        private void cboStatus_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            AktPicStatus();
            long result = 1;
            if (cboStatus.SelectedValue != null && long.TryParse(cboStatus.SelectedValue.ToString(), out result))
            {
                switch (result)
                {
                    case 1:
                        if (Properties.Settings.Default.Rechnungsprufung)
                            toolStripButton19.Visible = true;
                        break;
                    case 2:
                        toolStripButton19.Visible = false;
                        break;
                    // Status 3 writes directly to the database, bypassing the bound row, and sets
                    // bank and bar to 0. The payment date is set to now only where it is still
                    // null, so a repeated selection keeps the first date.
                    case 3:
                        toolStripButton19.Visible = false;

                        String g =
                            " update  Rechnungen set bank =0,bar =0,zdatum = '" + DateTime.Now.ToString() +
                            "' where zdatum is null and Id =" + id.ToString();
                        DBAccess.StatusSp(g);

                        break;
                    case 4:
                        toolStripButton19.Visible = false;
                        break;
                    case 5:
                        toolStripButton19.Visible = false;
                        break;
                    case 6:
                        toolStripButton19.Visible = false;
                        break;
                    case 7:
                        toolStripButton19.Visible = false;
                        break;
                    case 8:
                        toolStripButton19.Visible = false;
                        break;
                }
            }
        }

        /// <summary>
        /// Blanks either placeholder and cuts longer text to 16 characters, which drops the ":ss"
        /// seconds of a 19-character date-time. Setting Text fires this handler again, but the
        /// shortened text passes unchanged.
        /// </summary>
        private void pickerddatum_TextChanged(object sender, EventArgs e)
        {
            if (pickerddatum.Text == "02.01.1900 00:00:00") pickerddatum.Text = "";
            if (pickerddatum.Text == "01.01.1900 00:00:00") pickerddatum.Text = "";
            if (pickerddatum.TextLength > 16) pickerddatum.Text = pickerddatum.Text.Substring(0, 16);
        }

        private void pickerDatumAu_TextChanged(object sender, EventArgs e)
        {
            if (pickerDatumAu.Text == "01.01.1900 00:00:00") pickerDatumAu.Text = "";
        }

        private void pickerDatumAn_TextChanged(object sender, EventArgs e)
        {
            if (pickerDatumAn.Text == "01.01.1900 00:00:00") pickerDatumAn.Text = "";
        }

        /// <summary>
        /// Leaving the address group saves only when something changed and at least one detail row
        /// exists.
        /// </summary>
        private void grpAnschrift_Leave(object sender, EventArgs e)
        {
            if (dirty && gridDetails.RowCount > 0)
            {
                Save();
            }
        }


        private void AnsprechpartnerGrid_Leave(object sender, EventArgs e)
        {
            // The contacts are saved under the invoice's customer, so without one they wait.
            if (txtKundenId.Text == "") return;
            Savean();

            cboAn.ValueMember = "Id";
            cboAn.DisplayMember = "Name";
            cboAn.DataSource = DBAccess.AnsprechpartnerSelectInfo(Convert.ToInt32(txtKundenId.Text), 1);
            cboAn.DataBindings.Clear();
            cboAn.DataBindings.Add("SelectedValue", bsrcrechnung, "AnsprechpartnerId");
        }

        /// <summary>
        /// Saves first, so the data is stored even when printing is refused. It then requires at
        /// least one position and a successful IsSaved check before it prints and closes the form.
        /// </summary>
        private void toolStripButton6_Click_1(object sender, EventArgs e)
        {
            Save();
            if (gridDetails.RowCount < 1)
            {
                MessageBox.Show("Keine Daten zum Anzeigen, bitte mindest eine Position erfassen!",
                    "Keine Daten?", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (!IsSaved()) return;

            Print(true);
            Close();
        }

        private void toolStripButton14_CheckedChanged(object sender, EventArgs e)
        {
            // The button image reflects the checked state: pickok when checked, pick otherwise.
            if (!toolStripButton14.Checked)
                toolStripButton14.Image = Properties.Resources.pick;
            else
                toolStripButton14.Image = Properties.Resources.pickok;
        }

        private void gridDetails_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Typing '!' in the details grid turns on word wrap for column 6 of gridDaten, a
            // different grid.
            if (e.KeyChar == '!') gridDaten.Columns[6].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
        }

        /// <summary>
        /// Saves the closing text under the chosen block's key, then reloads the block list.
        /// Replacing the data source changes the combo's text, so the typed name is put back before
        /// the id is looked up again.
        /// </summary>
        private void toolStripButton16_Click(object sender, EventArgs e)
        {
            string a;
            a = txttextbaustein.Text;

            long schl;
            // The name's text block id (a new name gets its entry in the list); the closing text is
            // stored under it, the standard text under StRechnungenNachwort.
            schl = DBAccess.TextbausteinById(txttextbaustein.Text, 35);

            String tb = "";
            if (txttextbaustein.Text != "Standardtext")
                tb = Convert.ToString(schl);
            else
                tb = "StRechnungenNachwort";

            Logik.Einstellungen.Instance.Speichern(tb, txtNachwort.Text);
            txttextbaustein.ComboBox.ValueMember = "Id";
            txttextbaustein.ComboBox.DisplayMember = "Text";
            textbausteinf = DBAccess.BezeichnungSelect(35);
            txttextbaustein.ComboBox.DataSource = textbausteinf;
            txttextbaustein.Text = a;

            String tbst = "";

            // If several entries share the name, the last one wins; with no match the standard key
            // is used.
            foreach (DataRow drt in textbausteinf.Rows)
            {
                if (drt["Text"].ToString() == a)
                {
                    tbst = drt["Id"].ToString();
                }
            }

            if (tbst == "")
                tbst = "StRechnungenNachwort";
            String y2;

            y2 = "";
            // The saved text is loaded back into the closing-text box, which shows what was
            // actually stored.
            if (Logik.Einstellungen.Instance.Laden(tbst, out y2))
                txtNachwort.Text = y2;
        }

        /// <summary>
        /// Opening the list sets the flag that lets the next selection change load a text.
        /// </summary>
        private void txttextbaustein_DropDown(object sender, EventArgs e)
        {
            txtandern = true;
        }

        private void txttextbaustein_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Loads the text only once per setting of txtandern (the user opening the list, as the
            // list is refilled without that); the flag is cleared after loading.
            if (txtandern)
            {
                String tbst = "";
                if (txttextbaustein.Text == "Standardtext")
                    tbst = "StRechnungenNachwort";
                else
                {
                    foreach (DataRow drt in textbausteinf.Rows)
                    {
                        if (drt["Text"].ToString() == txttextbaustein.Text)
                        {
                            tbst = drt["Id"].ToString();
                        }
                    }
                }

                string y2;

                y2 = "";
                if (TeldaTec.Logik.Einstellungen.Instance.Laden(tbst, out y2))
                    txtNachwort.Text = y2;
                txtandern = false;
            }
        }

        /// <summary>
        /// Deletes the selected block's setting and its Bezeichnungen entry, then reloads the list;
        /// the standard text is never deleted here.
        /// </summary>
        private void toolStripButton15_Click(object sender, EventArgs e)
        {
            String tbst = "";

            if (txttextbaustein.Text != "Standardtext")
            {
                foreach (DataRow drt in textbausteinf.Rows)
                {
                    if (drt["Text"].ToString() == txttextbaustein.Text)
                    {
                        tbst = drt["Id"].ToString();
                    }
                }


                string del =
                    " delete from einstellungen where schluessel = '" + tbst.Replace("'", "''") + "'";
                DBAccess.StatusSp(del);
                del =
                    " delete from Bezeichnungen where id = '" + tbst.Replace("'", "''") + "'";
                DBAccess.StatusSp(del);
                txttextbaustein.ComboBox.ValueMember = "Id";
                txttextbaustein.ComboBox.DisplayMember = "Text";
                textbausteinf = DBAccess.BezeichnungSelect(35);
                txttextbaustein.ComboBox.DataSource = textbausteinf;
            }
        }

        private void toolStripMenuItem5_Click(object sender, EventArgs e)
        {
            ColSettingsSavew();
        }

        /// <summary>
        /// Any key stops the timer and only Return starts it, so the split runs after Return or
        /// when the field is left, not while typing.
        /// </summary>
        private void txtPlzk_KeyDown(object sender, KeyEventArgs e)
        {
            timer1.Stop();
            if (e.KeyCode == Keys.Return) timer1.Start();
        }

        private void txtPlzk_KeyUp(object sender, KeyEventArgs e)
        {
            if (txtLand.SelectedItem == (object) "Österreich")
                if (txtPlz.Width != 228)
                    txtPlzk.Width = 228;
        }

        /// <summary>
        /// Widens the postal-code field to 228 when the selected country item is "Österreich"; the
        /// timer tick sets it back to 44.
        /// </summary>
        private void txtPlzk_Enter(object sender, EventArgs e)
        {
            if (txtLand.SelectedItem == (object) "Österreich")
                txtPlzk.Width = 228;
        }

        private void txtPlzk_Leave(object sender, EventArgs e)
        {
            timer1.Start();
        }

        /// <summary>
        /// Copies characters up to, not including, the first space. For example, "1234 Musterort"
        /// gives "1234". Text with no space is returned whole, and null or empty input gives an
        /// empty string.
        /// </summary>
        public static string EncodeToAsciiplz(string input)
        {
            StringBuilder builder = new StringBuilder(string.Empty);

            if (!string.IsNullOrEmpty(input))
            {
                for (int i = 0; i < input.Length; i++)
                {
                    if (Encoding.ASCII.GetBytes(input.Substring(i, 1))[0] != 32)
                        builder.AppendFormat(input.Substring(i, 1));
                    else
                    {
                        break;
                    }
                }
            }

            return builder.ToString();
        }

        /// <summary>
        /// Copies characters up to, not including, the first ASCII digit (codes 48 to 57). For
        /// example, "Musterort 12" gives "Musterort ". Input starting with a digit gives an empty
        /// string.
        /// </summary>
        public static string EncodeToAsciiort(string input)
        {
            StringBuilder builder = new StringBuilder(string.Empty);

            if (!string.IsNullOrEmpty(input))
            {
                for (int i = 0; i < input.Length; i++)
                {
                    if (Encoding.ASCII.GetBytes(input.Substring(i, 1))[0] > 57 ||
                        Encoding.ASCII.GetBytes(input.Substring(i, 1))[0] < 48)
                        builder.AppendFormat(input.Substring(i, 1));
                    else
                    {
                        break;
                    }
                }
            }

            return builder.ToString();
        }


        /// <summary>
        /// Same pattern as the postal-code field: typing stops timer2 and Return starts it.
        /// </summary>
        private void txtOrtk_KeyDown(object sender, KeyEventArgs e)
        {
            timer2.Stop();
            if (e.KeyCode == Keys.Return) timer2.Start();
        }

        /// <summary>
        /// Stops itself first, so each start gives exactly one run. Text longer than four
        /// characters is split at the first space. For example, "1234 Musterort" puts "1234" into
        /// txtPlzk and "Musterort" into txtOrtk. Text with no space stays as it is, because the
        /// code plus one is then longer than the text.
        /// </summary>
        private void timer1_Tick_1(object sender, EventArgs e)
        {
            timer1.Stop();

            string ort;

            ort = txtPlzk.Text;
            if (txtPlzk.Text.Length > 4)
            {
                txtPlzk.Text = EncodeToAsciiplz(ort);
                if (!(txtPlzk.Text.Length + 1 > ort.Length))
                    txtOrtk.Text = ort.Remove(0, txtPlzk.Text.Length + 1);
            }

            txtPlzk.Width = 44;

            auto = false;
            // The suggestions combine street names for the code in txtPlz with place names for the
            // code in txtPlzk, and are assigned as txtStrasse's custom source.
            AutoCompleteStringCollection acsStrasse = new AutoCompleteStringCollection();

            txtStrassek.AutoCompleteMode = AutoCompleteMode.Suggest;
            txtStrassek.AutoCompleteSource = AutoCompleteSource.CustomSource;

            DataTable dt;

            dt = DBAccess.MaillisteSelect1("KundeStrasseSelect", txtPlz.Text);
            foreach (DataRow dro in dt.Rows)
            {
                acsStrasse.Add(Convert.ToString(dro["name"]));
            }

            dt = DBAccess.plzsuchen1(txtPlzk.Text);

            foreach (DataRow dro1 in dt.Rows)
            {
                acsStrasse.Add(Convert.ToString(dro1["Ortschaft"]));
            }

            txtStrasse.AutoCompleteCustomSource = acsStrasse;
        }
    }
}
