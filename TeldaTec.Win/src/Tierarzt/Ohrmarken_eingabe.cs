/*
 * Small dialog that takes an ear tag and an animal name, checked against the cattle list loaded
 * for the lfbis number. When the form is shown, OpenRinder fills rinder and the autocomplete
 * suggestions. Enter or Right arrow in either box then looks the entry up in rinder, overwrites
 * both boxes with the match, and ends the dialog with OK. The caller reads the result through the
 * Ohr and Name properties.
 */
using System;
using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;
using System.Windows;
using System.Collections.Generic;

namespace TeldaTec.Win.Tierarzt
{
    public partial class Ohrmarken_eingabe : Form
    {
        string lfbis;
        private string ohr;
        private string name;
        private DataTable rinder;
        private Label label19;
        private TextBox textbox2;
        private Label label16;
        private TextBox textBox1;
        private Button button21;
        List<string> posName = new List<string>();
        List<string> posOhr = new List<string>();
        /// <summary>
        /// Pre-fills both boxes through the properties. Lfbis is kept so the cattle list can be
        /// loaded when the form is shown.
        /// </summary>
        public Ohrmarken_eingabe(string Lfbis, string Ohr, string Name)
        {
            InitializeComponent();
            lfbis = Lfbis;
            this.Ohr = Ohr;
            this.Name = Name;
        }
        public string Ohr
        {
            get => textBox1.Text;
            set => textBox1.Text = value;
        }

        /// <summary>
        /// Hides Control.Name, so reading or setting Name on this form uses the name box text, not
        /// the control name.
        /// </summary>
        public string Name
        {

            get => textbox2.Text;
            set => textbox2.Text = value;
        }

        /// <summary>
        /// An empty lfbis loads nothing, so rinder stays null and every later lookup finds no
        /// match. Otherwise lfbis must be a whole number for Convert.ToInt32. The Name and kurz
        /// values of each row become the suggestions for the two boxes.
        /// </summary>
        private void OpenRinder()
        {
            if (lfbis != "")
            {
                rinder = DBAccess.Auswahlrinder(Convert.ToInt32(lfbis));
                posName.Clear();
                foreach (DataRow r in rinder.Rows)
                {
                    posName.Add(r["Name"].ToString());
                }

                posOhr.Clear();
                foreach (DataRow r in rinder.Rows)
                {
                    posOhr.Add(r["kurz"].ToString());
                }

                var source = new AutoCompleteStringCollection();
                textbox2.AutoCompleteMode = AutoCompleteMode.Suggest;
                textbox2.AutoCompleteSource = AutoCompleteSource.CustomSource;
                source.AddRange(posName.ToArray());
                textbox2.AutoCompleteCustomSource = source;

            var source1 = new AutoCompleteStringCollection();
            textBox1.AutoCompleteMode = AutoCompleteMode.Suggest;
            textBox1.AutoCompleteSource = AutoCompleteSource.CustomSource;
            source1.AddRange(posOhr.ToArray());
            textBox1.AutoCompleteCustomSource = source1;

        }


            
           
            
        }

        private void Ohrmarken_eingabe_KeyPress(object sender, KeyPressEventArgs e)
        {
            
        }

        /// <summary>
        /// KeyPreview is on, so the form also receives key releases from both text boxes. Key code
        /// 68 is the D key, so releasing D while typing in either box ends the dialog with OK.
        /// </summary>
        private void Ohrmarken_eingabe_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == 68) // endet mit D 
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Enter or Right arrow (key code 39) confirms the ear tag. An entry shorter than 5
        /// characters is matched against kurz, a longer one against the full OHRMARKENNUMMER; for
        /// example, 1234 gives kurz = '1234'.
        /// </summary>
        private void textBox1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return || e.KeyValue == 39)
            {
                string filter;
                string filterSort;
                if (textBox1.Text.Length < 5)
                {
                    filter = "kurz = '" + textBox1.Text.Replace("'", "''") + "'";
                    filterSort = "kurz DESC";
                }
                else
                {
                    filter = "OHRMARKENNUMMER = '" + textBox1.Text.Replace("'", "''") + "'";
                    filterSort = "OHRMARKENNUMMER DESC";
                }


                    DataRow[] res = rinder == null ? new DataRow[0] : rinder.Select(filter, filterSort);
                // On a match, the first row of the descending sort wins and overwrites the name
                // box from column 6 and the tag box from column 1, by position. Without a match
                // the typed text stays, and the dialog still closes with OK.
                if (res.Length != 0)
                {
                    textbox2.Text = (res[0][6]).ToString();
                    textBox1.Text = (res[0][1]).ToString();
                }
                this.DialogResult = DialogResult.OK;
            }
        }

        private void textbox2_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter confirms only a non-empty name, while Right arrow confirms even an empty one.
            // The lookup is an exact match on Name and fills both boxes in the same way as the tag
            // lookup.
            if (((e.KeyCode == System.Windows.Forms.Keys.Return) && (textbox2.Text != "")) || e.KeyValue == 39)
            {
            
                string filter = "Name = '" + textbox2.Text.Replace("'", "''") + "'";
                string filterSort = "Name DESC";

                DataRow[] res = rinder == null ? new DataRow[0] : rinder.Select(filter, filterSort);
                if (res.Length != 0)
                {
                    textbox2.Text = (res[0][6]).ToString();
                    textBox1.Text = (res[0][1]).ToString();
                }
                this.DialogResult = DialogResult.OK;
            }
        }

        private void button21_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The list is loaded only after the form first appears, so the window shows before the
        /// database query runs.
        /// </summary>
        private void Ohrmarken_eingabe_Shown(object sender, EventArgs e)
        {
            OpenRinder();
         
        }
    }
}
