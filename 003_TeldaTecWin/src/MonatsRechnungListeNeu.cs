using System;
using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;
using WeifenLuo.WinFormsUI.Docking;

namespace TeldaTec.Win
{
    /// <summary>
    /// Monthly invoices: the list AuswahlMonatsRListe gives for the year, the month and the new date
    /// passed in.
    /// </summary>
    public class MonatsRechnungListeNeu : DockContent
    {
        private DataGridView gridDaten;
        private string jahr;
        private int monat;
        private DateTime datumneu;

        public MonatsRechnungListeNeu(string jahr, int monat, DateTime datumalt, DateTime datumneu)
        {
            InitializeComponent();
            this.jahr = jahr;
            this.monat = monat;
            this.datumneu = datumneu;
        }

        private void InitializeComponent()
        {
            this.gridDaten = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.gridDaten)).BeginInit();
            this.SuspendLayout();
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
            // MonatsRechnungListeNeu
            // 
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.Controls.Add(this.gridDaten);
            this.Name = "MonatsRechnungListeNeu";
            this.TabText = "Monatsrechnungen";
            this.Text = "Monatsrechnungen";
            this.Load += new System.EventHandler(this.MonatsRechnungListeNeu_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridDaten)).EndInit();
            this.ResumeLayout(false);
        }

        private void MonatsRechnungListeNeu_Load(object sender, EventArgs e)
        {
            AktualSuche();
        }

        private void AktualSuche()
        {
            gridDaten.DataSource = DBAccess.AuswahlMonatsRListe(jahr, monat, datumneu);
        }
    }
}
