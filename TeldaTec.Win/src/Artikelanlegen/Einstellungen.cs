using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using TeldaTec.Logik;
using WeifenLuo.WinFormsUI.Docking;

namespace TeldaTec.Win.Artikelanlegen
{
    /// <summary>
    /// Settings window, opened from the navigation entry "Einstellungen". It lives in this namespace,
    /// which only ToolNavigation imports, so that it does not hide TeldaTec.Logik.Einstellungen in the
    /// files of TeldaTec.Win. One tab per master list that the other windows offer (payment and
    /// delivery terms, units, named entries by Art, clerks) and one with the program's settings: the
    /// stored ones and those the code reads. "Speichern" writes every tab.
    /// </summary>
    public class Einstellungen : DockContent
    {
        /// <summary>Setting keys the code reads (Sa is the clerk the program runs as).</summary>
        private static readonly string[] schluessel = {
            "Firmenname", "artikelraster", "chkLiefer", "chkfaktor", "Kassatagesbeginn", "StandardLb", "StandardZbr",
            "Registrierkasse", "RegistrierkasseOnline", "SigOnlineBenutzer", "SigOnlinePW", "SerialNumber",
            "FinanzonlineUrl", "FinanzonlineTid", "FinanzonlineBenid", "FinanzonlinePin", "FinanzonlineHerstellerid",
            "FTPSServer", "FTPSBenutzer", "FTPSPasswort", "SMSServer", "SMSBenutzer", "SMSPasswort", "Tel1s" + Properties.Settings.Default.Sa, "Tel2s" + Properties.Settings.Default.Sa,
            Properties.Settings.Default.Sa + "excangekontakte", "exchangedatum", "ReportRechnung", "HausapothekNr",
            "Firmeniban", "Firmenbic", "Firmencreditor", "xml32" };

        private ToolStrip tMain;
        private ToolStripButton tMainSave;
        private ToolStripButton tMainClose;
        private TabControl tabControl1;
        private DataGridView gridZahlungsbedingungen;
        private DataGridView gridLieferbedingungen;
        private DataGridView gridEinheiten;
        private DataGridView gridBezeichnungen;
        private DataGridView gridSachbearbeiter;
        private DataGridView gridEinstellungen;
        private DataTable zahlungsbedingungen;
        private DataTable lieferbedingungen;
        private DataTable einheiten;
        private DataTable bezeichnungen;
        private DataTable sachbearbeiter;
        private DataTable einstellungen;

        public Einstellungen()
        {
            InitializeComponent();
            Laden();
        }

        private void InitializeComponent()
        {
            this.tMain = new System.Windows.Forms.ToolStrip();
            this.tMainSave = new System.Windows.Forms.ToolStripButton();
            this.tMainClose = new System.Windows.Forms.ToolStripButton();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.gridZahlungsbedingungen = new TeldaTec.Win.EnterDataGridView();
            this.gridLieferbedingungen = new TeldaTec.Win.EnterDataGridView();
            this.gridEinheiten = new TeldaTec.Win.EnterDataGridView();
            this.gridBezeichnungen = new TeldaTec.Win.EnterDataGridView();
            this.gridSachbearbeiter = new TeldaTec.Win.EnterDataGridView();
            this.gridEinstellungen = new TeldaTec.Win.EnterDataGridView();
            this.tMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tMain
            // 
            this.tMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tMainSave,
            this.tMainClose});
            this.tMain.Name = "tMain";
            this.tMainSave.Name = "tMainSave";
            this.tMainSave.Text = "Speichern";
            this.tMainSave.Click += new System.EventHandler(this.tMainSave_Click);
            this.tMainClose.Name = "tMainClose";
            this.tMainClose.Text = "Schließen";
            this.tMainClose.Click += new System.EventHandler(this.tMainClose_Click);
            // 
            // tabControl1: one page per list, each a grid docked fill
            // 
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Name = "tabControl1";
            foreach (object[] seite in new object[][] {
                new object[] { "Zahlungsbedingungen", this.gridZahlungsbedingungen },
                new object[] { "Lieferbedingungen", this.gridLieferbedingungen },
                new object[] { "Einheiten", this.gridEinheiten },
                new object[] { "Bezeichnungen", this.gridBezeichnungen },
                new object[] { "Sachbearbeiter", this.gridSachbearbeiter },
                new object[] { "Einstellungen", this.gridEinstellungen } })
            {
                DataGridView grid = (DataGridView)seite[1];
                grid.Dock = System.Windows.Forms.DockStyle.Fill;
                grid.Name = "grid" + seite[0];
                grid.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.grid_DataBindingComplete);
                System.Windows.Forms.TabPage page = new System.Windows.Forms.TabPage((string)seite[0]);
                page.Controls.Add(grid);
                this.tabControl1.TabPages.Add(page);
            }
            // 
            // Einstellungen
            // 
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.tMain);
            this.Name = "Einstellungen";
            this.TabText = "Einstellungen";
            this.Text = "Einstellungen";
            this.tMain.ResumeLayout(false);
            this.tMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Reads the lists, and the settings: every stored one but pictures, then each key the code
        /// reads that is not stored yet, empty.
        /// </summary>
        private void Laden()
        {
            zahlungsbedingungen = DBAccess.ZahlungsbedingungenSelect();
            lieferbedingungen = DBAccess.LieferbedingungenSelect();
            einheiten = DBAccess.EinheitenSelect1();
            bezeichnungen = DBAccess.BezeichnungSelecth("");
            sachbearbeiter = DBAccess.SachbearbeiterSelect();
            einstellungen = DBAccess.EinstellungenSelect();
            einstellungen.Columns.Remove("ValueImage");
            foreach (string key in schluessel)
                if (einstellungen.Select("Schluessel = '" + key + "'").Length == 0)
                {
                    DataRow neu = einstellungen.NewRow();
                    neu["Schluessel"] = key;
                    einstellungen.Rows.Add(neu);
                }
            einstellungen.AcceptChanges();
            gridZahlungsbedingungen.DataSource = zahlungsbedingungen;
            gridLieferbedingungen.DataSource = lieferbedingungen;
            gridEinheiten.DataSource = einheiten;
            gridBezeichnungen.DataSource = bezeichnungen;
            gridSachbearbeiter.DataSource = sachbearbeiter;
            gridEinstellungen.DataSource = einstellungen;
        }

        private void grid_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            DataGridView grid = (DataGridView)sender;
            // The row's key and time stamp are the database's (the key of a setting is its name); the
            // kind of payment (artid) is not stored by the window.
            foreach (string spalte in new[] { "Id", "LastUpdate", "artid" })
                if (grid.Columns.Contains(spalte)) grid.Columns[spalte].Visible = false;
        }

        private void tMainSave_Click(object sender, EventArgs e)
        {
            this.Validate();
            // Mono's Validate does nothing: the cell and the line still being edited in a grid are ended here.
            foreach (DataGridView grid in new[] { gridZahlungsbedingungen, gridLieferbedingungen, gridEinheiten, gridBezeichnungen, gridSachbearbeiter, gridEinstellungen })
            {
                grid.EndEdit();
                BindingContext[grid.DataSource].EndCurrentEdit();
                // Unbound before empty lines are removed: Mono's grid fails on a current cell whose row is gone.
                grid.DataSource = null;
            }
            // Under Mono a grid's new line is a row as soon as it is entered; one left empty is not stored.
            foreach (DataTable liste in new[] { zahlungsbedingungen, lieferbedingungen, einheiten, bezeichnungen, sachbearbeiter })
            {
                // The line still being edited is a row of its table only once its edit is ended.
                this.BindingContext[liste].EndCurrentEdit();
                foreach (DataRow row in liste.Select("", "", DataViewRowState.Added))
                    if (EnterDataGridView.Leer(row)) row.Delete();
            }
            DBAccess.ZahlungsbedingungenUpdateTable(zahlungsbedingungen);
            DBAccess.LieferbedingungenUpdateTable(lieferbedingungen);
            DBAccess.EinheitenUpdateTable(einheiten);
            DBAccess.BezeichnungUpdateTable(bezeichnungen);
            DBAccess.SachbearbeiterUpdateTable(sachbearbeiter);
            // Each value kind is stored where it is given; the settings store keeps the other kinds.
            foreach (DataRow row in einstellungen.Rows)
            {
                if (row.RowState != DataRowState.Added && row.RowState != DataRowState.Modified) continue;
                string key = row["Schluessel"].ToString();
                if (row["ValueString"] != DBNull.Value) TeldaTec.Logik.Einstellungen.Instance.Speichern(key, row["ValueString"].ToString());
                if (row["ValueZahl"] != DBNull.Value) TeldaTec.Logik.Einstellungen.Instance.Speichern(key, Convert.ToSingle(row["ValueZahl"]));
                if (row["ValueBool"] != DBNull.Value) TeldaTec.Logik.Einstellungen.Instance.Speichern(key, Convert.ToBoolean(row["ValueBool"]));
            }
            Laden();
        }

        private void tMainClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
