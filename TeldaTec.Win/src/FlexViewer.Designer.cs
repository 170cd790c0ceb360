namespace TeldaTec.Win
{
    partial class FlexViewer
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.tMain = new System.Windows.Forms.ToolStrip();
            this.tMainClose = new System.Windows.Forms.ToolStripButton();
            this.tMainSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.checkBoxKopf = new System.Windows.Forms.ToolStripButton();
            this.checkBoxFus = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripComboBox1 = new System.Windows.Forms.ToolStripComboBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmdSend = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cmdPrint = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.cmdSave = new System.Windows.Forms.Button();
            this._ppv = new C1.Win.FlexViewer.C1FlexViewerPane();
            this.dlgSave = new System.Windows.Forms.SaveFileDialog();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.alarmTimer = new System.Windows.Forms.Timer(this.components);
            this.c1FlexReport1 = new C1.Win.FlexReport.C1FlexReport();
            // The report every Open... method loads and shows.
            this.c1Report1 = new C1.Win.FlexReport.C1FlexReport();
            this.tMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tMain
            // 
            this.tMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tMainClose,
            this.tMainSep1,
            this.checkBoxKopf,
            this.checkBoxFus,
            this.toolStripSeparator1,
            this.toolStripComboBox1});
            this.tMain.Name = "tMain";
            this.tMainClose.Image = global::TeldaTec.Win.Properties.Resources.Back;
            this.tMainClose.Name = "tMainClose";
            this.tMainClose.Text = "Schließen";
            this.tMainClose.Click += new System.EventHandler(this.tMainClose_Click);
            this.checkBoxKopf.CheckOnClick = true;
            this.checkBoxKopf.Image = global::TeldaTec.Win.Properties.Resources.pickok;
            this.checkBoxKopf.Name = "checkBoxKopf";
            this.checkBoxKopf.Text = "Kopfzeile";
            this.checkBoxKopf.Click += new System.EventHandler(this.checkBoxKopf_Click);
            this.checkBoxFus.CheckOnClick = true;
            this.checkBoxFus.Image = global::TeldaTec.Win.Properties.Resources.pickok;
            this.checkBoxFus.Name = "checkBoxFus";
            this.checkBoxFus.Text = "Fußzeile";
            this.checkBoxFus.Click += new System.EventHandler(this.checkBoxFus_Click);
            this.toolStripComboBox1.Items.AddRange(new object[] {
            "Seitenbreite", "Gesamteseite", "200 %", "150 %", "100 %", "50 %", "25 %"});
            this.toolStripComboBox1.Name = "toolStripComboBox1";
            this.toolStripComboBox1.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBox1_SelectedIndexChanged);
            // 
            // splitContainer1: the preview left, the buttons right
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this._ppv);
            this.splitContainer1.Panel2.Controls.Add(this.tableLayoutPanel1);
            this.splitContainer1.Size = new System.Drawing.Size(815, 480);
            this.splitContainer1.SplitterDistance = 695;
            this._ppv.Dock = System.Windows.Forms.DockStyle.Fill;
            this._ppv.Name = "_ppv";
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.Controls.Add(this.groupBox3, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.groupBox2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33F));
            Knopf(this.groupBox3, this.cmdSave, "Speichern", global::TeldaTec.Win.Properties.Resources.Download);
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            Knopf(this.groupBox2, this.cmdPrint, "Drucken", global::TeldaTec.Win.Properties.Resources.Print);
            this.cmdPrint.Click += new System.EventHandler(this.cmdPrint_Click);
            Knopf(this.groupBox1, this.cmdSend, "Mail Senden", null);
            this.cmdSend.Click += new System.EventHandler(this.cmdSend_Click);
            // 
            // dlgSave
            // 
            this.dlgSave.Filter = "PDF-Datei|*.pdf|Alle Dateien|*.*";
            // 
            // FlexViewer
            // 
            this.ClientSize = new System.Drawing.Size(815, 505);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.tMain);
            this.DockAreas = WeifenLuo.WinFormsUI.Docking.DockAreas.Document;
            this.KeyPreview = true;
            this.Name = "FlexViewer";
            this.TabText = "Seitenansicht";
            this.Text = "Seitenansicht";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FlexReport_FormClosing);
            this.Load += new System.EventHandler(this.FlexReport_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FlexReport_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FlexReport_KeyPress);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FlexReport_KeyUp);
            this.tMain.ResumeLayout(false);
            this.tMain.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>One of the three big buttons, each in its group box.</summary>
        private static void Knopf(System.Windows.Forms.GroupBox gruppe, System.Windows.Forms.Button knopf, string text, System.Drawing.Image bild)
        {
            gruppe.Controls.Add(knopf);
            gruppe.Dock = System.Windows.Forms.DockStyle.Fill;
            knopf.Dock = System.Windows.Forms.DockStyle.Fill;
            knopf.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            knopf.Image = bild;
            knopf.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            knopf.Text = text;
            knopf.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
        }
    }
}
