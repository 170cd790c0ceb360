/*
 * Builds a docked window that lists fixed report names in a tree and previews the chosen report
 * for a date range. Berichte_Load fills treeView1 once, and Berichte_Shown then sets d1 to 1
 * January and d2 to now. Selecting a node, pressing aktualisieren or picking a year calls
 * anzeigen. That method reloads c1Report1 from the XML definition file and sets its connection,
 * SQL record source and period caption. It then hands the document to c1PrintPreviewControl1. The
 * reports share c1Report1, so a call that loads nothing shows the definition left by the previous
 * call.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TeldaTec.Win.Properties;
using Microsoft.Reporting.WinForms;
using WeifenLuo.WinFormsUI.Docking;

namespace TeldaTec.Win
{
   /// <summary>
   /// Docked report window. The tree on the left chooses a C1Report, which is filled from SQL for
   /// the date range d1..d2 and shown in the preview on the right.
   /// </summary>
   public class Berichte : DockContent
   {
      /// <summary>
      /// conn receives Settings.Default.con unchanged in Berichte_Load, while connString prefixes
      /// the same setting with an OLE DB provider for the report data source.
      /// </summary>
      SqlConnection conn = new SqlConnection();
      /// <summary>
      /// Rebuilt at the start of every anzeigen call from the current setting.
      /// </summary>
      string connString;

      private System.ComponentModel.IContainer components = null;
      private SplitContainer splitContainer1;
      private SplitContainer splitContainer2;
      /// <summary>
      /// The text of each child node is the key anzeigen compares to choose a report, so these
      /// texts act as identifiers, not just labels.
      /// </summary>
      private TreeView treeView1;
      private ToolStrip tMenue;
      private ToolStripButton tMenueClose;
      private ToolStripSeparator tMenueSep0;
      private ReportViewer reportViewer;
      private ContextMenuStrip cTab;
      private ToolStripMenuItem cTabSchließen;
      private C1.Win.C1Preview.C1PrintPreviewControl c1PrintPreviewControl1;
      /// <summary>
      /// Holds one report definition at a time; each Load call replaces it, and its state carries
      /// over between anzeigen calls.
      /// </summary>
      private C1.C1Report.C1Report c1Report1;
      /// <summary>
      /// Only the "Umsatz pro Kunde" query reads this text, as the year filter for credit notes;
      /// every other report ignores it.
      /// </summary>
      private ToolStripComboBox toolStripComboBox1;
      /// <summary>
      /// Every query uses the first ten characters of the Text of d1 and d2 as SQL date literals:
      /// d1 as the start day, and d2 with an end time appended.
      /// </summary>
      private DateTimePicker d1;
      private DateTimePicker d2;
      private Label label2;
      private Label label1;
      private ToolStripButton toolStripButton1;
      private Button button1;

      #region Windows

      /// <summary>
      /// InitializeComponent must run first because it creates toolStripComboBox1 and sets its text
      /// to "2019", which the next statement then overwrites.
      /// </summary>
      public Berichte()
      {
         InitializeComponent();

         // The current year is shown even when it is not in the item list. This text is read as
         // the year for the credit-note sums.
         toolStripComboBox1.Text = DateTime.Now.Year.ToString();
      }

      private void tMenueClose_Click(object sender, EventArgs e)
      {
         Close();
      }

      /// <summary>
      /// Compares the selected node text against fixed strings in independent if blocks. Each
      /// matching block loads its layout and sets the connection, then the record source, then the
      /// caption field. Only after all blocks have run is the document handed to the preview.
      /// Nothing happens when no node is selected.
      /// </summary>
      private void anzeigen()
      {
          connString = "Provider=SQLOLEDB.1;" + Settings.Default.con;

         // Every name passed to c1Report1.Load must exist as a report in this XML file.
         string boot = "c://Alrevan//Temp"+Settings.Default.rvs+"//Berichte.xml";

         // The root node is only a heading and produces no report. Node texts here must match the
         // texts added in Berichte_Load exactly.
         if (treeView1.SelectedNode != null && treeView1.SelectedNode.Text != "Berichtsübersicht")
         {
            // Unlike the dialog reports below, this branch builds its report without asking for
            // confirmation.
            if (treeView1.SelectedNode.Text == "Umsatz pro Kunde")
            {
               int jahr;
               // Only details with no SetId, or whose SetId equals their own Id, are summed.
               int.TryParse(toolStripComboBox1.Text, out jahr);
               // Load replaces the whole report definition, so RecordSource, field texts and the
               // connection string must be set after it.
               c1Report1.Load(boot, treeView1.SelectedNode.Text);
               // Invoices and purchase costs are limited to the d1..d2 range, while credit notes
               // are limited to the calendar year from toolStripComboBox1. If that text is not a
               // number, jahr stays 0. Missing sums count as 0. For example, with sumRE 1200,
               // sumGS 200 and a cost of 700, JahresSaldo is 1000 and sumDB is 500. Customers with
               // neither invoices nor credit notes are dropped.
               c1Report1.DataSource.RecordSource = @" select  kunden.kundennummer, kunden.name1, kunden.name2, kunden.strasse, kunden.plz, kunden.ort, res.sumRE, gss.sumGS,    (coalesce(res.sumRE,0)-coalesce(ghj.sumDB,0)) as sumDB ,    (coalesce(res.sumRE,0)-coalesce(gss.sumGS,0)) as JahresSaldo , ROW_NUMBER() OVER(ORDER BY  (coalesce(res.sumRE,0)-coalesce(gss.sumGS,0)) desc) AS Row    from kunden left join  ( select kunden.kundennummer,    sum(rechnungendetails.summe) as sumRE     from rechnungen inner join kunden on kunden.id = rechnungen.kundenid     inner join rechnungendetails on rechnungen.id = rechnungendetails.rechnungid     where rechnungen.datum between '" + d1.Text.Substring(0,10) + "' and '" + d2.Text.Substring(0,10) + " 23:55'"
                                                + @"AND (SetId is null OR SetId = rechnungendetails.Id)    group by  kunden.kundennummer)     res on res.kundennummer = kunden.kundennummer      left join ( select kundennummer, sum(gutschriftdetails.summe) as sumGS   from gutschrift join kunden on kunden.id=Gutschrift.KundenId     inner join gutschriftdetails on gutschriftdetails.gutschriftid = gutschrift.id     where year(datum) = " + jahr + @" AND (SetId is null OR SetId = gutschriftdetails.Id) group by kundennummer )   gss  on gss.kundennummer = kunden.kundennummer  left join      ( select kundennummer, ROUND( sum(menge*einkaufspreis ), 2) as sumDB   from rechnungen join kunden on kunden.id=rechnungen.KundenId    inner join RechnungenDetails on RechnungenDetails.rechnungid = Rechnungen.id    where datum between '" + d1.Text.Substring(0,10) + "'  and  '" + d2.Text.Substring(0,10) + " 23:55'  AND (SetId is null OR SetId = RechnungenDetails.Id) group by kundennummer )  ghj    on  ghj.kundennummer = kunden.kundennummer    where sumRE is not null or sumGS is not null order by JahresSaldo desc"; 
               // Substring(0,10) expects the short date text to be at least ten characters long,
               // for example "01.01.2019". A shorter text throws. The end day is included up to
               // 23:55 here, while the other reports use 23:59.
               c1Report1.Fields["Field3"].Text = "Auswertungszeitraum  " + d1.Text.Substring(0,10) + " bis " + d2.Text.Substring(0,10);
  
               c1Report1.DataSource.ConnectionString = connString;
            }

            // For "Umsatz pro Kunde" this repeats the assignment already made in that branch. For
            // the other reports it applies to the previously loaded definition and is set again
            // after their own Load.
            c1Report1.DataSource.ConnectionString = connString;

            // Sums net and gross per article and unit across all customers, with no SetId filter
            // and no customer columns.
            if (treeView1.SelectedNode.Text == "Monatsauswertung")
            {
               DatumAuswahl dt = new DatumAuswahl();
               // If the dialog is cancelled, c1Report1 keeps whatever report was loaded before,
               // and that report is still handed to the preview below. The query takes its range
               // from d1 and d2.
               if (dt.ShowDialog() == DialogResult.OK)
               {
                  // Loads by the node text itself, so the XML must contain a report named exactly
                  // "Monatsauswertung". The branches below pass shorter layout names instead.
                  c1Report1.Load(boot, treeView1.SelectedNode.Text);
                  c1Report1.DataSource.ConnectionString = connString;
                  
                  // Casting MwStSatz to money keeps the fraction that integer division by 100
                  // would lose. For example, Summe 100 at a rate of 19 gives 100 * 1.19 = 119.00
                  // brutto, rounded to two places per group.
                  c1Report1.DataSource.RecordSource = @" select artikelnr,einheit,( select text from artikel where id = artikelnr ) as Artkelname  , sum(menge), sum( summe) as netto,ROUND(SUM((Summe) * (cast( MwStSatz AS money) / 100 + 1)), 2)  as brutto  FROM         Rechnungen r INNER JOIN     RechnungenDetails re on re .rechnungid = r.id   where datum between '" + d1.Text.Substring(0,10) + "'  and  '" + d2.Text.Substring(0,10) + " 23:55'  group by artikelnr,einheit";
                  // The caption field name depends on the loaded layout (Field3, Field7, Field8,
                  // Field9 or Field1), so it must match the definition just loaded.
                  c1Report1.Fields["Field7"].Text = "Auswertungszeitraum  " + d1.Text.Substring(0,10) + " bis " + d2.Text.Substring(0,10);
 

               }
            }
            // Rows are grouped per article, remark, customer and the anteile1 and anteile2
            // columns. The left join to kunden keeps invoices without a matching customer, with
            // empty customer columns.
            if (treeView1.SelectedNode.Text == "MBR-Auswertung")
            {
               DatumAuswahl dt = new DatumAuswahl();
               if (dt.ShowDialog() == DialogResult.OK)
               {
                  // The layout name "mbr" differs from the node text.
                  c1Report1.Load(boot, "mbr");
                  c1Report1.DataSource.ConnectionString = connString;

                  c1Report1.DataSource.RecordSource = @"select artikelnr,anmerkung as mr ,[anteile1]  ,anteile2,kunden .kundennummer as lfbis ,kunden.plz,kunden.ort,kunden.name1 as name  ,( select text from artikel where id = artikelnr ) as Artkelname    , sum(menge) as menge, sum( Summe) as netto ,ROUND(SUM((Summe) * (cast( MwStSatz AS money) / 100 + 1)), 2)  as brutto  FROM         Rechnungen r INNER JOIN    RechnungenDetails re on re .rechnungid = r.id       left outer join kunden on kunden.id = kundenid    where datum between '" + d1.Text.Substring(0,10) + "'  and  '" + d2.Text.Substring(0,10) + " 23:59'   group by text,artikelnr,anmerkung,kunden .kundennummer,kunden.plz,kunden.ort,kunden.name1 ,[anteile1]    ,[anteile2]";
                  c1Report1.Fields["Field8"].Text = "Auswertungszeitraum  " + d1.Text.Substring(0,10) + " bis " + d2.Text.Substring(0,10);


               }
            }
            // Also groups by datum, so each invoice date gets its own row per article and
            // customer. This branch reuses the Field8 caption like MBR-Auswertung.
            if (treeView1.SelectedNode.Text == "Verkauf Monat")
            {
               DatumAuswahl dt = new DatumAuswahl();
               if (dt.ShowDialog() == DialogResult.OK)
               {
                  c1Report1.Load(boot, "verkauf");
                  c1Report1.DataSource.ConnectionString = connString;

                  c1Report1.DataSource.RecordSource = @"select artikelnr,datum ,kunden .kundennummer as lfbis ,kunden.plz,kunden.ort,kunden.name1 as name ,kunden.Strasse ,( select text from artikel where id = artikelnr ) as Artkelname    , sum(menge) as menge, sum( Summe) as netto ,ROUND(SUM((Summe) * (cast( MwStSatz AS money) / 100 + 1)), 2)  as brutto  FROM         Rechnungen r INNER JOIN    RechnungenDetails re on re .rechnungid = r.id       left outer join kunden on kunden.id = kundenid    where datum between '" + d1.Text.Substring(0, 10) + "'  and  '" + d2.Text.Substring(0,10) + @" 23:59'     group by text,artikelnr,datum,kunden .kundennummer,kunden.plz,kunden.ort,kunden.name1 ,kunden.Strasse ";
                  c1Report1.Fields["Field8"].Text = "Auswertungszeitraum  " + d1.Text.Substring(0,10) + " bis " + d2.Text.Substring(0,10);


               }
            }
            // This and the four article reports show no dialog and pass d1 and d2 directly to the
            // stored procedure Auswertung.
            if (treeView1.SelectedNode.Text == "MBR-Auswertung Gesamt")
            {

               // The layout name "MR_" differs from the node text.
               c1Report1.Load(boot, "MR_");
               c1Report1.DataSource.ConnectionString = connString;
               // Stored procedure call. The two date strings are passed as literals, with the end
               // date extended to 23:59.
               c1Report1.DataSource.RecordSource = "Auswertung (0,100,'" + d1.Text.Substring(0,10) + "' ,'" + d2.Text.Substring(0,10) + " 23:59')";
               c1Report1.Fields["Field9"].Text = "Auswertungszeitraum  " + d1.Text.Substring(0,10) + " bis " + d2.Text.Substring(0,10);



            }
            // The first procedure argument differs per article report (1, 11, 2, 22), while the
            // second is 100 in every call.
            if (treeView1.SelectedNode.Text == "Artikel-Bericht_Preis")
            {
               c1Report1.Load(boot, "Artikel");
               c1Report1.DataSource.ConnectionString = connString;
               c1Report1.DataSource.RecordSource = "Auswertung (1,100,'" + d1.Text.Substring(0,10) + "' ,'" + d2.Text.Substring(0,10) + " 23:59')";
               c1Report1.Fields["Field1"].Text = "Auswertungszeitraum  " + d1.Text.Substring(0,10) + " bis " + d2.Text.Substring(0,10);



            }
            if (treeView1.SelectedNode.Text == "Artikel-Bericht_Menge")
            {
               // The price and quantity reports use the same layout and differ only in the first
               // procedure argument.
               c1Report1.Load(boot, "Artikel");
               c1Report1.DataSource.ConnectionString = connString;
               c1Report1.DataSource.RecordSource = "Auswertung (11,100,'" + d1.Text.Substring(0,10) + "' ,'" + d2.Text.Substring(0,10) + " 23:59')";
               c1Report1.Fields["Field1"].Text = "Auswertungszeitraum  " + d1.Text.Substring(0,10) + " bis " + d2.Text.Substring(0,10);



            }
            // Unlike the Bericht pair, the two chart reports load different layouts,
            // "Artikel_Grafik" and "Artikel_GrafikM".
            if (treeView1.SelectedNode.Text == "Artikel-Grafik_Preis")
            {
               c1Report1.Load(boot, "Artikel_Grafik");
               c1Report1.DataSource.ConnectionString = connString;
               c1Report1.DataSource.RecordSource = "Auswertung (2,100,'" + d1.Text.Substring(0,10) + "' ,'" + d2.Text.Substring(0,10) + " 23:59')";
               c1Report1.Fields["Field1"].Text = "Auswertungszeitraum  " + d1.Text.Substring(0,10) + " bis " + d2.Text.Substring(0,10);



            }
            if (treeView1.SelectedNode.Text == "Artikel-Grafik_Menge")
            {
               c1Report1.Load(boot, "Artikel_GrafikM");
               c1Report1.DataSource.ConnectionString = connString;
               c1Report1.DataSource.RecordSource = "Auswertung (22,100,'" + d1.Text.Substring(0,10) + "' ,'" + d2.Text.Substring(0,10) + " 23:59')";
               c1Report1.Fields["Field1"].Text = "Auswertungszeitraum  " + d1.Text.Substring(0,10) + " bis " + d2.Text.Substring(0,10);



            }

            // This runs for every selection except the heading, so a node that matches no branch
            // shows the last loaded report again.
            c1PrintPreviewControl1.Document = c1Report1.Document;

            c1PrintPreviewControl1.Enabled = true;
            c1PrintPreviewControl1.Refresh();
            c1PrintPreviewControl1.Show();
         }
      }

      /// <summary>
      /// Builds the tree under the silver heading "Berichtsübersicht", plus a second silver heading
      /// when the oel setting is on.
      /// </summary>
      private void Berichte_Load(object sender, EventArgs e)
      {
         
         // Uses the bare setting, without the provider prefix that anzeigen adds for the report.
         conn.ConnectionString = Settings.Default.con;
         // The three-part name reads the Report table from rvs_User regardless of the connection's
         // default database.
         string CommandText = @"  SELECT [Reportname] ,[Art] FROM [rvs_User].[dbo].[Report] where art =  2 ";
         SqlCommand cmd = new SqlCommand(CommandText, conn);

         conn.Open();
         SqlDataReader dr = cmd.ExecuteReader();


         treeView1.CheckBoxes = false;
         // This executes the query and advances the reader one row. The tree below is built from
         // fixed texts.
         dr.Read();

         TreeNode tb;
         string tr = "Berichtsübersicht";
         tb = new TreeNode(tr);
         // Nodes.Add(string) returns the node it placed in the tree, so tb refers to that node and
         // receives the children.
         tb = treeView1.Nodes.Add(tr);
         // Index 0 is this heading because the tree holds no nodes before Load runs.
         treeView1.Nodes[0].BackColor = Color.Silver;
         string rr= "Umsatz pro Kunde";
         tb.Nodes.Add(rr);
         // The "Sonderberichte" group and its reports exist only when the oel setting is on.
         if (Settings.Default.oel == true)
         {
             tr = "Sonderberichte";
             tb = new TreeNode(tr);
             tb = treeView1.Nodes.Add(tr);
             // Index 1 is "Sonderberichte", the second root node.
             treeView1.Nodes[1].BackColor = Color.Silver;

             rr = "Monatsauswertung";
             // Replace leaves "Monatsauswertung" unchanged because it does not contain
             // "/Jahresauswertung", so the node text matches the string anzeigen compares.
             tb.Nodes.Add(rr.Replace("/Jahresauswertung", ""));
             tb.Nodes.Add("MBR-Auswertung");
             tb.Nodes.Add("MBR-Auswertung Gesamt");
             tb.Nodes.Add("Verkauf Monat");
            
         }

        

         
         // tb is the last group added, so the article nodes sit under "Sonderberichte" when oel is
         // set and under "Berichtsübersicht" otherwise.
         rr = "Artikel-Bericht_Preis";
         // tb still points to the last heading added, which decides the parent of these four
         // nodes.
         tb.Nodes.Add(rr);
         tb.Nodes.Add("Artikel-Bericht_Menge");


         tb.Nodes.Add("Artikel-Grafik_Preis");
         tb.Nodes.Add("Artikel-Grafik_Menge");
         
         // Expanding all nodes makes every report visible without clicking the headings.
         treeView1.ExpandAll();
      }
      #endregion

      #region c1PrintPreviewControl1

      private void tMenueNew_Click(object sender, EventArgs e)
      {

      }                   

      #endregion

      /// <summary>
      /// Handler for the tab context menu cTab, which is attached as TabPageContextMenuStrip.
      /// </summary>
      private void cTabSchließen_Click(object sender, EventArgs e)
      {
         Close();
      }

       private void splitContainer2_Panel1_Paint(object sender, PaintEventArgs e)
       {
           
       }
            
       private void toolStripButton2_Click(object sender, EventArgs e)
       {
           anzeigen();
       }

       private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
       {
           // Selecting a node builds its report at once, so the date dialog of a dialog report
           // appears on every selection.
           anzeigen();
       }

       /// <summary>
       /// Fires only when a listed year is picked; typing a year changes the text without raising
       /// this event.
       /// </summary>
       private void toolStripComboBox1_SelectedIndexChanged(object sender, EventArgs e)
       {
           anzeigen();
       }

       private void toolStripComboBox2_TextChanged(object sender, EventArgs e)
       {
           anzeigen();
       }

       /// <summary>
       /// Runs after Berichte_Load, so the tree already exists when the default range is set.
       /// </summary>
       private void Berichte_Shown(object sender, EventArgs e)
       {
           // The string is parsed with the current culture and is written in day.month.year order.
           // The dates are set in Shown, after the tree has been built in Load.
           d1.Value = Convert.ToDateTime("01.01." + Convert.ToString(DateTime.Now.Year));
           // d2 includes the current time, but the queries keep only its date part and append
           // their own end time.
           d2.Value = DateTime.Now;
           // Keeps the upper panel of dates and the button at a fixed height above the tree.
           splitContainer2.IsSplitterFixed = true;
       }

       /// <summary>
       /// This is the "Schließen" button in tMenue, the strip above the date pickers.
       /// </summary>
       private void toolStripButton1_Click(object sender, EventArgs e)
       {
           this.Close();
       }

       private void button1_Click(object sender, EventArgs e)
       {
           // This rebuilds the report for the node that is still selected, using the current d1
           // and d2.
           anzeigen();
       }

       /// <summary>
       /// components only tracks items created with it, such as cTab; the controls are released
       /// through the form's control tree in base.Dispose.
       /// </summary>
       protected override void Dispose(bool disposing)
       {
          if (disposing && components != null)
          {
             components.Dispose();
          }
          base.Dispose(disposing);
       }

       /// <summary>
       /// splitContainer1 puts the date panel and tree on the left and the preview on the right.
       /// This method wires the AfterSelect, button, combo, Load and Shown handlers. c1Report1
       /// starts with a definition read from the form resources.
       /// </summary>
       private void InitializeComponent()
       {
          components = new System.ComponentModel.Container();
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Berichte));
          splitContainer1 = new SplitContainer();
          splitContainer2 = new SplitContainer();
          button1 = new Button();
          label1 = new Label();
          label2 = new Label();
          d2 = new DateTimePicker();
          d1 = new DateTimePicker();
          tMenue = new ToolStrip();
          toolStripButton1 = new ToolStripButton();
          treeView1 = new TreeView();
          c1PrintPreviewControl1 = new C1.Win.C1Preview.C1PrintPreviewControl();
          tMenueClose = new ToolStripButton();
          tMenueSep0 = new ToolStripSeparator();
          toolStripComboBox1 = new ToolStripComboBox();
          cTab = new ContextMenuStrip(components);
          cTabSchließen = new ToolStripMenuItem();
          c1Report1 = new C1.C1Report.C1Report();
          ((System.ComponentModel.ISupportInitialize)splitContainer1).BeginInit();
          splitContainer1.Panel1.SuspendLayout();
          splitContainer1.Panel2.SuspendLayout();
          splitContainer1.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)splitContainer2).BeginInit();
          splitContainer2.Panel1.SuspendLayout();
          splitContainer2.Panel2.SuspendLayout();
          splitContainer2.SuspendLayout();
          tMenue.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)c1PrintPreviewControl1).BeginInit();
          ((System.ComponentModel.ISupportInitialize)c1PrintPreviewControl1.PreviewPane).BeginInit();
          c1PrintPreviewControl1.SuspendLayout();
          cTab.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)c1Report1).BeginInit();
          SuspendLayout();
          // 
          // splitContainer1
          // 
          splitContainer1.Dock = DockStyle.Fill;
          splitContainer1.Location = new Point(0, 0);
          splitContainer1.Name = "splitContainer1";
          splitContainer1.Panel1.Controls.Add(splitContainer2);
          splitContainer1.Panel2.Controls.Add(c1PrintPreviewControl1);
          splitContainer1.Size = new Size(1312, 761);
          splitContainer1.SplitterDistance = 185;
          splitContainer1.TabIndex = 0;
          // 
          // splitContainer2
          // 
          splitContainer2.Dock = DockStyle.Fill;
          splitContainer2.Location = new Point(0, 0);
          splitContainer2.Name = "splitContainer2";
          splitContainer2.Orientation = Orientation.Horizontal;
          splitContainer2.Panel1.Controls.Add(button1);
          splitContainer2.Panel1.Controls.Add(label1);
          splitContainer2.Panel1.Controls.Add(label2);
          splitContainer2.Panel1.Controls.Add(d2);
          splitContainer2.Panel1.Controls.Add(d1);
          splitContainer2.Panel1.Controls.Add(tMenue);
          splitContainer2.Panel1.Paint += new PaintEventHandler(splitContainer2_Panel1_Paint);
          splitContainer2.Panel2.Controls.Add(treeView1);
          splitContainer2.Size = new Size(185, 761);
          splitContainer2.SplitterDistance = 104;
          splitContainer2.TabIndex = 0;
          // 
          // button1
          // 
          button1.Location = new Point(62, 78);
          button1.Name = "button1";
          button1.Size = new Size(97, 23);
          button1.TabIndex = 25;
          button1.Text = "aktualisieren";
          button1.UseVisualStyleBackColor = true;
          button1.Click += new EventHandler(button1_Click);
          // 
          // label1
          // 
          label1.AutoSize = true;
          label1.Location = new Point(26, 34);
          label1.Name = "label1";
          label1.Size = new Size(25, 13);
          label1.TabIndex = 24;
          label1.Text = "von";
          // 
          // label2
          // 
          label2.AutoSize = true;
          label2.Location = new Point(26, 60);
          label2.Name = "label2";
          label2.Size = new Size(20, 13);
          label2.TabIndex = 23;
          label2.Text = "bis";
          // 
          // d2
          // 
          d2.Format = DateTimePickerFormat.Short;
          d2.Location = new Point(62, 54);
          d2.Name = "d2";
          d2.Size = new Size(97, 20);
          d2.TabIndex = 22;
          // 
          // d1
          // 
          d1.Format = DateTimePickerFormat.Short;
          d1.Location = new Point(62, 28);
          d1.Name = "d1";
          d1.Size = new Size(97, 20);
          d1.TabIndex = 21;
          // 
          // tMenue
          // 
          tMenue.GripStyle = ToolStripGripStyle.Hidden;
          tMenue.Items.AddRange(new ToolStripItem[] { toolStripButton1 });
          tMenue.Location = new Point(0, 0);
          tMenue.Name = "tMenue";
          tMenue.Padding = new Padding(5, 0, 5, 0);
          tMenue.RenderMode = ToolStripRenderMode.Professional;
          tMenue.Size = new Size(185, 25);
          tMenue.TabIndex = 14;
          tMenue.Text = "Menue";
          // 
          // toolStripButton1
          // 
          toolStripButton1.Image = Resources.Back;
          toolStripButton1.ImageTransparentColor = Color.Magenta;
          toolStripButton1.Name = "toolStripButton1";
          toolStripButton1.Size = new Size(78, 22);
          toolStripButton1.Text = "Schließen";
          toolStripButton1.Click += new EventHandler(toolStripButton1_Click);
          // 
          // treeView1
          // 
          treeView1.Dock = DockStyle.Fill;
          treeView1.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
          treeView1.Location = new Point(0, 0);
          treeView1.Name = "treeView1";
          treeView1.Size = new Size(185, 653);
          treeView1.TabIndex = 0;
          treeView1.AfterSelect += new TreeViewEventHandler(treeView1_AfterSelect);
          // 
          // c1PrintPreviewControl1
          // 
          c1PrintPreviewControl1.Dock = DockStyle.Fill;
          c1PrintPreviewControl1.ImageSet = (C1.Win.C1Preview.ImageSetEnum)3;
          c1PrintPreviewControl1.Location = new Point(0, 0);
          c1PrintPreviewControl1.Name = "c1PrintPreviewControl1";
          c1PrintPreviewControl1.PreviewOutlineView.Dock = DockStyle.Fill;
          c1PrintPreviewControl1.PreviewOutlineView.Location = new Point(0, 0);
          c1PrintPreviewControl1.PreviewOutlineView.Name = "OutlineView";
          c1PrintPreviewControl1.PreviewOutlineView.Size = new Size(165, 427);
          c1PrintPreviewControl1.PreviewOutlineView.TabIndex = 0;
          c1PrintPreviewControl1.PreviewPane.IntegrateExternalTools = true;
          c1PrintPreviewControl1.PreviewPane.TabIndex = 0;
          c1PrintPreviewControl1.PreviewTextSearchPanel.Dock = DockStyle.Right;
          c1PrintPreviewControl1.PreviewTextSearchPanel.Location = new Point(530, 0);
          c1PrintPreviewControl1.PreviewTextSearchPanel.MinimumSize = new Size(200, 240);
          c1PrintPreviewControl1.PreviewTextSearchPanel.Name = "PreviewTextSearchPanel";
          c1PrintPreviewControl1.PreviewTextSearchPanel.Size = new Size(200, 453);
          c1PrintPreviewControl1.PreviewTextSearchPanel.TabIndex = 0;
          c1PrintPreviewControl1.PreviewTextSearchPanel.Visible = false;
          c1PrintPreviewControl1.PreviewThumbnailView.Dock = DockStyle.Fill;
          c1PrintPreviewControl1.PreviewThumbnailView.Location = new Point(0, 0);
          c1PrintPreviewControl1.PreviewThumbnailView.Name = "ThumbnailView";
          c1PrintPreviewControl1.PreviewThumbnailView.Size = new Size(165, 688);
          c1PrintPreviewControl1.PreviewThumbnailView.TabIndex = 0;
          c1PrintPreviewControl1.PreviewThumbnailView.UseImageAsThumbnail = false;
          c1PrintPreviewControl1.Size = new Size(1123, 761);
          c1PrintPreviewControl1.TabIndex = 0;
          c1PrintPreviewControl1.Text = "c1PrintPreviewControl1";
          c1PrintPreviewControl1.ToolBars.File.Open.Name = "btnFileOpen";
          c1PrintPreviewControl1.ToolBars.File.Open.Size = new Size(16, 22);
          c1PrintPreviewControl1.ToolBars.File.PageSetup.Name = "btnPageSetup";
          c1PrintPreviewControl1.ToolBars.File.PageSetup.Size = new Size(23, 22);
          c1PrintPreviewControl1.ToolBars.File.Print.Name = "btnPrint";
          c1PrintPreviewControl1.ToolBars.File.Print.Size = new Size(23, 22);
          c1PrintPreviewControl1.ToolBars.File.Reflow.Name = "btnReflow";
          c1PrintPreviewControl1.ToolBars.File.Reflow.Size = new Size(23, 22);
          c1PrintPreviewControl1.ToolBars.File.Save.Name = "btnFileSave";
          c1PrintPreviewControl1.ToolBars.File.Save.Size = new Size(23, 22);
          c1PrintPreviewControl1.ToolBars.File.ToolTipFileOpen = "";
          c1PrintPreviewControl1.ToolBars.File.ToolTipFileSave = "";
          c1PrintPreviewControl1.ToolBars.File.ToolTipPageSetup = "";
          c1PrintPreviewControl1.ToolBars.File.ToolTipPrint = "";
          c1PrintPreviewControl1.ToolBars.File.ToolTipReflow = "";
          c1PrintPreviewControl1.ToolBars.Navigation.GoFirst.Name = "btnGoFirst";
          c1PrintPreviewControl1.ToolBars.Navigation.GoFirst.Size = new Size(23, 22);
          c1PrintPreviewControl1.ToolBars.Navigation.GoLast.Name = "btnGoLast";
          c1PrintPreviewControl1.ToolBars.Navigation.GoLast.Size = new Size(23, 22);
          c1PrintPreviewControl1.ToolBars.Navigation.GoNext.Name = "btnGoNext";
          c1PrintPreviewControl1.ToolBars.Navigation.GoNext.Size = new Size(23, 22);
          c1PrintPreviewControl1.ToolBars.Navigation.GoPrev.Name = "btnGoPrev";
          c1PrintPreviewControl1.ToolBars.Navigation.GoPrev.Size = new Size(23, 22);
          c1PrintPreviewControl1.ToolBars.Navigation.HistoryNext.Name = "btnHistoryNext";
          c1PrintPreviewControl1.ToolBars.Navigation.HistoryNext.Size = new Size(16, 22);
          c1PrintPreviewControl1.ToolBars.Navigation.HistoryPrev.Name = "btnHistoryPrev";
          c1PrintPreviewControl1.ToolBars.Navigation.HistoryPrev.Size = new Size(16, 22);
          c1PrintPreviewControl1.ToolBars.Navigation.LblOfPages.Name = "lblOfPages";
          c1PrintPreviewControl1.ToolBars.Navigation.LblOfPages.Size = new Size(0, 22);
          c1PrintPreviewControl1.ToolBars.Navigation.LblPage.Name = "lblPage";
          c1PrintPreviewControl1.ToolBars.Navigation.LblPage.Size = new Size(0, 22);
          c1PrintPreviewControl1.ToolBars.Navigation.ToolTipGoToFirstPage = "";
          c1PrintPreviewControl1.ToolBars.Navigation.ToolTipGoToLastPage = "";
          c1PrintPreviewControl1.ToolBars.Navigation.ToolTipGoToNextPage = "";
          c1PrintPreviewControl1.ToolBars.Navigation.ToolTipGoToPrevPage = "";
          c1PrintPreviewControl1.ToolBars.Navigation.ToolTipHistoryNext = "";
          c1PrintPreviewControl1.ToolBars.Navigation.ToolTipHistoryPrev = "";
          c1PrintPreviewControl1.ToolBars.Navigation.ToolTipPageNo = null;
          c1PrintPreviewControl1.ToolBars.Page.Continuous.Name = "btnPageContinuous";
          c1PrintPreviewControl1.ToolBars.Page.Continuous.Size = new Size(23, 22);
          c1PrintPreviewControl1.ToolBars.Page.Facing.Name = "btnPageFacing";
          c1PrintPreviewControl1.ToolBars.Page.Facing.Size = new Size(23, 22);
          c1PrintPreviewControl1.ToolBars.Page.FacingContinuous.Name = "btnPageFacingContinuous";
          c1PrintPreviewControl1.ToolBars.Page.FacingContinuous.Size = new Size(23, 22);
          c1PrintPreviewControl1.ToolBars.Page.Single.Name = "btnPageSingle";
          c1PrintPreviewControl1.ToolBars.Page.Single.Size = new Size(23, 22);
          c1PrintPreviewControl1.ToolBars.Page.ToolTipViewContinuous = "";
          c1PrintPreviewControl1.ToolBars.Page.ToolTipViewFacing = "";
          c1PrintPreviewControl1.ToolBars.Page.ToolTipViewFacingContinuous = "";
          c1PrintPreviewControl1.ToolBars.Page.ToolTipViewSinglePage = "";
          c1PrintPreviewControl1.ToolBars.Text.Find.Name = "btnFind";
          c1PrintPreviewControl1.ToolBars.Text.Find.Size = new Size(23, 22);
          c1PrintPreviewControl1.ToolBars.Text.Hand.Name = "btnHandTool";
          c1PrintPreviewControl1.ToolBars.Text.Hand.Size = new Size(23, 22);
          c1PrintPreviewControl1.ToolBars.Text.SelectText.Name = "btnSelectTextTool";
          c1PrintPreviewControl1.ToolBars.Text.SelectText.Size = new Size(23, 22);
          c1PrintPreviewControl1.ToolBars.Text.ToolTipFind = "";
          c1PrintPreviewControl1.ToolBars.Text.ToolTipToolHand = "";
          c1PrintPreviewControl1.ToolBars.Text.ToolTipToolTextSelect = "";
          c1PrintPreviewControl1.ToolBars.Zoom.ToolTipToolZoomIn = null;
          c1PrintPreviewControl1.ToolBars.Zoom.ToolTipToolZoomOut = null;
          c1PrintPreviewControl1.ToolBars.Zoom.ToolTipZoomFactor = null;
          c1PrintPreviewControl1.ToolBars.Zoom.ToolTipZoomIn = "";
          c1PrintPreviewControl1.ToolBars.Zoom.ToolTipZoomOut = "";
          c1PrintPreviewControl1.ToolBars.Zoom.ToolTipZoomTool = "";
          c1PrintPreviewControl1.ToolBars.Zoom.ZoomIn.Name = "btnZoomIn";
          c1PrintPreviewControl1.ToolBars.Zoom.ZoomIn.Size = new Size(23, 22);
          c1PrintPreviewControl1.ToolBars.Zoom.ZoomInTool.Name = "itemZoomInTool";
          c1PrintPreviewControl1.ToolBars.Zoom.ZoomInTool.Size = new Size(67, 22);
          c1PrintPreviewControl1.ToolBars.Zoom.ZoomOut.Name = "btnZoomOut";
          c1PrintPreviewControl1.ToolBars.Zoom.ZoomOut.Size = new Size(23, 22);
          c1PrintPreviewControl1.ToolBars.Zoom.ZoomOutTool.Name = "itemZoomOutTool";
          c1PrintPreviewControl1.ToolBars.Zoom.ZoomOutTool.Size = new Size(67, 22);
          c1PrintPreviewControl1.ToolBars.Zoom.ZoomTool.DropDownItems.AddRange(new ToolStripItem[] { c1PrintPreviewControl1.ToolBars.Zoom.ZoomInTool, c1PrintPreviewControl1.ToolBars.Zoom.ZoomOutTool });
          c1PrintPreviewControl1.ToolBars.Zoom.ZoomTool.Name = "btnZoomTool";
          c1PrintPreviewControl1.ToolBars.Zoom.ZoomTool.Size = new Size(16, 22);
          // 
          // tMenueClose
          // 
          tMenueClose.ImageTransparentColor = Color.Magenta;
          tMenueClose.Name = "tMenueClose";
          tMenueClose.Size = new Size(62, 22);
          tMenueClose.Text = "Schließen";
          tMenueClose.Click += new EventHandler(tMenueClose_Click);
          // 
          // tMenueSep0
          // 
          tMenueSep0.Name = "tMenueSep0";
          tMenueSep0.Size = new Size(6, 25);
          // 
          // toolStripComboBox1
          // 
          toolStripComboBox1.Items.AddRange(new object[] { "2012", "2013", "2014", "2015", "2016", "2017", "2018", "2019" });
          toolStripComboBox1.Name = "toolStripComboBox1";
          toolStripComboBox1.Size = new Size(75, 23);
          toolStripComboBox1.Text = "2019";
          toolStripComboBox1.SelectedIndexChanged += new EventHandler(toolStripComboBox1_SelectedIndexChanged);
          // 
          // cTab
          // 
          cTab.Items.AddRange(new ToolStripItem[] { cTabSchließen });
          cTab.Name = "cTab";
          cTab.Size = new Size(126, 26);
          // 
          // cTabSchließen
          // 
          cTabSchließen.Name = "cTabSchließen";
          cTabSchließen.Size = new Size(125, 22);
          cTabSchließen.Text = "Schließen";
          cTabSchließen.Click += new EventHandler(cTabSchließen_Click);
          // 
          // c1Report1
          // 
          c1Report1.ReportDefinition = resources.GetString("c1Report1.ReportDefinition");
          c1Report1.ReportName = "c1Report1";
          // 
          // Berichte
          // 
          AutoScaleDimensions = new SizeF(6f, 13f);
          AutoScaleMode = AutoScaleMode.Font;
          ClientSize = new Size(1312, 761);
          Controls.Add(splitContainer1);
          Name = "Berichte";
          TabPageContextMenuStrip = cTab;
          TabText = "Berichte";
          Text = "Berichte";
          Load += new EventHandler(Berichte_Load);
          Shown += new EventHandler(Berichte_Shown);
          splitContainer1.Panel1.ResumeLayout(false);
          splitContainer1.Panel2.ResumeLayout(false);
          ((System.ComponentModel.ISupportInitialize)splitContainer1).EndInit();
          splitContainer1.ResumeLayout(false);
          splitContainer2.Panel1.ResumeLayout(false);
          splitContainer2.Panel1.PerformLayout();
          splitContainer2.Panel2.ResumeLayout(false);
          ((System.ComponentModel.ISupportInitialize)splitContainer2).EndInit();
          splitContainer2.ResumeLayout(false);
          tMenue.ResumeLayout(false);
          tMenue.PerformLayout();
          ((System.ComponentModel.ISupportInitialize)c1PrintPreviewControl1.PreviewPane).EndInit();
          ((System.ComponentModel.ISupportInitialize)c1PrintPreviewControl1).EndInit();
          c1PrintPreviewControl1.ResumeLayout(false);
          c1PrintPreviewControl1.PerformLayout();
          cTab.ResumeLayout(false);
          ((System.ComponentModel.ISupportInitialize)c1Report1).EndInit();
          ResumeLayout(false);
       }
  }
}
