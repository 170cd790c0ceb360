/*
 * Checks that a text sent from the SMS window reaches the gateway for the selected customer. The
 * test inserts two customers under one name, only one of them flagged for SMS, and opens the SMS
 * window with a text inside the main window. It then selects the customer's grid row and sends.
 * Finally it reads the files in the directory named by TELDATEC_SMS and expects exactly one that
 * begins with the number.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TeldaTec.Win;
using Xunit;
using static TeldaTec.Tests.Win.Formular;

namespace TeldaTec.Tests.Win
{
    /// <summary>The SMS window against the SMS gateway stand-in of tests/run.sh (127.0.0.1:8025, $TELDATEC_SMS).</summary>
    [Collection("Database")]
    public class SmsTests
    {
        [Fact]
        public void A_text_sent_to_a_customer_with_a_mobile_number_reaches_the_gateway()
        {
            // The random seven-digit suffix lets the file of this run be told apart from files
            // that other runs left in the same directory.
            string nummer = "0664" + new Random().Next(1000000, 9999999);
            string name = Database.Db.Unique("Handy");
            Database.Db.Insert("INSERT INTO Kunden (Name1, sms, smsemail) VALUES ('" + name + "', 1, '" + nummer + "')");
            // The same name with sms set to 0 makes the Single below fail if the grid also listed
            // customers without SMS.
            Database.Db.Insert("INSERT INTO Kunden (Name1, sms, smsemail) VALUES ('" + name + "', 0, '0664000')");
            using (Main main = new Main(0))
            {
                main.Show();
                SMS sms = new SMS("Ihr Auto ist fertig");
                sms.Show(main.dockPanel);
                Application.DoEvents();
                DataGridView kunden = Feld<DataGridView>(sms, "gridDaten");
                DataGridViewRow zeile = kunden.Rows.Cast<DataGridViewRow>().Single(z => Equals(z.Cells["Name1"].Value, name));
                kunden.ClearSelection();
                zeile.Selected = true;
                Frage.Beantworten(DialogResult.OK);
                Feld<ToolStripButton>(sms, "tMainSend").PerformClick();

                // Single throws if no file or more than one file starts with the number; the file
                // must hold the number and the text, each followed by a newline.
                string empfangen = Directory.GetFiles(Environment.GetEnvironmentVariable("TELDATEC_SMS")).Select(File.ReadAllText).Single(t => t.StartsWith(nummer));
                Assert.Equal(nummer + "\nIhr Auto ist fertig\n", empfangen);
            }
        }
    }
}
