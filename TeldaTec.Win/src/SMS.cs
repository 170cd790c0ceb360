/*
 * Sends one text to each selected customer by an HTTP GET to the configured gateway. The
 * constructor prefills the text and loads the customers into the grid. Senden reads the three
 * settings afresh on every click before sending.
 */
using System;
using System.Data;
using System.Net;
using System.Windows.Forms;
using TeldaTec.Logik;
using WeifenLuo.WinFormsUI.Docking;

namespace TeldaTec.Win
{
    /// <summary>
    /// Opened from the navigation entry "SMS" (the navigation passes an empty text): the text and the
    /// customers who take SMS with their mobile number (handysuchen: the sms flag and number of the
    /// customer window); "Senden" sends the text to the chosen ones through the SMS gateway of the
    /// settings SMSServer, SMSBenutzer and SMSPasswort.
    /// </summary>
    public class SMS : DockContent
    {
        private ToolStrip tMain;
        private ToolStripButton tMainSend;
        private ToolStripButton tMainClose;
        private TextBox txtText;
        private DataGridView gridDaten;

        public SMS(string text)
        {
            InitializeComponent();
            txtText.Text = text;
            // The rows come from handysuchen(0), and Senden reads each selected row's Handy
            // column, so the result must contain that column.
            gridDaten.DataSource = DBAccess.handysuchen(0);
        }

        private void InitializeComponent()
        {
            this.tMain = new System.Windows.Forms.ToolStrip();
            this.tMainSend = new System.Windows.Forms.ToolStripButton();
            this.tMainClose = new System.Windows.Forms.ToolStripButton();
            this.txtText = new System.Windows.Forms.TextBox();
            this.gridDaten = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.gridDaten)).BeginInit();
            this.tMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tMain
            // 
            this.tMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tMainSend,
            this.tMainClose});
            this.tMain.Name = "tMain";
            this.tMainSend.Name = "tMainSend";
            this.tMainSend.Text = "Senden";
            this.tMainSend.ToolTipText = "Den Text an die gewählten Kunden senden";
            this.tMainSend.Click += new System.EventHandler(this.tMainSend_Click);
            this.tMainClose.Name = "tMainClose";
            this.tMainClose.Text = "Schließen";
            this.tMainClose.Click += new System.EventHandler(this.tMainClose_Click);
            // 
            // txtText
            // 
            this.txtText.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtText.Height = 80;
            this.txtText.MaxLength = 160;
            this.txtText.Multiline = true;
            this.txtText.Name = "txtText";
            // 
            // gridDaten
            // 
            this.gridDaten.AllowUserToAddRows = false;
            this.gridDaten.AllowUserToDeleteRows = false;
            this.gridDaten.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDaten.Name = "gridDaten";
            this.gridDaten.ReadOnly = true;
            this.gridDaten.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // SMS
            // 
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.Controls.Add(this.gridDaten);
            this.Controls.Add(this.txtText);
            this.Controls.Add(this.tMain);
            this.Name = "SMS";
            this.TabText = "SMS senden";
            this.Text = "SMS senden";
            ((System.ComponentModel.ISupportInitialize)(this.gridDaten)).EndInit();
            this.tMain.ResumeLayout(false);
            this.tMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void tMainSend_Click(object sender, EventArgs e)
        {
            string server, benutzer, passwort;
            TeldaTec.Logik.Einstellungen.Instance.Laden("SMSServer", out server);
            TeldaTec.Logik.Einstellungen.Instance.Laden("SMSBenutzer", out benutzer);
            TeldaTec.Logik.Einstellungen.Instance.Laden("SMSPasswort", out passwort);
            // The counter rises only after a request returns, so it counts the messages that went
            // out before any failure.
            int gesendet = 0;
            try
            {
                // One WebClient serves all rows, and every value is escaped into the query string.
                // The first exception leaves the loop: with 5 rows selected and the third failing,
                // the warning reports 2.
                using (WebClient webClient = new WebClient())
                    foreach (DataGridViewRow zeile in gridDaten.SelectedRows)
                    {
                        webClient.DownloadString(server + "?benutzer=" + Uri.EscapeDataString(benutzer ?? "") + "&passwort=" + Uri.EscapeDataString(passwort ?? "")
                            + "&nummer=" + Uri.EscapeDataString(Convert.ToString(zeile.Cells["Handy"].Value)) + "&text=" + Uri.EscapeDataString(txtText.Text));
                        gesendet++;
                    }
                MessageBox.Show(gesendet + " SMS gesendet.", "SMS");
            }
            catch (Exception ex)
            {
                MessageBox.Show(gesendet + " SMS gesendet, dann: " + ex.Message, "SMS", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void tMainClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
