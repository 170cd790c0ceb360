/*
 * Captures a new supplier. The constructor fills suggestion lists from Positionsdaten. Leaving the
 * postcode box, or pressing Return in it, starts a 300 ms one-shot timer. The timer splits a
 * picked "postcode place" entry into the two boxes and reloads street suggestions for that
 * postcode from the database. Either button first saves the supplier through an INSERT ... SELECT,
 * which stores the new id in the container, and then asks the container to open the next step with
 * a mode number.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    public partial class FormLieferant : Form
    {
        /// <summary>
        /// Owning container: it receives the new supplier id in lieferantid and is told, through
        /// bstart, which step to open next.
        /// </summary>
        private FormContainer form;
        /// <summary>
        /// Mode passed to form.bstart: 3 from button4, 2 from button3.
        /// </summary>
        int art = 0;
        /// <summary>
        /// Only ever reset to false in this class.
        /// </summary>
        Boolean auto = false;
        public FormLieferant(FormContainer f)
        {
            InitializeComponent();
            form = f;
            // display "Marktstraße" when user types "Markt"

            AutoCompleteStringCollection strasse = new AutoCompleteStringCollection();

            txtStrasse.AutoCompleteMode = AutoCompleteMode.Suggest;
            txtStrasse.AutoCompleteSource = AutoCompleteSource.CustomSource;
            strasse.AddRange(Positionsdaten.Instance.PosStrasse.ToArray());
            txtStrasse.AutoCompleteCustomSource = strasse;

            AutoCompleteStringCollection vorname = new AutoCompleteStringCollection();

            txtVorname.AutoCompleteMode = AutoCompleteMode.Suggest;
            txtVorname.AutoCompleteSource = AutoCompleteSource.CustomSource;
            vorname.AddRange(Positionsdaten.Instance.PosVorname.ToArray());
            txtVorname.AutoCompleteCustomSource = vorname;

            AutoCompleteStringCollection name = new AutoCompleteStringCollection();
            AutoCompleteStringCollection wpersnr = new AutoCompleteStringCollection();

            txtName.AutoCompleteMode = AutoCompleteMode.Suggest;
            txtName.AutoCompleteSource = AutoCompleteSource.CustomSource;
            name.AddRange(Positionsdaten.Instance.PosName.ToArray());
            txtName.AutoCompleteCustomSource = name;


            AutoCompleteStringCollection plz = new AutoCompleteStringCollection();

            txtPlz.AutoCompleteMode = AutoCompleteMode.Suggest;
            txtPlz.AutoCompleteSource = AutoCompleteSource.CustomSource;
            AutoCompleteStringCollection plzadd = new AutoCompleteStringCollection();
            plzadd.AddRange(Positionsdaten.Instance.PosPlz.ToArray());
            txtPlz.AutoCompleteCustomSource = plzadd;

            txtOrt.AutoCompleteMode = AutoCompleteMode.Suggest;
            txtOrt.AutoCompleteSource = AutoCompleteSource.CustomSource;
            AutoCompleteStringCollection ortadd = new AutoCompleteStringCollection();
            // The place box offers PosOrtPlz entries, while the postcode box offers PosPlz
            // entries.
            ortadd.AddRange(Positionsdaten.Instance.PosOrtPlz.ToArray());
            txtOrt.AutoCompleteCustomSource = ortadd;
            // Has no effect while the form is not yet visible, which is why FormLieferant_Shown
            // sets the focus again.
            txtVorname.Focus();
        }
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Stopping first makes each start of the timer produce exactly one lookup.
            timer1.Stop();
            string plzm = txtPlz.Text;
            // A value longer than 4 characters is taken to be a combined suggestion such as "8010
            // Graz". The postcode keeps the part before the first space ("8010"), and because 4 +
            // 1 <= 9, the place box gets the rest ("Graz"). A value with no space stays whole and
            // leaves txtOrt untouched.
            if (txtPlz.Text.Length > 4)
            {
                txtPlz.Text = FormLieferant.EncodeToAsciiplz(plzm);
                if (txtPlz.Text.Length + 1 <= plzm.Length)
                    txtOrt.Text = plzm.Remove(0, txtPlz.Text.Length + 1);
            }

            // Narrows the box back to the width it had before txtPlz_Enter widened it.
            txtPlz.Width = 88;
            auto = false;
         
            AutoCompleteStringCollection strasse = new AutoCompleteStringCollection();

            txtStrasse.AutoCompleteMode = AutoCompleteMode.Suggest;
            txtStrasse.AutoCompleteSource = AutoCompleteSource.CustomSource;

            // Street suggestions for the chosen postcode come from two queries. Their "name" and
            // "Ortschaft" values are merged into one list that replaces the one built in the
            // constructor.
            DataTable x = DBAccess.MaillisteSelect1("KundeStrasseSelect", txtPlz.Text);


            foreach (DataRow r in x.Rows)
            {
                strasse.Add(Convert.ToString(r["name"]));
            }


            x = DBAccess.plzsuchen1(txtPlz.Text);


            foreach (DataRow r in x.Rows)
            {
                strasse.Add(Convert.ToString(r["Ortschaft"]));
            }
            txtStrasse.AutoCompleteCustomSource = strasse;
           

        }
        /// <summary>
        /// Returns the characters of input up to, but not including, the first space, for example
        /// "8010 Graz" gives "8010". Null or empty input gives an empty string. Non-ASCII
        /// characters encode as a byte other than 32, so they are copied.
        /// </summary>
        public static string EncodeToAsciiplz(string input)
        {
            StringBuilder bind = new StringBuilder(string.Empty);
            if (!string.IsNullOrEmpty(input))
            {
                for (int i = 0; i < input.Length; i++)
                {
                    if (Encoding.ASCII.GetBytes(input.Substring(i, 1))[0] == 32)
                        break;
                    else
                        bind.AppendFormat(input.Substring(i, 1));
                }
            }
            return bind.ToString();
        }
        private void button4_Click(object sender, EventArgs e)
        {
            // Save runs first so that form.lieferantid already holds the new id when bstart is
            // called.
            Save();
            art = 3;
            form.bstart(art);
        }

        private void button3_Click(object sender, EventArgs e)
        {
            Save();
            art = 2;
            form.bstart(art);
        }
        /// <summary>
        /// Doubles single quotes so the text can sit inside a quoted SQL literal, for example
        /// O'Brien becomes O''Brien. A null value is returned unchanged.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }
        private void Save()
        {

            // The next number is maxnr + 1. It is used both for the generated Kundennummer and for
            // kNr.
            Int64 maxnr = Convert.ToInt64(DBAccess.LieferSelectMaxNr());
            String vorname = txtVorname.Text + " " + txtName.Text;
            // With no first name, Name1 is the surname alone, without a leading space.
            if (txtVorname.Text == "")
                vorname = txtName.Text;
            string firmennumer1 = Utils.CreateLieNummer(maxnr + 1, DateTime.Now);
            // Copies one existing Lieferanten row as a template and overwrites only the number,
            // name, address, first e-mail, first name and kNr. There is no ORDER BY, so any row
            // may serve as the template. If the table is empty, nothing is inserted. The trailing
            // SELECT returns the identity created by the insert.
            string sql = " insert into Lieferanten( " +
                        "[LastUpdate]" +
                        "  ,[Kundennummer]" +
                        "  ,[Name1],[Name2]" +
                        "  ,[Strasse]" +
                        "  ,[Plz]" +
                        "  ,[Ort]" +
                        "  ,[Telefon1]" +
                        "  ,[Telefon2]" +
                        "  ,[Telefon3]" +
                        "  ,[Fax1],[Fax2]" +
                        "  ,[Email1]" +
                        "  ,[Email2]" +
                        "  ,[Website]" +
                        "  ,[UId]" +
                        "  ,[Anmerkung]" +
                        "  ,[CreateDate]" +
                        "  ,[LieferbedingungId]" +
                        "   ,[ZahlungsbedingungId]" +
                        "  ,[Firmenkunde]" +
                        "  ,[Anrede]" +
                        "  ,[Titel]" +
                        "  ,[Vorname]" +
                        "  ,[kNr]" +
                        ",[BLZ]" +
                        ",[Konto]" +
                        " ,[Land]" +
                        ",[IBAN]  " +
                        ",[Swift]" +
                        ",[Nettorechnung] " +
                        ")  " +
                        "SELECT TOP 1 " +
                        "[LastUpdate]" +
                        "  ,'" + firmennumer1 + "'" +
                        " ,'" + SqlText(vorname) + "'" +
                        ",[Name2]" +
                        " ,'" + SqlText(txtStrasse.Text) + "'" +
                        " ,'" + SqlText(txtPlz.Text) + "'" +
                        " ,'" + SqlText(txtOrt.Text) + "'  " +
                        ",[Telefon1]" +
                        "  ,[Telefon2]" +
                        "  ,[Telefon3]" +
                        "  ,[Fax1],[Fax2]" +
                        "  ,'" + SqlText(textBox1.Text) + "'" +
                        "  ,[Email2]" +
                        "  ,[Website]" +
                        "  ,[UId]" +
                        "  ,[Anmerkung]" +
                        "  ,[CreateDate]" +
                        "  ,[LieferbedingungId]" +
                        "   ,[ZahlungsbedingungId]" +
                        "  ,[Firmenkunde]" +
                        "  ,[Anrede]" +
                        "  ,[Titel]" +
                        " ,'" + SqlText(txtVorname.Text) + "'" +
                        " ," + (maxnr + 1) +
                        ",[BLZ]" +
                        ",[Konto]" +
                        " ,[Land]" +
                        ",[IBAN]  " +
                        ",[Swift]" +
                        ",[Nettorechnung]  FROM [rvs_Master].[dbo].[Lieferanten] ; select CAST(SCOPE_IDENTITY() AS BIGINT)";
            long id = 0;
            id = DBAccess.SQLEx(sql);
            form.lieferantid = id;

        }

        private void txtPlz_KeyDown(object sender, KeyEventArgs e)
        {
            timer1.Stop();
            // Any key cancels a pending lookup. Only Return starts it again, so the lookup runs
            // 300 ms after Return and not while typing.
            if (e.KeyCode == Keys.Return)
                timer1.Start();
        }

        private void txtPlz_Enter(object sender, EventArgs e)
        {
            // Widened so the longer "postcode place" suggestions fit. timer1_Tick restores the
            // width to 88.
            txtPlz.Width = 228;
        }

        private void txtPlz_Leave(object sender, EventArgs e)
        {
            // Also starts the lookup when focus moves on without pressing Return.
            timer1.Start();
        }

        private void FormLieferant_Shown(object sender, EventArgs e)
        {
            txtVorname.Focus();
        }
    }
}
