/*
 * Runs a docked point-of-sale window. The constructor finds the register assigned to the current
 * clerk, loads the combo box lookup lists and the settings flags, and shows the operator login
 * panel. Operator buttons and article group buttons are built from database rows. Clicking a group
 * fills tableLayoutPanel1 with article buttons; clicking an article first opens a new receipt when
 * needed, then hands the article to gridDetails. When codee is 3, dragging one button onto another
 * swaps their captions and tags and writes new sort values to the database, with btButton holding
 * the drag source until the drop.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TeldaTec.Logik;
using TeldaTec.Win.Properties;
using WeifenLuo.WinFormsUI.Docking;

namespace TeldaTec.Win
{
    public partial class Kassa_system : DockContent
    {
        /// <summary>
        /// Register number. It is read from the sachbearbeiter row of the clerk in
        /// Settings.Default.Sa and defaults to 1. When it is above 1, it is also appended to some
        /// settings keys.
        /// </summary>
        private readonly int kassanr = 1;
        /// <summary>
        /// The kurz text of the bezeichnungen row for this register. artikelsu passes it to
        /// Utils.CreateKNummer when building a receipt number.
        /// </summary>
        private readonly string kassanummerkreis = "";
        private string kid = "";
        private DataRow rowDaten;
        private Viewer viewer;
        private double sumEk;
        private double sumLp;
        private double Rabat;
        private double sumDBNetto;
        private double sumDBProz;
        private double sumNetto;
        private double sumBrutto;
        private bool Bankomat;
        private bool wechselgeld;
        private bool bedineranmeldung;
        /// <summary>
        /// The button where the last rearrange drag started. dra and dr set it on mouse-down; the
        /// drop handlers then overwrite its caption and tag with those of the drop target.
        /// </summary>
        private Button btButton = new Button();
        private int artdruck;
        private int statusidd;
        private int ti;
        /// <summary>
        /// Input mode of the window. It is 4 while the login panel is shown, 0 after a group is
        /// chosen, and 12 while a price must be entered for an article that has none.
        /// </summary>
        private int code;
        /// <summary>
        /// Only when this equals 3 do the mouse-down handlers start a drag, so button rearranging
        /// is limited to that mode.
        /// </summary>
        private int codee;
        private int codz;
        private float skonto;
        private float betragskonto;
        private float betrag;
        private float summen;
        private float summeb;
        public long rid;
        private float bezahltb;
        private float geschenkt;
        private bool auto;
        private bool ander;
        private bool ander1;
        private bool gedruckt;
        private bool mengeandern;
        private bool txtandernv;
        private string codetxt = "";
        private long bezahlid;
        private bool kundende;
        private bool kundendel;
        private int sk;
        private int zu = 1;
        private bool lliefererste = true;
        private int erste = 1;
        /// <summary>
        /// Id of the current article group. Artikelgruppeanl sets it to the first group only if it
        /// is still 0, and each group click replaces it.
        /// </summary>
        private int Artikelgrup;
        private DataRow rowKunde;
        private bool txtandern;
        private bool neu;
        private bool dirty;
        private bool newData;
        private Positionsdaten positionsdaten = Positionsdaten.Instance;
        
        public Kassa_system(Form main, long id, int u)
        {
            InitializeComponent();
            
            // The number of article grid columns defaults to 8 and can be overridden by the
            // artikelraster setting.
            float raster = 8;
            float artikelraster = 8;
            if (Einstellungen.Instance.Laden("artikelraster", ref artikelraster))
                raster = artikelraster;
            tableLayoutPanel1.ColumnCount = Convert.ToInt16(raster);
            // Each column gets 104 pixels, so 8 columns make a grid 832 pixels wide.
            var b= 104 * raster;
            tableLayoutPanel1.Size = new System.Drawing.Size(Convert.ToInt16(b), 1628);
            foreach (ColumnStyle style in tableLayoutPanel1.ColumnStyles)
            {
                style.SizeType = SizeType.Percent;
                // This is integer division before the result is stored in the float width. With 8
                // columns each gets 12 percent, 96 percent in total; with 7 columns each gets 14.
                style.Width = 100 / Convert.ToInt16(raster);
            }

            maina = main;
            // A field id of 0 means no receipt is loaded. It is turned into -1, the value
            // artikelsu treats as the signal to start a new receipt.
            if (this.id == 0)
            {
                newData = true;
                this.id = -1;
            }
            var sa = Convert.ToInt32(Settings.Default.Sa);
            // isnull(kassanr,1) makes a clerk without an assigned register work on register 1.
            kassanr = Convert.ToInt32(DBAccess.Abfragezahl("Select isnull(kassanr,1) from sachbearbeiter where id =" + sa));

            // kurz and text come from the same bezeichnungen row, whose id is the register number.
            kassanummerkreis = DBAccess.SQLExstring(" Select kurz from bezeichnungen where id = " + kassanr);
            kid = DBAccess.SQLExstring(" Select text from bezeichnungen where id = " + kassanr);

            // The register number is stored, the error text and OffSig flag are cleared, and
            // everything is saved to the user settings at once.
            Settings.Default.Kassa = kassanr;
            Settings.Default.KassaFehler = "";
            Settings.Default.OffSig = false;
            Settings.Default.Save();

            this.u = u;
            Cursor = Cursors.WaitCursor;
            cboLb.ValueMember = "Id";
            cboLb.DisplayMember = "Name";
            cboLb.DataSource = DBAccess.LieferbedingungenSelect();

            cboZb.ValueMember = "Id";
            cboZb.DisplayMember = "Name";
            cboZb.DataSource = DBAccess.ZahlungsbedingungenSelect();
            datu = DateTime.Now;


            cboSb.ValueMember = "Id";
            cboSb.DisplayMember = "Name";
            cboSb.DataSource = DBAccess.SachbearbeiterSelectInfo(true);

            cboStatus.ValueMember = "Id";
            cboStatus.DisplayMember = "Text";
            cboStatus.DataSource = DBAccess.RechnungenStatusSelect();
            cboStatusAn.ValueMember = "Id";
            cboStatusAn.DisplayMember = "Text";
            cboStatusAn.DataSource = DBAccess.AngebotsStatusSelect();

            cboStatusAu.ValueMember = "Id";
            cboStatusAu.DisplayMember = "Text";
            cboStatusAu.DataSource = DBAccess.AuftraegeStatusSelect();

            cboStatusLi.ValueMember = "Id";
            cboStatusLi.DisplayMember = "Text";
            cboStatusLi.DataSource = DBAccess.LieferscheinStatusSelect();

            // Operator buttons are built first. The article and group panels stay disabled, and
            // code stays 4, until an operator has been chosen on panelbediener.
            Benutzeranlegen();
            panelBorder.Enabled = false;
            panel2.Enabled = false;
            button30.Visible = false;
            button50.Visible = false;
            button49.Visible = false;
            groupBox25.Visible = false;
            groupBox1.Visible = false;
            
           
            panelwaage.Visible = false;
            panel3.Controls.Clear();
            code = 4;
            codetxt = "0";
            panelbediener.Visible = true;
            panelbediener.Location = new Point(1, 1);
            panel3.Controls.Add(panelbediener);

            var exe = "";
            try
            {
                string path = Application.ExecutablePath;
                FileInfo fileInfo = new FileInfo(path);
                string directory = fileInfo.DirectoryName;
                FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(System.IO.Path.Combine(directory, "TeldaTec.Win.exe"));
                if (directory != null)
                {
                    // The version shown in the tab is read from the Comments field of the
                    // executable. If reading fails it stays empty and the tab reads "TeldaTec V".
                    var newest = FileVersionInfo.GetVersionInfo(directory + "\\TeldaTec.Win.exe");
                    exe = newest.Comments;
                }
            }
            catch (Exception)
            {
                exe = "";
            }
            var e = "";
            var knr = "";
            
            // knr is empty for register 1. So register 1 reads keys such as chkbediner, while
            // register 2 reads chkbediner2.
            if (kassanr > 1)
                knr = kassanr.ToString();

            // The tab caption is only set when a Firmenname setting exists.
            if (Einstellungen.Instance.Laden("Firmenname", out e))
                base.TabText = $"TeldaTec V{exe}";

            
            
            // Each of these settings switches its option on only when the stored value is exactly
            // "1"; any other value or a missing key leaves it off.
            if (Einstellungen.Instance.Laden("chkLiefer", out e))
            {
                if (e == "1")
                    checkBox3.Checked = true;
            }

            if (Einstellungen.Instance.Laden("chkfaktor", out e))
            {
                if (e == "1")
                    checkBox2.Checked = true;
            }
            if (Einstellungen.Instance.Laden("chkbediner"+knr, out e))
            {
                if (e == "1")
                    bedineranmeldung = true;
            }

            if (Einstellungen.Instance.Laden("chkwechsel"+knr, out e))
            {
                if (e == "1")
                    wechselgeld = true;
            }
            
            Artikelgruppeanl();

            // Deletes the newest Rechnungen row, but only if it has no detail rows and a null
            // Rechnungsbetrag. Older rows are never touched by this statement.
            DBAccess.StatusSp(
                " delete FROM  [Rechnungen] where ID not in ( select rechnungid  from RechnungenDetails ) and   Rechnungsbetrag is null   and ID = ( select MAX(id) from Rechnungen ) "); 


            // button77 is only shown when the Grosstiere setting is on.
            if (Properties.Settings.Default.Grosstiere)
                button77.Visible = true;
        }
    

        private void Artikelgruppeanl()
        {
             // The group list comes from bezeichnungen list 277 for register 66 under the
             // rvs_kassa setting, and from list 222 everywhere else.
             if (Properties.Settings.Default.rvs == "rvs_kassa" && kassanr == 66)
                Artikelgruppe = DBAccess.BezeichnungSelect(277);
            else
                Artikelgruppe = DBAccess.BezeichnungSelect(222);
            
            var btnGruppe = new Button[134];
            var zaehlergruppe = 0;
            panel2.Controls.Clear();
            var abstand = 120;
            var hoehe = 80;
            // With more than 8 groups the buttons shrink from 80 to 60 pixels in height.
            if (Artikelgruppe.Rows.Count > 8)
            
                hoehe = 60;
            
            var id = 0L;
            foreach (DataRow rowG in Artikelgruppe.Rows)
            {
                // Rows with empty text get no button and do not advance the counter, so the
                // remaining buttons sit next to each other without gaps.
                if (rowG["Text"].ToString() != "")
                {
                    id = 0;
                    // Buttons are placed left to right 120 pixels apart starting at x = 10; the
                    // third button (index 2) sits at x = 250. The name "b" plus the index is the
                    // slot number that dda writes back as sort.
                    btnGruppe[zaehlergruppe] = new Button
                    {
                        Location = new Point((abstand) * zaehlergruppe + 10, 2),
                        Height = hoehe,
                        Width = 120,
                        Name = "b" + zaehlergruppe
                    };
                    // Textfarbe holds a packed ARGB integer that sets the caption colour.
                    if (rowG["Textfarbe"] != DBNull.Value && Convert.ToString(rowG["Textfarbe"]) != "")
                    {
                        var c = Color.FromArgb(Convert.ToInt32(rowG["Textfarbe"]));
                        btnGruppe[zaehlergruppe].ForeColor = c;
                    }

                    float artgrug = 11;
                    if (rowG["Textgros"] != DBNull.Value && Convert.ToString(rowG["Textgros"]) != "")
                    {
                        float x = Convert.ToSingle(rowG["Textgros"]);
                        artgrug = x;
                    }

                    // The kurz column of a group row holds the packed ARGB background colour.
                    if (rowG["kurz"] != DBNull.Value && Convert.ToString(rowG["kurz"]) != "")
                    {
                        var c = Color.FromArgb(Convert.ToInt32(rowG["kurz"]));
                        btnGruppe[zaehlergruppe].BackColor = c;
                    }

                    // The tag carries the group id; LoeschMich later passes it to
                    // Artikelgruppeanlegen.
                    btnGruppe[zaehlergruppe].Tag = Convert.ToInt32(rowG["Id"]);
                    if (Artikelgrup == 0)
                        Artikelgrup = Convert.ToInt32(rowG["Id"]);
                    btnGruppe[zaehlergruppe].Text = rowG["Text"].ToString();
                    var f = new System.Drawing.FontFamily("Yu Gothic");
                    btnGruppe[zaehlergruppe].Font = new Font(f, artgrug,
                        btnGruppe[zaehlergruppe].Font.Style, btnGruppe[zaehlergruppe].Font.Unit);
                    panel2.Controls.Add(btnGruppe[zaehlergruppe]);
                    btnGruppe[zaehlergruppe].Click += LoeschMich;
                    btnGruppe[zaehlergruppe].AllowDrop = true;
                    btnGruppe[zaehlergruppe].MouseDown += dra;
                    btnGruppe[zaehlergruppe].DragDrop += dda;
                    btnGruppe[zaehlergruppe].DragEnter += dfa;
                    btnGruppe[zaehlergruppe].MouseMove += dffa;
                    btnGruppe[zaehlergruppe].ContextMenuStrip = contextMenuStrip1;
                    zaehlergruppe++;
                }
            }
        }

        /// <summary>
        /// Called with a group id. It resets the mode to 0, re-enables the input panels, and
        /// rebuilds the article grid for that group.
        /// </summary>
        private void Artikelgruppeanlegen(string kontaktid)
        {
            codetxt = "";

            code = 0;
            timer4.Stop();
            txtSollRabatt.Enabled = false;
            labelkeinpreis.Visible = false;
            panelBorder.Enabled = true;
            txtSollRabatt.ReadOnly = true;
            button18.Enabled = true;
            panel2.Enabled = true;
            button15.Enabled = true;
            txtsonder.Text = "0";
            button50.BackColor = SystemColors.Control;
            button49.BackColor = SystemColors.Control;
            button28.BackColor = SystemColors.Control;
            
            // Fetches the articles of the chosen group; each row supplies colours, font size, an
            // optional photo, an id and a grid cell.
            var article = DBAccess.ArtikelSelectSuchek1("", 1, Convert.ToInt32(kontaktid),-1);


            txtpreis.BackColor = SystemColors.Control;
            artikelgru = kontaktid;
            txtmenge.BackColor = SystemColors.Control;
            panel3.Controls.Clear();
            // The grid is emptied and then put back into panel3, which was cleared just before, so
            // only the new group's articles are shown.
            tableLayoutPanel1.Controls.Clear();

            panel3.Controls.Add(tableLayoutPanel1);
            tableLayoutPanel1.Location = new Point(1, 1);
            panel3.AutoScroll = false;
            panel3.AutoScroll = true;
           
            var btnArtikel = new Button[1234];
            var zaehlerGruppeArtikel = 0;

            
            var hoehe = 80;
           
            var hor = 10;
            var anzahl = 0;
            
            foreach (DataRow rowArtikel in article.Rows)
            {
                var id = 0L;
                btnArtikel[zaehlerGruppeArtikel] = new Button
                {
                    Height = hoehe,
                    Width = 120
                };
                

                if (rowArtikel["Artfarbe"] != DBNull.Value && Convert.ToString(rowArtikel["Artfarbe"]) != "")
                {
                    var c = Color.FromArgb(Convert.ToInt32(rowArtikel["Artfarbe"]));
                    btnArtikel[zaehlerGruppeArtikel].ForeColor = c;
                }

                if (rowArtikel["Farbe"] != DBNull.Value && Convert.ToString(rowArtikel["Farbe"]) != "")
                {
                    var c = Color.FromArgb(Convert.ToInt32(rowArtikel["Farbe"]));
                    btnArtikel[zaehlerGruppeArtikel].BackColor = c;
                }


                float artgrug = 12;
                if (rowArtikel["artGros"] != DBNull.Value && Convert.ToString(rowArtikel["artGros"]) != "")
                {
                    float x = Convert.ToSingle(rowArtikel["artGros"]);
                    artgrug = x;
                }

                var foto = new Byte[0];
                // A non-empty foto column is read as image bytes and stretched over the button as
                // its background.
                if (rowArtikel["foto"] != DBNull.Value && rowArtikel["foto"].ToString() != "")
                {
                    foto = (byte[]) rowArtikel["foto"];
                    var ms = new MemoryStream(foto);
                    btnArtikel[zaehlerGruppeArtikel].BackgroundImage = Image.FromStream(ms);
                    btnArtikel[zaehlerGruppeArtikel].BackgroundImageLayout = ImageLayout.Stretch;
                }

                var f = new System.Drawing.FontFamily("Yu Gothic");
                btnArtikel[zaehlerGruppeArtikel].Font = new Font(f, artgrug, btnArtikel[zaehlerGruppeArtikel].Font.Style,
                    btnArtikel[zaehlerGruppeArtikel].Font.Unit);
                // The tag carries the article id, which artikelsu passes to gridDetails.sucheean.
                btnArtikel[zaehlerGruppeArtikel].Tag = Convert.ToInt32(rowArtikel["artid"]);
                btnArtikel[zaehlerGruppeArtikel].Text = rowArtikel["Text"].ToString();
                // The cell is taken from the row: column sort, row sorty.
                tableLayoutPanel1.Controls.Add(btnArtikel[zaehlerGruppeArtikel], Convert.ToInt32(rowArtikel["sort"]),
                    Convert.ToInt32(rowArtikel["sorty"]));
                // The name "b" plus the running index is what dd reads as a slot number when
                // buttons are swapped.
                btnArtikel[zaehlerGruppeArtikel].Name = "b" + zaehlerGruppeArtikel;
                btnArtikel[zaehlerGruppeArtikel].Click += artikelsu;
                btnArtikel[zaehlerGruppeArtikel].AllowDrop = true;
                btnArtikel[zaehlerGruppeArtikel].MouseDown += dr;
                btnArtikel[zaehlerGruppeArtikel].DragDrop += dd;
                btnArtikel[zaehlerGruppeArtikel].DragEnter += df;
                btnArtikel[zaehlerGruppeArtikel].MouseMove += dff;
                btnArtikel[zaehlerGruppeArtikel].ContextMenuStrip = contextMenuStrip3;
                zaehlerGruppeArtikel++;
                anzahl++;
            }

            // Focus returns to the barcode field, so scanning works right after a group is chosen.
            txteancode.Focus();
        }

        private void dffa(object sender, MouseEventArgs e)
        {
            Button aktbutton = sender as Button;
            aktbutton.AllowDrop = true;
        }

        /// <summary>
        /// Only text payloads are accepted, because dra and dr send the button data as a
        /// semicolon-separated string.
        /// </summary>
        private void dfa(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.Text))
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Starts a drag of a group button, only in rearrange mode. The payload is
        /// caption;name;tag;back colour;fore colour, with colours as ARGB integers.
        /// </summary>
        private void dra(object sender, EventArgs e)
        {
            if (codee == 3)
            {
                Controls.Remove((Control) sender);
                var aktbutton = sender as Button;
                btButton = aktbutton;
                aktbutton.DoDragDrop(aktbutton.Text + ";" + aktbutton.Name + ";" + aktbutton.Tag + ";" +
                                     aktbutton.BackColor.ToArgb() + ";" + aktbutton.ForeColor.ToArgb(),
                    DragDropEffects.Copy | DragDropEffects.Move);
            }
        }

        /// <summary>
        /// Swaps two group buttons. The drag source (btButton) gets the target's caption, tag and
        /// colours, and the target gets the payload's values.
        /// </summary>
        private void dda(object sender, DragEventArgs e)
        {
            Button aktbutton = sender as Button;
            var zs = e.Data.GetData(DataFormats.Text).ToString().Split(';');
            btButton.Tag = aktbutton.Tag.ToString();
            btButton.Text = aktbutton.Text.ToString();
            btButton.BackColor = aktbutton.BackColor;
            btButton.ForeColor = aktbutton.ForeColor;
            aktbutton.Text = zs[0];
            aktbutton.Tag = zs[2];
            aktbutton.BackColor = Color.FromArgb(Convert.ToInt32(zs[3]));
            aktbutton.ForeColor = Color.FromArgb(Convert.ToInt32(zs[4]));

            // The target's slot index goes to the group now shown on it. For example, dropping b4
            // onto b1 gives the dragged group sort 1 and the group that was on b1 sort 4.
            DBAccess.StatusSp(" update Bezeichnungen set sort =" + SortWert(aktbutton.Name.ToString().Replace("b", "")) +
                              "  where id = " + SortWert(aktbutton.Tag.ToString()));
            DBAccess.StatusSp(" update Bezeichnungen set sort =" + SortWert(zs[1].Replace("b", "")) + "  where id = " +
                              SortWert(btButton.Tag.ToString()));
            // The names stay with their buttons, because each name is the fixed slot index of its
            // button's position.
        }

        private void dff(object sender, MouseEventArgs e)
        {
            Button aktbutton = sender as Button;
            aktbutton.AllowDrop = true;
        }

        private void df(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.Text))
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Article drag: the same as dra, but the payload has only caption, name and tag, so
        /// colours stay with their grid cell.
        /// </summary>
        private void dr(object sender, EventArgs e)
        {
            if (codee == 3)
            {
                var aktbutton = sender as Button;
                btButton = aktbutton;
                aktbutton.DoDragDrop(aktbutton.Text + ";" + aktbutton.Name + ";" + aktbutton.Tag,
                    DragDropEffects.Copy | DragDropEffects.Move);
            }
        }

        /// <summary>
        /// Swaps caption and tag between the source and target article buttons. Only the sort
        /// column is written; sorty is left unchanged.
        /// </summary>
        private void dd(object sender, DragEventArgs e)
        {
            Button aktbutton = sender as Button;
            var zs = e.Data.GetData(DataFormats.Text).ToString().Split(';');
            btButton.Tag = aktbutton.Tag.ToString();
            btButton.Text = aktbutton.Text.ToString();
            aktbutton.Text = zs[0];
            aktbutton.Tag = zs[2];
            // Dragging b5 (article 40) onto b2 (article 17) gives article 17 sort 5 and article 40
            // sort 2.
            DBAccess.StatusSp(" update Artikel set sort =" + SortWert(zs[1].Replace("b", "")) + "  where id = " +
                              SortWert(btButton.Tag.ToString()));
            DBAccess.StatusSp(" update Artikel set sort =" + SortWert(aktbutton.Name.ToString().Replace("b", "")) +
                              "  where id = " + SortWert(zs[2]));
        }

        /// <summary>
        /// Makes the clicked group current and rebuilds the article grid for its id.
        /// </summary>
        private void LoeschMich(object sender, EventArgs e)
        {
            Button aktbutton = sender as Button;
            Artikelgrup = Convert.ToInt32(aktbutton.Tag);

            Artikelgruppeanlegen(aktbutton.Tag.ToString());
        }

        /// <summary>
        /// Handles an article click. It starts a new receipt if needed, adds the article through
        /// gridDetails, saves, and then branches on the article type that sucheean returns.
        /// </summary>
        private void artikelsu(object sender, EventArgs e)
        {
            // A positive result means the current receipt already has a signed payment row. It is
            // then treated as closed, and id = -1 forces a new receipt.
            var hides = DBAccess.SQLEx(" select id from bezahlt where Signatur is not null and  rechnungid = " + id);

            if (hides > 0)
                id = -1;

            // New receipt: the receipt data is set up, gridDetails is opened on id -1, and the
            // shown total is reset to zero.
            if (id == -1)
            {
                bu1.Visible = true;
                newData = true;
                Rechung();
                Rechnungenneu();
                gridDetails.Open(RvsTyp.Kassa, -1L, 1, 0L, "0");
                txtbrutt.Text = "0,00 €";
                gridDetails.posnrnull(0);
            }


            var aktbutton = sender as Button;
            textBox3.Text = "";

            button30.BackColor = SystemColors.Control;
            // The payment hid the position's box (button15_Click); its buttons are shown again here.
            groupBox2.Visible = true;
            buttonrabatt.Visible = true;
            buttonmenge.Visible = true;
            buttonpreis.Visible = true;
            if (Properties.Settings.Default.rvs1 == "rvs_mustermann")
                button32.Visible = true;
            button15.Visible = true;
            panel7.Enabled = true;
            buttonmenge.Enabled = true;
            button18.Visible = true;
            buttonpreis.Enabled = true;
            button12.Enabled = true;
            button1.Enabled = true;
            button52.Enabled = true;
            // The returned value selects the follow-up step: 2 asks for a quantity, 3 for a price,
            // 7 opens scale input, 8 voucher input, and values below 2 need nothing more.
            var art = gridDetails.sucheean(aktbutton.Tag.ToString(), "1", 3);

            // bu1.Tag holds four ;-separated fields. Field 2 is shown in label52, and field 3
            // becomes idalt; when idalt is nonzero, the price, discount and related buttons are
            // locked.
            var split = bu1.Tag.ToString().Split(';');
            label52.Text = split[2];
            idalt = Convert.ToInt64(split[3]);
            button15.Text = "Bezahlung";
            button15.BackColor = Color.LightGreen;

            if (idalt != 0)
            {
                buttonpreis.Enabled = false;
                buttonrabatt.Enabled = false;
                button32.Enabled = false;
                button12.Enabled = false;
                button1.Enabled = false;
                button52.Enabled = false;
                button18.Enabled = true;
            }

            if (id == -1)
            {
                // The receipt number is created only once per receipt, while txtrNummer is still
                // empty.
                if (txtrNummer.Text == "")
                {
                    var nr = Convert.ToInt32(txtNummer.Text);
                    // Characters 11 to 18 of the current date-time string are the time of day
                    // under a dd.MM.yyyy HH:mm:ss culture format. This code relies on that layout,
                    // and Substring throws if the string is shorter.
                    bu1.Text = bediener + "  " + DateTime.Now.ToString().Substring(11, 8);
                    txtrNummer.Text = Utils.CreateKNummer(nr, Convert.ToDateTime(pickerDatum.Text),
                        kassanummerkreis);
                    bsrcrechnung.EndEdit();
                    DBAccess.RechnungenUpdateTable(rechnung);
                    SetDirty(false);
                    // The 1900 placeholder values in the date picker are shown as empty.
                    if (pickerddatum.Text == "02.01.1900 00:00:00")
                        pickerddatum.Text = "";
                    if (pickerddatum.Text == "02.01.1900 00:00:00")
                        pickerddatum.Text = "";
                    if (pickerddatum.Text == "01.01.1900 00:00:00")
                        pickerddatum.Text = "";
                    split = bu1.Tag.ToString().Split(';');
                    label52.Text = split[2];
                    idalt = Convert.ToInt64(split[3]);
                    if (idalt != 0)
                    {
                        SetKunde(bedienerid);
                        SetDirty(true);
                        buttonpreis.Enabled = false;
                        buttonrabatt.Enabled = false;
                        button32.Enabled = false;
                        button12.Enabled = false;
                        button1.Enabled = false;
                        button52.Enabled = false;
                    }

                    // Save runs before bu1.Tag is rebuilt, so the first Tag field holds the
                    // receipt id as it stands after saving.
                    Save();

                    bu1.Tag = id + ";" + split[1] + ";" + split[2] + ";" + split[3];
                    bu1.Visible = true;
                    txteancode.Enabled = true;
                }
            }

            // Runs on every article click, so each added position is stored immediately.
            Save();
            bu1.Visible = true;

            if (art == 2.0f)
                Mengeänder();

            if (art == 3.0f)
            {
                code = 12;
                labelkeinpreis.Visible = true;
                timer4.Start();
                gridDetails.Preisandern("0");
                panel2.Enabled = false;
                panelBorder.Enabled = false;
                txttext.ReadOnly = false;
                Preisandern(0);
            }

            if (art == 7.0f)
                waageeingab();

            // This else belongs only to the voucher test, so focus goes back to the barcode field
            // only when art is below 2. Types 2, 3 and 7 keep focus in their own input.
            if (art == 8.0f)
                gutscheingab();
            else if (art < 2.0f)
                txteancode.Focus();
        }


        /// <summary>
        /// Builds one button per cashier (employees with Kassier = 1) in tableLayoutPanel5 and adds
        /// the instruction label to panelbediener.
        /// </summary>
        private void Benutzeranlegen()
        {
            var kundenidk = "";
            var name = "";
            var bediener = DBAccess.SelectOverviewmit(" where Kassier = 1 ");
            tableLayoutPanel5.Controls.Clear();
            panelbediener.Controls.Add(panel5);


            var btnBediener = new Button[34];
            var lKassen = new Label[3];
            lKassen[1] = new Label();
            lKassen[1].Location = new Point(4, 10);
            lKassen[1].Text = "Bitte Kundenkarte scannen oder Benutzer auswählen";
            lKassen[1].Width = 1400;
            var f = new System.Drawing.Font("Yu Gothic", 12, FontStyle.Bold);
            lKassen[1].Font = f;
            panelbediener.Controls.Add(lKassen[1]);
            var i = 0;
            var hoehe = 40;
            var reihe = 0;
            var kartenleser = 0;
            var id = 0L;
            foreach (DataRow rowG in bediener.Rows)
            {
                // A row named Kundenkarte gets no button. It enables groupBox24 and reverses the
                // order of the label's instruction text.
                if (rowG["Name"].ToString() == "Kundenkarte")
                {
                    kartenleser = 1;
                }
                else
                {
                    id = 0;
                    btnBediener[i] = new Button();
                    // Every seventh button moves the computed position one row of 90 pixels down.
                    // The cell in tableLayoutPanel5 is still taken from sort and sorty.
                    var resto = i % 7;
                    if (resto == 0 && i > 0)
                    {
                        hoehe += 90;
                        reihe = 0;
                    }

                    if (rowG["Textfarbe"] != DBNull.Value && Convert.ToString(rowG["Textfarbe"]) != "")
                    {
                        var c = Color.FromArgb(Convert.ToInt32(rowG["Textfarbe"]));
                        btnBediener[i].ForeColor = c;
                    }

                    if (rowG["Farbe"] != DBNull.Value && Convert.ToString(rowG["Farbe"]) != "")
                    {
                        var c = Color.FromArgb(Convert.ToInt32(rowG["Farbe"]));
                        btnBediener[i].BackColor = c;
                    }

                    float textgroe = 12;
                    if (rowG["Textgros"] != DBNull.Value && Convert.ToString(rowG["Textgros"]) != "")
                    {
                        float x = Convert.ToSingle(rowG["Textgros"]);
                        textgroe = x;
                    }
                    
                    btnBediener[i].Location = new Point(120*reihe + 10, hoehe);
                    btnBediener[i].Height = 80;
                    btnBediener[i].Width = 120;
                    btnBediener[i].Font = new Font(btnBediener[i].Font.Name, textgroe, btnBediener[i].Font.Style,
                        btnBediener[i].Font.Unit);
                    // The tag carries the employee id, and the button name is set from the
                    // kassierpas column, not a slot index. besu handles the click.
                    btnBediener[i].Tag = rowG["Id"].ToString();
                    btnBediener[i].Text = rowG["Name"].ToString();
                    tableLayoutPanel5.Controls.Add(btnBediener[i], Convert.ToInt32(rowG["sort"]),
                        Convert.ToInt32(rowG["sorty"]));
                    btnBediener[i].Name = rowG["kassierpas"].ToString();
                    btnBediener[i].Click += besu;
                    btnBediener[i].AllowDrop = true;
                    btnBediener[i].MouseDown += drp;
                    btnBediener[i].DragDrop += ddp;
                    btnBediener[i].DragEnter += dfp;
                    btnBediener[i].MouseMove += dffp;
                    btnBediener[i].ContextMenuStrip = contextMenuStrip4;
                    i++;
                    reihe++;
                }
            }
            if (kartenleser == 1)
            {
                groupBox24.Enabled = true;
                lKassen[1].Text = "Bitte Benutzer auswählen oder Kundenkarte scannen";
            }
        }

        private void dffp(object sender, MouseEventArgs e)
        {
            Button aktbutton = sender as Button;
            aktbutton.AllowDrop = true;
        }

        private void dfp(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.Text))
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// In rearrange mode this starts a move drag whose payload is the button object itself.
        /// </summary>
        private void drp(object sender, EventArgs e)
        {
            if (codee == 3)
            {
                var aktbutton = sender as Button;
                aktbutton.DoDragDrop(aktbutton, DragDropEffects.Move);
            }
        }

        /// <summary>
        /// Swaps caption and tag between btButton and the target and writes sort values into
        /// Mitarbeiter, splitting the text payload into caption;name;tag.
        /// </summary>
        private void ddp(object sender, DragEventArgs e)
        {
            Button aktbutton = sender as Button;
            var zs = e.Data.GetData(DataFormats.Text).ToString().Split(';');
            btButton.Tag = aktbutton.Tag.ToString();
            btButton.Text = aktbutton.Text.ToString();
            aktbutton.Text = zs[0];
            aktbutton.Tag = zs[2];
            DBAccess.StatusSp(" update Mitarbeiter set sort =" + SortWert(zs[1].Replace("b", "")) + "  where id = " +
                              SortWert(aktbutton.Tag.ToString()));
            DBAccess.StatusSp(" update Mitarbeiter set sort =" + SortWert(aktbutton.Tag.ToString().Replace("b", "")) +
                              "  where id = " + SortWert(zs[2]));
        }

        /// <summary>
        /// Parses a slot number or id. If parsing fails, TryParse leaves 0, so "" or "b" gives 0
        /// and "12" gives 12.
        /// </summary>
        private static long SortWert(string text)
        {
            long wert;
            long.TryParse(text, out wert);
            return wert;
        }

        /// <summary>
        /// Any column change in the bound invoice or payment terms tables marks the form as having
        /// unsaved changes.
        /// </summary>
        private void Rechnungen_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            SetDirty(true);
        }

        private void Zahlungsbedingungen_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            SetDirty(true);
        }

        /// <summary>
        /// Shows the image for invoice status ids 1 to 6. A missing, unparsable or other value
        /// matches no case and keeps the current image.
        /// </summary>
        private void AktPicStatus()
        {
            long statusid = 1;
            if (cboStatus.SelectedValue != null && long.TryParse(cboStatus.SelectedValue.ToString(), out statusid))
                switch (statusid)
                {
                    case 1:
                        picStatus.Image = Resources.StatusOrange;
                        break;
                    case 2:
                        picStatus.Image = Resources.StatusSchwarz;
                        break;
                    case 3:
                        picStatus.Image = Resources.StatusBlau;
                        break;
                    case 4:
                        picStatus.Image = Resources.StatusRot;
                        break;
                    case 5:
                        picStatus.Image = Resources.StatusGrün;
                        break;
                    case 6:
                        picStatus.Image = Resources.StatusTuerkis;
                        break;
                }
        }

        /// <summary>
        /// Same mapping for order statuses, but only ids 1 to 5 have an image here.
        /// </summary>
        private void AktPicStatusAu()
        {
            long statusid = 1;
            if (cboStatusAu.SelectedValue != null && long.TryParse(cboStatusAu.SelectedValue.ToString(), out statusid))
                switch (statusid)
                {
                    case 1:
                        picStatusAu.Image = Resources.StatusOrange;
                        break;
                    case 2:
                        picStatusAu.Image = Resources.StatusSchwarz;
                        break;
                    case 3:
                        picStatusAu.Image = Resources.StatusBlau;
                        break;
                    case 4:
                        picStatusAu.Image = Resources.StatusRot;
                        break;
                    case 5:
                        picStatusAu.Image = Resources.StatusGrün;
                        break;
                }
        }
    }
}
