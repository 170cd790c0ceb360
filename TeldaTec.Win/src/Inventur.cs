using System;
using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Opened from the navigation entry "Inventur": the stock count. The articles of ArtikelInventureSuche
    /// for the search text with their stock; the quantity counted is typed into "Gezaehlt", and
    /// "Speichern" stores each count (ArtikelInventur), which corrects the stock to it.
    /// </summary>
    public class Inventur : Suchliste
    {
        private ToolStripButton tMenueSave;

        public Inventur()
            : base("Inventur")
        {
            this.tMenueSave = new System.Windows.Forms.ToolStripButton();
            this.tMenueSave.Name = "tMenueSave";
            this.tMenueSave.Text = "Speichern";
            this.tMenueSave.Click += new System.EventHandler(this.tMenueSave_Click);
            this.tMenue.Items.Add(this.tMenueSave);
            this.gridDaten.ReadOnly = false;
        }

        protected override DataTable Lesen()
        {
            DataTable daten = DBAccess.ArtikelInventureSuche(tMenueSucheText.Text, 0, 0, -1);
            // Only the count is typed in.
            foreach (DataColumn spalte in daten.Columns)
                spalte.ReadOnly = spalte.ColumnName != "Gezaehlt";
            return daten;
        }

        private void tMenueSave_Click(object sender, EventArgs e)
        {
            gridDaten.EndEdit();
            DataTable daten = (DataTable)gridDaten.DataSource;
            BindingContext[daten].EndCurrentEdit();
            foreach (DataRow row in daten.Rows)
                if (row["Gezaehlt"] != DBNull.Value)
                    DBAccess.ArtikelInventur((long)row["Id"], Convert.ToSingle(row["Gezaehlt"]), 0);
            AktualSuche();
        }
    }
}
