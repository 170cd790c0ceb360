/*
 * Edits the accounting settings kept in Einstellungen.Instance. The constructor loads each stored
 * value into its control, and tMenueSave_Click checks the year and the two dates before writing
 * everything back. The year list comes from DBAccess.FibuJahr. The text boxes are generated from
 * felder in the same order, so txtFelder[i] always belongs to the key felder[i, 0]. Zeile lays
 * each label and its input out in 30-pixel rows on the scrolling panel.
 */
using System;
using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;
using WeifenLuo.WinFormsUI.Docking;

namespace TeldaTec.Win
{
    /// <summary>
    /// Opened from the navigation entry "Fibueinstellungen": the business year with its first and last day
    /// and the Soll/Ist taxation (the settings Jahr, Beginn, Ende and SollIst that the navigation hands to
    /// the Fibu windows), the tax numbers, the accountant, the tax office and the accounting mail addresses
    /// that Fibu_Report prints and mails to. Speichern enters the year (FibuJahr) and stores the settings.
    /// </summary>
    public class EinstellungFibu : DockContent
    {
        /// <summary>The settings of the text boxes, each with its label.</summary>
        private static readonly string[,] felder = {
            { "FirmeSteuerNr", "Steuernummer" }, { "FirmeATU", "UID-Nummer" },
            { "FirmeBerater", "Steuerberater" }, { "FirmeBeraterstrasse", "Straße Steuerberater" }, { "FirmeBeraterOrt", "Ort Steuerberater" },
            { "FirmeFi", "Finanzamt" }, { "FirmeFistrasse", "Straße Finanzamt" }, { "FirmeFiOrt", "Ort Finanzamt" }, { "FirmeFit", "Finanzamtsnummer" },
            { "buchhaltungemail", "E-Mail Buchhaltung" }, { "buchhaltungemailint", "E-Mail Buchhaltung (Kopie)" } };

        private ToolStrip tMenue;
        private ToolStripButton tMenueSave;
        private ToolStripButton tMenueClose;
        private Panel panelDaten;
        private ComboBox cboJahr;
        private TextBox txtBeginn;
        private TextBox txtEnde;
        private ComboBox cboSollIst;
        /// <summary>
        /// Created in InitializeComponent with felder.GetLength(0) entries, so a new setting needs
        /// only a new row in felder.
        /// </summary>
        private TextBox[] txtFelder;

        public EinstellungFibu()
        {
            InitializeComponent();
            cboJahr.DisplayMember = "Jahr";
            cboJahr.DataSource = DBAccess.FibuJahr();
            string wert;
            // A missing or empty stored year falls back to the current calendar year. Setting Text
            // does not raise SelectionChangeCommitted, so the stored Beginn and Ende are not
            // replaced by the year's dates.
            cboJahr.Text = Einstellungen.Instance.Laden("Jahr", out wert) && wert != "" ? wert : DateTime.Now.Year.ToString();
            if (Einstellungen.Instance.Laden("Beginn", out wert)) txtBeginn.Text = wert;
            if (Einstellungen.Instance.Laden("Ende", out wert)) txtEnde.Text = wert;
            // Only a stored "1" selects Ist (index 1). Any other value, or no setting, selects
            // Soll.
            cboSollIst.SelectedIndex = Einstellungen.Instance.Laden("SollIst", out wert) && wert == "1" ? 1 : 0;
            for (int i = 0; i < txtFelder.Length; i++)
                if (Einstellungen.Instance.Laden(felder[i, 0], out wert)) txtFelder[i].Text = wert;
        }

        /// <summary>A chosen year brings its first and last day.</summary>
        private void cboJahr_SelectionChangeCommitted(object sender, EventArgs e)
        {
            DataRowView jahr = cboJahr.SelectedItem as DataRowView;
            if (jahr == null) return;
            // The dates are written in the current culture's short date format, the same format
            // tMenueSave_Click stores.
            txtBeginn.Text = Convert.ToDateTime(jahr["Beginn"]).ToShortDateString();
            txtEnde.Text = Convert.ToDateTime(jahr["Ende"]).ToShortDateString();
        }

        private void tMenueSave_Click(object sender, EventArgs e)
        {
            int jahr;
            // The year may be typed freely. Text that is not an integer stops the save before
            // anything is written.
            if (!int.TryParse(cboJahr.Text, out jahr))
            {
                MessageBox.Show("Bitte ein Geschäftsjahr eingeben.", "Fibu");
                return;
            }
            DataTable daten = DBAccess.FibuJahr(jahr);
            // Empty dates are taken from the first FibuJahr row for the year. A year without rows
            // leaves them empty, and the date check below then rejects the save.
            if (txtBeginn.Text == "" && daten.Rows.Count > 0) txtBeginn.Text = Convert.ToDateTime(daten.Rows[0]["Beginn"]).ToShortDateString();
            if (txtEnde.Text == "" && daten.Rows.Count > 0) txtEnde.Text = Convert.ToDateTime(daten.Rows[0]["Ende"]).ToShortDateString();
            DateTime beginn, ende;
            if (!DateTime.TryParse(txtBeginn.Text, out beginn) || !DateTime.TryParse(txtEnde.Text, out ende))
            {
                MessageBox.Show("Bitte Beginn und Ende als Datum eingeben.", "Fibu");
                return;
            }
            // Settings are stored only after both dates have parsed, so a rejected save changes no
            // setting.
            Einstellungen.Instance.Speichern("Jahr", jahr.ToString());
            Einstellungen.Instance.Speichern("Beginn", beginn.ToShortDateString());
            Einstellungen.Instance.Speichern("Ende", ende.ToShortDateString());
            Einstellungen.Instance.Speichern("SollIst", cboSollIst.SelectedIndex.ToString());
            // A field left empty is stored only once it has a setting: Fibu_Report reads a stored tax
            // number by position.
            string alt;
            for (int i = 0; i < txtFelder.Length; i++)
                if (txtFelder[i].Text != "" || Einstellungen.Instance.Laden(felder[i, 0], out alt))
                    Einstellungen.Instance.Speichern(felder[i, 0], txtFelder[i].Text);
            // Rebinding brings a newly entered year into the list. The text is set again
            // afterwards because rebinding changes the selection.
            cboJahr.DataSource = DBAccess.FibuJahr();
            cboJahr.Text = jahr.ToString();
        }

        private void tMenueClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.tMenue = new System.Windows.Forms.ToolStrip();
            this.tMenueSave = new System.Windows.Forms.ToolStripButton();
            this.tMenueClose = new System.Windows.Forms.ToolStripButton();
            this.panelDaten = new System.Windows.Forms.Panel();
            this.cboJahr = new System.Windows.Forms.ComboBox();
            this.txtBeginn = new System.Windows.Forms.TextBox();
            this.txtEnde = new System.Windows.Forms.TextBox();
            this.cboSollIst = new System.Windows.Forms.ComboBox();
            this.txtFelder = new System.Windows.Forms.TextBox[felder.GetLength(0)];
            this.tMenue.SuspendLayout();
            this.panelDaten.SuspendLayout();
            this.SuspendLayout();
            // 
            // tMenue
            // 
            this.tMenue.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tMenue.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tMenueClose, this.tMenueSave });
            this.tMenue.Name = "tMenue";
            this.tMenueClose.Name = "tMenueClose";
            this.tMenueClose.Text = "Schließen";
            this.tMenueClose.Click += new System.EventHandler(this.tMenueClose_Click);
            this.tMenueSave.Name = "tMenueSave";
            this.tMenueSave.Text = "Speichern";
            this.tMenueSave.Click += new System.EventHandler(this.tMenueSave_Click);
            // 
            // panelDaten
            // 
            this.panelDaten.AutoScroll = true;
            this.panelDaten.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDaten.Name = "panelDaten";
            Zeile(0, "Geschäftsjahr", this.cboJahr);
            this.cboJahr.Name = "cboJahr";
            this.cboJahr.SelectionChangeCommitted += new System.EventHandler(this.cboJahr_SelectionChangeCommitted);
            Zeile(1, "Beginn", this.txtBeginn);
            this.txtBeginn.Name = "txtBeginn";
            Zeile(2, "Ende", this.txtEnde);
            this.txtEnde.Name = "txtEnde";
            Zeile(3, "Versteuerung", this.cboSollIst);
            this.cboSollIst.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSollIst.Items.AddRange(new object[] { "Soll", "Ist" });
            this.cboSollIst.Name = "cboSollIst";
            for (int i = 0; i < txtFelder.Length; i++)
            {
                this.txtFelder[i] = new System.Windows.Forms.TextBox();
                this.txtFelder[i].Name = "txt" + felder[i, 0];
                Zeile(4 + i, felder[i, 1], this.txtFelder[i]);
            }
            // 
            // EinstellungFibu
            // 
            this.ClientSize = new System.Drawing.Size(600, 520);
            this.Controls.Add(this.panelDaten);
            this.Controls.Add(this.tMenue);
            this.Name = "EinstellungFibu";
            this.TabText = "Einstellungen Fibu";
            this.Text = "Einstellungen Fibu";
            this.tMenue.ResumeLayout(false);
            this.tMenue.PerformLayout();
            this.panelDaten.ResumeLayout(false);
            this.panelDaten.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void Zeile(int zeile, string text, Control eingabe)
        {
            Zeile(this.panelDaten, zeile, text, eingabe, 200, 300);
        }

        /// <summary>Places a label and its input (at x, of the width) in row zeile of the panel.</summary>
        internal static void Zeile(Panel panel, int zeile, string text, Control eingabe, int x, int breite)
        {
            Label label = new System.Windows.Forms.Label();
            label.AutoSize = true;
            // Rows are 30 pixels apart, and the label sits 3 pixels below its input: row 2 puts
            // the input at y 72 and the label at y 75.
            label.Location = new System.Drawing.Point(12, 15 + zeile * 30);
            label.Text = text;
            eingabe.Location = new System.Drawing.Point(x, 12 + zeile * 30);
            eingabe.Size = new System.Drawing.Size(breite, 22);
            panel.Controls.Add(label);
            panel.Controls.Add(eingabe);
        }
    }
}
