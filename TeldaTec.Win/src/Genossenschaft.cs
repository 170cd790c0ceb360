/*
 * Lists cooperative members and edits one member's membership and heat meters. Genossenschaft
 * hands its base list the table from Genladen and reloads after Mitglied closes with OK. Mitglied
 * binds two tables, mitglied and zahler, to two grids. Each meter button first stores the meters
 * through GespeicherterZahler, so that the chosen meter has a stored Id, and then works with that
 * Id.
 */
using System;
using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Cooperative members: the customers with their membership, as Genladen reads them. A double
    /// click opens the customer's membership (MitgliederSelectById) in the Mitglied dialog; the list
    /// is read again once it is saved.
    /// </summary>
    public class Genossenschaft : Liste
    {
        public Genossenschaft()
            : base("Mitglieder")
        {
        }

        protected override DataTable Lesen()
        {
            return DBAccess.Genladen();
        }

        protected override void Auswahl(DataGridViewRow zeile)
        {
            if (new Mitglied(Id(zeile)).ShowDialog() == DialogResult.OK) AktualSuche();
        }
    }

    /// <summary>
    /// The membership of a customer (MitgliedSelectInfo, a new one when it has none) in a grid and below it his heat
    /// meters (ZahlerId); OK saves both through MitgliederDetailsUpdateTable and ZahlerUpdateTable. "Wärmerechnung"
    /// bills the chosen meter's new reading (Warmerechnungerneu); "Protokoll speichern" stores the picture of the chosen
    /// meter's reading protocol (protokollspeichern), "Protokoll" shows it (protokollladenr).
    /// </summary>
    public class Mitglied : OkDialog
    {
        private long kundenId;
        private DataTable mitglied;
        private DataTable zahler;
        private DataGridView gridDaten;
        private Panel panelInhalt;
        private ToolStrip tZahler;
        private ToolStripButton tZahlerRechnung;
        private ToolStripButton tZahlerProtokollSpeichern;
        private ToolStripButton tZahlerProtokoll;
        private DataGridView gridZahler;

        public Mitglied(long kundenId)
        {
            this.kundenId = kundenId;
            InitializeComponent();
            mitglied = DBAccess.MitgliederSelectById(kundenId, 0);
            // A customer without a membership gets one row with KundenId and today's Eintritt,
            // because gridDaten lets the user add no rows himself.
            if (mitglied.Rows.Count == 0)
            {
                DataRow row = mitglied.NewRow();
                row["KundenId"] = kundenId;
                row["Eintritt"] = DateTime.Today;
                mitglied.Rows.Add(row);
            }
            gridDaten.DataSource = mitglied;
            ZahlerLaden();
        }

        private void ZahlerLaden()
        {
            zahler = DBAccess.ZahlerId(kundenId);
            // These defaults give every meter row typed into gridZahler this customer's KundenId
            // and a LastUpdate of 0.
            zahler.Columns["KundenId"].DefaultValue = kundenId;
            zahler.Columns["LastUpdate"].DefaultValue = 0L;
            gridZahler.DataSource = zahler;
        }

        private void InitializeComponent()
        {
            this.gridDaten = new System.Windows.Forms.DataGridView();
            this.panelInhalt = new System.Windows.Forms.Panel();
            this.tZahler = new System.Windows.Forms.ToolStrip();
            this.tZahlerRechnung = new System.Windows.Forms.ToolStripButton();
            this.tZahlerProtokollSpeichern = new System.Windows.Forms.ToolStripButton();
            this.tZahlerProtokoll = new System.Windows.Forms.ToolStripButton();
            this.gridZahler = new TeldaTec.Win.EnterDataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.gridDaten)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridZahler)).BeginInit();
            this.panelInhalt.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridDaten
            // 
            this.gridDaten.AllowUserToAddRows = false;
            this.gridDaten.AllowUserToDeleteRows = false;
            this.gridDaten.Dock = System.Windows.Forms.DockStyle.Top;
            this.gridDaten.Height = 70;
            this.gridDaten.Name = "gridDaten";
            this.gridDaten.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.gridDaten_DataBindingComplete);
            // 
            // tZahler
            // 
            this.tZahler.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tZahler.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            new System.Windows.Forms.ToolStripLabel("Zähler"),
            this.tZahlerRechnung,
            this.tZahlerProtokollSpeichern,
            this.tZahlerProtokoll});
            this.tZahler.Name = "tZahler";
            this.tZahlerRechnung.Name = "tZahlerRechnung";
            this.tZahlerRechnung.Text = "Wärmerechnung";
            this.tZahlerRechnung.Click += new System.EventHandler(this.tZahlerRechnung_Click);
            this.tZahlerProtokollSpeichern.Name = "tZahlerProtokollSpeichern";
            this.tZahlerProtokollSpeichern.Text = "Protokoll speichern";
            this.tZahlerProtokollSpeichern.Click += new System.EventHandler(this.tZahlerProtokollSpeichern_Click);
            this.tZahlerProtokoll.Name = "tZahlerProtokoll";
            this.tZahlerProtokoll.Text = "Protokoll";
            this.tZahlerProtokoll.Click += new System.EventHandler(this.tZahlerProtokoll_Click);
            // 
            // gridZahler
            // 
            this.gridZahler.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridZahler.Name = "gridZahler";
            this.gridZahler.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.gridDaten_DataBindingComplete);
            // 
            // panelInhalt
            // 
            this.panelInhalt.Controls.Add(this.gridZahler);
            this.panelInhalt.Controls.Add(this.tZahler);
            this.panelInhalt.Controls.Add(this.gridDaten);
            this.panelInhalt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelInhalt.Name = "panelInhalt";
            // 
            // Mitglied
            // 
            Fenster("Mitglied", "Mitglied", 700, 300, new System.EventHandler(this.cmdOK_Click), false, this.panelInhalt);
            ((System.ComponentModel.ISupportInitialize)(this.gridDaten)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridZahler)).EndInit();
            this.panelInhalt.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Serves both grids through sender. Each bound table must have Id, LastUpdate and KundenId
        /// columns, which stay hidden.
        /// </summary>
        private void gridDaten_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            foreach (string spalte in new[] { "Id", "LastUpdate", "KundenId" })
                ((DataGridView)sender).Columns[spalte].Visible = false;
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // Ending the grid edit and then the binding's current edit moves a value still being
            // typed into the DataRow, so the update stores it.
            gridDaten.EndEdit();
            this.BindingContext[mitglied].EndCurrentEdit();
            DBAccess.MitgliederDetailsUpdateTable(mitglied);
            ZahlerSpeichern();
            DialogResult = DialogResult.OK;
        }

        private void ZahlerSpeichern()
        {
            gridZahler.EndEdit();
            this.BindingContext[zahler].EndCurrentEdit();
            // Only rows added since loading are checked. Deleting an added row without a
            // Zahlernummer drops it from the table, so the update never sends it.
            foreach (DataRow row in zahler.Select("", "", DataViewRowState.Added))
                if (row["Zahlernummer"] == DBNull.Value) row.Delete();
            DBAccess.ZahlerUpdateTable(zahler);
        }

        /// <summary>
        /// Stores the meters, asks the chosen meter's new reading and the price per MWh and makes the heat invoice.
        /// </summary>
        private void tZahlerRechnung_Click(object sender, EventArgs e)
        {
            // Storing first gives a meter that was just typed in its Id. The dialog proposes the
            // meter's endemw as the reading.
            DataRow gespeichert = GespeicherterZahler();
            if (gespeichert == null) return;
            InputBoxResult stand = InputBox.Show("Zählerstand (MWh)", "Wärmerechnung", Convert.ToString(gespeichert["endemw"]), 300, 300);
            if (stand.ReturnCode != DialogResult.OK) return;
            InputBoxResult preis = InputBox.Show("Preis je MWh", "Wärmerechnung", "0", 300, 300);
            if (preis.ReturnCode != DialogResult.OK) return;
            // Text that is not a number makes Convert.ToSingle throw before anything is billed.
            DBAccess.Warmerechnungerneu(Convert.ToInt64(gespeichert["Id"]), DateTime.Today, Convert.ToSingle(stand.Text), Convert.ToSingle(preis.Text));
            // Reads the meters from the database again after billing.
            ZahlerLaden();
        }

        /// <summary>The chosen meter after the meters are stored, or null.</summary>
        private DataRow GespeicherterZahler()
        {
            // The grid's empty new row has no DataBoundItem, so it counts as no choice.
            if (gridZahler.CurrentRow == null || gridZahler.CurrentRow.DataBoundItem == null) return null;
            // The number is read before storing, because ZahlerSpeichern may delete the current
            // row. Afterwards the meter is found again by that number, with quotes doubled for the
            // filter, so O'12 becomes 'O''12'. A new row without a number was deleted, so null
            // comes back.
            string nummer = Convert.ToString(((DataRowView)gridZahler.CurrentRow.DataBoundItem).Row["Zahlernummer"]);
            ZahlerSpeichern();
            DataRow[] gespeichert = zahler.Select("Zahlernummer = '" + nummer.Replace("'", "''") + "'");
            return gespeichert.Length == 0 ? null : gespeichert[0];
        }

        private void tZahlerProtokollSpeichern_Click(object sender, EventArgs e)
        {
            DataRow gespeichert = GespeicherterZahler();
            if (gespeichert == null) return;
            OpenFileDialog datei = new OpenFileDialog();
            datei.Filter = "Bilder|*.png;*.jpg;*.jpeg;*.bmp;*.gif|Alle Dateien|*.*";
            // The whole file is stored as bytes under the meter's Id; cancelling the file dialog
            // stores nothing.
            if (datei.ShowDialog() == DialogResult.OK)
                DBAccess.protokollspeichern(Convert.ToInt64(gespeichert["Id"]), System.IO.File.ReadAllBytes(datei.FileName));
        }

        private void tZahlerProtokoll_Click(object sender, EventArgs e)
        {
            DataRow gespeichert = GespeicherterZahler();
            if (gespeichert == null) return;
            byte[] bild = DBAccess.protokollladenr(Convert.ToInt64(gespeichert["Id"]));
            if (bild == null)
            {
                MessageBox.Show("Zu diesem Zähler ist kein Protokoll gespeichert.");
                return;
            }
            Form anzeige = new Form();
            anzeige.Text = "Protokoll " + gespeichert["Zahlernummer"];
            anzeige.Size = new System.Drawing.Size(800, 600);
            PictureBox protokoll = new PictureBox();
            protokoll.Dock = DockStyle.Fill;
            protokoll.SizeMode = PictureBoxSizeMode.Zoom;
            // The MemoryStream is not closed, because Image.FromStream needs its stream for as
            // long as the image is used.
            protokoll.Image = System.Drawing.Image.FromStream(new System.IO.MemoryStream(bild));
            Button schliessen = new Button();
            schliessen.Text = "Schließen";
            schliessen.Dock = DockStyle.Bottom;
            schliessen.DialogResult = DialogResult.Cancel;
            anzeige.CancelButton = schliessen;
            anzeige.Controls.Add(protokoll);
            // Added last, the button docks first at the bottom and the picture fills the space
            // above it. Esc closes the window through CancelButton.
            anzeige.Controls.Add(schliessen);
            anzeige.ShowDialog();
        }
    }
}
