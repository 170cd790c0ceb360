/*
 * Shows a browser window with a map of location rows loaded for a person id and two dates. The
 * constructor loads the rows and turns each row that has both coordinates into a marker statement
 * collected in sql. It also keeps the last such coordinates as the map centre. BuildScript wraps
 * centre, map type and markers in an HTML page, writes it to a file and loads that file into the
 * browser control. The toolbar buttons and combo box change art and call BuildScript again, so the
 * page is rebuilt with the same markers. With no rows, no page is built and the Shown handler
 * closes the form after a message.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace TeldaTec.Win
{
    public class GoogleMaps : Form
    {
        /// <summary>
        /// Rows from the constructor's load; the Shown handler reads them again to decide whether
        /// the form stays open.
        /// </summary>
        private DataTable daten;
        private System.Windows.Forms.ToolStrip tMenue;
        private System.Windows.Forms.ToolStripButton tMenueClose;
        private System.Windows.Forms.WebBrowser WebBrowser1;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBox1;
        /// <summary>
        /// Holds JavaScript marker statements rather than SQL; it is filled once in the constructor
        /// and never cleared.
        /// </summary>
        private string sql = "";
        /// <summary>
        /// Map type name; the default matches the combo box's initial text.
        /// </summary>
        private string art = "ROADMAP";
        /// <summary>
        /// Coordinates of the last row with both values, already with dots; they stay empty if no
        /// row has both.
        /// </summary>
        private string x = "";
        private string y = "";
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GoogleMaps));
            this.tMenue = new System.Windows.Forms.ToolStrip();
            this.tMenueClose = new System.Windows.Forms.ToolStripButton();
            this.WebBrowser1 = new System.Windows.Forms.WebBrowser();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripComboBox1 = new System.Windows.Forms.ToolStripComboBox();
            this.tMenue.SuspendLayout();
            this.SuspendLayout();
            // 
            // tMenue
            // 
            this.tMenue.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tMenue.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {this.tMenueClose, this.toolStripButton1, this.toolStripButton2, this.toolStripComboBox1});
            this.tMenue.Location = new System.Drawing.Point(0, 0);
            this.tMenue.Name = "tMenue";
            this.tMenue.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.tMenue.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.tMenue.Size = new System.Drawing.Size(1138, 25);
            this.tMenue.TabIndex = 4;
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
            // WebBrowser1
            // 
            this.WebBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WebBrowser1.Location = new System.Drawing.Point(0, 25);
            this.WebBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.WebBrowser1.Name = "WebBrowser1";
            this.WebBrowser1.Size = new System.Drawing.Size(1138, 785);
            this.WebBrowser1.TabIndex = 5;
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(52, 22);
            this.toolStripButton1.Text = "Luftbild";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton2.Image")));
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(77, 22);
            this.toolStripButton2.Text = "Straßenkarte";
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // toolStripComboBox1
            // 
            this.toolStripComboBox1.Items.AddRange(new object[] {"SATELLITE", "ROADMAP", "HYBRID", "TERRAIN"});
            this.toolStripComboBox1.Name = "toolStripComboBox1";
            this.toolStripComboBox1.Size = new System.Drawing.Size(121, 25);
            this.toolStripComboBox1.Text = "ROADMAP";
            this.toolStripComboBox1.TextChanged += new System.EventHandler(this.toolStripComboBox1_TextChanged);
            // 
            // GoogleMaps
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1138, 810);
            this.Controls.Add(this.WebBrowser1);
            this.Controls.Add(this.tMenue);
            this.Name = "GoogleMaps";
            this.Text = "GoogleMaps";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Shown += new System.EventHandler(this.GoogleMaps_Shown);
            this.tMenue.ResumeLayout(false);
            this.tMenue.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Overwrites any existing file. BuildScript writes the same path on every rebuild.
        /// </summary>
        public void WriteFile(string sFilename, string sLines)
        {
            // StreamWriter buffers its text, and Close flushes it to disk before the browser is
            // pointed at the file.
            var hfile = new System.IO.StreamWriter(sFilename);
            hfile.Write(sLines);
            hfile.Close();
        }

        public GoogleMaps(long personid, DateTime d, DateTime d2)
        {
            InitializeComponent();

            daten = Logik.DBAccess.googlemaps(d, d2, personid);
            foreach (DataRow r in daten.Rows)
            {
                // Decimal commas become dots so the values are valid JavaScript numbers, e.g.
                // "8,6821" turns into "8.6821". y is passed as latitude and x as longitude.
                string rx = Convert.ToString(r["x"]).Replace(",", ".");
                string ry = Convert.ToString(r["y"]).Replace(",", ".");

                // Rows missing either coordinate get no marker. x and y keep the values of the
                // last row that has both, and BuildScript centres the map on them.
                if (rx != "" && ry != "")
                {
                    x = rx;
                    y = ry;
                    // Each marker reuses the same var names. JavaScript allows the redeclaration,
                    // so every row still adds its own marker, titled with its Zeitpunkt.
                    sql = sql + "" + Environment.NewLine + "var myGeographicCoordinates = new google.maps.LatLng( " + y + "," + x + ");var marker = new google.maps.Marker({ map:        map,position:   myGeographicCoordinates,title:      '" + Convert.ToString(r["Zeitpunkt"]) + "', visible:    true   });";
                }
            }

            // With no rows nothing is built, and the Shown handler reports this and closes the
            // window.
            if (daten.Rows.Count > 0) BuildScript();
        }

        private void BuildScript()
        {
            string source;
            // art is appended to google.maps.MapTypeId., so it must be SATELLITE, ROADMAP, HYBRID
            // or TERRAIN. The markers collected in sql are reused unchanged on every rebuild.
            source = " <!DOCTYPE HTML PUBLIC '-//W3C//DTD HTML 4.0 Transitional//EN'>" + "" + Environment.NewLine + "" + "<html>" + "" + Environment.NewLine + "<head>" + "" + Environment.NewLine + "" + Environment.NewLine + "" + Environment.NewLine + "<title>Test Google Maps</title>" + "" + Environment.NewLine + "" + Environment.NewLine + "    <script type='text/javascript' src='https://maps.googleapis.com/maps/api/js?sensor=false'></script>" + "" + Environment.NewLine + "" + Environment.NewLine + "    <script type='text/javascript'>" + "" + Environment.NewLine + "" + Environment.NewLine + "        function initialize() {" + "" + Environment.NewLine + "" + Environment.NewLine + "            var myOptions = {" + "" + Environment.NewLine + "                zoom: 16, " + "" + Environment.NewLine + "                 center: new google.maps.LatLng(" + y + "," + x + "), disableDefaultUI: true, mapTypeId: google.maps.MapTypeId." + art + "    } " + Environment.NewLine + "    var map = new google.maps.Map(document.getElementById('map_canvas'), myOptions);   " + sql + "" + Environment.NewLine + "     } </script>  </head> <body onload='initialize()'>    <div id='map_canvas' style='width: 100%; height: 100%'></div>               </body></html>  ";

            // The folder name is a fixed prefix with Properties.Settings.Default.rvs appended, so
            // each rebuild writes the same p.html.
            string cDatei1=System.IO.Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, "p.html");
            WriteFile(cDatei1, source);

            // The path is absolute, so the Uri becomes a file URI for the local page.
            WebBrowser1.Url = new Uri(cDatei1);
            // Mono's WebBrowser has no browser engine here and so no document; the page starts itself on load.
            WebBrowser1.Document?.InvokeScript("initialize");
        }

        private void tMenueClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void GoogleMaps_Shown(object sender, EventArgs e)
        {
            // Shown is raised after the constructor has finished, so Close can end the window
            // here.
            if (daten.Rows.Count < 1)
            {
                MessageBox.Show(" Keine GPS Daten ");
                Close();
            }
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            // The combo box text is not updated here, so it may still show another map type.
            art = "SATELLITE";
            BuildScript();
        }

        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            art = "ROADMAP";
            BuildScript();
        }

        private void toolStripComboBox1_TextChanged(object sender, EventArgs e)
        {
            // TextChanged fires on every typed character as well as on a list pick, so each change
            // writes and reloads the page.
            art = toolStripComboBox1.Text;
            BuildScript();
        }
    }
}
