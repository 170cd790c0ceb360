/*
 * Prints the report shown in the viewer and then finishes the document. button1_Click asks for a
 * printer, Export renders the local report into EMF page streams in m_streams through
 * CreateStream, and Print sends a PrintDocument whose PrintPage draws one metafile per page. The
 * copy count comes either from the print dialog or from per-type settings via druckanzahlf, and
 * the preview and mail flags force a single copy. After printing, print dates are stored for
 * invoices and dunning letters and the form closes. The remaining handlers toggle the header and
 * footer report parameters and colour the action buttons from DBAccess.Printrecht after each
 * rendering.
 */
using Microsoft.Reporting.WinForms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using TeldaTec.Win.Reports.timeDataSetTableAdapters;
using System.Drawing.Printing;
using TeldaTec.Win.Reports;
using TeldaTec.Win.Properties;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    public partial class Viewer : WeifenLuo.WinFormsUI.Docking.DockContent
    {

        /// <summary>
        /// Returns the configured copy count, as text, for the current reporttyp. Mahnung shares
        /// the Lieferschein key and Gutschrift shares the Rechnung key. Any other type makes no
        /// Laden call and keeps the start value "1".
        /// </summary>
        private string druckanzahlf()
        {
            string druckanzahl = "" ;
            string anzahl = "1";
            Boolean druckanz = false;
            switch (reporttyp)
            {
                case RvsTyp.Angebot:
                    Einstellungen.Instance.Laden("txtananzahl", out anzahl);                 
                    break;
                case RvsTyp.Lieferschein:
                    Einstellungen.Instance.Laden("txtlianzahl", out anzahl);              
                    break;
                case RvsTyp.Mahnung:
                    Einstellungen.Instance.Laden("txtlianzahl", out anzahl);              
                    break;
                case RvsTyp.Auftrag:
                    Einstellungen.Instance.Laden("txtauanzahl", out anzahl);               
                    break;
                case RvsTyp.Rechnung:
                    Einstellungen.Instance.Laden("txtreanzahl", out anzahl);       
                    break;
                case RvsTyp.Gutschrift:
                    Einstellungen.Instance.Laden("txtreanzahl", out anzahl);  
                    break;
            }
            // An empty setting falls back to one copy.
            if (anzahl == "") anzahl = "1";
            return anzahl;
        }
        /// <summary>
        /// Needs m_streams filled by Export. With no streams it returns before any settings change,
        /// so in that case the mail flag is not reset.
        /// </summary>
        private void Print(bool landscape, bool pr)
        {
            if (m_streams == null || m_streams.Count == 0)
                return;

            PrintDocument printDoc = new PrintDocument();
            if (pr)
            {
                // This branch only runs when pr is true; otherwise the document keeps its default
                // printer settings.
                PrinterSettings ps = new PrinterSettings();
                // Printer name and copies are read from dlgPrint, so the dialog must have been
                // confirmed first, as button1_Click does.
                ps.PrinterName = dlgPrint.PrinterSettings.PrinterName;
              ps.DefaultPageSettings.Landscape = landscape;
                ps.Copies = dlgPrint.PrinterSettings.Copies;
                ps.DefaultPageSettings.PrinterSettings.DefaultPageSettings.Landscape = landscape;
                printDoc.PrinterSettings = ps;
            }
            Boolean druckanz = false;
            // This Einstellungen value picks the source of the copy count; it is a different
            // setting from Settings.Default.Druckvorschau, which is checked below.
            Einstellungen.Instance.Laden("Druckervorschau", out druckanz);            
            String druckanzahl = "1";
            // Example: with 3 copies in the dialog, the setting off and txtreanzahl at 2, a
            // Rechnung prints 2 copies; with the setting on it prints 3.
            if (druckanz) druckanzahl = dlgPrint.PrinterSettings.Copies.ToString();   else druckanzahl = druckanzahlf();
            // Any count other than "" or "1" overrides only the Copies of the PrinterSettings set
            // above; the chosen printer and orientation are kept.
            if (druckanzahl!=""&druckanzahl!="1")
            {
                // Preview mode and mail mode always force a single copy, whatever the setting
                // says.
                if (Settings.Default.Druckvorschau) druckanzahl = "1";
                if (Settings.Default.druckmail) druckanzahl = "1";
                PrinterSettings ps = printDoc.PrinterSettings;
                // Convert.ToInt16 throws on a non-numeric setting or on a value above 32767.
                ps.Copies = Convert.ToInt16(druckanzahl);
                printDoc.PrinterSettings = ps;
            }
            // The mail flag is cleared and saved before the printer check, so it is reset even
            // when nothing gets printed.
            Settings.Default.druckmail = false;
            Settings.Default.Save();
            // With an unknown printer the user only gets a message. The streams stay open, and
            // button1_Click closes them afterwards.
            if (!printDoc.PrinterSettings.IsValid)
            {
                string msg = String.Format("Can't find printer \"{0}\".", dlgPrint.PrinterSettings.PrinterName);
                MessageBox.Show(msg, "Print Error");
                return;
            }

            // The handler is attached to a new document on every call, so it is registered exactly
            // once per print job.
            printDoc.PrintPage += new PrintPageEventHandler(PrintPage);
            printDoc.Print();
        }

        /// <summary>
        /// Runs once per page during Print and draws the stream at the current index. With 3
        /// streams, index 0 and index 1 ask for another page, and after index 2 HasMorePages turns
        /// false.
        /// </summary>
        private void PrintPage(object sender, PrintPageEventArgs ev)
        {
            Metafile pageImage = new Metafile(m_streams[m_currentPageIndex]);           
            // Page units here default to hundredths of an inch, so 827 x 1170 fills an A4 sheet
            // (8.27 x 11.69 in) from the top-left corner.
            ev.Graphics.DrawImage(pageImage, 0, 0, 827, 1170);                     
            // PrintPage walks the streams by this index, so the caller must reset it to 0 before
            // each Print call.
            m_currentPageIndex++;
            ev.HasMorePages = (m_currentPageIndex < m_streams.Count);
        }

        /// <summary>
        /// A caller that shows the viewer as a dialog gets OK only when gedruckt is set; otherwise
        /// DialogResult is left as it was.
        /// </summary>
        private void Viewer_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (gedruckt)
            {
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Cancelling the print dialog changes nothing. Confirming it exports, prints, closes the
        /// streams, records print dates by report type and closes the viewer.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
         
            if (dlgPrint.ShowDialog(this) == DialogResult.OK)
            {
                LocalReport report = reportViewer.LocalReport;
                // Renders the report currently in reportViewer, including its Kopf and Fus
                // parameters, into m_streams.
                this.Export(report, 8.27f, 11.69f, 0.39f, 1.02f, 0.39f, 0.29f);
              
                m_currentPageIndex = 0;               
                // pr is true, so the printer and copies from dlgPrint apply; landscape false keeps
                // the pages portrait.
                Print(false, true);
                // PrintDocument.Print runs every page before it returns, so the streams can only
                // be closed after it.
                foreach (Stream stream in m_streams)
                {
                    stream.Close();
                }
                // Print returns nothing, so the print dates below are recorded and the form closes
                // whether or not a page was printed.
                switch (reporttyp)
                {
                    case RvsTyp.Rechnung:
                        // A print date earlier than now is only replaced if the user confirms;
                        // otherwise it is set without asking.
                        if (ddatum < DateTime.Now)
                        {
                            DialogResult result1 = MessageBox.Show("Soll das Druck Datum geändert werden?", "Druck Datum",
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Warning,
                                MessageBoxDefaultButton.Button1);
                            if (result1 == DialogResult.Yes)
                            {
                               
                                SpDruckDatum(id, "D");
                            }
                        }
                        else
                        {
                            SpDruckDatum(id, "D");
                        }
                        break;
                    case RvsTyp.Mahnung:                      

                        // Every dunning row gets its own entry: column 0 is converted through an
                        // unsigned value to long, and column 6 is passed as text. A negative or
                        // non-numeric id throws.
                        foreach (DataRow row in RepMahnung.Mahnung.Rows)
                        {
                            MDruckDatum((long)Convert.ToUInt64(row[0]), Convert.ToString(row[6]));                            
                        }
                        break;
                }

                // Closing raises Viewer_FormClosed, which sets DialogResult when gedruckt is set.
                Close();
            }
        }
        /// <summary>
        /// Renders every page as an EMF image into a new m_streams list. The previous list is
        /// replaced, so its streams must already have been closed by the caller.
        /// </summary>
        private void Export(LocalReport report, float PageWidth, float PageHeight, float MarginTop, float MarginLeft, float MarginRight, float MarginBottom)
        {
            StringBuilder deviceInfo = new StringBuilder();
            deviceInfo.Append("<DeviceInfo>");
            deviceInfo.Append("<OutputFormat>EMF</OutputFormat>");
            deviceInfo.Append("</DeviceInfo>");
            deviceInfo.Replace(',', '.');
            string deviceInfos = deviceInfo.ToString();
            m_streams = new List<Stream>();
            Warning[] warnings;
            // The Image renderer calls CreateStream once per page, so m_streams.Count is the page
            // count that PrintPage relies on.
            report.Render("Image", deviceInfos, CreateStream, out warnings);
            foreach (Stream stream in m_streams)
            {
                // Render leaves each stream at its end, so each one is rewound here; otherwise the
                // Metafile would read from the end.
                stream.Position = 0;
            }
        }
        /// <summary>
        /// Callback for LocalReport.Render. It opens a file named after the renderer's stream name
        /// and extension, keeps the stream in m_streams for printing, and returns it for writing.
        /// </summary>
        private Stream CreateStream(string name, string fileNameExtension, Encoding encoding,string mimeType, bool willSeek)
        {
            // Only the first stream takes the name "rechkopie", because DisplayName is cleared
            // right after. Files are created in the working directory and overwrite files of the
            // same name.
            if (DisplayName == "rechkopie")
                name = "rechkopie";
            DisplayName = "";
            Stream stream = new FileStream(name + "." + fileNameExtension, FileMode.Create);            
            m_streams.Add(stream);
            return stream;
        }

        private void reportViewer_RenderingComplete(object sender, RenderingCompleteEventArgs e)
        {
            // panelLeft starts disabled and is only enabled here, so the buttons stay off until
            // rendering completes. While Rechnungsprufung is on, status 1 and 7 keep it disabled.
            if (Settings.Default.Rechnungsprufung)
            {
                if (statusid != 1 & statusid!=7) panelLeft.Enabled = true;
            }
            else panelLeft.Enabled = true;
            // Converting the enum gives its numeric value, which Printrecht receives as the
            // document type.
            int dtyp = Convert.ToInt16(reporttyp);
            // Only results 0 to 3 change a colour, and no other result resets a highlight.
            switch (DBAccess.Printrecht(id, dtyp))
            {
                    
                case 0:
                    cmdSave.BackColor = Color.LightGreen;
                    break;
                case 1:
                    cmdPrint.BackColor = Color.LightGreen;
                    break;
                case 2:
                    cmdSend.BackColor = Color.LightGreen;
                    break;
                case 3:
                    cmdSend.BackColor = Color.Empty;
                    break;
                       
            }
        }

        private void checkBoxKopf_Click_1(object sender, EventArgs e)
        {
            String kopf = "False";
            // CheckOnClick has already toggled Checked before Click fires. The icon is the reverse
            // of the state: "pickok" when unchecked, as set in the designer.
            if (checkBoxKopf.Checked) checkBoxKopf.Image = global::TeldaTec.Win.Properties.Resources.pick; else checkBoxKopf.Image = global::TeldaTec.Win.Properties.Resources.pickok;
            if (checkBoxKopf.Checked) kopf = "True";
            // Both parameters are sent on every call, so the other toggle's state is kept after
            // the refresh.
            ReportParameter[] ReportParameters = new ReportParameter[2];
            ReportParameters[0] = new ReportParameter("Kopf", kopf, false);
            String fuss = "False";
            if (checkBoxFus.Checked ) fuss = "True";
            ReportParameters[1] = new ReportParameter("Fus", fuss, false);
            // Setting the parameters and refreshing re-renders the report. This fires
            // RenderingComplete again, which re-evaluates panelLeft and the button colours.
            reportViewer.LocalReport.SetParameters(ReportParameters);
            reportViewer.RefreshReport();
          
        }

        private void reportViewer_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Mirrors the header handler for the footer toggle; only the icon that is updated differs,
        /// and both parameters are still read from both buttons.
        /// </summary>
        private void checkBoxFus_Click_1(object sender, EventArgs e)
        {
            String kopf = "False";
            if (checkBoxFus.Checked) checkBoxFus.Image = global::TeldaTec.Win.Properties.Resources.pick; else checkBoxFus.Image = global::TeldaTec.Win.Properties.Resources.pickok;
            if (checkBoxKopf.Checked) kopf = "True";
            ReportParameter[] ReportParameters = new ReportParameter[2];
            ReportParameters[0] = new ReportParameter("Kopf", kopf, false);
            String fuss = "False";
            if (checkBoxFus.Checked) fuss = "True";
            ReportParameters[1] = new ReportParameter("Fus", fuss, false);
            reportViewer.LocalReport.SetParameters(ReportParameters);
            reportViewer.RefreshReport();
        }

        private void Viewer_Shown(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Disposing components also disposes the binding sources that InitializeComponent created
        /// inside that container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Starts the viewer on the embedded RepAngebot report bound to the Angebot table, with
        /// panelLeft disabled and button1 hidden; only that one data source is attached to the
        /// LocalReport here.
        /// </summary>
        public void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Viewer));
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            this.AngebotBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.RepAngebot = new TeldaTec.Win.Reports.RepAngebot();
            this.KundendetailsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.RepKundendetails = new TeldaTec.Win.Reports.RepKundendetails();
            this.panelBorderTop = new System.Windows.Forms.Panel();
            this.cTab = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cTabSchließen = new System.Windows.Forms.ToolStripMenuItem();
            this.panelLeft = new System.Windows.Forms.Panel();
            this.cmdSave = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.cmdPrint = new System.Windows.Forms.Button();
            this.cmdSend = new System.Windows.Forms.Button();
            this.tMain = new System.Windows.Forms.ToolStrip();
            this.tMainClose = new System.Windows.Forms.ToolStripButton();
            this.tMainSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.checkBoxKopf = new System.Windows.Forms.ToolStripButton();
            this.checkBoxFus = new System.Windows.Forms.ToolStripButton();
            this.dlgSave = new System.Windows.Forms.SaveFileDialog();
            this.reportViewer = new Microsoft.Reporting.WinForms.ReportViewer();
            this.dlgPrint = new System.Windows.Forms.PrintDialog();
            this.RechnungenBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.RepRechnungen = new TeldaTec.Win.Reports.RepRechnungen();
            this.AuftraegeBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.RepAuftraege = new TeldaTec.Win.Reports.RepAuftraege();
            this.LieferscheinBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.RepLieferschein = new TeldaTec.Win.Reports.RepLieferschein();
            this.MahnungBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.RepMahnung = new TeldaTec.Win.Reports.RepMahnung();
            this.KundenSource = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.gutbindingSource2 = new System.Windows.Forms.BindingSource(this.components);
            this.RepGutschrift = new TeldaTec.Win.Reports.RepGutschrift();
            this.bindingSource2 = new System.Windows.Forms.BindingSource(this.components);
            this.timebindingSource3 = new System.Windows.Forms.BindingSource(this.components);
            this.timeDataSet = new TeldaTec.Win.Reports.timeDataSet();
            this.kundeprintTableAdapter = new TeldaTec.Win.Reports.timeDataSetTableAdapters.KundeprintTableAdapter();
            this.bindingSource3 = new System.Windows.Forms.BindingSource(this.components);
            this.repRechneu = new TeldaTec.Win.Reports.RepRechneu();
            this.heizwerkDataSet = new TeldaTec.Win.Reports.HeizwerkDataSet();
            this.bindingSource4 = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.AngebotBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepAngebot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.KundendetailsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepKundendetails)).BeginInit();
            this.cTab.SuspendLayout();
            this.panelLeft.SuspendLayout();
            this.tMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RechnungenBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepRechnungen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AuftraegeBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepAuftraege)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LieferscheinBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepLieferschein)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MahnungBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepMahnung)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.KundenSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gutbindingSource2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepGutschrift)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timebindingSource3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repRechneu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.heizwerkDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource4)).BeginInit();
            this.SuspendLayout();
            // 
            // AngebotBindingSource
            // 
            this.AngebotBindingSource.DataMember = "Angebot";
            this.AngebotBindingSource.DataSource = this.RepAngebot;
            // 
            // RepAngebot
            // 
            this.RepAngebot.DataSetName = "RepAngebot";
            this.RepAngebot.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // KundendetailsBindingSource
            // 
            this.KundendetailsBindingSource.DataMember = "Kundendetails";
            this.KundendetailsBindingSource.DataSource = this.RepKundendetails;
            // 
            // RepKundendetails
            // 
            this.RepKundendetails.DataSetName = "RepKundendetails";
            this.RepKundendetails.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // panelBorderTop
            // 
            this.panelBorderTop.BackColor = System.Drawing.SystemColors.Control;
            this.panelBorderTop.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBorderTop.Location = new System.Drawing.Point(0, 495);
            this.panelBorderTop.Name = "panelBorderTop";
            this.panelBorderTop.Size = new System.Drawing.Size(815, 10);
            this.panelBorderTop.TabIndex = 8;
            // 
            // cTab
            // 
            this.cTab.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cTabSchließen});
            this.cTab.Name = "cTab";
            this.cTab.Size = new System.Drawing.Size(126, 26);
            // 
            // cTabSchließen
            // 
            this.cTabSchließen.Name = "cTabSchließen";
            this.cTabSchließen.Size = new System.Drawing.Size(125, 22);
            this.cTabSchließen.Text = "Schließen";
            this.cTabSchließen.Click += new System.EventHandler(this.cTabSchließen_Click);
            // 
            // panelLeft
            // 
            this.panelLeft.Controls.Add(this.cmdSave);
            this.panelLeft.Controls.Add(this.button1);
            this.panelLeft.Controls.Add(this.cmdPrint);
            this.panelLeft.Controls.Add(this.cmdSend);
            this.panelLeft.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelLeft.Enabled = false;
            this.panelLeft.Location = new System.Drawing.Point(702, 25);
            this.panelLeft.Name = "panelLeft";
            this.panelLeft.Size = new System.Drawing.Size(113, 470);
            this.panelLeft.TabIndex = 10;
            // 
            // cmdSave
            // 
            this.cmdSave.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.cmdSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdSave.Image = global::TeldaTec.Win.Properties.Resources.Download;
            this.cmdSave.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.cmdSave.Location = new System.Drawing.Point(15, 19);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(80, 80);
            this.cmdSave.TabIndex = 0;
            this.cmdSave.TabStop = false;
            this.cmdSave.Text = "Speichern";
            this.cmdSave.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cmdSave.UseVisualStyleBackColor = true;
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // button1
            // 
            this.button1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Image = global::TeldaTec.Win.Properties.Resources.Print;
            this.button1.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.button1.Location = new System.Drawing.Point(15, 314);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(80, 80);
            this.button1.TabIndex = 0;
            this.button1.TabStop = false;
            this.button1.Text = "Drucken";
            this.button1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // cmdPrint
            // 
            this.cmdPrint.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.cmdPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdPrint.Image = global::TeldaTec.Win.Properties.Resources.Print;
            this.cmdPrint.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.cmdPrint.Location = new System.Drawing.Point(15, 116);
            this.cmdPrint.Name = "cmdPrint";
            this.cmdPrint.Size = new System.Drawing.Size(80, 80);
            this.cmdPrint.TabIndex = 0;
            this.cmdPrint.TabStop = false;
            this.cmdPrint.Text = "Drucken";
            this.cmdPrint.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cmdPrint.UseVisualStyleBackColor = true;
            this.cmdPrint.Click += new System.EventHandler(this.cmdPrint_Click);
            // 
            // cmdSend
            // 
            this.cmdSend.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.cmdSend.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdSend.Image = ((System.Drawing.Image)(resources.GetObject("cmdSend.Image")));
            this.cmdSend.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.cmdSend.Location = new System.Drawing.Point(15, 214);
            this.cmdSend.Name = "cmdSend";
            this.cmdSend.Size = new System.Drawing.Size(80, 80);
            this.cmdSend.TabIndex = 0;
            this.cmdSend.TabStop = false;
            this.cmdSend.Text = "Mail Senden";
            this.cmdSend.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cmdSend.UseVisualStyleBackColor = true;
            this.cmdSend.Click += new System.EventHandler(this.cmdSend_Click);
            // 
            // tMain
            // 
            this.tMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tMainClose,
            this.tMainSep1,
            this.checkBoxKopf,
            this.checkBoxFus});
            this.tMain.Location = new System.Drawing.Point(0, 0);
            this.tMain.Name = "tMain";
            this.tMain.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.tMain.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.tMain.Size = new System.Drawing.Size(815, 25);
            this.tMain.TabIndex = 12;
            this.tMain.Text = "toolStrip1";
            // 
            // tMainClose
            // 
            this.tMainClose.Image = global::TeldaTec.Win.Properties.Resources.Back;
            this.tMainClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tMainClose.Name = "tMainClose";
            this.tMainClose.Size = new System.Drawing.Size(78, 22);
            this.tMainClose.Text = "Schließen";
            this.tMainClose.Click += new System.EventHandler(this.tMainClose_Click);
            // 
            // tMainSep1
            // 
            this.tMainSep1.Name = "tMainSep1";
            this.tMainSep1.Size = new System.Drawing.Size(6, 25);
            // 
            // checkBoxKopf
            // 
            this.checkBoxKopf.CheckOnClick = true;
            this.checkBoxKopf.Image = global::TeldaTec.Win.Properties.Resources.pickok;
            this.checkBoxKopf.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.checkBoxKopf.Name = "checkBoxKopf";
            this.checkBoxKopf.Size = new System.Drawing.Size(75, 22);
            this.checkBoxKopf.Text = "Kopfzeile";
            this.checkBoxKopf.Click += new System.EventHandler(this.checkBoxKopf_Click_1);
            // 
            // checkBoxFus
            // 
            this.checkBoxFus.CheckOnClick = true;
            this.checkBoxFus.Image = global::TeldaTec.Win.Properties.Resources.pickok;
            this.checkBoxFus.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.checkBoxFus.Name = "checkBoxFus";
            this.checkBoxFus.Size = new System.Drawing.Size(70, 22);
            this.checkBoxFus.Text = "Fußzeile";
            this.checkBoxFus.Click += new System.EventHandler(this.checkBoxFus_Click_1);
            // 
            // dlgSave
            // 
            this.dlgSave.Filter = "PDF-Datei|*.pdf|Alle Dateien|*.*";
            // 
            // reportViewer
            // 
            this.reportViewer.AutoScroll = true;
            this.reportViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            reportDataSource1.Name = "RepAngebot_Angebot";
            reportDataSource1.Value = this.AngebotBindingSource;
            this.reportViewer.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "TeldaTec.Win.Reports.RepAngebot.rdlc";
            this.reportViewer.Location = new System.Drawing.Point(0, 25);
            this.reportViewer.Name = "reportViewer";
            this.reportViewer.Size = new System.Drawing.Size(702, 470);
            this.reportViewer.TabIndex = 1;
            this.reportViewer.ZoomMode = Microsoft.Reporting.WinForms.ZoomMode.FullPage;
            this.reportViewer.ZoomPercent = 33;
            this.reportViewer.RenderingComplete += new Microsoft.Reporting.WinForms.RenderingCompleteEventHandler(this.reportViewer_RenderingComplete);
            this.reportViewer.Load += new System.EventHandler(this.reportViewer_Load);
            // 
            // dlgPrint
            // 
            this.dlgPrint.UseEXDialog = true;
            // 
            // RechnungenBindingSource
            // 
            this.RechnungenBindingSource.DataMember = "Rechnungen";
            this.RechnungenBindingSource.DataSource = this.RepRechnungen;
            // 
            // RepRechnungen
            // 
            this.RepRechnungen.DataSetName = "RepRechnungen";
            this.RepRechnungen.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // AuftraegeBindingSource
            // 
            this.AuftraegeBindingSource.DataMember = "Auftraege";
            this.AuftraegeBindingSource.DataSource = this.RepAuftraege;
            // 
            // RepAuftraege
            // 
            this.RepAuftraege.DataSetName = "RepAuftraege";
            this.RepAuftraege.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // LieferscheinBindingSource
            // 
            this.LieferscheinBindingSource.DataMember = "Lieferschein";
            this.LieferscheinBindingSource.DataSource = this.RepLieferschein;
            // 
            // RepLieferschein
            // 
            this.RepLieferschein.DataSetName = "RepLieferschein";
            this.RepLieferschein.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // MahnungBindingSource
            // 
            this.MahnungBindingSource.DataMember = "Mahnung";
            this.MahnungBindingSource.DataSource = this.RepMahnung;
            // 
            // RepMahnung
            // 
            this.RepMahnung.DataSetName = "RepMahnung";
            this.RepMahnung.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // KundenSource
            // 
            this.KundenSource.DataMember = "Kundendetails";
            this.KundenSource.DataSource = this.RepKundendetails;
            // 
            // bindingSource1
            // 
            this.bindingSource1.DataSource = this.KundenSource;
            // 
            // gutbindingSource2
            // 
            this.gutbindingSource2.DataMember = "Gutschrift";
            this.gutbindingSource2.DataSource = this.RepGutschrift;
            // 
            // RepGutschrift
            // 
            this.RepGutschrift.DataSetName = "RepGutschrift";
            this.RepGutschrift.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // bindingSource2
            // 
            this.bindingSource2.DataMember = "Gutschrift";
            this.bindingSource2.DataSource = this.RepGutschrift;
            // 
            // timebindingSource3
            // 
            this.timebindingSource3.DataMember = "Kundeprint";
            this.timebindingSource3.DataSource = this.timeDataSet;
            // 
            // timeDataSet
            // 
            this.timeDataSet.DataSetName = "timeDataSet";
            this.timeDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // kundeprintTableAdapter
            // 
            this.kundeprintTableAdapter.ClearBeforeFill = true;
            // 
            // bindingSource3
            // 
            this.bindingSource3.DataMember = "repneu";
            this.bindingSource3.DataSource = this.repRechneu;
            // 
            // repRechneu
            // 
            this.repRechneu.DataSetName = "RepRechneu";
            this.repRechneu.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // heizwerkDataSet
            // 
            this.heizwerkDataSet.DataSetName = "HeizwerkDataSet";
            this.heizwerkDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // bindingSource4
            // 
            this.bindingSource4.DataMember = "Zahler";
            this.bindingSource4.DataSource = this.heizwerkDataSet;
            // 
            // Viewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(815, 505);
            this.Controls.Add(this.reportViewer);
            this.Controls.Add(this.panelLeft);
            this.Controls.Add(this.tMain);
            this.Controls.Add(this.panelBorderTop);
            this.DockAreas = WeifenLuo.WinFormsUI.Docking.DockAreas.Document;
            this.Name = "Viewer";
            this.TabPageContextMenuStrip = this.cTab;
            this.TabText = "Seitenansicht";
            this.Text = "Seitenansicht";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Viewer_FormClosed);
            this.Load += new System.EventHandler(this.Viewer_Load);
            this.Shown += new System.EventHandler(this.Viewer_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.AngebotBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepAngebot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.KundendetailsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepKundendetails)).EndInit();
            this.cTab.ResumeLayout(false);
            this.panelLeft.ResumeLayout(false);
            this.tMain.ResumeLayout(false);
            this.tMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RechnungenBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepRechnungen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AuftraegeBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepAuftraege)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LieferscheinBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepLieferschein)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MahnungBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepMahnung)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.KundenSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gutbindingSource2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepGutschrift)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timebindingSource3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeDataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repRechneu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.heizwerkDataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource4)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
