/*
 * Shows a DataTable in a grid and writes its rows to a semicolon-separated temporary file, which
 * is then opened with its associated program. The constructor binds the table, applies saved
 * column settings and then builds one drop-down menu item per column, so each item starts with the
 * column's loaded visibility and later toggles it. Temporary file names are cached per extension
 * in tempFiles, so repeated exports reuse one path unless that file cannot be deleted.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using TeldaTec.Logik;
using TeldaTec.Win.Properties;

namespace TeldaTec.Win
{
    /// <summary>
    /// Export-Tool
    /// </summary>
    public class Export : Form
    {
        private DataTable kunden;
        protected static string TEMP_DIR = Environment.GetEnvironmentVariable("tmp");
        private Hashtable tempFiles = null;
        private ArrayList properties = null;
        private ToolStrip toolStrip17;
        private ToolStripButton toolStripButton15;
        private ToolStripDropDownButton tMainCol1;
        private ToolStripMenuItem toolStripMenuItem10;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripButton toolStripButton6;
        private DataGridView gridExport;
        private IContainer components = null;

        /// <summary>
        /// c'tor
        /// </summary>
        /// <param name="f"></param>
        public Export(DataTable f)
        {
            InitializeComponent();
            kunden = f;
            gridExport.DataSource = f;
            // Runs before the menu items are built, so their check marks match the restored
            // visibility.
            ColSettingsLoad();
            foreach (DataGridViewColumn col in gridExport.Columns)
            {
                // Id, LastUpdate and Firmenkunde get no menu item, so their visibility cannot be
                // toggled here.
                if (col.Name != "Id" && col.Name != "LastUpdate" && col.Name != "Firmenkunde" && col.Name != "LastUpdate")
                {
                    ToolStripMenuItem itemname = new ToolStripMenuItem(col.HeaderText);
                    itemname.CheckOnClick = true;
                    // The column name in Tag is how itemex_Click finds the column again.
                    itemname.Tag = col.Name;
                    itemname.Size = new Size(167, 22);
                    itemname.Click += new EventHandler(itemex_Click);
                    itemname.Checked = col.Visible;
                    tMainCol1.DropDownItems.Add(itemname);
                }
            }
        }

        /// <summary>
        /// Columns without a stored "chefliste…Visible" entry keep their default state. A width is
        /// only applied when that entry is true and a width is stored. The float is rounded to an
        /// int, e.g. 120.6 becomes 121.
        /// </summary>
        public void ColSettingsLoad()
        {
            bool b;
            float f;
            foreach (DataGridViewColumn col in gridExport.Columns)
            {
                if (Einstellungen.Instance.Laden("chefliste" + col.Name + "Visible", out b))
                {
                    col.Visible = b;
                    if (b)
                        if (Einstellungen.Instance.Laden("chefliste" + col.Name + "Width", out f))
                            col.Width = Convert.ToInt32(f);
                }
            }
        }
        private void itemex_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem tmi = (ToolStripMenuItem)sender;
            // Copies the item's check state onto the column named in its Tag.
            gridExport.Columns[tmi.Tag.ToString()].Visible = tmi.Checked;
        }

        private void LoadFile(string s)
		{
			// The path is started as a file, so it opens in the program associated with its
			// extension.
			System.Diagnostics.Process.Start(s);
        }

        /// <summary>
        /// Liefert einen temporären Dateinamen für die Dateierweiterung.
        /// </summary>
        /// <param name="ext"></param>
        /// <returns></returns>
        public string GetTempFileName(string ext)
        {
            // The same extension returns the same name for the lifetime of the form, so each CSV
            // export targets one file.
            if (tempFiles == null)
                tempFiles = new Hashtable();
            if (!tempFiles.Contains(ext))
            {
                string strFile = GetUniqueTempFileName(ext);
                tempFiles.Add(ext, strFile);
            }
            return tempFiles[ext].ToString();
        }

        /// <summary>
		/// Erstellt einen eindeutigen Dateinamen im Temp-Verzeichnis.
		/// </summary>
		/// <param name="ext">Dateierweiterung</param>
		/// <returns></returns>
		public string GetUniqueTempFileName(string ext)
		{
			String strTemp = AppDomain.CurrentDomain.FriendlyName;
			string guid = Guid.NewGuid().ToString();
			// Produces TEMP_DIR\<app-domain name>_<guid><ext>, which is unique through the GUID.
			return String.Format("{0}\\{1}_{2}{3}", TEMP_DIR, strTemp, guid, ext);
		}

        private void toolStripButton15_Click(object sender, EventArgs e)
		{

		}

        private void toolStripButton15_Click_1(object sender, EventArgs e)
        {
			string GetTemp = GetTempFileName(".csv");
			string Dumm;
			FileStream Wr = null;
			FileInfo current = new FileInfo(GetTemp);
			
			// Removes the previous export. If it is locked, for example still open elsewhere, a
			// fresh name replaces the cached one so later exports use it too.
			if (current.Exists)
			{
				try
				{
					current.Delete();
				}
				catch (IOException)
				{
					GetTemp = GetUniqueTempFileName(".csv");
					tempFiles[".csv"] = GetTemp;
				}
			}
			Wr = new FileStream(GetTemp, FileMode.OpenOrCreate, FileAccess.Write);

			// Encoding.Default writes in the system's default code page.
			StreamWriter SWrQu = new StreamWriter(Wr, Encoding.Default);
			// Used only to turn RTF into plain text.
			RichTextBox rtb = new RichTextBox();
			for (int rowIndex = 0; rowIndex < gridExport.RowCount; ++rowIndex)
			{
				Dumm = "";
				for (int i = 0; i < gridExport.Rows[rowIndex].Cells.Count; i++)
				{
					// The cell at index 23 holds RTF and is exported as its plain text.
					if (i == 23)
					{
						rtb.Rtf = Convert.ToString(gridExport.Rows[rowIndex].Cells[i].Value);
						string RTFtext = rtb.Text;
						// Every value is followed by ";", so each line ends with a trailing
						// semicolon. Cells of hidden columns are written as well.
						Dumm = Dumm + CsvValue(RTFtext) + ";";
					}
					else
						Dumm = Dumm + CsvValue(Convert.ToString(gridExport.Rows[rowIndex].Cells[i].Value)) + ";";
				}
				SWrQu.WriteLine(Dumm);
			}

			// Closing flushes and releases the file before it is handed to another program.
			SWrQu.Close();
			this.LoadFile(GetTemp);
		}

        private static string CsvValue(string v)
        {
            // Only values containing ';', CR or LF are quoted, with inner quotes doubled. For
            // example, a;"b" becomes "a;""b""", while x"y stays unchanged.
            if (v.IndexOfAny(new char[] { ';', '\r', '\n' }) < 0)
                return v;
            return "\"" + v.Replace("\"", "\"\"") + "\"";
        }

        private void toolStripButton6_Click(object sender, EventArgs e)
        {
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer
        private void InitializeComponent()
        {
            toolStrip17 = new ToolStrip();
            tMainCol1 = new ToolStripDropDownButton();
            toolStripMenuItem10 = new ToolStripMenuItem();
            toolStripSeparator10 = new ToolStripSeparator();
            toolStripButton6 = new ToolStripButton();
            this.gridExport = new DataGridView();
            this.toolStripButton15 = new ToolStripButton();
            toolStrip17.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.gridExport).BeginInit();
            SuspendLayout();
            // 
            // toolStrip17
            // 
            toolStrip17.GripStyle = ToolStripGripStyle.Hidden;
            toolStrip17.Items.AddRange(new ToolStripItem[] { tMainCol1, this.toolStripButton15, toolStripButton6 });
            toolStrip17.Location = new Point(0, 0);
            toolStrip17.Name = "toolStrip17";
            toolStrip17.Padding = new Padding(5, 0, 5, 0);
            toolStrip17.RenderMode = ToolStripRenderMode.Professional;
            toolStrip17.Size = new Size(1008, 25);
            toolStrip17.TabIndex = 29;
            toolStrip17.Text = "Menue";
            // 
            // tMainCol1
            // 
            tMainCol1.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tMainCol1.DropDownItems.AddRange(new ToolStripItem[] { toolStripMenuItem10, toolStripSeparator10 });
            tMainCol1.Image = Resources.Tabelle;
            tMainCol1.ImageTransparentColor = Color.Magenta;
            tMainCol1.Name = "tMainCol1";
            tMainCol1.Size = new Size(29, 22);
            tMainCol1.Text = "Spalten speichern";
            // 
            // toolStripMenuItem10
            // 
            toolStripMenuItem10.Name = "toolStripMenuItem10";
            toolStripMenuItem10.Size = new Size(167, 22);
            toolStripMenuItem10.Text = "Spalten speichern";
            // 
            // toolStripSeparator10
            // 
            toolStripSeparator10.Name = "toolStripSeparator10";
            toolStripSeparator10.Size = new Size(164, 6);
            // 
            // toolStripButton6
            // 
            toolStripButton6.ImageTransparentColor = Color.Magenta;
            toolStripButton6.Name = "toolStripButton6";
            toolStripButton6.Size = new Size(32, 22);
            toolStripButton6.Text = "PDF";
            toolStripButton6.Click += new EventHandler(this.toolStripButton6_Click);
            // 
            // gridExport
            // 
            this.gridExport.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridExport.Dock = DockStyle.Fill;
            this.gridExport.Location = new Point(0, 25);
            this.gridExport.Name = "gridExport";
            this.gridExport.Size = new Size(1008, 501);
            this.gridExport.TabIndex = 30;
            // 
            // toolStripButton15
            // 
            this.toolStripButton15.Image = (System.Drawing.Image)Resources.csv;
            this.toolStripButton15.ImageTransparentColor = Color.Magenta;
            this.toolStripButton15.Name = "toolStripButton15";
            this.toolStripButton15.Size  = new Size(51, 22);
            this.toolStripButton15.Text  = "CSV ";
            this.toolStripButton15.Click += new EventHandler(this.toolStripButton15_Click_1);
            // 
            // Export
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1008, 526);
            Controls.Add(this.gridExport);
            Controls.Add(toolStrip17);
            Name = "Export";
            Text = "Export";
            toolStrip17.ResumeLayout(false);
            toolStrip17.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.gridExport).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
