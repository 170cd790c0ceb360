/*
 * Implements a dockable invoice editor window. The constructor opens the detail grid for the given
 * id and fills the lookup combo boxes, and column-change handlers call SetDirty, which tracks
 * unsaved state with an asterisk on the tab text. Save checks the customer, status and print
 * rules, writes the invoice row to obtain its Id, and saves the detail lines under that Id. It
 * assigns the number and the formatted number on the first save, then copies the result into the
 * list row through AktRowDaten. Closing asks to save a dirty form unless the status is 8;
 * cancelling either deletes the highest-numbered invoice or sets the invoice to status 3. The
 * status combo drives the colour image and which toolbar buttons show, and the till button lets
 * Monatsbeleg print any receipts the till still owes before printing this invoice as a receipt.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using WeifenLuo.WinFormsUI.Docking;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
 public partial class Rechnungen : DockContent
 {
  private int ti = 0;
  private float skonto = 0;
  private float betragskonto = 0;
  private float betrag = 0;
  private double betragbr =0;
  private float summen = 0;
  private float summeb = 0;
  public long rid = 0;
  private float bezahltb = 0;
  private float geschenkt = 0;
  private bool auto = false;
  /// <summary>
  /// When true, Save first ends the customer binding edit and writes the kunden table, then clears
  /// this flag and disables tMainSave.
  /// </summary>
  private bool ander = false;
  /// <summary>
  /// Save runs the printed-document check only while this is false; confirming the prompt sets it
  /// true, so later saves in the same window skip the prompt.
  /// </summary>
  private bool gedruckt = false;
  private bool txtandernv = false;
  private long bezahlid = 0;
  private bool kundende = false;
  private bool kundendel = false;
   
  private int  sk = 0;
  private bool lliefererste = true;
  private int erste=1;
  private string MengeT="";
  private string MengetT ="";
  private DataRow rowKunde = null;

  private Boolean txtandern = false;
  private Boolean neu = false;
  /// <summary>
  /// Changed only through SetDirty, which keeps it in step with the asterisk on TabText;
  /// FormClosing reads it to decide whether to ask about saving.
  /// </summary>
  private Boolean dirty = false;
  /// <summary>
  /// Cleared by every successful save; while it is true, answering No on close deletes the pending
  /// list row.
  /// </summary>
  private Boolean newData = false;

  /// <summary>
  /// Holds the shared Positionsdaten instance rather than creating its own.
  /// </summary>
  private Positionsdaten positionsdaten = Positionsdaten.Instance;
        private DataRow rowDaten = null;
        /// <summary>
        /// Any open viewer is closed before saving, when the form closes and on cancel.
        /// </summary>
        private TeldaTec.Win.Viewer viewer = null;

        private global::System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The id selects the invoice whose detail lines the grid loads; u is stored alongside it.
        /// </summary>
        public Rechnungen(Int64 id, int u)
  {
   InitializeComponent();
   // Panel1 of splitContainer6 starts collapsed, so only the second panel shows.
   splitContainer6.Panel1Collapsed = true;
            this.id = id;
   this.u = u;
   // The grid opens before the combo boxes are filled, as an invoice of type Rechnung for this id.
   gridDetails.Open(RvsTyp.Rechnung, id, 1, 0, "0");

   dateTimePicker1.Value=DateTime.Now;
   Cursor = Cursors.WaitCursor;

   // Each combo box gets its value and display columns before its DataSource, so the list binds
   // with the Id/Name columns from the start.
   cboLb.ValueMember = "Id";
   cboLb.DisplayMember = "Name";
   cboLb.DataSource = DBAccess.LieferbedingungenSelect();

   // cboLb1 is filled by its own call rather than sharing cboLb's result.
   cboLb1.ValueMember = "Id";
   cboLb1.DisplayMember = "Name";
   cboLb1.DataSource = DBAccess.LieferbedingungenSelect();

   cboZb1.ValueMember = "Id";
   cboZb1.DisplayMember = "Name";
   cboZb1.DataSource = DBAccess.ZahlungsbedingungenSelect();

   cboZb.ValueMember = "Id";
   cboZb.DisplayMember = "Name";
   cboZb.DataSource = DBAccess.ZahlungsbedingungenSelect();

    datu = DateTime.Now;
            cboSb.ValueMember = "Id";
   cboSb.DisplayMember = "Name";
            cboSb.DataSource = DBAccess.SachbearbeiterSelectInfo(true);

            cboStatus.ValueMember = "Id";
   cboStatus.DisplayMember = "Text";
   cboStatus.DataSource = DBAccess.RechnungenStatusSelect();
            cboStatusAn.ValueMember = "Id";
            cboStatusAn.DisplayMember = "Text";
            cboStatusAn.DataSource = DBAccess.AngebotsStatusSelect();
            cboStatusAu.ValueMember = "Id";
            cboStatusAu.DisplayMember = "Text";
            cboStatusAu.DataSource = DBAccess.AuftraegeStatusSelect();
            cboStatusLi.ValueMember = "Id";
            cboStatusLi.DisplayMember = "Text";
            cboStatusLi.DataSource = DBAccess.LieferscheinStatusSelect();

            toolStrip7.Visible = true;
            toolStrip8.Visible = true;
            toolStrip9.Visible = true ;
            toolStrip13.Visible = true;
            toolStrip3 .Visible = true;
            Erst.Visible = true ;
            // Under Fibu the button starts hidden, and AktPicStatus only shows it when Fibu is
            // off, so in that mode it stays hidden.
            if (Properties.Settings.Default.Fibu)
                toolStripButton6.Visible = false;
        }
         
      
        /// <summary>
        /// Both values pass through Convert.ToString, so a DBNull replaced by an empty string
        /// compares equal and does not mark the form dirty.
        /// </summary>
        private void Rechnungen_ColumnChanged(object sender, System.Data.DataColumnChangeEventArgs e)
        {
            // Only a new value counts: Mono's bindings write their fields back unchanged when the window is
            // validated (after printing, when it closes), and saving then would write back the status printing set.
            if (Convert.ToString(e.Row[e.Column]) != Convert.ToString(e.ProposedValue))
                SetDirty(true);
        }

        /// <summary>
        /// Unlike the invoice handler, this marks dirty on every column change, even when the value
        /// written back is the same.
        /// </summary>
        private void Zahlungsbedingungen_ColumnChanged(object sender, System.Data.DataColumnChangeEventArgs e)
        {
            SetDirty(true);
        }
        /// <summary>
        /// Maps the selected status id to a colour image and to the visibility of toolStripButton6
        /// and toolStripButton24. A selected value that is null or does not parse as a long changes
        /// nothing, and ids outside 1 to 8 leave the image as it was. toolStripButton24 is only
        /// ever made visible here: for statuses 2, 3, 5, 6 and 8, and for 7 under Rechnungsprufung,
        /// and only when the setting "Standardkassadrucker" loads with a non-empty value.
        /// </summary>
        private void AktPicStatus()
        {
            long ns = 1;
            if (cboStatus.SelectedValue != null)
                if (long.TryParse(cboStatus.SelectedValue.ToString(), out ns))
                {
                    switch (ns)
                    {
                        // Status 1 hides toolStripButton6 only under Rechnungsprufung; otherwise
                        // its visibility is left as it was.
                        case 1:
                            picStatus.Image = Properties.Resources.StatusOrange;
                            if (Properties.Settings.Default.Rechnungsprufung)
                            { toolStripButton6.Visible = false; }
                            break;
                        case 2:
                            picStatus.Image = Properties.Resources.StatusSchwarz; 
                            if (!Properties.Settings.Default.Fibu)
                                toolStripButton6.Visible = true;
                            string kasse;
                            if (Einstellungen.Instance.Laden("Standardkassadrucker", out kasse))
                            if (kasse!="")
                                toolStripButton24.Visible = true;
                            break;
                        case 3:
                            picStatus.Image = Properties.Resources.StatusBlau;
                            if (!Properties.Settings.Default.Fibu)
                                toolStripButton6.Visible = true;
                            string kasse2;
                            if (Einstellungen.Instance.Laden("Standardkassadrucker", out kasse2))
                                if (kasse2 != "")
                                    toolStripButton24.Visible = true;
                            break;
                        case 4:
                            picStatus.Image = Properties.Resources.StatusRot;
                            if (!Properties.Settings.Default.Fibu)
                                toolStripButton6.Visible = true;
                            break;
                        case 5:
                            picStatus.Image = Properties.Resources.StatusGrün;
                            if (!Properties.Settings.Default.Fibu)
                                toolStripButton6.Visible = true;
                            string kasse3;
                            if (Einstellungen.Instance.Laden("Standardkassadrucker", out kasse3))
                                if (kasse3 != "")
                                    toolStripButton24.Visible = true;
                            break;
                        // Status 6 changes only the image and the till button and leaves
                        // toolStripButton6 as it is.
                        case 6:
                            picStatus.Image = Properties.Resources.StatusTuerkis;
                            string kasse4;
                            if (Einstellungen.Instance.Laden("Standardkassadrucker", out kasse4))
                                if (kasse4 != "")
                                    toolStripButton24.Visible = true;
                            break;
                        case 7:
                            picStatus.Image = Properties.Resources.lila;
                            // Status 7 changes the buttons only under Rechnungsprufung, and there
                            // it hides toolStripButton6 when Fibu is off.
                            if (Properties.Settings.Default.Rechnungsprufung)
                            {
                                if (!Properties.Settings.Default.Fibu)
                                    toolStripButton6.Visible = false;
                                string kasse5;
                                if (Einstellungen.Instance.Laden("Standardkassadrucker", out kasse5))
                                    if (kasse5 != "")
                                        toolStripButton24.Visible = true;
                            }
                            break;
                        case 8:
                            picStatus.Image = Properties.Resources.hellgelb2;
                            string kasse6;
                            if (Einstellungen.Instance.Laden("Standardkassadrucker", out kasse6))
                                if (kasse6 != "")
                                    toolStripButton24.Visible = true;
                            if (!Properties.Settings.Default.Fibu)
                                toolStripButton6.Visible = true;
                            break;
                    }
                }
        }
        /// <summary>
        /// Uses the same colour scheme for the order status (1 orange, 2 black, 3 blue, 4 red, 5
        /// green); any other id or an unparsable value leaves the image unchanged.
        /// </summary>
        private void AktPicStatusAu()
        {
            long ns = 1;
            if (cboStatusAu.SelectedValue != null)
                if (long.TryParse(cboStatusAu.SelectedValue.ToString(), out ns))
                {
                    switch (ns)
                    {
                        case 1:
                            picStatusAu.Image = Properties.Resources.StatusOrange;
                            break;
                        case 2:
                            picStatusAu.Image = Properties.Resources.StatusSchwarz;
                            break;
                        case 3:
                            picStatusAu.Image = Properties.Resources.StatusBlau;
                            break;
                        case 4:
                            picStatusAu.Image = Properties.Resources.StatusRot; ;
                            break;
                        case 5:
                            picStatusAu.Image = Properties.Resources.StatusGrün;
                            break;
                    }
                }
        }
        /// <summary>
        /// Same mapping as AktPicStatusAu, applied to the offer status image.
        /// </summary>
        private void AktPicStatusAn()
        {
            long ns = 1;
            if (cboStatusAn.SelectedValue != null)
                if (long.TryParse(cboStatusAn.SelectedValue.ToString(), out ns))
                {
                    switch (ns)
                    {
                        case 1:
                            picStatusAn.Image = Properties.Resources.StatusOrange;
                            break;
                        case 2:
                            picStatusAn.Image = Properties.Resources.StatusSchwarz;
                            break;
                        case 3:
                            picStatusAn.Image = Properties.Resources.StatusBlau;
                            break;
                        case 4:
                            picStatusAn.Image = Properties.Resources.StatusRot; ;
                            break;
                        case 5:
                            picStatusAn.Image = Properties.Resources.StatusGrün;
                            break;
                    }
                }
        }
        /// <summary>
        /// Same mapping again, applied to the delivery note status image.
        /// </summary>
        private void AktPicStatusLi()
        {
            long ns = 1;
            if (cboStatusLi.SelectedValue != null)
                if (long.TryParse(cboStatusLi.SelectedValue.ToString(), out ns))
                {
                    switch (ns)
                    {
                        case 1:
                            picStatusLi.Image = Properties.Resources.StatusOrange;
                            break;
                        case 2:
                            picStatusLi.Image = Properties.Resources.StatusSchwarz;
                            break;
                        case 3:
                            picStatusLi.Image = Properties.Resources.StatusBlau;
                            break;
                        case 4:
                            picStatusLi.Image = Properties.Resources.StatusRot; ;
                            break;
                        case 5:
                            picStatusLi.Image = Properties.Resources.StatusGrün;
                            break;
                    }
                }
        }
 
  /// <summary>
  /// Idempotent in both directions: the asterisk is appended only on the clean-to-dirty change, and
  /// it is removed by dropping TabText's last character only on the dirty-to-clean change. Anything
  /// that rewrites TabText while the form is dirty must keep the asterisk last.
  /// </summary>
  private void SetDirty(bool value)
  {
   if (value)
   {
    if (!dirty)
    {
     dirty = true;
     TabText += "*";
    }
   }
   else
   {
    if (dirty)
    {
     dirty = false;
     // Clearing also resets the grid's own dirty state and re-enables tMainSave, which Save
     // disables after writing customer changes.
     gridDetails.SetDirty(false);
     TabText = TabText.Remove(TabText.Length - 1);
     tMainSave.Enabled = true;
    }
   }
  }
  /// <summary>
  /// Writes the invoice and its detail lines without the customer, status, print or numbering
  /// checks that Save applies. The Id read from the first row after the write is what the detail
  /// lines are saved under.
  /// </summary>
  private Boolean Save1()
  {
            bsrcrechnung.EndEdit();
            DBAccess.RechnungenUpdateTable(rechnung);
   id = (Int64)rechnung.Rows[0]["Id"];
   gridDetails.Save(id);

   newData = false;
   SetDirty(false);
   return true;
  }
        /// <summary>
        /// The result is true whenever the status allowed a save, including when the print check
        /// declined it; false comes only from an empty customer id, a status not allowed under
        /// Rechnungsprufung, or a failed write. For example, with Rechnungsprufung on and status 2
        /// selected, cancel stays 0 and the method returns false without writing anything.
        /// </summary>
        private Boolean Save()
        {
            if (txtKundenId.Text != "")
            {
                               int cancel = 0;
                if (Properties.Settings.Default.Rechnungsprufung)
                {

                    if (Convert.ToInt16(cboStatus.SelectedValue) == 1 || Convert.ToInt16(cboStatus.SelectedValue) == 7)
                        cancel = 2;                 
                }
                else cancel = 2;
                if (cancel == 2)
                {
                    Boolean doit = true;
                    // These controls are copied into their bound counterparts before EndEdit, so
                    // the copied values are part of the row that gets written.
                    txtprovision.Text = textBox22.Text;
                    optMonat.Checked = checkBoxemaiol.Checked;
                    // Moving the focus lets a control that is still being edited validate and push
                    // its value into its binding before the row is written.
                    cboSb.Focus();
                    if (viewer != null)
                        viewer.Close();
                    // txtKundenId must hold a number here; any other non-empty text makes this
                    // conversion throw.
                    kundeid = Convert.ToInt64(txtKundenId.Text);


                    if (ander)
                    {
                        bsrcKunden.EndEdit();
                        DBAccess.KundenUpdateTable(kunden);
                        ander = false;
                        tMainSave.Enabled = false;
                    }

                    // The printed check runs only when pickerddatum has a value, the user has not
                    // already confirmed in this window, and the payment tab is not the one in
                    // front.
                    if (pickerddatum.Text != "" && gedruckt == false && tabControl1.SelectedTab.Text != "Zahlungseingang")
                    {
                        if (gridDetails.Saveabfragew(id))
                        {
                            // The print check applies only to invoices whose date lies 20 or more
                            // days back. An invoice dated the 1st gets the message until the 21st,
                            // and is not saved; only after that are users asked to confirm.
                            if (Convert.ToDateTime(pickerDatum.Text).AddDays(20) > DateTime.Now)
                            {
                                MessageBox.Show("Änderung nicht möglich!");
                                doit = false;
                            }
                            else
                            {
                                DialogResult respone2 = MessageBox.Show("Dieses Dokument wurde bereits gedruckt! Soll diese Änderung trotzdem übernommen werden?", "Änderung?",
                                  MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);

                                if (respone2 == DialogResult.Yes)
                                {
                                    doit = true;
                                    gedruckt = true;
                                }
                                else
                                {
                                    // Declining throws away the detail edits by reloading the
                                    // grid, and clears the dirty and new flags so closing does not
                                    // ask again.
                                    doit = false;
                                    newData = false;
                                    gedruckt = false;
                                    SetDirty(false);
                                    gridDetails.Open(RvsTyp.Rechnung, id, 1, 0, "0");
                                }
                            }
                        }
                    }
                    if (doit == true)
                    {
                        // The invoice row is written first so that a new row gets its Id, and the
                        // detail lines are then saved under that Id. A new invoice takes the next
                        // number of its number range.
                        if (txtNummer.Text == "")
                            txtNummer.Text = (DBAccess.RechnungenSelectMaxNr(Convert.ToDateTime(pickerDatum.Text)) + 1).ToString();
                        bsrcrechnung.EndEdit();

                        try
                        {
                            DBAccess.RechnungenUpdateTable(rechnung);

                            id = (Int64)rechnung.Rows[0]["Id"];


                            gridDetails.Save(id);
                            newData = false;
                            SetDirty(false);
                            // txtNummer must hold an integer by this point, either the number
                            // already stored or the one assigned above.
                            int no = Convert.ToInt32(txtNummer.Text);
                            // The formatted number is built from the number and date only after
                            // the first write, so the row is written a second time to store it.
                            if (txtrNummer.Text == "")
                            {
                                txtrNummer.Text = Utils.CreateRNummer(no, Convert.ToDateTime(pickerDatum.Text));
                                bsrcrechnung.EndEdit();
                                DBAccess.RechnungenUpdateTable(rechnung);
                                SetDirty(false);
                            }

                            // Rewriting TabText also drops any asterisk; the tooltip carries the
                            // database id.
                            TabText = "Rechnung " + txtrNummer.Text;
                            ToolTipText = Convert.ToString(id);
                        }
                        catch (Exception excpt)
                        {
                            MessageBox.Show("Fehler beim Speichern der Daten!\n\n" + excpt.Message);

                            return false;
                        }
                        AktRowDaten();
                        gbSerienrechnung.Enabled = true;
                        // Date pickers whose text equals one of these 1900 dates are shown blank.
                        if (pickerddatum.Text == "01.01.1900 00:00:00") pickerddatum.Text = "";
                        if (pickerDatumLi.Text == "01.01.1900 00:00:00") pickerDatumLi.Text = "";
                        if (pickerDatumAn.Text == "01.01.1900 00:00:00") pickerDatumAn.Text = "";
                        if (pickerDatumAu.Text == "01.01.1900 00:00:00") pickerDatumAu.Text = "";
                        if (pickerDatum.Text == "01.01.1900 00:00:00") pickerDatum.Text = "";
                        if (pickerddatum.Text == "02.01.1900 00:00:00") pickerddatum.Text = "";
                        if (pickerddatum.Text == "01.01.1900 00:00:00") pickerddatum.Text = "";

                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The list row the invoice was opened from (a new one's empty row) shows the invoice as
        /// saved, so the list lists it and opens it again.
        /// </summary>
        public void AktRowDaten()
        {
            // Nothing is copied when no list row is attached or the row has been deleted or
            // detached.
            if (rowDaten == null || rowDaten.RowState == DataRowState.Deleted || rowDaten.RowState == DataRowState.Detached) return;
            // Reads the saved invoice back through the overview query, so the list row gets the
            // same columns the list itself loads.
            DataTable gespeichert = DBAccess.RechnungenSelectOverview(" where Rechnungen.Id = " + id);
            if (gespeichert.Rows.Count == 0) return;
            // Copies only the columns both tables have and that are writable, so extra or
            // read-only list columns keep their values.
            foreach (DataColumn spalte in rowDaten.Table.Columns)
                if (gespeichert.Columns.Contains(spalte.ColumnName) && !spalte.ReadOnly)
                    rowDaten[spalte] = gespeichert.Rows[0][spalte.ColumnName];
        }
        /// <summary>
        /// Set by the code that opens the window; AktRowDaten refreshes this row after a save, and
        /// FormClosing deletes it when a never-saved invoice is discarded.
        /// </summary>
        public System.Data.DataRow RowDaten
        {
            get
            {
                return rowDaten;
            }
            set
            {
                rowDaten = value;
            }
        }
        private void Rechnungen_FormClosing(object sender, FormClosingEventArgs e)
        {
            // With status 8, a dirty form closes without the save prompt.
            if (dirty&&!(Convert.ToInt16(cboStatus.SelectedValue) == 8))
            {
                DialogResult response = MessageBox.Show("Sollen Ihre Änderungen in '" + txtName.Text + "' gespeichert werden?",
                        "Speichern?", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                if (response == DialogResult.Yes)
                {
                    // A save that fails keeps the form open with its changes.
                    if (!Save()) e.Cancel = true;
                }
                else
                {
                    // Cancel keeps the form open with its changes, so the next close asks again.
                    dirty = response == DialogResult.Cancel;
                    // Answering No to a record never saved removes its pending row.
                    if (response == DialogResult.No && newData && rowDaten != null)
                    {
                        rowDaten.Delete();
                    }
                    else if (response == DialogResult.Cancel)
                        e.Cancel = true;
                    
                }
            }
            // These steps follow the prompt whatever the answer, including when the close was
            // cancelled.
            if (viewer != null)
                viewer.Close();

            // Runs on every closing attempt, with the current id.
            DBAccess.Rechnungsperrenloschen(id);

        }

        /// <summary>
        /// A company customer hides salutation, title and first name, moves Name up to 80 and shows
        /// Name2 at 102. A private customer shows those fields, puts Name at 102 and hides Name2.
        /// </summary>
        private void optFirmenkunde_CheckedChanged(object sender, EventArgs e)
        {
            if (optFirmenkunde.Checked)
            {
                lblAnrede.Visible = false;
                lblAnrede.Top = 0;

                cboAnrede.Visible = false;
                cboAnrede.Top = 3;

                lblTitel.Visible = false;
                lblTitel.Top = 0;

                cboTitel.Visible = false;
                cboTitel.Top = 3;

                lblVorname.Visible = false;
                lblVorname.Top = 80;

                txtVorname.Visible = false;
                txtVorname.Top = 80;

                lblName.Top = 80;
                txtName.Top = 80;

                lblName2.Visible = true;
                lblName2.Top = 102;

                txtName2.Visible = true;
                txtName2.Top = 102;
            }
            else
            {
                lblAnrede.Visible = true;
                lblAnrede.Top = 0;

                cboAnrede.Visible = true;
                cboAnrede.Top = 3;

                lblTitel.Visible = true;
                lblTitel.Top = 0;

                cboTitel.Visible = true;
                cboTitel.Top = 3;

                lblVorname.Visible = true;
                lblVorname.Top = 80;

                txtVorname.Visible = true;
                txtVorname.Top = 80;

                lblName.Top = 102;
                txtName.Top = 102;

                lblName2.Visible = false;
                lblName2.Top = 124;

                txtName2.Visible = false;
                txtName2.Top = 124;
            }

            // Marks the form dirty only while IsActivated is true, so switching the option while
            // the content is not active leaves the form clean.
            if (IsActivated)
                SetDirty(true);
        }

        private void cTabSchließen_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void tMainClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void tMainSave_Click(object sender, EventArgs e)
        {
            // The history check below runs whether or not Save wrote anything.
            Save();
            // When Historie returns any row for this invoice, toolStripButton22 shows the red
            // status image and its Tag becomes 1.
            DataTable dtdesk = DBAccess.Historie(id, 4, 144);
            if (dtdesk.Rows.Count > 0)
            {
                toolStripButton22.Image = Properties.Resources.StatusRot;
                toolStripButton22.Tag = 1;
            }
        }

        /// <summary>
        /// The choice depends on whether this invoice holds the highest number for its date. With a
        /// highest number of 57, invoice 57 is offered for deletion, while 55 is offered for
        /// cancellation, which sets status 3.
        /// </summary>
        private void tMainCancel_Click(object sender, EventArgs e)
        {
            string lregel = DBAccess.RechnungenSelectMaxNr(Convert.ToDateTime(pickerDatum.Text)).ToString();
            if (txtNummer.Text == lregel)
            {
                DialogResult repbh = MessageBox.Show("Wollen Sie den Datensatz löschen?", "Löschen?",
                         MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                if (repbh == DialogResult.Yes)
                {
                    // The detail lines are deleted before the invoice row they belong to, in one
                    // command.
                    string statleiste = " delete rechnungendetails where rechnungid = " + id + " ;delete  rechnungen  where id = " + id + "";
                    DBAccess.StatusSp(statleiste);
                }
            }
            else
            {
                DialogResult repbh = MessageBox.Show("Wollen Sie den Datensatz stornieren?", "Stornieren?",
                                  MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                if (repbh == DialogResult.Yes)
                {
                    string statleiste = " update rechnungen set statusid = 3 where id = " + id + "";
                    DBAccess.StatusSp(statleiste);
                }
            }

            if (viewer != null)
                viewer.Close();
            // Clearing dirty before Close keeps FormClosing from asking to save what was just
            // deleted or cancelled.
            SetDirty(false);
            Close();
        }
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            MessageBox.Show("linkLabel1_LinkClicked");
        }
        /// <summary>
        /// "Kassadrucker": the zero receipts the till owes first (Monatsbeleg), then the invoice as a receipt on the
        /// till's printer with its payments summed, as the invoice list's "Bon drucken" prints it.
        /// </summary>
        private void toolStripButton24_Click(object sender, EventArgs e)
        {
            Monatsbeleg();
            // kassanr falls back to 1 in the query; when no row exists for the current user, kassa
            // is 0 and the text passed to the report is empty.
            SqlCommand abfrage = new SqlCommand("Select isnull(s.kassanr,1) as kassa, b.text from sachbearbeiter s"
                + " left outer join bezeichnungen b on b.id = isnull(s.kassanr,1) where s.id = @sa");
            abfrage.Parameters.AddWithValue("@sa", Properties.Settings.Default.Sa);
            DataTable kasse = DBAccess.Abfragetable(abfrage);
            int kassa = kasse.Rows.Count > 0 ? Convert.ToInt32(kasse.Rows[0]["kassa"]) : 0;
            // This local betrag hides the field of the same name, so the field is not changed.
            float kassiert = 0, heraus = 0, gutschein = 0, betrag = 0;
            // All payment rows of the invoice are summed, so split payments print as one total per
            // column.
            foreach (DataRow row in DBAccess.Bezahl(id).Rows)
            {
                kassiert += Convert.ToSingle(row["kassiert"]);
                heraus += Convert.ToSingle(row["heraus"]);
                gutschein += Convert.ToSingle(row["gutschein"]);
                betrag += Convert.ToSingle(row["Rechnungsbetrag"]);
            }
            BerichteD bericht = new BerichteD();
            bericht.printRechnung(id, kassiert.ToString(), heraus.ToString(), gutschein.ToString(), betrag.ToString(), false, kassa, "Beleg",
                kasse.Rows.Count > 0 ? Convert.ToString(kasse.Rows[0]["text"]) : "");
            bericht.Close();
        }

        /// <summary>
        /// Runs only when the setting RegistrierkasseOnline loads as true. It then calls
        /// KassaMonatJahr for the user's till and loops while the result is negative, calling the
        /// procedure again after each branch. Each branch prints one receipt with the till's number
        /// and name.
        /// </summary>
        private void Monatsbeleg()
        {
           

            bool kasseon = false;
            bool doit = false;
            if (Einstellungen.Instance.Laden("RegistrierkasseOnline", out kasseon))
                doit = kasseon;
            // The till id falls back to 1 in the query, and the till name comes from bezeichnungen
            // under that id.
            string kassenid = Convert.ToString(DBAccess.Abfragezahl("Select isnull(kassanr,1) from sachbearbeiter where id =" + Properties.Settings.Default.Sa));
            string kassennr = "RK1";
            kassennr = DBAccess.SQLExstring(" Select text from bezeichnungen where id = " + kassenid.ToString());
            Int64 fid = 0;
            string gem = "";
            float erg = 0;
            if (doit)
            {

                DateTime ActDate = DateTime.Now;
                erg = DBAccess.Abfragezahl("[dbo].[KassaMonatJahr] " + kassenid);
                if (erg < 0)
                    do
                    {
                        // -1: creates a zero receipt of type Monatsbeleg, prints it, sets its
                        // status to 5 and asks again.
                        if (erg == -1)
                        {
                            DateTime vmdat = ActDate.AddMonths(-1);
                            vmdat = GetLastDayOfMonth(vmdat);
                            fid = DBAccess.Artikelneu("[dbo].[KassabonerstellenNullerbeleg]  " + kassenid + ", " + Properties.Settings.Default.Sa + ", 'Monatsbeleg'");
                            BerichteD ber9 = new BerichteD();
                            ber9.printRechnung(fid, " 0", "0", "0", "0", true, Convert.ToInt32(kassenid), "Monatsbeleg", kassennr);
                            ber9.Close();
                            DBAccess.StatusSp("update rechnungen set statusid = 5 where id =" + fid);
                            erg = DBAccess.SQLEx("[dbo].[KassaMonatJahr] " + kassenid);
                        }
                        // -2: creates a zero receipt of type Jahresbeleg, sets status 5, prints
                        // it, then sends its signature through Finanzonline.Belegpr.
                        if (erg == -2)
                        {
                            DateTime vmdat = ActDate.AddMonths(-1);
                            vmdat = GetLastDayOfMonth(vmdat);

                            fid = DBAccess.Artikelneu("[dbo].[KassabonerstellenNullerbeleg]  " + kassenid + ", " + Properties.Settings.Default.Sa + ", 'Jahresbeleg'");
                            DBAccess.StatusSp("update rechnungen set statusid = 5 where id =" + fid);
                            BerichteD ber9 = new BerichteD();
                            ber9.printRechnung(fid, " 0", "0", "0", "0", true, Convert.ToInt32(kassenid), "Jahresbeleg", kassennr);
                            ber9.Close();
                            Finanzonline online = new Finanzonline();
                            String sig = "";
                            String gem2 = "";

                            // The signature is the Aufbereitet value of the receipt's payment row;
                            // without one the reply stays empty, and the message below shows only
                            // the prefix.
                            sig = DBAccess.SQLExstring("  Select Aufbereitet from [dbo].[Bezahlt] left outer join [dbo].[Rechnungen] r on r.id = rechnungid where r.id = '" + fid + "'");
                            if (sig != "")
                                gem2 = online.Belegpr(sig, kassenid.ToString(), "Jahresbeleg");
                            else
                                MessageBox.Show("Keine Signatur");

                            // An "OK" reply sets status 5 again and logs an EmailSp row with the
                            // receipt id, the admin login and the computer name, with quotes
                            // doubled for the SQL text.
                            if (gem2 == "OK")
                            {
                                DBAccess.StatusSp("update rechnungen set statusid = 5 where id =" + fid);
                                string statleiste = (" Insert into EmailSp (Datum,Export,ArtId,Login,Pc,Druckart,art) values ('" + DateTime.Now + "','Finanzonline'," + fid + ",'" + Convert.ToString(Properties.Settings.Default.admin).Replace("'", "''") + "','" + SystemInformation.ComputerName.ToString().Replace("'", "''") + "','Finanzonline',4)");
                                DBAccess.StatusSp(statleiste);
                            }
                            MessageBox.Show(" Meldung ans Finanzamt " + gem2);
                            erg = DBAccess.SQLEx("[dbo].[KassaMonatJahr] " + kassenid);

                        }
                        // Below -3, the result is a negated invoice id: -1234 loses its minus sign
                        // and becomes invoice 1234.
                        if (erg < -3)
                        {
                            String NewLn = Convert.ToString(erg);
                            NewLn = NewLn.Replace("-", "");
                            erg = Convert.ToInt64(NewLn);
                            DataTable rowb = DBAccess.Bezahl(Convert.ToInt64(erg));
                            float hgegeben = 0;
                            float rc = 0;
                            float rg = 0;
                            float bezt = 0;
                            // That invoice's payment rows are summed the same way as in
                            // toolStripButton24_Click and printed as "Beleg" before the procedure
                            // is asked again.
                            foreach (DataRow row6 in rowb.Rows)
                            {
                                rc = rc + Convert.ToSingle(row6["kassiert"]);
                                hgegeben = hgegeben + Convert.ToSingle(row6["heraus"]);
                                rg = rg + Convert.ToSingle(row6["gutschein"]);
                                bezt = bezt + Convert.ToSingle(row6["Rechnungsbetrag"]);
                              
                            }
                            BerichteD ber9 = new BerichteD();
                            ber9.printRechnung(Convert.ToInt64(erg), rc.ToString(), hgegeben.ToString(), rg.ToString(), bezt.ToString(), false, Convert.ToInt32(kassenid), "Beleg", kassennr);
                            ber9.Close();
                            erg = DBAccess.SQLEx("[dbo].[KassaMonatJahr] " + kassenid);
                        }
                    }
                    while (erg < 0); 
            }
        }
 }}
