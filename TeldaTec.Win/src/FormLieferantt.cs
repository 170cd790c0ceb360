/*
 * A form for entering a new supplier (first name, name, postcode, town, street, email) that offers
 * suggestions from the Positionsdaten lists. On "Fertig" it inserts a Lieferanten row and passes
 * the new id and the code 99 to the owning FormContainer. Leaving the postcode box, or pressing
 * Return in it, starts a 300 ms timer. The timer's tick splits a "postcode town" entry into the
 * two boxes and reloads the street suggestions for that postcode.
 */
using TeldaTec.Logik;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace TeldaTec.Win
{
    public partial class FormLieferantt : Form
    {
        FormContainer form;
        /// <summary>
        /// Set to 99 just before being handed to form.bstart.
        /// </summary>
        int art = 0;
        bool auto = false;
        public FormLieferantt(FormContainer f)
        {
            InitializeComponent();
            form = f;

            AutoCompleteStringCollection col = new AutoCompleteStringCollection();
            txtStrasse.AutoCompleteMode = AutoCompleteMode.Suggest;
            txtStrasse.AutoCompleteSource = AutoCompleteSource.CustomSource;
            // Each box gets its own collection, which is filled once here from the Positionsdaten
            // singleton.
            col.AddRange(Positionsdaten.Instance.PosStrasse.ToArray());
            txtStrasse.AutoCompleteCustomSource = col;

            AutoCompleteStringCollection c = new AutoCompleteStringCollection();
            txtVorname.AutoCompleteMode = AutoCompleteMode.Suggest;
            txtVorname.AutoCompleteSource = AutoCompleteSource.CustomSource;
            c.AddRange(Positionsdaten.Instance.PosVorname.ToArray());
            txtVorname.AutoCompleteCustomSource = c;

            AutoCompleteStringCollection d = new AutoCompleteStringCollection();
            AutoCompleteStringCollection col2 = new AutoCompleteStringCollection();
            txtName.AutoCompleteMode = AutoCompleteMode.Suggest;
            txtName.AutoCompleteSource = AutoCompleteSource.CustomSource;
            col2.AddRange(Positionsdaten.Instance.PosName.ToArray());
            txtName.AutoCompleteCustomSource = col2;

            AutoCompleteStringCollection e = new AutoCompleteStringCollection();
            txtPlz.AutoCompleteMode = AutoCompleteMode.Suggest;
            txtPlz.AutoCompleteSource = AutoCompleteSource.CustomSource;
            AutoCompleteStringCollection col3 = new AutoCompleteStringCollection();
            col3.AddRange(Positionsdaten.Instance.PosPlz.ToArray());
            txtPlz.AutoCompleteCustomSource = col3;

            txtOrt.AutoCompleteMode = AutoCompleteMode.Suggest;
            txtOrt.AutoCompleteSource = AutoCompleteSource.CustomSource;
            AutoCompleteStringCollection col4 = new AutoCompleteStringCollection();
            // Town suggestions come from PosOrtPlz rather than a separate town list.
            col4.AddRange(Positionsdaten.Instance.PosOrtPlz.ToArray());
            txtOrt.AutoCompleteCustomSource = col4;

            txtVorname.Focus();
        }

        /// <summary>
        /// Save runs first, so form.lieferantid already holds the new id when bstart(99) is called.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            Save();
            art = 99;
            form.bstart(art);
        }

        private static string SqlText(string value)
        {
            // Doubles single quotes so a value stays inside its SQL string literal, e.g. O'Neil
            // becomes O''Neil; null becomes an empty literal.
            return value == null ? "" : value.Replace("'", "''");
        }

        private void Save()
        {
            // The new supplier's number is one above the current maximum, e.g. 41 gives 42; it
            // feeds both Utils.CreateLieNummer (with the current time) and the kNr column.
            long maxNr = Convert.ToInt64(DBAccess.LieferSelectMaxNr());

            string n1;
            n1 = txtVorname.Text + " " + txtName.Text;
            // Without a first name, Name1 is only the name, so there is no leading space: "Anna"
            // and "Berg" give "Anna Berg", while "" and "Berg" give "Berg".
            if (txtVorname.Text == "")
                n1 = txtName.Text;
            string kdNummer = Utils.CreateLieNummer(maxNr + 1, DateTime.Now);
            // INSERT ... SELECT TOP 1 takes the typed fields from the form and copies every other
            // column (phones, terms, dates, bank data) from the first row SQL Server returns from
            // rvs_Master.dbo.Lieferanten. With no ORDER BY, that row is unspecified, and an empty
            // table inserts nothing. The trailing SCOPE_IDENTITY select returns the new row's
            // identity.
            string sql = " insert into Lieferanten( [LastUpdate]"
                + "  ,[Kundennummer]"
                + "  ,[Name1],[Name2]"
                + "  ,[Strasse]"
                + "  ,[Plz]"
                + "  ,[Ort]"
                + "  ,[Telefon1]"
                + "  ,[Telefon2]"
                + "  ,[Telefon3]"
                + "  ,[Fax1],[Fax2]"
                + "  ,[Email1]"
                + "  ,[Email2]"
                + "  ,[Website]"
                + "  ,[UId]"
                + "  ,[Anmerkung]"
                + "  ,[CreateDate]"
                + "  ,[LieferbedingungId]"
                + "  ,[ZahlungsbedingungId]"
                + "  ,[Firmenkunde]"
                + "  ,[Anrede]"
                + "  ,[Titel]"
                + "  ,[Vorname]"
                + "  ,[kNr],[BLZ],[Konto],[Land],[IBAN]"
                + "  ,[Swift],[Nettorechnung] ) "
                + " SELECT TOP 1 [LastUpdate] "
                + "  ,'" + SqlText(kdNummer) + "' "
                + "  ,'" + SqlText(n1) + "',[Name2] "
                + "  ,'" + SqlText(txtStrasse.Text) + "' "
                + "  ,'" + SqlText(txtPlz.Text) + "' "
                + "  ,'" + SqlText(txtOrt.Text) + "' "
                + "  ,[Telefon1] "
                + "  ,[Telefon2]"
                + "  ,[Telefon3]"
                + "  ,[Fax1],[Fax2]"
                + "  ,'" + SqlText(textBox1.Text) + "' "
                + "  ,[Email2] "
                + "  ,[Website] "
                + "  ,[UId] "
                + "  ,[Anmerkung] "
                + "  ,[CreateDate] "
                + "  ,[LieferbedingungId] "
                + "  ,[ZahlungsbedingungId]"
                + "  ,[Firmenkunde] "
            + "  ,[Anrede]"
                + "  ,[Titel]"
                + "  ,'" + SqlText(txtVorname.Text) + "'"
                + "  ," + (maxNr + 1) + ""
                + "  ,[BLZ],[Konto],[Land],[IBAN]"
                + "  ,[Swift],[Nettorechnung] "
                + " FROM [rvs_Master].[dbo].[Lieferanten] "
                + " ; select CAST(SCOPE_IDENTITY() AS BIGINT)"
                ;
            long autoid = DBAccess.SQLEx(sql);

            // The identity returned by the batch's final select becomes the container's current
            // supplier id.
            form.lieferantid = autoid;
        }

        private void txtPlz_KeyDown(object sender, KeyEventArgs e)
        {
            // Every key cancels a pending tick, and only Return restarts it, so the lookup waits
            // until Return is pressed or the box is left.
            timer1.Stop();
            if (e.KeyCode == Keys.Return)
                timer1.Start();
        }

        private void txtPlz_Enter(object sender, EventArgs e)
        {
            // Widened while the box is being edited; the tick sets it back to the designer width
            // of 88.
            txtPlz.Width = 228;
        }

        private void txtPlz_Leave(object sender, EventArgs e)
        {
            timer1.Start();
        }
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Stop();
            string text = txtPlz.Text;
            // Example: "1010 Wien" leaves "1010" in the postcode box; since 4+1 is not greater
            // than 9, the town becomes text.Remove(0,5), "Wien". "12345" has no space, so 5+1 > 5
            // and the town is not touched. Input of four characters or fewer is not split.
            if (txtPlz.Text.Length > 4)
            {
                txtPlz.Text = EncodeToAsciiplz(text);
                if (!(txtPlz.Text.Length + 1 > text.Length))
                    txtOrt.Text = text.Remove(0, (txtPlz.Text.Length + 1));
            }
            txtPlz.Width = 88;
            auto = false;
            // The street suggestions are rebuilt for the chosen postcode from two lookups, street
            // names and Ortschaft values, and replace the list set in the constructor.
            AutoCompleteStringCollection col = new AutoCompleteStringCollection();
            txtStrasse.AutoCompleteMode = AutoCompleteMode.Suggest;
            txtStrasse.AutoCompleteSource = AutoCompleteSource.CustomSource;

            DataTable dt = DBAccess.MaillisteSelect1("KundeStrasseSelect", txtPlz.Text);
            foreach (DataRow dr in dt.Rows)
            {

                col.Add(Convert.ToString(dr["name"]));
            }

            dt = DBAccess.plzsuchen1(txtPlz.Text);
            foreach (DataRow dr in dt.Rows)
            {

                col.Add(Convert.ToString(dr["Ortschaft"]));
            }

            txtStrasse.AutoCompleteCustomSource = col;

        }
        /// <summary>
        /// Returns the input up to its first space; null or empty input gives an empty string. Each
        /// character is tested through its ASCII byte, so only byte 32 stops the loop.
        /// </summary>
        public static string EncodeToAsciiplz(string input)
        {
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder(string.Empty);
            if (!string.IsNullOrEmpty(input))
            {
                for (int i = 0; i < input.Length; i++)
                {
                    if (!(System.Text.Encoding.ASCII.GetBytes(input.Substring(i, 1))[0] == 32))
                    {
                        stringBuilder.AppendFormat(input.Substring(i, 1));
                    }
                    else
                    {
                        break;
                    }
                }
            }
            return stringBuilder.ToString();
        }
        private void FormLieferantt_Shown(object sender, EventArgs e)
        {
            // Focus is requested again here, now that the form is visible.
            txtVorname.Focus();
        }
    }
}
