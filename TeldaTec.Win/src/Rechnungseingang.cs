/*
 * Edits one incoming supplier invoice in a form. The constructor loads the row for the given id
 * into a DataTable, or adds a new row for an id of -1 or less, and binds the controls to it
 * through one BindingSource. A ColumnChanging hook marks real changes as unsaved. When a new
 * record is shown, the supplier comes from a preset id in the settings or from a selection dialog,
 * and cancelling that dialog closes the form. Three pairs of fields recompute each other on Enter,
 * or on Leave when a change flag is set: payment days and due date, discount days and discount
 * date, and discount percentage and discounted amount. Save pushes every binding into the row and
 * hands the whole table to DBAccess.RechnungseingangUpdateTable, and closing with unsaved changes
 * first asks whether to save.
 */
using System;
using System.Windows.Forms;
using System.Data;
using TeldaTec.Logik;
using System.Collections.Generic;
using System.Drawing.Printing;
namespace TeldaTec.Win
{
/// <summary>
/// The caller can read DialogResult, which Rechnungseingang_FormClosing sets to OK whenever a close
/// is not cancelled.
/// </summary>
public class Rechnungseingang : System.Windows.Forms.Form
{
    private System.Windows.Forms.ToolStrip tMenue;
    private System.Windows.Forms.ToolStripButton tMenueClose;
    private System.Windows.Forms.ToolStripSeparator tMenueSep0;
    private System.Windows.Forms.ToolStripButton tMenueNew;
    private System.Windows.Forms.ToolStripSeparator tMenueSep1;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.GroupBox grpAnschrift;
    private System.Windows.Forms.Panel panelBack1;
    private System.Windows.Forms.LinkLabel cmdKundenAuswählen;
    private System.Windows.Forms.PictureBox pictKundenAuswählen;
    private System.Windows.Forms.TextBox txtKundenId;
    private System.Windows.Forms.Label lblName;
    private System.Windows.Forms.TextBox txtName;
    private System.Windows.Forms.Label lblName2;
    private System.Windows.Forms.TextBox txtName2;
    private System.Windows.Forms.Label lblVorname;
    private System.Windows.Forms.TextBox txtVorname;
    private System.Windows.Forms.Label lblStrasse;
    private System.Windows.Forms.TextBox txtStrasse;
    private System.Windows.Forms.Label lblPlz;
    private System.Windows.Forms.TextBox txtPlz;
    private System.Windows.Forms.Label lblOrt;
    private System.Windows.Forms.TextBox txtOrt;
    /// <summary>
    /// The single binding source over data. Every bound control shows and edits its Current row.
    /// </summary>
    private System.Windows.Forms.BindingSource bsrcAngebot;
    private System.Windows.Forms.GroupBox groupBox2;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.TextBox txtbemerkung;
    private System.Windows.Forms.Label label9;
    private System.Windows.Forms.TextBox txtskbetrag;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.TextBox txtziel;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.DateTimePicker dateTimePickersk;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.TextBox txtskontotage;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.TextBox txtrechbetrag;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.TextBox txtrechnr;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.DateTimePicker dateTimePickerrech;
    /// <summary>
    /// Holds the key of the loaded record, -1 while a new record is being entered, and -9 after the
    /// supplier selection was cancelled.
    /// </summary>
    private long id;
    /// <summary>
    /// The table returned by RechnungseingangSelectById. It is shared with bsrcAngebot and passed
    /// whole to RechnungseingangUpdateTable.
    /// </summary>
    private System.Data.DataTable data;
    /// <summary>
    /// True while there are unsaved changes. Only Rechnungseingang_FormClosing reads it.
    /// </summary>
    private bool dirty = false;
    private System.Windows.Forms.ToolStripButton tMainSave;
    private System.Windows.Forms.Label label10;
    private System.Windows.Forms.TextBox txtiban;
    private System.Windows.Forms.Label label11;
    private System.Windows.Forms.TextBox txtswift;
    private System.Windows.Forms.Label label12;
    private System.Windows.Forms.TextBox txtkonto;
    private System.Windows.Forms.Label label13;
    private System.Windows.Forms.TextBox txtblz;
    private System.Windows.Forms.TextBox txtskonto;
    private System.Windows.Forms.Label label14;
    private System.Windows.Forms.DateTimePicker dateTimePickerzahl;
    private System.Windows.Forms.TextBox txtkundendaten;
    private System.Windows.Forms.Label label8;
    private int erste = 1;
    /// <summary>
    /// andern1 to andern6 each record that one calculation field changed since its last Leave or
    /// since the invoice group was entered: due days, due date, discount days, discount date,
    /// percentage and discounted amount.
    /// </summary>
    private bool andern1 = false;
    private bool andern2 = false;
    private bool andern3 = false;
    private bool andern4 = false;
    private bool andern5 = false;
    private bool andern6 = false;
    private bool andern7 = false;
    private bool andern8 = false;
    private System.Windows.Forms.Label label15;
    private System.Windows.Forms.Button button7;

    /// <summary>
    /// An Id of -1 or less starts a new record. Any other value is looked up. The table, the hook
    /// and the binding source must exist before AddNew and before the control bindings, because
    /// both work on bsrcAngebot's current row.
    /// </summary>
    public Rechnungseingang(long Id)
    {
        InitializeComponent();

        id = Id;
        data = DBAccess.RechnungseingangSelectById(id);
        // The handler is attached before AddNew, so setting the defaults below already marks a new
        // record as changed.
        data.ColumnChanging += new System.Data.DataColumnChangeEventHandler(angebot_ColumnChanged);

        bsrcAngebot.DataSource = data;

        // Neuanlage
        if (id <= -1)
        {
            // Datensatz anlegen
            bsrcAngebot.AddNew();
            // The new row gets values for every column the date and discount calculations read.
            // This keeps the bound controls from starting with DBNull.
            DataRow newRow = (((DataRowView)bsrcAngebot.Current).Row);
            newRow["Skontodatum"] = DateTime.Now;
            newRow["Rechnungsdatum"] = DateTime.Now;
            newRow["Zahldatum"] = DateTime.Now;
            newRow["Skonto"] = 0;
            newRow["Skontobetrag"] = 0;
            newRow["Betrag"] = 0;
            newRow["Zahlungsziel"] = 0;
            newRow["Betrag"] = 0;
            newRow["Skontobetrag"] = 0;
            newRow["Skontotage"] = 0;

          
            // temporäre Id vergeben
            id = -1;

           
            // Marks a new record as unsaved whatever the column events reported, so closing the
            // form asks whether to save it.
            SetDirty(true);
        }

        // erste is set to 1 where it is declared and is not reassigned in this class, so these
        // bindings are added for every form.
        if (erste == 1)
        {
            // Each control is bound to one column of the current row, and each value written back
            // passes through angebot_ColumnChanged. SetKunde writes the supplier Id into this box,
            // so it is stored as LieferantId.
            txtKundenId.DataBindings.Add("Text", bsrcAngebot, "LieferantId");
            txtName.DataBindings.Add("Text", bsrcAngebot, "Name1");
            txtName2.DataBindings.Add("Text", bsrcAngebot, "Name2");
            txtVorname.DataBindings.Add("Text", bsrcAngebot, "Vorname");
            txtStrasse.DataBindings.Add("Text", bsrcAngebot, "Strasse");
            txtPlz.DataBindings.Add("Text", bsrcAngebot, "Plz");
            txtOrt.DataBindings.Add("Text", bsrcAngebot, "Ort");
            dateTimePickerrech.DataBindings.Add("Value", bsrcAngebot, "Rechnungsdatum");
            dateTimePickerzahl.DataBindings.Add("Value", bsrcAngebot, "Zahldatum");         
            txtrechnr.DataBindings.Add("Text", bsrcAngebot, "Nummer");
            txtrechbetrag.DataBindings.Add("Text", bsrcAngebot, "Betrag");
            txtziel.DataBindings.Add("Text", bsrcAngebot, "Zahlungsziel");
            txtskonto.DataBindings.Add("Text", bsrcAngebot, "Skonto");
             dateTimePickersk.DataBindings.Add("Value", bsrcAngebot, "Skontodatum");
            txtskbetrag.DataBindings.Add("Text", bsrcAngebot, "Skontobetrag");
            txtskontotage.DataBindings.Add("Text", bsrcAngebot, "Skontotage");
            txtbemerkung.DataBindings.Add("Text", bsrcAngebot, "Bemerkung");
            txtkundendaten.DataBindings.Add("Text", bsrcAngebot, "Kundendaten");
            txtblz.DataBindings.Add("Text", bsrcAngebot, "blz");
            txtkonto.DataBindings.Add("Text", bsrcAngebot, "konto");
            txtiban.DataBindings.Add("Text", bsrcAngebot, "IBAN");
            txtswift.DataBindings.Add("Text", bsrcAngebot, "Swift");
           
        }
    }

    private void tableLayoutPanel1_Paint(object sender, PaintEventArgs e)
    {
    }

    private void cmdKundenAuswählen_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
    {
        // Once a supplier is chosen, the user must confirm before it is replaced.
        if (txtName.Text != "")
        {
            DialogResult result = MessageBox.Show("Wollen Sie den Lieferanten wechseln?", "Lieferant?", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            if (result == DialogResult.Yes)
                OpenLieferantAuswahl();
        }
        else
        {
            OpenLieferantAuswahl();
        }
    }

    /// <summary>
    /// Only the dirty field changes. Calling it with the value it already holds has no effect.
    /// </summary>
    private void SetDirty(bool value)
    {
        if (value)
        {
            if (!dirty)
            {
                dirty = true;
            }
        }
        else
        {
            if (dirty)
            {
                dirty = false;
            }
        }
    }

    /// <summary>
    /// This expects the supplier to exist. Rows[0] throws on an empty result. The values go into
    /// the bound text boxes and reach the row only when the binding pushes them back.
    /// </summary>
    public void SetKunde(long id)
    {
        DataTable dtKunde = DBAccess.LieferantenSelectById(id);

        DataRow dr = dtKunde.Rows[0];


            // Vorname is not set here, so it keeps whatever value it had before.
            txtKundenId.Text = dr["Id"].ToString();
            txtName.Text = dr["Name1"].ToString();
            txtName2.Text = dr["Name2"].ToString();
            txtStrasse.Text = dr["Strasse"].ToString();
            txtPlz.Text = dr["Plz"].ToString();
            txtOrt.Text = dr["Ort"].ToString();
    }

    /// <summary>
    /// A supplier id preset in the settings is used once. It is then cleared and saved, so the next
    /// call shows the selection dialog.
    /// </summary>
    private void OpenLieferantAuswahl()
    {
        var gh = Properties.Settings.Default.kundenid;
        if (Properties.Settings.Default.kundenid != "")
        {
            // Convert.ToInt64 throws if the setting holds anything other than a whole number.
            SetKunde(Convert.ToInt64(Properties.Settings.Default.kundenid));
            SetDirty(true);
            Properties.Settings.Default.kundenid = "";
            Properties.Settings.Default.Save();
        }
        else
        {
            LieferantAuswahl lfa = new LieferantAuswahl();
            lfa.WindowState = FormWindowState.Maximized;
            if (lfa.ShowDialog() == DialogResult.OK)
            {
                // The Id column of the row chosen in the dialog becomes the supplier key.
                SetKunde(Convert.ToInt64(lfa.Lieferante["Id"]));
                SetDirty(true);
            }
            else
            {
                // Cancelling the selection closes the whole form. Dirty is cleared first so
                // FormClosing does not ask to save.
                SetDirty(false);
                // -9 fails the id == -1 test in Rechnungseingang_Shown.
                id = -9;
                this.Close();
            }
            lfa.Close();
        }
    }

    #region DataTableEvents
    /// <summary>
    /// This runs as DataTable.ColumnChanging, so e.Row[e.Column] still holds the old value next to
    /// e.ProposedValue. For example, a stored 0 and a proposed "0" are equal as strings and leave
    /// dirty alone, while "2" against 0 sets it.
    /// </summary>
    private void angebot_ColumnChanged(object sender, DataColumnChangeEventArgs e)
    {
        // Mono's bindings write their fields back unchanged when the focus leaves them: only a new
        // value marks the record as changed.
        if (Convert.ToString(e.Row[e.Column]) != Convert.ToString(e.ProposedValue))
            SetDirty(true);
    }
    #endregion

    #region 

    private void Rechnungseingang_Activated(object sender, EventArgs e)
    {
    }

    private void optFirmenkunde_CheckedChanged(object sender, EventArgs e)
    {

    }

    private void Rechnungseingang_Shown(object sender, EventArgs e)
    {
        // Both the constructor's new-record branch and tMenueNew_Click leave id at -1. Loaded
        // records keep their own id and skip the supplier prompt.
        if (id == -1)
        {
            OpenLieferantAuswahl();
            // Setting the text raises TextChanged, which marks the discount-days field as changed.
            txtskontotage.Text = "0";
        }
    }

    #endregion

    #region Menue
    private void tMainSave_Click(object sender, EventArgs e)
    {
        Save();
    }

    /// <summary>
    /// The focus change and EndEdit must come before the update. Otherwise the last edit, or a row
    /// still pending from AddNew, is not in the table passed to the database.
    /// </summary>
    bool Save()
    {
        //Fenster-Tastaturfokus setzen lösen den DatenTextBox-Event aus
        txtVorname.Select();
        // Mono's EndEdit leaves out what SetKunde put into bound boxes that never had the focus.
        foreach (Binding binding in bsrcAngebot.CurrencyManager.Bindings) binding.WriteValue();
        bsrcAngebot.EndEdit();

        // The whole DataTable is passed, not just the current row.
        DBAccess.RechnungseingangUpdateTable(data);
        // After the update, closing asks nothing until a new change sets dirty again.
        dirty = false;
        SetDirty(false);

        // Every path returns true, and the callers in this class ignore the result.
        return true;
    }

    private void tMenueClose_Click(object sender, EventArgs e)
    {
        // Close raises FormClosing, which asks about unsaved changes.
        Close();
    }
    private void tMenueNew_Click(object sender, EventArgs e)
    {

        // The current record is saved without asking before the next one is started.
        Save();

        // Datensatz anlegen
        DataRow newRow = (((DataRowView)bsrcAngebot.AddNew()).Row);
        newRow["Skontodatum"] = DateTime.Now;
        newRow["Rechnungsdatum"] = DateTime.Now;
        newRow["Zahldatum"] = DateTime.Now;
        newRow["Skonto"] = 0;
        newRow["Skontobetrag"] = 0;
        newRow["Betrag"] = 0;
        newRow["Zahlungsziel"] = 0;
        newRow["Skontotage"] = 0;
        // Mono's AddNew leaves the position, and so the boxes, on the saved record.
        bsrcAngebot.Position = bsrcAngebot.Count - 1;

        // temporäre Id vergeben
        id = -1;
        // As for a new record from the list: the supplier is asked for.
        Rechnungseingang_Shown(sender, e);
    }

    /// <summary>
    /// Setting a flag only marks the field. The calculation waits for Leave or Enter.
    /// </summary>
    private void txtskbetrag_TextChanged(object sender, EventArgs e)
    {
        andern6 = true;

    }

    /// <summary>
    /// Enter applies the same calculation as leaving the field, but it ignores the change flag.
    /// </summary>
    private void txtziel_KeyPress(object sender, KeyPressEventArgs e)
    {
        // '\r' is the character that Enter produces. For example, an invoice date of 1 March with
        // "14" gives a due date of 15 March. Empty or non-numeric text throws in Convert.ToInt16.
        if (e.KeyChar == '\r')
        {
            dateTimePickerzahl.Value = dateTimePickerrech.Value.AddDays(Convert.ToInt16(txtziel.Text));
        }
    }

    private void dateTimePickerzahl_KeyPress(object sender, KeyPressEventArgs e)
    {
        if (e.KeyChar == '\r')
        {
            TimeSpan Anzahl;
            // The difference keeps the time of day from both pickers.
            Anzahl = dateTimePickerzahl.Value - dateTimePickerrech.Value;
            // Convert.ToInt16(double) rounds to the nearest whole number and sends halves to the
            // even one, so 29.5 days gives 30 and 28.5 gives 28.
            txtziel.Text = Convert.ToString(Convert.ToInt16(Anzahl.TotalDays));
        }
    }

    private void txtskontotage_KeyPress(object sender, KeyPressEventArgs e)
    {
        if (e.KeyChar == '\r')
        {
            // Enter applies the same rule as txtskontotage_Leave without checking andern3.
            dateTimePickersk.Value = dateTimePickerrech.Value.AddDays(Convert.ToInt16(txtskontotage.Text));
        }

    }

    private void dateTimePickersk_KeyPress(object sender, KeyPressEventArgs e)
    {
        if (e.KeyChar == '\r')
        {
            TimeSpan Anzahl;
            Anzahl = dateTimePickersk.Value - dateTimePickerrech.Value;
            // This is the inverse of the discount-date rule: the days from the invoice date to the
            // discount date, rounded by Convert.ToInt16.
            txtskontotage.Text = Convert.ToString(Convert.ToInt16(Anzahl.TotalDays));
        }
    }

    private void txtskonto_KeyPress(object sender, KeyPressEventArgs e)
    {
        if (e.KeyChar == '\r')
        {
            float Anzahl;
            // Convert.ToInt16 accepts only whole percentages, so "2" gives 98 and a decimal entry
            // throws.
            Anzahl = (100 - Convert.ToInt16(txtskonto.Text));
            float anzahl2 = Anzahl / 100;
            // For example, Betrag 500 at Skonto 3 gives 500 * 0.97, about 485. Convert.ToSingle
            // and Convert.ToString use the current culture's decimal separator.
            txtskbetrag.Text = Convert.ToString(Convert.ToSingle(txtrechbetrag.Text) * anzahl2);
        }
    }

    private void txtskbetrag_KeyPress(object sender, KeyPressEventArgs e)
    {
        if (e.KeyChar == '\r')
        {
            // For example, 485 of 500 gives 100 - 48500 / 500 = 3.
            txtskonto.Text = Convert.ToString(100 - ((Convert.ToSingle(txtskbetrag.Text) * 100) / Convert.ToSingle(txtrechbetrag.Text)));
        }
    }

    /// <summary>
    /// This runs only if the text changed since the field was last left. The due date is invoice
    /// date plus Zahlungsziel days, for example 1 March plus 30 days gives 31 March. An empty or
    /// non-numeric entry throws in Convert.ToInt16.
    /// </summary>
    private void txtziel_Leave(object sender, EventArgs e)
    {
        // andern1 is raised by txtziel_TextChanged and cleared by groupBox2_Enter, so only typing
        // in the field after entering the group leads here.
        if (andern1)
            dateTimePickerzahl.Value = dateTimePickerrech.Value.AddDays(Convert.ToInt16(txtziel.Text));
        // The flag is cleared on every leave, so leaving the field again without typing keeps the
        // date.
        andern1 = false;
    }

    /// <summary>
    /// Changing the due date sets the number of days. The difference includes the time of day,
    /// since new rows are stamped with DateTime.Now. Convert.ToInt16 rounds TotalDays to the
    /// nearest whole day.
    /// </summary>
    private void dateTimePickerzahl_Leave(object sender, EventArgs e)
    {
        TimeSpan Anzahl;
        Anzahl = dateTimePickerzahl.Value - dateTimePickerrech.Value;
        // Anzahl is computed on every leave, but it is applied only when the picker changed since
        // its flag was last cleared.
        if (andern2)
            txtziel.Text = Convert.ToString(Convert.ToInt16(Anzahl.TotalDays));
        andern2 = false;
    }

    private void txtskontotage_Leave(object sender, EventArgs e)
    {
        // The discount date is the invoice date plus Skontotage days, for example 1 March plus 10
        // gives 11 March.
        if (andern3)
            dateTimePickersk.Value = dateTimePickerrech.Value.AddDays(Convert.ToInt16(txtskontotage.Text));
        andern3 = false;
    }

    private void dateTimePickersk_Leave(object sender, EventArgs e)
    {
        TimeSpan Anzahl;
        Anzahl = dateTimePickersk.Value - dateTimePickerrech.Value;
        if (andern4)
            txtskontotage.Text = Convert.ToString(Convert.ToInt16(Anzahl.TotalDays));
        andern4 = false;
    }

    /// <summary>
    /// The discounted amount is Betrag * (100 - Skonto) / 100, for example 1000 at 2 gives 980.
    /// Here the percentage may have decimals. The Enter key handler accepts only whole numbers.
    /// </summary>
    private void txtskonto_Leave(object sender, EventArgs e)
    {
        float Anzahl;
        // The percentage is parsed before andern5 is checked, so a non-numeric Skonto throws on
        // every leave, whether or not it changed.
        Anzahl = (100 - Convert.ToSingle(txtskonto.Text));
        float anzahl2 = Anzahl / 100;
        if (andern5)
            txtskbetrag.Text = Convert.ToString(Convert.ToSingle(txtrechbetrag.Text) * anzahl2);
        andern5 = false;


    }

    /// <summary>
    /// This is the inverse of the percentage step: Skonto = 100 - Skontobetrag * 100 / Betrag, for
    /// example 980 of 1000 gives 2. With Betrag 0 the float division does not throw, and the text
    /// becomes NaN or an infinity.
    /// </summary>
    private void txtskbetrag_Leave(object sender, EventArgs e)
    {
        // andern6 is set both by typing and by txtskonto_Leave or txtrechbetrag_Leave writing this
        // box.
        if (andern6)
            txtskonto.Text = Convert.ToString(100 - ((Convert.ToSingle(txtskbetrag.Text) * 100) / Convert.ToSingle(txtrechbetrag.Text)));

   andern6 = false;
    }

    private void txtziel_TextChanged(object sender, EventArgs e)
    {
        // Each TextChanged or ValueChanged handler below only raises its own field's flag, and the
        // matching Leave handler reads it.
        andern1=true;
    }

    private void dateTimePickerzahl_ValueChanged(object sender, EventArgs e)
    {
        andern2=true;
    }

    private void txtskontotage_TextChanged(object sender, EventArgs e)
    {
        andern3=true;
    }

    private void dateTimePickersk_ValueChanged(object sender, EventArgs e)
    {
        andern4=true;
    }

    private void txtskonto_TextChanged(object sender, EventArgs e)
    {
        andern5=true;
    }

    /// <summary>
    /// Unlike the other Leave handlers, this one has no change flag. Leaving the amount field
    /// always recomputes the discounted amount from the current percentage.
    /// </summary>
    private void txtrechbetrag_Leave(object sender, EventArgs e)
    {
        float Anzahl;
        Anzahl = (100 - Convert.ToSingle(txtskonto.Text));
        float anzahl2 = Anzahl / 100;
        // For example, Betrag 200 at Skonto 2 gives 200 * 0.98, about 196. Setting the text marks
        // the discounted amount as changed.
        txtskbetrag.Text = Convert.ToString(Convert.ToSingle(txtrechbetrag.Text) * anzahl2);
    }

    /// <summary>
    /// Yes saves, No closes without saving, and Cancel keeps the form open.
    /// </summary>
    private void Rechnungseingang_FormClosing(object sender, FormClosingEventArgs e)
    {
        // dirty is set by the column hook, by the supplier selection and by new records, and it is
        // cleared by Save.
        if (dirty)
        {
            DialogResult result = MessageBox.Show("Sollen Ihre Änderungen in '" + txtName.Text + "' gespeichert werden?", "Speichern?", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            // Save writes the record and clears dirty, and then the form closes.
            if (result == DialogResult.Yes)
            {
                Save();
            }
            else if (result == DialogResult.Cancel)
            {
                // The form stays open with its dirty flag unchanged.
                e.Cancel = true;
                return;
            }
        }
        // This is reached after Yes, after No, or when nothing changed. In each case the caller
        // sees OK.
        dirty = false;
        DialogResult = DialogResult.OK;
    }
    #endregion
    #region Formular-Designer-generated-code
    private System.ComponentModel.IContainer components = null;
    protected override void Dispose(bool disposing)
    {
        // components holds the BindingSource, so the BindingSource is disposed along with it.
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    /// <summary>
    /// Besides the layout, this wires the events. The due-days, due-date, discount-days,
    /// discount-date, percentage and discounted-amount fields each get a change, KeyPress and Leave
    /// handler. txtrechbetrag gets only Leave, and groupBox2's Enter clears the flags. The data
    /// bindings are added later, in the constructor.
    /// </summary>
    private void InitializeComponent()
    {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Rechnungseingang));
            this.tMenue = new System.Windows.Forms.ToolStrip();
            this.tMenueClose = new System.Windows.Forms.ToolStripButton();
            this.tMainSave = new System.Windows.Forms.ToolStripButton();
            this.tMenueSep0 = new System.Windows.Forms.ToolStripSeparator();
            this.tMenueNew = new System.Windows.Forms.ToolStripButton();
            this.tMenueSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.grpAnschrift = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtiban = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtswift = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtkonto = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtblz = new System.Windows.Forms.TextBox();
            this.panelBack1 = new System.Windows.Forms.Panel();
            this.cmdKundenAuswählen = new System.Windows.Forms.LinkLabel();
            this.pictKundenAuswählen = new System.Windows.Forms.PictureBox();
            this.txtKundenId = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblName2 = new System.Windows.Forms.Label();
            this.txtName2 = new System.Windows.Forms.TextBox();
            this.lblVorname = new System.Windows.Forms.Label();
            this.txtVorname = new System.Windows.Forms.TextBox();
            this.lblStrasse = new System.Windows.Forms.Label();
            this.txtStrasse = new System.Windows.Forms.TextBox();
            this.lblPlz = new System.Windows.Forms.Label();
            this.txtPlz = new System.Windows.Forms.TextBox();
            this.lblOrt = new System.Windows.Forms.Label();
            this.txtOrt = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtkundendaten = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtskonto = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.dateTimePickerzahl = new System.Windows.Forms.DateTimePicker();
            this.txtbemerkung = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtskbetrag = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtziel = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.dateTimePickersk = new System.Windows.Forms.DateTimePicker();
            this.label5 = new System.Windows.Forms.Label();
            this.txtskontotage = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtrechbetrag = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtrechnr = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.dateTimePickerrech = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.bsrcAngebot = new System.Windows.Forms.BindingSource(this.components);
            this.button7 = new System.Windows.Forms.Button();
            this.tMenue.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.grpAnschrift.SuspendLayout();
            this.panelBack1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictKundenAuswählen)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsrcAngebot)).BeginInit();
            this.SuspendLayout();
            // 
            // tMenue
            // 
            this.tMenue.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tMenue.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tMenueClose,
            this.tMainSave,
            this.tMenueSep0,
            this.tMenueNew,
            this.tMenueSep1,
            this.toolStripSeparator2});
            this.tMenue.Location = new System.Drawing.Point(0, 0);
            this.tMenue.Name = "tMenue";
            this.tMenue.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.tMenue.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.tMenue.Size = new System.Drawing.Size(668, 25);
            this.tMenue.TabIndex = 5;
            this.tMenue.Text = "Menue";
            // 
            // tMenueClose
            // 
            this.tMenueClose.Image = ((System.Drawing.Image)(resources.GetObject("tMenueClose.Image")));
            this.tMenueClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tMenueClose.Name = "tMenueClose";
            this.tMenueClose.Size = new System.Drawing.Size(78, 22);
            this.tMenueClose.Text = "Schließen";
            this.tMenueClose.Click += new System.EventHandler(this.tMenueClose_Click);
            // 
            // tMainSave
            // 
            this.tMainSave.Image = ((System.Drawing.Image)(resources.GetObject("tMainSave.Image")));
            this.tMainSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tMainSave.Name = "tMainSave";
            this.tMainSave.Size = new System.Drawing.Size(79, 22);
            this.tMainSave.Text = "Speichern";
            this.tMainSave.Click += new System.EventHandler(this.tMainSave_Click);
            // 
            // tMenueSep0
            // 
            this.tMenueSep0.Name = "tMenueSep0";
            this.tMenueSep0.Size = new System.Drawing.Size(6, 25);
            // 
            // tMenueNew
            // 
            this.tMenueNew.Image = ((System.Drawing.Image)(resources.GetObject("tMenueNew.Image")));
            this.tMenueNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tMenueNew.Name = "tMenueNew";
            this.tMenueNew.Size = new System.Drawing.Size(58, 22);
            this.tMenueNew.Text = "Neu...";
            this.tMenueNew.Click += new System.EventHandler(this.tMenueNew_Click);
            // 
            // tMenueSep1
            // 
            this.tMenueSep1.Name = "tMenueSep1";
            this.tMenueSep1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 46.61922F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 53.38078F));
            this.tableLayoutPanel1.Controls.Add(this.grpAnschrift, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.groupBox2, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 25);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(668, 312);
            this.tableLayoutPanel1.TabIndex = 6;
            this.tableLayoutPanel1.Paint += new System.Windows.Forms.PaintEventHandler(this.tableLayoutPanel1_Paint);
            // 
            // grpAnschrift
            // 
            this.grpAnschrift.Controls.Add(this.button7);
            this.grpAnschrift.Controls.Add(this.label10);
            this.grpAnschrift.Controls.Add(this.txtiban);
            this.grpAnschrift.Controls.Add(this.label11);
            this.grpAnschrift.Controls.Add(this.txtswift);
            this.grpAnschrift.Controls.Add(this.label12);
            this.grpAnschrift.Controls.Add(this.txtkonto);
            this.grpAnschrift.Controls.Add(this.label13);
            this.grpAnschrift.Controls.Add(this.txtblz);
            this.grpAnschrift.Controls.Add(this.panelBack1);
            this.grpAnschrift.Controls.Add(this.txtKundenId);
            this.grpAnschrift.Controls.Add(this.lblName);
            this.grpAnschrift.Controls.Add(this.txtName);
            this.grpAnschrift.Controls.Add(this.lblName2);
            this.grpAnschrift.Controls.Add(this.txtName2);
            this.grpAnschrift.Controls.Add(this.lblVorname);
            this.grpAnschrift.Controls.Add(this.txtVorname);
            this.grpAnschrift.Controls.Add(this.lblStrasse);
            this.grpAnschrift.Controls.Add(this.txtStrasse);
            this.grpAnschrift.Controls.Add(this.lblPlz);
            this.grpAnschrift.Controls.Add(this.txtPlz);
            this.grpAnschrift.Controls.Add(this.lblOrt);
            this.grpAnschrift.Controls.Add(this.txtOrt);
            this.grpAnschrift.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpAnschrift.Location = new System.Drawing.Point(5, 5);
            this.grpAnschrift.Margin = new System.Windows.Forms.Padding(5);
            this.grpAnschrift.Name = "grpAnschrift";
            this.grpAnschrift.Size = new System.Drawing.Size(301, 302);
            this.grpAnschrift.TabIndex = 12;
            this.grpAnschrift.TabStop = false;
            this.grpAnschrift.Text = "Rechnungsanschrift";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(7, 237);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(35, 13);
            this.label10.TabIndex = 20;
            this.label10.Text = "IBAN:";
            // 
            // txtiban
            // 
            this.txtiban.Location = new System.Drawing.Point(58, 234);
            this.txtiban.Name = "txtiban";
            this.txtiban.Size = new System.Drawing.Size(225, 20);
            this.txtiban.TabIndex = 21;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(7, 259);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(33, 13);
            this.label11.TabIndex = 18;
            this.label11.Text = "Swift:";
            // 
            // txtswift
            // 
            this.txtswift.Location = new System.Drawing.Point(58, 256);
            this.txtswift.Name = "txtswift";
            this.txtswift.Size = new System.Drawing.Size(226, 20);
            this.txtswift.TabIndex = 19;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(2, 219);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(55, 13);
            this.label12.TabIndex = 16;
            this.label12.Text = "Konto Nr.:";
            // 
            // txtkonto
            // 
            this.txtkonto.Location = new System.Drawing.Point(58, 212);
            this.txtkonto.Name = "txtkonto";
            this.txtkonto.Size = new System.Drawing.Size(225, 20);
            this.txtkonto.TabIndex = 17;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(7, 197);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(30, 13);
            this.label13.TabIndex = 14;
            this.label13.Text = "BLZ:";
            // 
            // txtblz
            // 
            this.txtblz.Location = new System.Drawing.Point(58, 190);
            this.txtblz.Name = "txtblz";
            this.txtblz.Size = new System.Drawing.Size(225, 20);
            this.txtblz.TabIndex = 15;
            // 
            // panelBack1
            // 
            this.panelBack1.BackColor = System.Drawing.SystemColors.Control;
            this.panelBack1.Controls.Add(this.cmdKundenAuswählen);
            this.panelBack1.Controls.Add(this.pictKundenAuswählen);
            this.panelBack1.Location = new System.Drawing.Point(5, 16);
            this.panelBack1.Name = "panelBack1";
            this.panelBack1.Size = new System.Drawing.Size(279, 32);
            this.panelBack1.TabIndex = 13;
            // 
            // cmdKundenAuswählen
            // 
            this.cmdKundenAuswählen.AutoSize = true;
            this.cmdKundenAuswählen.Location = new System.Drawing.Point(30, 9);
            this.cmdKundenAuswählen.Name = "cmdKundenAuswählen";
            this.cmdKundenAuswählen.Size = new System.Drawing.Size(102, 13);
            this.cmdKundenAuswählen.TabIndex = 7;
            this.cmdKundenAuswählen.TabStop = true;
            this.cmdKundenAuswählen.Text = "Lieferant auswählen";
            this.cmdKundenAuswählen.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.cmdKundenAuswählen_LinkClicked_1);
            // 
            // pictKundenAuswählen
            // 
            this.pictKundenAuswählen.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictKundenAuswählen.Image = ((System.Drawing.Image)(resources.GetObject("pictKundenAuswählen.Image")));
            this.pictKundenAuswählen.Location = new System.Drawing.Point(5, 8);
            this.pictKundenAuswählen.Name = "pictKundenAuswählen";
            this.pictKundenAuswählen.Size = new System.Drawing.Size(20, 18);
            this.pictKundenAuswählen.TabIndex = 6;
            this.pictKundenAuswählen.TabStop = false;
            // 
            // txtKundenId
            // 
            this.txtKundenId.Location = new System.Drawing.Point(10, 21);
            this.txtKundenId.Name = "txtKundenId";
            this.txtKundenId.Size = new System.Drawing.Size(16, 20);
            this.txtKundenId.TabIndex = 8;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(7, 102);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(38, 13);
            this.lblName.TabIndex = 3;
            this.lblName.Text = "Name:";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(58, 102);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(226, 20);
            this.txtName.TabIndex = 4;
            // 
            // lblName2
            // 
            this.lblName2.AutoSize = true;
            this.lblName2.Location = new System.Drawing.Point(6, 126);
            this.lblName2.Name = "lblName2";
            this.lblName2.Size = new System.Drawing.Size(44, 13);
            this.lblName2.TabIndex = 5;
            this.lblName2.Text = "Name2:";
            // 
            // txtName2
            // 
            this.txtName2.Location = new System.Drawing.Point(58, 124);
            this.txtName2.Name = "txtName2";
            this.txtName2.Size = new System.Drawing.Size(226, 20);
            this.txtName2.TabIndex = 6;
            // 
            // lblVorname
            // 
            this.lblVorname.AutoSize = true;
            this.lblVorname.Location = new System.Drawing.Point(6, 80);
            this.lblVorname.Name = "lblVorname";
            this.lblVorname.Size = new System.Drawing.Size(52, 13);
            this.lblVorname.TabIndex = 1;
            this.lblVorname.Text = "Vorname:";
            this.lblVorname.Visible = false;
            // 
            // txtVorname
            // 
            this.txtVorname.Location = new System.Drawing.Point(58, 80);
            this.txtVorname.Name = "txtVorname";
            this.txtVorname.Size = new System.Drawing.Size(226, 20);
            this.txtVorname.TabIndex = 2;
            this.txtVorname.Visible = false;
            // 
            // lblStrasse
            // 
            this.lblStrasse.AutoSize = true;
            this.lblStrasse.Location = new System.Drawing.Point(6, 124);
            this.lblStrasse.Name = "lblStrasse";
            this.lblStrasse.Size = new System.Drawing.Size(41, 13);
            this.lblStrasse.TabIndex = 7;
            this.lblStrasse.Text = "Straße:";
            // 
            // txtStrasse
            // 
            this.txtStrasse.Location = new System.Drawing.Point(58, 124);
            this.txtStrasse.Name = "txtStrasse";
            this.txtStrasse.Size = new System.Drawing.Size(226, 20);
            this.txtStrasse.TabIndex = 8;
            // 
            // lblPlz
            // 
            this.lblPlz.AutoSize = true;
            this.lblPlz.Location = new System.Drawing.Point(7, 146);
            this.lblPlz.Name = "lblPlz";
            this.lblPlz.Size = new System.Drawing.Size(30, 13);
            this.lblPlz.TabIndex = 9;
            this.lblPlz.Text = "PLZ:";
            // 
            // txtPlz
            // 
            this.txtPlz.Location = new System.Drawing.Point(58, 146);
            this.txtPlz.Name = "txtPlz";
            this.txtPlz.Size = new System.Drawing.Size(226, 20);
            this.txtPlz.TabIndex = 10;
            // 
            // lblOrt
            // 
            this.lblOrt.AutoSize = true;
            this.lblOrt.Location = new System.Drawing.Point(7, 168);
            this.lblOrt.Name = "lblOrt";
            this.lblOrt.Size = new System.Drawing.Size(24, 13);
            this.lblOrt.TabIndex = 11;
            this.lblOrt.Text = "Ort:";
            // 
            // txtOrt
            // 
            this.txtOrt.Location = new System.Drawing.Point(58, 168);
            this.txtOrt.Name = "txtOrt";
            this.txtOrt.Size = new System.Drawing.Size(226, 20);
            this.txtOrt.TabIndex = 12;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label15);
            this.groupBox2.Controls.Add(this.txtkundendaten);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.txtskonto);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Controls.Add(this.dateTimePickerzahl);
            this.groupBox2.Controls.Add(this.txtbemerkung);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.txtskbetrag);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.txtziel);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.dateTimePickersk);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.txtskontotage);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.txtrechbetrag);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.txtrechnr);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.dateTimePickerrech);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(314, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(351, 306);
            this.groupBox2.TabIndex = 13;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Rechnungsdaten";
            this.groupBox2.Enter += new System.EventHandler(this.groupBox2_Enter);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(194, 239);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(44, 13);
            this.label15.TabIndex = 22;
            this.label15.Text = "Betrag :";
            // 
            // txtkundendaten
            // 
            this.txtkundendaten.Location = new System.Drawing.Point(133, 140);
            this.txtkundendaten.Name = "txtkundendaten";
            this.txtkundendaten.Size = new System.Drawing.Size(207, 20);
            this.txtkundendaten.TabIndex = 5;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(11, 143);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(77, 13);
            this.label8.TabIndex = 21;
            this.label8.Text = "Kundendaten :";
            // 
            // txtskonto
            // 
            this.txtskonto.Location = new System.Drawing.Point(133, 236);
            this.txtskonto.Name = "txtskonto";
            this.txtskonto.Size = new System.Drawing.Size(45, 20);
            this.txtskonto.TabIndex = 10;
            this.txtskonto.TextChanged += new System.EventHandler(this.txtskonto_TextChanged);
            this.txtskonto.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtskonto_KeyPress);
            this.txtskonto.Leave += new System.EventHandler(this.txtskonto_Leave);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(194, 177);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(41, 13);
            this.label14.TabIndex = 19;
            this.label14.Text = "Datum:";
            // 
            // dateTimePickerzahl
            // 
            this.dateTimePickerzahl.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerzahl.Location = new System.Drawing.Point(240, 171);
            this.dateTimePickerzahl.Name = "dateTimePickerzahl";
            this.dateTimePickerzahl.Size = new System.Drawing.Size(102, 20);
            this.dateTimePickerzahl.TabIndex = 7;
            this.dateTimePickerzahl.ValueChanged += new System.EventHandler(this.dateTimePickerzahl_ValueChanged);
            this.dateTimePickerzahl.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dateTimePickerzahl_KeyPress);
            this.dateTimePickerzahl.Leave += new System.EventHandler(this.dateTimePickerzahl_Leave);
            // 
            // txtbemerkung
            // 
            this.txtbemerkung.Location = new System.Drawing.Point(135, 110);
            this.txtbemerkung.Name = "txtbemerkung";
            this.txtbemerkung.Size = new System.Drawing.Size(207, 20);
            this.txtbemerkung.TabIndex = 4;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(11, 113);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(109, 13);
            this.label9.TabIndex = 16;
            this.label9.Text = "Verwendungszweck :";
            // 
            // txtskbetrag
            // 
            this.txtskbetrag.Location = new System.Drawing.Point(240, 236);
            this.txtskbetrag.Name = "txtskbetrag";
            this.txtskbetrag.Size = new System.Drawing.Size(100, 20);
            this.txtskbetrag.TabIndex = 11;
            this.txtskbetrag.TextChanged += new System.EventHandler(this.txtskbetrag_TextChanged);
            this.txtskbetrag.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtskbetrag_KeyPress);
            this.txtskbetrag.Leave += new System.EventHandler(this.txtskbetrag_Leave);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(13, 233);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(47, 13);
            this.label7.TabIndex = 12;
            this.label7.Text = "Skonto :";
            // 
            // txtziel
            // 
            this.txtziel.Location = new System.Drawing.Point(135, 170);
            this.txtziel.Name = "txtziel";
            this.txtziel.Size = new System.Drawing.Size(43, 20);
            this.txtziel.TabIndex = 6;
            this.txtziel.TextChanged += new System.EventHandler(this.txtziel_TextChanged);
            this.txtziel.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtziel_KeyPress);
            this.txtziel.Leave += new System.EventHandler(this.txtziel_Leave);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(13, 173);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(100, 13);
            this.label6.TabIndex = 10;
            this.label6.Text = "Zahlungsziel(Tage):";
            // 
            // dateTimePickersk
            // 
            this.dateTimePickersk.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickersk.Location = new System.Drawing.Point(240, 200);
            this.dateTimePickersk.Name = "dateTimePickersk";
            this.dateTimePickersk.Size = new System.Drawing.Size(102, 20);
            this.dateTimePickersk.TabIndex = 9;
            this.dateTimePickersk.ValueChanged += new System.EventHandler(this.dateTimePickersk_ValueChanged);
            this.dateTimePickersk.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dateTimePickersk_KeyPress);
            this.dateTimePickersk.Leave += new System.EventHandler(this.dateTimePickersk_Leave);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(194, 203);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 13);
            this.label5.TabIndex = 8;
            this.label5.Text = "Datum:";
            // 
            // txtskontotage
            // 
            this.txtskontotage.Location = new System.Drawing.Point(133, 200);
            this.txtskontotage.Name = "txtskontotage";
            this.txtskontotage.Size = new System.Drawing.Size(45, 20);
            this.txtskontotage.TabIndex = 8;
            this.txtskontotage.TextChanged += new System.EventHandler(this.txtskontotage_TextChanged);
            this.txtskontotage.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtskontotage_KeyPress);
            this.txtskontotage.Leave += new System.EventHandler(this.txtskontotage_Leave);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(13, 203);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(78, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Skonto(Tage) :";
            // 
            // txtrechbetrag
            // 
            this.txtrechbetrag.Location = new System.Drawing.Point(135, 80);
            this.txtrechbetrag.Name = "txtrechbetrag";
            this.txtrechbetrag.Size = new System.Drawing.Size(207, 20);
            this.txtrechbetrag.TabIndex = 3;
            this.txtrechbetrag.Leave += new System.EventHandler(this.txtrechbetrag_Leave);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(11, 83);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Rechnung -Betrag :";
            // 
            // txtrechnr
            // 
            this.txtrechnr.Location = new System.Drawing.Point(135, 50);
            this.txtrechnr.Name = "txtrechnr";
            this.txtrechnr.Size = new System.Drawing.Size(207, 20);
            this.txtrechnr.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Rechnung Nr.:";
            // 
            // dateTimePickerrech
            // 
            this.dateTimePickerrech.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerrech.Location = new System.Drawing.Point(135, 20);
            this.dateTimePickerrech.Name = "dateTimePickerrech";
            this.dateTimePickerrech.Size = new System.Drawing.Size(207, 20);
            this.dateTimePickerrech.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(91, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Rechnungsdatum";
            // 
            // button7
            // 
            this.button7.Location = new System.Drawing.Point(58, 279);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(225, 23);
            this.button7.TabIndex = 22;
            this.button7.Text = "IBAN u. Bic berechnen";
            this.button7.UseVisualStyleBackColor = true;
            this.button7.Click += new System.EventHandler(this.button7_Click);
            // 
            // Rechnungseingang
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(668, 337);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.tMenue);
            this.Name = "Rechnungseingang";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Rechnungseingang";
            this.Activated += new System.EventHandler(this.Rechnungseingang_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Rechnungseingang_FormClosing);
            this.Shown += new System.EventHandler(this.Rechnungseingang_Shown);
            this.tMenue.ResumeLayout(false);
            this.tMenue.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.grpAnschrift.ResumeLayout(false);
            this.grpAnschrift.PerformLayout();
            this.panelBack1.ResumeLayout(false);
            this.panelBack1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictKundenAuswählen)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsrcAngebot)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

    }
    #endregion

        /// <summary>
        /// Entering the invoice group clears every change flag, so values loaded by data binding or
        /// set in code are not recomputed when the user leaves a field. Only edits made inside the
        /// group count.
        /// </summary>
        private void groupBox2_Enter(object sender, EventArgs e)
        {
            andern2 = false;
            andern1 = false;
            andern3 = false;
            andern4 = false;
            andern5 = false;
            andern6 = false;
        }

        /// <summary>
        /// The IBAN and Swift boxes are bound to the row, so their values reach the row when Save
        /// writes the bindings.
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {
            // Both account number and bank code are required. Otherwise neither IBAN nor BIC is
            // touched.
            if (txtkonto.Text != "" && txtblz.Text != "")
            {
                FTPS ftps = new FTPS();
                // The IBAN box takes whatever ftps.Iban returns for the two entered strings.
                txtiban.Text = ftps.Iban(txtkonto.Text, txtblz.Text);

                // The BIC is looked up by bank code. If no row matches, the Swift field keeps its
                // previous value.
                DataTable dtencr = DBAccess.UserSelectbyBic(txtblz.Text);
                if (dtencr.Rows.Count > 0)
                    txtswift.Text = dtencr.Rows[0]["bic"].ToString();
            }
        }
    }
}
