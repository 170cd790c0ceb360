using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    partial class Timeliste_2
    {
        private System.ComponentModel.IContainer components = null;

        // Employee and day being worked on.
        private long personid, personidd, Kundenidd, tagid, tagi;
        private int Kundenid, tagid1, tagid11, zz, zz1, zze, zze1, Rowin, rolli, colli;
        private bool erste, dirty, ers, sp, anderung, tagneu, timestopp, erte;
        private DataRow Rowmit;
        private DataTable tag, buch, pruf, status, urlaubsuchen, datent;
        private DateTime d, d1, d2, letzt;
        private string Mitarbeit = "";
        private Viewer viewer;
        private SqlConnection conn = new SqlConnection();

        /// <summary>
        /// Time sheet of one employee and month: the month list of Selectmonat left, the bookings
        /// of the chosen day (Selecttag) right. It opens on the current month.
        /// </summary>
        public Timeliste_2()
        {
            InitializeComponent();
            conn.ConnectionString = Properties.Settings.Default.con;
            status = DBAccess.Selectstatus(0);
            colBezeichnung.DataSource = status;
            colBezeichnung.ValueMember = "Id";
            colBezeichnung.DisplayMember = "Bezeichnung";
            Beleghilfe.Auswahl(cbmfilialle, "Name", DBAccess.FilialleSelect(0));
            Einstellungen.ColSettingsLoad(gridDaten, "Timeliste", true, 0, 0);
            Einstellungen.ColSettingsLoad(dataGridViewtag, "Timelistetag", true, 0, 0);
            for (int j = DateTime.Now.Year - 5; j <= DateTime.Now.Year + 1; j++)
                cbmJahr.Items.Add(j.ToString());
            for (int m = 0; m < 12; m++)
                cbmmonat.Items.Add(CultureInfo.CurrentCulture.DateTimeFormat.MonthNames[m]);
            // The year goes first; the month's TextChanged then loads employees and month once
            // (Mono raises no TextChanged for a list's SelectedIndex, so it is called then).
            cbmJahr.Text = DateTime.Now.Year.ToString();
            cbmmonat.SelectedIndex = DateTime.Now.Month - 1;
            if (bsmit.DataSource == null) cbmmonat_TextChanged(cbmmonat, EventArgs.Empty);
        }

        /// <summary>
        /// Loads the employees of the chosen month and branch (Kundenid) into bsmit, filtered by
        /// the search text, and goes back to the employee shown before.
        /// </summary>
        private void Mitarbeiter()
        {
            SetzeMonat();
            long vorher = personid;
            erte = true;
            DataTable mit = DBAccess.Mitarbeiter(cbmmonat.SelectedIndex + 1, d1.Year, Kundenid, 0, d1, d2, 0);
            if (txtsuch.Text != "" && mit.Columns.Contains("Name1"))
                mit.DefaultView.RowFilter = "Name1 LIKE '%" + Regex.Replace(txtsuch.Text, @"[\[\]%*]", "[$0]").Replace("'", "''") + "%'";
            bsmit.DataSource = mit;
            int pos = mit.Columns.Contains("Id") ? bsmit.Find("Id", vorher) : -1;
            if (pos > -1) bsmit.Position = pos;
            if (bsmit.Current != null) personid = Convert.ToInt64(((DataRowView)bsmit.Current)["Id"]);
            erte = false;
        }

        /// <summary>
        /// Loads the days of the month for personid into gridDaten; button7 green shows set 1.
        /// </summary>
        private void Monat()
        {
            SetzeMonat();
            if (bsmit.Current != null) Rowmit = ((DataRowView)bsmit.Current).Row;
            label15.Text = cbmmonat.Text;
            if (Rowmit != null) Mitarbeit = Convert.ToString(Rowmit["name1"]) + " " + Convert.ToString(Rowmit["vorname"]);
            buch = DBAccess.Selectmonat(personid, d1, d2, button7.BackColor == Color.LightGreen ? 1 : 0);
            gridDaten.AutoGenerateColumns = false;
            gridDaten.DataSource = buch;
            // A month without days shows no bookings, not those of the day shown before (of another employee or month).
            if (buch.Rows.Count == 0)
            {
                dataGridViewtag.DataSource = null;
                label16.Text = "";
            }
        }

        private void SetzeMonat()
        {
            d1 = FirstDayOfMonthFromDateTime(new DateTime(Convert.ToInt32(cbmJahr.Text), cbmmonat.SelectedIndex + 1, 1));
            d2 = LastDayOfMonthFromDateTime(d1);
        }

        private DateTime FirstDayOfMonthFromDateTime(DateTime datum)
        {
            return GetFirstDayOfMonth(datum);
        }

        private DateTime LastDayOfMonthFromDateTime(DateTime datum)
        {
            return GetTheLastDayOfMonth(datum);
        }

        /// <summary>
        /// Reads "H:MM" (or "-H:MM") back into minutes, the reverse of minutenstring: "2:05" gives
        /// 125, an empty text 0.
        /// </summary>
        private int stringminuten(string h)
        {
            h = h.Trim();
            if (h == "") return 0;
            bool minus = h.StartsWith("-");
            h = h.TrimStart('-', ' ');
            int minuten = Convert.ToInt32(h.Substring(0, h.Length - 3)) * 60 + Convert.ToInt32(h.Substring(h.Length - 2));
            return minus ? -minuten : minuten;
        }

        private void ColSettingsSave1()
        {
            Einstellungen.ColSettingsSave(gridDaten, "Timeliste");
        }

        private void ColSettingsSave2()
        {
            Einstellungen.ColSettingsSave(dataGridViewtag, "Timelistetag");
        }

        private void einstellungen_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            SetDirty();
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tMain = new System.Windows.Forms.ToolStrip();
            this.tMainClose = new System.Windows.Forms.ToolStripButton();
            this.tMainOverview = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.txtsuch = new System.Windows.Forms.ToolStripTextBox();
            this.tMenueSucheStart = new System.Windows.Forms.ToolStripButton();
            this.tMenueSucheClear = new System.Windows.Forms.ToolStripButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cbmfilialle = new System.Windows.Forms.ComboBox();
            this.button6 = new System.Windows.Forms.Button();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.button5 = new System.Windows.Forms.Button();
            this.label21 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.cbmmonat = new System.Windows.Forms.ComboBox();
            this.cbmJahr = new System.Windows.Forms.ComboBox();
            this.button2 = new System.Windows.Forms.Button();
            this.label15 = new System.Windows.Forms.Label();
            this.button7 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.sollstd = new System.Windows.Forms.TextBox();
            this.iststd = new System.Windows.Forms.TextBox();
            this.Guthaben = new System.Windows.Forms.TextBox();
            this.txturlaub = new System.Windows.Forms.TextBox();
            this.txtkrank = new System.Windows.Forms.TextBox();
            this.TextBox3 = new System.Windows.Forms.TextBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.gridDaten = new System.Windows.Forms.DataGridView();
            this.dataGridViewmit = new System.Windows.Forms.DataGridView();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.dataGridViewtag = new MyDataGridView();
            this.colBezeichnung = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.bsmit = new System.Windows.Forms.BindingSource(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.urlaubToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.krankToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.arztToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sonderurlaubToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.schulungToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.feiertagToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buchungsblockToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pauseFehlerOKToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusFehlerOKToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.historieToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tagLöschenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sollNullStellenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.sollArbeitszeitNeuVergebenBeiAllenMitarbeiternToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sollArbeitszeitBeiAllenMitarbeiterHalbierenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sollArbeitszeitNeuVergebenBeiAllenMitarbeiternToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.korUrlaubToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.korAZToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.monatFreischaltenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mitarbeiterStammdatenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.googleMapsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.druckenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.cListe = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.zeileEinfügenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zeileEinfügenToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.zeitLöschenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.terminalZeitenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tMain.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDaten)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewmit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewtag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsmit)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.cListe.SuspendLayout();
            this.SuspendLayout();
            // 
            // tMain
            // 
            this.tMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tMainClose,
            this.tMainOverview,
            this.toolStripButton1,
            this.toolStripButton3,
            this.txtsuch,
            this.tMenueSucheStart,
            this.tMenueSucheClear});
            this.tMain.Name = "tMain";
            this.tMainClose.Name = "tMainClose";
            this.tMainClose.Text = "Schließen";
            this.tMainClose.Click += new System.EventHandler(this.tMainClose_Click);
            this.tMainOverview.Name = "tMainOverview";
            this.tMainOverview.Text = "Drucken (F9)";
            this.tMainOverview.Click += new System.EventHandler(this.tMainOverview_Click);
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Text = "Aktualisieren";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Text = "Mitarbeiter neu laden";
            this.toolStripButton3.Click += new System.EventHandler(this.toolStripButton3_Click);
            this.txtsuch.Name = "txtsuch";
            this.txtsuch.Size = new System.Drawing.Size(150, 25);
            // Mono sizes a ToolStripTextBox to its text, so an empty box is 1 px wide.
            this.txtsuch.TextBox.MinimumSize = new System.Drawing.Size(150, 0);
            this.txtsuch.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtsuch_KeyPress_1);
            this.tMenueSucheStart.Name = "tMenueSucheStart";
            this.tMenueSucheStart.Text = "Suchen";
            this.tMenueSucheStart.Click += new System.EventHandler(this.tMenueSucheStart_Click);
            this.tMenueSucheClear.Name = "tMenueSucheClear";
            this.tMenueSucheClear.Text = "Löschen";
            this.tMenueSucheClear.Click += new System.EventHandler(this.tMenueSucheClear_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.cbmfilialle, this.button6, this.comboBox1, this.button5, this.label21, this.label22,
            this.button1, this.cbmmonat, this.cbmJahr, this.button2, this.label15, this.button7,
            this.button3, this.button4, this.sollstd, this.iststd, this.Guthaben, this.txturlaub,
            this.txtkrank, this.TextBox3});
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1000, 64);
            this.panel1.Enter += new System.EventHandler(this.panel1_Enter);
            this.cbmfilialle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbmfilialle.Location = new System.Drawing.Point(6, 6);
            this.cbmfilialle.Name = "cbmfilialle";
            this.cbmfilialle.Size = new System.Drawing.Size(140, 21);
            this.cbmfilialle.SelectedIndexChanged += new System.EventHandler(this.cbmfilialle_SelectedIndexChanged_1);
            this.button6.Location = new System.Drawing.Point(152, 5);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(30, 23);
            this.button6.Text = "<";
            this.button6.Click += new System.EventHandler(this.button6_Click);
            this.comboBox1.DataSource = this.bsmit;
            this.comboBox1.DisplayMember = "Name1";
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.Location = new System.Drawing.Point(188, 6);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(180, 21);
            this.comboBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboBox1_MouseDown);
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            this.comboBox1.SelectedValueChanged += new System.EventHandler(this.comboBox1_SelectedValueChanged);
            this.button5.Location = new System.Drawing.Point(374, 5);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(30, 23);
            this.button5.Text = ">";
            this.button5.Click += new System.EventHandler(this.button5_Click);
            this.label21.Location = new System.Drawing.Point(152, 34);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(120, 20);
            this.label22.Location = new System.Drawing.Point(284, 34);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(120, 20);
            this.button1.Location = new System.Drawing.Point(414, 5);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(30, 23);
            this.button1.Text = "<";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            this.cbmmonat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbmmonat.Location = new System.Drawing.Point(450, 6);
            this.cbmmonat.Name = "cbmmonat";
            this.cbmmonat.Size = new System.Drawing.Size(100, 21);
            this.cbmmonat.SelectedIndexChanged += new System.EventHandler(this.cbmmonat_SelectedIndexChanged);
            this.cbmmonat.TextChanged += new System.EventHandler(this.cbmmonat_TextChanged);
            this.cbmJahr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbmJahr.Location = new System.Drawing.Point(556, 6);
            this.cbmJahr.Name = "cbmJahr";
            this.cbmJahr.Size = new System.Drawing.Size(60, 21);
            this.cbmJahr.SelectedIndexChanged += new System.EventHandler(this.cbmJahr_SelectedIndexChanged);
            this.cbmJahr.TextChanged += new System.EventHandler(this.cbmJahr_TextChanged);
            this.button2.Location = new System.Drawing.Point(622, 5);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(30, 23);
            this.button2.Text = ">";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            this.label15.Location = new System.Drawing.Point(450, 34);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(100, 20);
            this.button7.Location = new System.Drawing.Point(556, 32);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(96, 23);
            this.button7.Text = "Ansicht";
            this.button7.UseVisualStyleBackColor = true;
            this.button7.Click += new System.EventHandler(this.button7_Click);
            this.button3.Location = new System.Drawing.Point(660, 5);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(96, 23);
            this.button3.Text = "Tag einfügen";
            this.button3.Click += new System.EventHandler(this.button3_Click);
            this.button4.Location = new System.Drawing.Point(660, 32);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(96, 23);
            this.button4.Text = "Zeitblock";
            this.button4.Click += new System.EventHandler(this.button4_Click);
            this.sollstd.Location = new System.Drawing.Point(764, 6);
            this.sollstd.Name = "sollstd";
            this.sollstd.ReadOnly = true;
            this.sollstd.Size = new System.Drawing.Size(60, 20);
            this.iststd.Location = new System.Drawing.Point(830, 6);
            this.iststd.Name = "iststd";
            this.iststd.ReadOnly = true;
            this.iststd.Size = new System.Drawing.Size(60, 20);
            this.Guthaben.Location = new System.Drawing.Point(896, 6);
            this.Guthaben.Name = "Guthaben";
            this.Guthaben.ReadOnly = true;
            this.Guthaben.Size = new System.Drawing.Size(60, 20);
            this.txturlaub.Location = new System.Drawing.Point(764, 33);
            this.txturlaub.Name = "txturlaub";
            this.txturlaub.ReadOnly = true;
            this.txturlaub.Size = new System.Drawing.Size(60, 20);
            this.txtkrank.Location = new System.Drawing.Point(830, 33);
            this.txtkrank.Name = "txtkrank";
            this.txtkrank.ReadOnly = true;
            this.txtkrank.Size = new System.Drawing.Size(60, 20);
            this.TextBox3.Location = new System.Drawing.Point(896, 33);
            this.TextBox3.Name = "TextBox3";
            this.TextBox3.Size = new System.Drawing.Size(60, 20);
            this.TextBox3.TextChanged += new System.EventHandler(this.TextBox3_TextChanged);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.gridDaten);
            this.splitContainer1.Panel1.Controls.Add(this.dataGridViewmit);
            this.splitContainer1.Panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.splitContainer1_Panel1_Paint);
            this.splitContainer1.Panel2.Controls.Add(this.dataGridViewtag);
            this.splitContainer1.Panel2.Controls.Add(this.dataGridView1);
            this.splitContainer1.Panel2.Controls.Add(this.label17);
            this.splitContainer1.Panel2.Controls.Add(this.label16);
            this.splitContainer1.Size = new System.Drawing.Size(1000, 536);
            this.splitContainer1.SplitterDistance = 500;
            // 
            // gridDaten
            // 
            this.gridDaten.AllowUserToAddRows = false;
            this.gridDaten.AllowUserToDeleteRows = false;
            GridSpalten.Add(this.gridDaten, "Column1w=Wochentag", "Column1kw=KW", "Column1da=datum", "Column1Std=ist",
                "Column1=pause", "Column8=buchung", "Urlaub=urlaub", "Column3=krank", "Column2=Fehler");
            this.gridDaten.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDaten.Name = "gridDaten";
            this.gridDaten.ReadOnly = true;
            this.gridDaten.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridDaten.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.gridDaten_CellFormatting);
            this.gridDaten.CurrentCellChanged += new System.EventHandler(this.gridDaten_CurrentCellChanged);
            this.gridDaten.MouseClick += new System.Windows.Forms.MouseEventHandler(this.gridDaten_MouseClick);
            this.gridDaten.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridDaten_RowEnter);
            this.gridDaten.SelectionChanged += new System.EventHandler(this.gridDaten_SelectionChanged);
            // 
            // dataGridViewmit
            // 
            this.dataGridViewmit.AllowUserToAddRows = false;
            this.dataGridViewmit.DataSource = this.bsmit;
            this.dataGridViewmit.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dataGridViewmit.Name = "dataGridViewmit";
            this.dataGridViewmit.ReadOnly = true;
            this.dataGridViewmit.Size = new System.Drawing.Size(500, 110);
            this.dataGridViewmit.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewmit_RowEnter);
            // 
            // label16, label17
            // 
            this.label16.Dock = System.Windows.Forms.DockStyle.Top;
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(496, 20);
            this.label17.Dock = System.Windows.Forms.DockStyle.Top;
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(496, 20);
            // 
            // dataGridViewtag
            // 
            GridSpalten.Add(this.dataGridViewtag, "colId=Id", "colvon=von", "colPause=Pause", "colFaktor=Faktor", "colbis=bis",
                "Von=Zeitvon", "bis=Zeitbis");
            this.dataGridViewtag.Columns[0].Visible = false;
            // colvon and colbis show the day with the time; the times are typed as HH:mm into Von and bis.
            this.dataGridViewtag.Columns["colvon"].ReadOnly = true;
            this.dataGridViewtag.Columns["colbis"].ReadOnly = true;
            this.dataGridViewtag.Columns["Von"].HeaderText = "von (HH:mm)";
            this.dataGridViewtag.Columns["bis"].HeaderText = "bis (HH:mm)";
            this.colBezeichnung.DataPropertyName = "statusId";
            this.colBezeichnung.HeaderText = "Status";
            this.colBezeichnung.Name = "colBezeichnung";
            this.dataGridViewtag.Columns.Add(this.colBezeichnung);
            this.dataGridViewtag.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewtag.Name = "dataGridViewtag";
            this.dataGridViewtag.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dataGridViewtag_CellBeginEdit);
            this.dataGridViewtag.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewtag_CellEndEdit);
            this.dataGridViewtag.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridViewtag_CellFormatting);
            this.dataGridViewtag.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewtag_CellMouseDown);
            this.dataGridViewtag.CellStateChanged += new System.Windows.Forms.DataGridViewCellStateChangedEventHandler(this.dataGridViewtag_CellStateChanged);
            this.dataGridViewtag.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewtag_CellValueChanged);
            this.dataGridViewtag.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGridViewtag_CurrentCellDirtyStateChanged);
            this.dataGridViewtag.DragDrop += new System.Windows.Forms.DragEventHandler(this.dataGridViewtag_DragDrop);
            this.dataGridViewtag.DragEnter += new System.Windows.Forms.DragEventHandler(this.dataGridViewtag_DragEnter);
            this.dataGridViewtag.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridViewtag_EditingControlShowing);
            this.dataGridViewtag.Enter += new System.EventHandler(this.dataGridViewtag_Enter);
            this.dataGridViewtag.GiveFeedback += new System.Windows.Forms.GiveFeedbackEventHandler(this.dataGridViewtag_GiveFeedback);
            this.dataGridViewtag.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridViewtag_KeyDown);
            this.dataGridViewtag.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dataGridViewtag_KeyPress);
            this.dataGridViewtag.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dataGridViewtag_KeyUp);
            this.dataGridViewtag.Leave += new System.EventHandler(this.dataGridViewtag_Leave);
            this.dataGridViewtag.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dataGridViewtag_MouseClick);
            this.dataGridViewtag.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.dataGridViewtag_PreviewKeyDown);
            this.dataGridViewtag.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dataGridViewtag_RowsRemoved);
            this.dataGridViewtag.SelectionChanged += new System.EventHandler(this.dataGridViewtag_SelectionChanged_1);
            this.dataGridViewtag.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dataGridViewtag_UserDeletedRow);
            this.dataGridViewtag.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dataGridViewtag_UserDeletingRow);
            // 
            // dataGridView1 (terminal times of the day)
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.Size = new System.Drawing.Size(496, 120);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.urlaubToolStripMenuItem, this.krankToolStripMenuItem, this.arztToolStripMenuItem,
            this.sonderurlaubToolStripMenuItem, this.schulungToolStripMenuItem, this.feiertagToolStripMenuItem,
            this.buchungsblockToolStripMenuItem, this.pauseFehlerOKToolStripMenuItem, this.statusFehlerOKToolStripMenuItem,
            this.historieToolStripMenuItem, this.tagLöschenToolStripMenuItem, this.sollNullStellenToolStripMenuItem,
            this.toolStripMenuItem6, this.sollArbeitszeitNeuVergebenBeiAllenMitarbeiternToolStripMenuItem,
            this.sollArbeitszeitBeiAllenMitarbeiterHalbierenToolStripMenuItem,
            this.sollArbeitszeitNeuVergebenBeiAllenMitarbeiternToolStripMenuItem1, this.korUrlaubToolStripMenuItem,
            this.korAZToolStripMenuItem, this.monatFreischaltenToolStripMenuItem, this.mitarbeiterStammdatenToolStripMenuItem,
            this.googleMapsToolStripMenuItem, this.toolStripMenuItem7, this.druckenToolStripMenuItem, this.toolStripMenuItem2});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            Menue(this.urlaubToolStripMenuItem, "Urlaub", this.urlaubToolStripMenuItem_Click);
            Menue(this.krankToolStripMenuItem, "Krank", this.krankToolStripMenuItem_Click);
            Menue(this.arztToolStripMenuItem, "Arzt", this.arztToolStripMenuItem_Click);
            Menue(this.sonderurlaubToolStripMenuItem, "Sonderurlaub", this.sonderurlaubToolStripMenuItem_Click);
            Menue(this.schulungToolStripMenuItem, "Schulung", this.schulungToolStripMenuItem_Click);
            Menue(this.feiertagToolStripMenuItem, "Feiertag", this.feiertagToolStripMenuItem_Click);
            Menue(this.buchungsblockToolStripMenuItem, "Buchungsblock", this.buchungsblockToolStripMenuItem_Click);
            Menue(this.pauseFehlerOKToolStripMenuItem, "Pause Fehler OK", this.pauseFehlerOKToolStripMenuItem_Click);
            Menue(this.statusFehlerOKToolStripMenuItem, "Status Fehler OK", this.statusFehlerOKToolStripMenuItem_Click);
            Menue(this.historieToolStripMenuItem, "Historie", this.historieToolStripMenuItem_Click);
            Menue(this.tagLöschenToolStripMenuItem, "Tag löschen", this.tagLöschenToolStripMenuItem_Click);
            Menue(this.sollNullStellenToolStripMenuItem, "Soll null stellen", this.sollNullStellenToolStripMenuItem_Click);
            Menue(this.toolStripMenuItem6, "Soll Arbeitszeit halbieren", this.toolStripMenuItem6_Click);
            Menue(this.sollArbeitszeitNeuVergebenBeiAllenMitarbeiternToolStripMenuItem, "Soll Arbeitszeit neu vergeben", this.sollArbeitszeitNeuVergebenBeiAllenMitarbeiternToolStripMenuItem_Click);
            Menue(this.sollArbeitszeitBeiAllenMitarbeiterHalbierenToolStripMenuItem, "Soll Arbeitszeit bei allen Mitarbeiter halbieren", this.sollArbeitszeitBeiAllenMitarbeiterHalbierenToolStripMenuItem_Click);
            Menue(this.sollArbeitszeitNeuVergebenBeiAllenMitarbeiternToolStripMenuItem1, "Soll Arbeitszeit neu vergeben bei allen Mitarbeitern", this.sollArbeitszeitNeuVergebenBeiAllenMitarbeiternToolStripMenuItem1_Click);
            Menue(this.korUrlaubToolStripMenuItem, "Kor. Urlaub", this.korUrlaubToolStripMenuItem_Click);
            Menue(this.korAZToolStripMenuItem, "Kor. AZ", this.korAZToolStripMenuItem_Click);
            Menue(this.monatFreischaltenToolStripMenuItem, "Monat freischalten", this.monatFreischaltenToolStripMenuItem_Click);
            Menue(this.mitarbeiterStammdatenToolStripMenuItem, "Mitarbeiter Stammdaten", this.mitarbeiterStammdatenToolStripMenuItem_Click);
            Menue(this.googleMapsToolStripMenuItem, "Google Maps Tag", this.googleMapsToolStripMenuItem_Click);
            Menue(this.toolStripMenuItem7, "Google Maps Monat", this.toolStripMenuItem7_Click);
            Menue(this.druckenToolStripMenuItem, "Drucken", this.druckenToolStripMenuItem_Click);
            Menue(this.toolStripMenuItem2, "Spalten speichern", this.toolStripMenuItem2_Click);
            // 
            // cListe
            // 
            this.cListe.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zeileEinfügenToolStripMenuItem, this.zeileEinfügenToolStripMenuItem1, this.zeitLöschenToolStripMenuItem,
            this.terminalZeitenToolStripMenuItem, this.toolStripMenuItem1});
            this.cListe.Name = "cListe";
            this.cListe.Opening += new System.ComponentModel.CancelEventHandler(this.cListe_Opening);
            Menue(this.zeileEinfügenToolStripMenuItem, "Zeile einfügen", this.zeileEinfügenToolStripMenuItem_Click);
            Menue(this.zeileEinfügenToolStripMenuItem1, "Leere Zeile einfügen", this.zeileEinfügenToolStripMenuItem1_Click);
            Menue(this.zeitLöschenToolStripMenuItem, "Zeit löschen", this.zeitLöschenToolStripMenuItem_Click);
            Menue(this.terminalZeitenToolStripMenuItem, "Terminal Zeiten", this.terminalZeitenToolStripMenuItem_Click);
            Menue(this.toolStripMenuItem1, "Spalten speichern", this.toolStripMenuItem1_Click);
            // 
            // Timeliste_2
            // 
            this.ClientSize = new System.Drawing.Size(1000, 600);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.tMain);
            this.KeyPreview = true;
            this.Name = "Timeliste_2";
            this.TabText = "Zeiterfassung";
            this.Text = "Zeiterfassung";
            this.Activated += new System.EventHandler(this.Timeliste_2_Activated);
            this.Shown += new System.EventHandler(this.Timeliste_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Timeliste_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Timeliste_KeyUp);
            this.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Timeliste_PreviewKeyDown);
            this.tMain.ResumeLayout(false);
            this.tMain.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridDaten)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewmit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewtag)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsmit)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.cListe.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private static void Menue(ToolStripMenuItem item, string text, EventHandler click)
        {
            item.Text = text;
            item.Click += click;
        }

        private System.Windows.Forms.ToolStrip tMain;
        private System.Windows.Forms.ToolStripButton tMainClose;
        private System.Windows.Forms.ToolStripButton tMainOverview;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.ToolStripTextBox txtsuch;
        private System.Windows.Forms.ToolStripButton tMenueSucheStart;
        private System.Windows.Forms.ToolStripButton tMenueSucheClear;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ComboBox cbmfilialle;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ComboBox cbmmonat;
        private System.Windows.Forms.ComboBox cbmJahr;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.TextBox sollstd;
        private System.Windows.Forms.TextBox iststd;
        private System.Windows.Forms.TextBox Guthaben;
        private System.Windows.Forms.TextBox txturlaub;
        private System.Windows.Forms.TextBox txtkrank;
        private System.Windows.Forms.TextBox TextBox3;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.DataGridView gridDaten;
        private System.Windows.Forms.DataGridView dataGridViewmit;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private MyDataGridView dataGridViewtag;
        private System.Windows.Forms.DataGridViewComboBoxColumn colBezeichnung;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.BindingSource bsmit;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem urlaubToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem krankToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem arztToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sonderurlaubToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem schulungToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem feiertagToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem buchungsblockToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pauseFehlerOKToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem statusFehlerOKToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem historieToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tagLöschenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sollNullStellenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem sollArbeitszeitNeuVergebenBeiAllenMitarbeiternToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sollArbeitszeitBeiAllenMitarbeiterHalbierenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sollArbeitszeitNeuVergebenBeiAllenMitarbeiternToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem korUrlaubToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem korAZToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem monatFreischaltenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mitarbeiterStammdatenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem googleMapsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem druckenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ContextMenuStrip cListe;
        private System.Windows.Forms.ToolStripMenuItem zeileEinfügenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zeileEinfügenToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem zeitLöschenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem terminalZeitenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
    }
}
