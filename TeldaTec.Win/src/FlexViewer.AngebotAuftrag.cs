/*
 * Loads named report definitions (Angebot, Auftrag, Gutschrift, Regaleti1) from one
 * Verkauf_Report.flxr file into c1Report1, binds them to data, and then either prints the report
 * and closes the form or shows it in the _ppv viewer. The Open methods for Angebot, Auftrag and
 * Gutschrift share one sequence: set reporttyp, build the connection strings, load the report,
 * query the document rows, add optional header and footer images, apply the stored zoom, and fill
 * the mail recipient, subject and contact text from the customer or contact record. Seitenansicht
 * must run after reporttyp is set, because it picks its settings key from that value. The zoom
 * combo box and the footer checkbox change the same viewer and report later, after the document is
 * shown.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using TeldaTec.Logik;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.FlexViewer;
using C1.Win.FlexReport;
using C1.Win.C1Document;
using System.IO;
using WeifenLuo.WinFormsUI.Docking;


namespace TeldaTec.Win
{
    public partial class FlexViewer : DockContent
    {
        /// <summary>
        ///       Angebot
        /// </summary>
        public void OpenAngebot(long id, bool t)
        {
            // Set first because Seitenansicht and the KundenSelectById call below both read
            // reporttyp.
            reporttyp = RvsTyp.Angebot;
            // Lets pending window messages run before the blocking report load and database query
            // that follow.
            Application.DoEvents();
            conn.ConnectionString = TeldaTec.Win.Properties.Settings.Default.con;
            string con2 = TeldaTec.Win.Properties.Settings.Default.con;
            // conn keeps the plain connection string, while the report data source gets an OLE DB
            // form with the SQLOLEDB provider put in front.
            connString = "Provider=SQLOLEDB.1;" + con2;
            // The report folder is the Temp path with the rvs setting appended, so each rvs value
            // points to its own copy of Verkauf_Report.flxr.
            string fn = "c://Alrevan//Temp" + TeldaTec.Win.Properties.Settings.Default.rvs + "//Verkauf_Report.flxr";
            c1Report1.Load(fn, "Angebot");
            // One row per position, ordered by Position; the header values below are read from the
            // first row, so the query must return at least one row or Rows[0] throws.
            DataTable tb = TeldaTec.Logik.DBAccess.Abfragetable("select * from  [Angebot1]  where id = " + id + " order by Position ");
            // The report is bound to the DataTable already fetched, so it renders these rows
            // rather than running its own query.
            c1Report1.DataSource.Recordset = tb;
            c1Report1.DataSource.ConnectionString = connString;
            Id = id;

            farbe();

            string s;
            // The header image goes into Field3 only when the header checkbox is ticked and a
            // StReportImagename setting exists; otherwise Field3 keeps whatever the loaded
            // definition holds.
            if (this.checkBoxKopf.Checked == true)
                if (TeldaTec.Logik.Einstellungen.Instance.Laden("StReportImagename", out s))
                {
                    // Path.Combine joins the report folder and the stored file name, e.g. the
                    // folder for rvs plus a setting value of kopf.png gives that folder\kopf.png.
                    string pfad = Path.Combine("c://Alrevan//Temp" + TeldaTec.Win.Properties.Settings.Default.rvs, s);
                    ImageField objImage = (ImageField)c1Report1.Fields["Field3"];
                    objImage.Picture = pfad;
                }
            // The footer image follows the same rule with StReportFImagename and Field4.
            if (this.checkBoxFus.Checked == true)
                if (TeldaTec.Logik.Einstellungen.Instance.Laden("StReportFImagename", out s))
                {
                    string pfad = Path.Combine("c://Alrevan//Temp" + TeldaTec.Win.Properties.Settings.Default.rvs, s);
                    ImageField objImage = (ImageField)c1Report1.Fields["Field4"];
                    objImage.Picture = pfad;
                }
            anummer = Convert.ToString(tb.Rows[0]["AnNummer1"]);
            datum = Convert.ToDateTime(tb.Rows[0]["Datum"]);

            // 0 is the value that Seitenansicht treats as neither 99 nor a Mahnung suffix, so it
            // reads the plain key for the current reporttyp.
            Seitenansicht(0);


            DataTable tbK= null;
            // The contact record is used whenever ansprechpartner is neither empty nor three
            // spaces; otherwise the customer record is looked up by the first row's KundenId
            // together with the report type as an int.
            if (ansprechpartner != "" & ansprechpartner != "   " ) tbK = TeldaTec.Logik.DBAccess.AnsprechpartnerSelectByIdA(id, 3);
            else tbK = TeldaTec.Logik.DBAccess.KundenSelectById(Convert.ToInt64(tb.Rows[0]["KundenId"]), (int)reporttyp);
            // The recipient address is taken only when exactly one row comes back; with none or
            // several, mail1An keeps its earlier value.
            if (tbK != null)
                if (tbK.Rows.Count == 1)
                {
                    mail1An = tbK.Rows[0]["Email1"].ToString();
                }
            // Builds the contact line from the first row: first name, name, street, postcode, town
            // and three phone numbers, each joined by a single space.
            if (tbK != null && tbK.Rows.Count > 0)
                a = Convert.ToString(tbK.Rows[0]["Vorname"]) + " " + Convert.ToString(tbK.Rows[0]["Name1"]) + " " + Convert.ToString(tbK.Rows[0]["Strasse"]) + " " + Convert.ToString(tbK.Rows[0]["Plz"]) + " " + Convert.ToString(tbK.Rows[0]["Ort"]) + " " + Convert.ToString(tbK.Rows[0]["Telefon1"]) + " " + Convert.ToString(tbK.Rows[0]["Telefon2"]) + " " + Convert.ToString(tbK.Rows[0]["Telefon3"]);
            anummer = Convert.ToString(tb.Rows[0]["AnNummer1"]);
            datum = Convert.ToDateTime(tb.Rows[0]["Datum"]);
            // The mail subject is the document word plus its number, e.g. number 1234 gives
            // "Angebot 1234".
            mail1Betreff = "Angebot " + anummer;
            // When t is true the report is rendered, printed through drucken and the form is
            // closed; otherwise the report only becomes the viewer's document.
            if (t == true)
            {
                c1Report1.Render();
                drucken();
                this.Close();
            }
            else
            {
                _ppv.DocumentSource = c1Report1;
            }
        }
      
        /// <summary>
        /// Unlike the other Open methods it builds no connection string, sets no reporttyp and
        /// applies no zoom; it uses connString as it stands when called.
        /// </summary>
        public void OpenEanartikelet_r(long id, bool t)
        { 
            string verkweb = "";
            string s;
            string bl = "0";
            if (TeldaTec.Logik.Einstellungen.Instance.Laden("StandardEa", out s)) bl = s;
            string fn = "c://Alrevan//Temp" + TeldaTec.Win.Properties.Settings.Default.rvs + "//Verkauf_Report.flxr";
            c1Report1.Load(fn, "Regaleti1");
            c1Report1.DataSource.ConnectionString = connString;
            // Here the report runs its own query through RecordSource instead of a bound
            // DataTable; Preis is cast to DECIMAL(19,2), so it comes back with two decimal places.
            c1Report1.DataSource.RecordSource = @"  select  Ver,v ,Artikelname,Einheit  ,CAST(Preis   AS DECIMAL(19,2)) as Preis,ei from eanArtikelv   ";

            if (t == true)
            {
                c1Report1.Render();
                drucken();
                this.Close();
            }
            else
            {
                _ppv.DocumentSource = c1Report1;
            }
        }
        /// <summary>
        ///       Auftrag laden
        /// </summary>
        public void OpenAuftrag(long id, bool t)
        {
            reporttyp = RvsTyp.Auftrag;
            Application.DoEvents();
            conn.ConnectionString = TeldaTec.Win.Properties.Settings.Default.con;
            string con2 = TeldaTec.Win.Properties.Settings.Default.con;
            connString = "Provider=SQLOLEDB.1;" + con2;
            string fn = "c://Alrevan//Temp" + TeldaTec.Win.Properties.Settings.Default.rvs + "//Verkauf_Report.flxr";
            c1Report1.Load(fn, "Auftrag");
            // Same flow as OpenAngebot, but with the Auftrag1 view and the AuNummer1 field as the
            // document number.
            DataTable tb = TeldaTec.Logik.DBAccess.Abfragetable("select * from  [Auftrag1]  where id = " + id + " order by Position ");
            c1Report1.DataSource.Recordset = tb;
            c1Report1.DataSource.ConnectionString = connString;

            Id = id;
            farbe();

            string s;
            if (this.checkBoxKopf.Checked == true)
                if (TeldaTec.Logik.Einstellungen.Instance.Laden("StReportImagename", out s))
                {
                    string pfad = Path.Combine("c://Alrevan//Temp" + TeldaTec.Win.Properties.Settings.Default.rvs, s);
                    ImageField objImage = (ImageField)c1Report1.Fields["Field3"];
                    objImage.Picture = pfad;
                }
            if (this.checkBoxFus.Checked == true)
                if (TeldaTec.Logik.Einstellungen.Instance.Laden("StReportFImagename", out s))
                {
                    string pfad = Path.Combine("c://Alrevan//Temp" + TeldaTec.Win.Properties.Settings.Default.rvs, s);
                    ImageField objImage = (ImageField)c1Report1.Fields["Field4"];
                    objImage.Picture = pfad;
                }
            anummer = Convert.ToString(tb.Rows[0]["AuNummer1"]);
            datum = Convert.ToDateTime(tb.Rows[0]["Datum"]);

            Seitenansicht(0);


            DataTable tbK = null;
            // Contact or customer lookup as in OpenAngebot, with RvsTyp.Auftrag passed as the
            // type.
            if (ansprechpartner != "" & ansprechpartner != "   " ) tbK = TeldaTec.Logik.DBAccess.AnsprechpartnerSelectByIdA(id, 3);
            else tbK = TeldaTec.Logik.DBAccess.KundenSelectById(Convert.ToInt64(tb.Rows[0]["KundenId"]), (int)reporttyp);
            if (tbK != null)
                if (tbK.Rows.Count == 1)
                {
                    mail1An = tbK.Rows[0]["Email1"].ToString();
                }
            if (tbK != null && tbK.Rows.Count > 0)
                a = Convert.ToString(tbK.Rows[0]["Vorname"]) + " " + Convert.ToString(tbK.Rows[0]["Name1"]) + " " + Convert.ToString(tbK.Rows[0]["Strasse"]) + " " + Convert.ToString(tbK.Rows[0]["Plz"]) + " " + Convert.ToString(tbK.Rows[0]["Ort"]) + " " + Convert.ToString(tbK.Rows[0]["Telefon1"]) + " " + Convert.ToString(tbK.Rows[0]["Telefon2"]) + " " + Convert.ToString(tbK.Rows[0]["Telefon3"]);



            anummer = Convert.ToString(tb.Rows[0]["AuNummer1"]);
            datum = Convert.ToDateTime(tb.Rows[0]["Datum"]);
            mail1Betreff = "Auftrag " + anummer;
            if (t == true)
            {
                c1Report1.Render();
                drucken();
                this.Close();
            }
            else
            {
                _ppv.DocumentSource = c1Report1;
            }

        }

     
        /// <summary>
        /// Same flow as OpenAngebot for the gutschrift1 view; the number comes from the rNummer
        /// field.
        /// </summary>
        public void OpenGutschrift(long id, bool t)
        {
            reporttyp = RvsTyp.Gutschrift;
            Application.DoEvents();
            conn.ConnectionString = TeldaTec.Win.Properties.Settings.Default.con;
            string con2 = TeldaTec.Win.Properties.Settings.Default.con;
            connString = "Provider=SQLOLEDB.1;" + con2;
            string fn = "c://Alrevan//Temp" + TeldaTec.Win.Properties.Settings.Default.rvs + "//Verkauf_Report.flxr";
            c1Report1.Load(fn, "Gutschrift");

            DataTable tb = TeldaTec.Logik.DBAccess.Abfragetable("select * from    gutschrift1   where id = " + id + " order by Position ");
            c1Report1.DataSource.Recordset = tb;
            c1Report1.DataSource.ConnectionString = connString;

            Id = id;
            farbe();

            string s;
            if (this.checkBoxKopf.Checked == true)
                if (TeldaTec.Logik.Einstellungen.Instance.Laden("StReportImagename", out s))
                {
                    string pfad = Path.Combine("c://Alrevan//Temp" + TeldaTec.Win.Properties.Settings.Default.rvs, s);
                    ImageField objImage = (ImageField)c1Report1.Fields["Field3"];
                    objImage.Picture = pfad;
                }
            if (this.checkBoxFus.Checked == true)
                if (TeldaTec.Logik.Einstellungen.Instance.Laden("StReportFImagename", out s))
                {
                    string pfad = Path.Combine("c://Alrevan//Temp" + TeldaTec.Win.Properties.Settings.Default.rvs, s);
                    ImageField objImage = (ImageField)c1Report1.Fields["Field4"];
                    objImage.Picture = pfad;
                }
            anummer = Convert.ToString(tb.Rows[0]["rNummer"]);
            datum = Convert.ToDateTime(tb.Rows[0]["Datum"]);
            // The subject is set here before the lookups, so it is already filled even if a later
            // step throws.
            mail1Betreff = "Gutschrift " + anummer;

            Seitenansicht(0);

            DataTable tbK = null;
            if (ansprechpartner != "" & ansprechpartner != "   " ) tbK = TeldaTec.Logik.DBAccess.AnsprechpartnerSelectByIdA(id, 3);
            else tbK = TeldaTec.Logik.DBAccess.KundenSelectById(Convert.ToInt64(tb.Rows[0]["KundenId"]), (int)reporttyp);
            if (tbK != null)
                if (tbK.Rows.Count == 1)
                {
                    mail1An = tbK.Rows[0]["Email1"].ToString();
                }
            if (tbK != null && tbK.Rows.Count > 0)
                a = Convert.ToString(tbK.Rows[0]["Vorname"]) + " " + Convert.ToString(tbK.Rows[0]["Name1"]) + " " + Convert.ToString(tbK.Rows[0]["Strasse"]) + " " + Convert.ToString(tbK.Rows[0]["Plz"]) + " " + Convert.ToString(tbK.Rows[0]["Ort"]) + " " + Convert.ToString(tbK.Rows[0]["Telefon1"]) + " " + Convert.ToString(tbK.Rows[0]["Telefon2"]) + " " + Convert.ToString(tbK.Rows[0]["Telefon3"]);


            anummer = Convert.ToString(tb.Rows[0]["rNummer"]);
            datum = Convert.ToDateTime(tb.Rows[0]["Datum"]);
            mail1Betreff = "Gutschrift " + anummer;
            if (t == true)
            {

                c1Report1.Render();
                drucken();
                this.Close();
            }
            else
            {
                _ppv.DocumentSource = c1Report1;
            }
        }


        /// <summary>
        /// Picks a settings key from reporttyp and t, reads the stored zoom name, and applies it to
        /// the viewer and the combo box; it returns true on every path.
        /// </summary>
        public bool Seitenansicht(short t)
        {

            string regSessionvalue = "";
            // t only matters for Proforma and Rechnung (99 selects the monthly key) and for
            // Mahnung, where t is appended to the key, e.g. t = 2 reads "comStMahnungReport2"; a
            // reporttyp not listed here leaves the key empty.
            switch ((int)reporttyp)
            {
                case (int)RvsTyp.Angebot: regSessionvalue = "comStAngebotReport"; break;
                case (int)RvsTyp.Lieferschein: regSessionvalue = "comStLieferscheinReport"; break;
                case (int)RvsTyp.Auftrag: regSessionvalue = "comStAuftragReport"; break;
                case (int)RvsTyp.Lieferung: regSessionvalue = "comStPreisanReport"; break;
                case (int)RvsTyp.Proforma:
                    if (t == 99) regSessionvalue = "comStMonatReport";
                    else regSessionvalue = "comStRechnungenReport";
                    break;
                case (int)RvsTyp.Rechnung:
                    if (t == 99) regSessionvalue = "comStMonatReport";
                    else regSessionvalue = "comStRechnungenReport";
                    break;
                case (int)RvsTyp.Lieferung1: regSessionvalue = "comStZeitReport"; break;
                case (int)RvsTyp.Mahnung: regSessionvalue = "comStMahnungReport" + t; break;
            }
            string s;
            // PageWidth is set only when the setting is found; the checks below run on s either
            // way.
            if (TeldaTec.Logik.Einstellungen.Instance.Laden(regSessionvalue, out s))
                if (s == "Seitenbreite") { _ppv.ZoomMode = FlexViewerZoomMode.PageWidth; }

            this.toolStripComboBox1.Text = s;
            if (s == "Gesamteseite") { _ppv.ZoomMode = FlexViewerZoomMode.WholePage; }
            // Each percentage label maps to a fixed Custom ZoomFactor: 200 % gives 0.9, 150 %
            // gives 0.8, 100 % gives 0.6, 50 % gives 0.4 and 25 % gives 0.1.
            if (s == "200 %") { _ppv.ZoomMode = FlexViewerZoomMode.Custom; _ppv.ZoomFactor = 0.9f; }
            if (s == "150 %") { _ppv.ZoomMode = FlexViewerZoomMode.Custom; _ppv.ZoomFactor = 0.8f; }
            if (s == "100 %") { _ppv.ZoomMode = FlexViewerZoomMode.Custom; _ppv.ZoomFactor = 0.6f; }
            if (s == "50 %") { _ppv.ZoomMode = FlexViewerZoomMode.Custom; _ppv.ZoomFactor = 0.4f; }
            if (s == "25 %") { _ppv.ZoomMode = FlexViewerZoomMode.Custom; _ppv.ZoomFactor = 0.1f; }

            // Writing the text again after the zoom is set leaves the combo box showing the stored
            // name.
            this.toolStripComboBox1.Text = s;
            return true;
        }

       /// <summary>
       /// Applies the same label to zoom mapping as Seitenansicht whenever the user picks a combo
       /// box entry; text that matches no label leaves the zoom unchanged.
       /// </summary>
       private void toolStripComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            string t = toolStripComboBox1.Text;
            if (t == "Seitenbreite") _ppv.ZoomMode = FlexViewerZoomMode.PageWidth;
            if (t == "Gesamteseite") _ppv.ZoomMode = FlexViewerZoomMode.WholePage;
            if (t == "200 %") { _ppv.ZoomMode = FlexViewerZoomMode.Custom; _ppv.ZoomFactor = 0.9f; }
            if (t == "150 %") { _ppv.ZoomMode = FlexViewerZoomMode.Custom; _ppv.ZoomFactor = 0.8f; }
            if (t == "100 %") { _ppv.ZoomMode = FlexViewerZoomMode.Custom; _ppv.ZoomFactor = 0.6f; }
            if (t == "50 %") { _ppv.ZoomMode = FlexViewerZoomMode.Custom; _ppv.ZoomFactor = 0.4f; }
            if (t == "25 %") { _ppv.ZoomMode = FlexViewerZoomMode.Custom; _ppv.ZoomFactor = 0.1f; }
        }

       /// <summary>
       /// Toggles the footer image while the report is on screen: ticking sets the pickok icon and
       /// loads the StReportFImagename file into Field4, unticking sets the pick icon and clears
       /// Field4.
       /// </summary>
       private void checkBoxFus_Click(object sender, EventArgs e)
       {            
          string imageFaktura = "False";

          if (checkBoxFus.Checked == true)
             checkBoxFus.Image = global::TeldaTec.Win.Properties.Resources.pickok;
          else
                checkBoxFus.Image = global::TeldaTec.Win.Properties.Resources.pick;

          if (checkBoxFus.Checked == true)
          {
              string s;
             // If the setting is missing, ticking changes only the icon and Field4 keeps its
             // current picture.
             if (TeldaTec.Logik.Einstellungen.Instance.Laden("StReportFImagename", out s))
             {
                 string pfad = Path.Combine("c://Alrevan//Temp" + TeldaTec.Win.Properties.Settings.Default.rvs, s);

                 ImageField objImage = (ImageField)this.c1Report1.Fields["Field4"];
                 objImage.Picture = pfad;
             }
          }
          else
          {
             ImageField objImage = (ImageField)this.c1Report1.Fields["Field4"];
             objImage.Picture = null;
          }

          // The report is handed to the viewer again so that the changed Field4 picture shows in
          // the displayed document.
          _ppv.DocumentSource = c1Report1;
       }
    }
}
