/*
 * Exports one year's quantities as an XML notification file, using a pharmacy number and a year
 * typed into the toolbar. When the form is shown, the year defaults to last year and the pharmacy
 * number is loaded from the settings store. Leaving the number box after an edit saves the number
 * back to that store. The create button checks the number, asks for a target file, and hands the
 * path to GetBaseDocument. That method queries a stored procedure through DBAccess and writes one
 * entry per returned row. It then shows the row count, or on error deletes the file and reports
 * the message.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Text;
using System.IO;
using System.Data;
using System.Globalization;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Form that exports one year's quantities as an XML notification file for the pharmacy number
    /// entered in the toolbar.
    /// </summary>
    public class Mengenstrom : Form
    {
        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Toolbar that holds, in order, close, separator, number label and box, year label and
        /// box, count label and the create button.
        /// </summary>
        private ToolStrip tMenue;
        private ToolStripButton tMenueClose;
        private ToolStripSeparator tMenueSep0;
        private DataGridView dataGridView1;
        private ToolStripButton toolStripButton1;
        private ToolStripLabel toolStripLabel1;
        /// <summary>
        /// Holds the year. It must convert to Int32 for the query, and it is reset to "Fehler"
        /// after a failed export.
        /// </summary>
        private ToolStripTextBox txtjahr;
        private ToolStripLabel toolStripLabel2;
        /// <summary>
        /// Holds the pharmacy number, which is written both as the notifier id and as each entry's
        /// pharmacy_id attribute.
        /// </summary>
        private ToolStripTextBox toolStripTextBox1;
        private ToolStripLabel toolStripLabel3;

        public Mengenstrom()
        {
            // Creates every control and wires every event handler, so it must run before any field
            // is used.
            InitializeComponent();
        }

        private void tMenueClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            // Only an exactly empty string is rejected; a number made only of spaces passes this
            // check.
            if (toolStripTextBox1.Text == "")
            {
                MessageBox.Show("Hausapothek Nr muss Eingegeben werden");
            }
            else
            {
                string datei = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop), "Rechnung.xml");
                SaveFileDialog saveFileDialog1 = new SaveFileDialog();

                saveFileDialog1.DefaultExt = "txt";
                saveFileDialog1.Filter = "XML file (*.xml)|*.xml|All files (*.*)|*.*";
                saveFileDialog1.AddExtension = true;
                saveFileDialog1.RestoreDirectory = true;
                saveFileDialog1.Title = "Export?";
                saveFileDialog1.InitialDirectory = datei;

                // Cancelling the dialog writes and changes nothing.
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    // The chosen path becomes Filename, the second argument becomes the root's
                    // default namespace, and "notification" becomes the root tag.
                    GetBaseDocument(saveFileDialog1.FileName, "http://notification.pharos.ages.at", "", "notification", 0, 0, "Rechnung", false);
                }
            }
        }
        #endregion

        /// <summary>
        /// Writes the root, header, notifier, then one veterinary_entry per row from the
        /// Mengenstroem procedure, all as direct children of the root.
        /// </summary>
        private XmlDocument GetBaseDocument(string Filename, string Schema, string Stylesheet, string RootTag,int a,decimal w, string art,bool Bezahlt)
        {
            // FileMode.Create overwrites an existing file; closing the writer later also closes
            // this stream.
            System.IO.Stream xmlStream = new FileStream(Filename, System.IO.FileMode.Create);
            System.Xml.XmlTextWriter xmlWriter = new XmlTextWriter(xmlStream, Encoding.UTF8);

            xmlWriter.Formatting = System.Xml.Formatting.Indented;
            xmlWriter.Formatting = System.Xml.Formatting.Indented;
            xmlWriter.WriteProcessingInstruction("xml", "version=\"1.0\" encoding=\"UTF-8\" ");
            xmlWriter.WriteStartElement(RootTag);
            // Declaring xmlns with a null namespace sets the default namespace, so the root and
            // every unprefixed element below it belong to that namespace.
            xmlWriter.WriteAttributeString("xmlns", "", null, Schema);

            xmlWriter.WriteStartElement("header");
            xmlWriter.WriteElementString("version", "1.0");
            DateTime aktuell = System.DateTime.Now;
            CultureInfo provider = new CultureInfo("de-DE");
            string format = "yyyy-MM-ddTHH:mm:ss";
            // In this custom pattern the T is copied literally and ':' is the culture's time
            // separator, a colon in de-DE. The yyyy-MM-dd part is zero-padded, so it is always ten
            // characters long.
            string armeldung = aktuell.ToString(format, provider);

            // Keeps only the first ten characters, the yyyy-MM-dd date part, and drops the time.
            xmlWriter.WriteElementString("export_date", armeldung.Substring(0,10));
            xmlWriter.WriteEndElement();

            xmlWriter.WriteStartElement("notifier");
            xmlWriter.WriteStartAttribute("id");
            xmlWriter.WriteValue(toolStripTextBox1.Text);
            // Starting a new attribute ends the open id attribute, so no explicit end is needed
            // between them.
            xmlWriter.WriteStartAttribute("year");
            xmlWriter.WriteValue(txtjahr.Text);
            xmlWriter.WriteEndAttribute();

            xmlWriter.WriteStartElement("notification_type");
            xmlWriter.WriteStartAttribute("id");
            xmlWriter.WriteValue("100000000001");
            // Ends both the open id attribute and notification_type, which is written as an empty
            // element with a fixed id.
            xmlWriter.WriteEndElement();

            // Closes notifier, so the entries follow as its siblings rather than its children.
            xmlWriter.WriteEndElement();

            // Declared outside the try so the count can still be read after the loop.
            Int32 zaehler = 0;
            try
            {
                // A non-numeric year throws here and is handled by the catch below, which removes
                // the file.
                string sQuery = "[dbo].[Mengenstroem] " + Convert.ToInt32(txtjahr.Text);
                // Converting first means the query only ever carries a formatted integer; for
                // example, " 42 " yields "[dbo].[Mengenstroem] 42".
                Int32 ivalue = 0;

                // Each row must provide the columns menge, lfbis, HerstellerNr, rind, rindf and
                // einheit. A missing column throws, and the catch below handles it.
                DataTable table = DBAccess.Abfragetable(sQuery);

                foreach (DataRow dr in table.Rows)
                {
                    zaehler++;

                    // Math.Round defaults to round-half-to-even: 2.5 becomes 2, 3.5 becomes 4.
                    Double Mm = Math.Round(Convert.ToDouble(dr["menge"]), 0);

                    // The value is already whole, but anything outside the Int32 range throws an
                    // OverflowException here.
                    ivalue = Convert.ToInt32(Mm);
                    // Example: a menge of 12.6 rounds to 13 and is written as "13".
                    string sMenge = ( ivalue).ToString();

                    xmlWriter.WriteStartElement("veterinary_entry");
                    xmlWriter.WriteStartAttribute("pharmacy_id");
                    xmlWriter.WriteValue(toolStripTextBox1.Text);

                    // Opening this element also ends the pharmacy_id attribute.
                    xmlWriter.WriteStartElement("notification_entry");
                    // A DBNull value turns into an empty string, so a null column becomes an empty
                    // element rather than an error.
                    xmlWriter.WriteElementString("lfbis", dr["lfbis"].ToString());
                    xmlWriter.WriteElementString("authorisation_nr", dr["HerstellerNr"].ToString());
                    xmlWriter.WriteStartElement("cat_species");
                    xmlWriter.WriteStartAttribute("id");
                    xmlWriter.WriteValue(dr["rind"].ToString());
                    xmlWriter.WriteEndElement();

                    xmlWriter.WriteStartElement("cat_type_of_use");
                    xmlWriter.WriteStartAttribute("id");
                    xmlWriter.WriteValue(dr["rindf"].ToString());
                    xmlWriter.WriteEndElement();

                    xmlWriter.WriteElementString("total_amount", sMenge.Replace(",", "."));

                    xmlWriter.WriteStartElement("cat_unit");
                    xmlWriter.WriteStartAttribute("id");
                    xmlWriter.WriteValue(dr["einheit"].ToString());
                    xmlWriter.WriteEndElement();

                    xmlWriter.WriteEndElement(); // notification_entry
                    xmlWriter.WriteEndElement(); // veterinary_entry
                }
            }
            catch (Exception ex)
            {
                // The error goes to the window title and a message box, and the incomplete file is
                // removed.
                Text = ex.Message;
                // The year box now holds text that fails conversion, so the next export fails
                // until a year is entered again.
                txtjahr.Text = "Fehler";
                // The writer must be closed first because the FileStream still holds the file
                // open, and the delete would fail without it.
                xmlWriter.Close();
                File.Delete(Filename);
                MessageBox.Show(ex.Message);
                // The success path also returns an empty document, so the return value does not
                // show whether the export worked.
                return new XmlDocument();
            }
            // Counts rows started, including one that failed midway.
            toolStripLabel2.Text = "Anzahl " + zaehler.ToString();
            // Closes the root element.
            xmlWriter.WriteEndElement();

            xmlWriter.Flush();
            // Flushes the buffered output and then closes the writer, which also closes the file
            // stream.
            xmlWriter.Close();

            // A new, empty document; the file that was just written is not loaded back into it.
            XmlDocument res = new XmlDocument();

            return res;
        }

        /// <summary>
        /// Attached to the year box's Leave event; it has an empty body.
        /// </summary>
        private void toolStripTextBox1_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs once, after the form is first displayed.
        /// </summary>
        private void Mengenstrom_Shown(object sender, EventArgs e)
        {
            // Defaults to the previous calendar year.
            txtjahr.Text = Convert.ToString(DateTime.Now.Year -1);
            // The number box is filled only when the store holds a value under this key; otherwise
            // it stays empty.
            if (Einstellungen.Instance.Laden("HausapothekNr", out string s))
                toolStripTextBox1.Text = s;
        }

        private void toolStripButton2_Click(object sender, EventArgs e)
        {
        }

        private void toolStripTextBox1_Leave_1(object sender, EventArgs e)
        {
            // Saves only after a user edit; the key must match the one read when the form is
            // shown.
            if (toolStripTextBox1.Modified)
                Einstellungen.Instance.Speichern("HausapothekNr", toolStripTextBox1.Text);
        }

        /// <summary>
        /// Disposes the designer's container, if there is one, before the base form releases its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// The grid is added before the toolbar, so the toolbar takes the top strip first and the
        /// Fill-docked grid fills the space below it.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Mengenstrom));
            this.tMenue = new System.Windows.Forms.ToolStrip();
            this.tMenueClose = new System.Windows.Forms.ToolStripButton();
            this.tMenueSep0 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.txtjahr = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.toolStripTextBox1 = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            this.tMenue.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // tMenue
            // 
            this.tMenue.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tMenue.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tMenueClose,
            this.tMenueSep0,
            this.toolStripLabel1,
            this.toolStripTextBox1,
            this.toolStripLabel3,
            this.txtjahr,
            this.toolStripLabel2,
            this.toolStripButton1});
            this.tMenue.Location = new System.Drawing.Point(0, 0);
            this.tMenue.Name = "tMenue";
            this.tMenue.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.tMenue.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.tMenue.Size = new System.Drawing.Size(892, 25);
            this.tMenue.TabIndex = 6;
            this.tMenue.Text = "Menue";
            // 
            // tMenueClose
            // 
            this.tMenueClose.Image = global::TeldaTec.Win.Properties.Resources.Back;
            this.tMenueClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tMenueClose.Name = "tMenueClose";
            this.tMenueClose.Size = new System.Drawing.Size(78, 22);
            this.tMenueClose.Text = "Schließen";
            this.tMenueClose.Click += new System.EventHandler(this.tMenueClose_Click);
            // 
            // tMenueSep0
            // 
            this.tMenueSep0.Name = "tMenueSep0";
            this.tMenueSep0.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(75, 22);
            this.toolStripButton1.Text = "erzeugen";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(93, 22);
            this.toolStripLabel1.Text = "Hausapothek Nr";
            // 
            // txtjahr
            // 
            this.txtjahr.Name = "txtjahr";
            this.txtjahr.Size = new System.Drawing.Size(100, 25);
            this.txtjahr.Leave += new System.EventHandler(this.toolStripTextBox1_Leave);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(0, 22);
            // 
            // dataGridView1
            // 
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 25);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(892, 538);
            this.dataGridView1.TabIndex = 7;
            // 
            // toolStripTextBox1
            // 
            this.toolStripTextBox1.Name = "toolStripTextBox1";
            this.toolStripTextBox1.Size = new System.Drawing.Size(100, 25);
            this.toolStripTextBox1.Leave += new System.EventHandler(this.toolStripTextBox1_Leave_1);
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new System.Drawing.Size(28, 22);
            this.toolStripLabel3.Text = "Jahr";
            // 
            // Mengenstrom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(892, 563);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.tMenue);
            this.Name = "Mengenstrom";
            this.Text = "Mengenstrom";
            this.Shown += new System.EventHandler(this.Mengenstrom_Shown);
            this.tMenue.ResumeLayout(false);
            this.tMenue.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
