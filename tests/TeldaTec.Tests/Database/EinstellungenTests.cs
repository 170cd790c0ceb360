/*
 * Round-trips settings through Einstellungen. Every value kind is written with Speichern and read
 * back with Laden, saving a key again keeps a single row, and stored number formats change the
 * document numbers that Utils builds.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using TeldaTec.Db;
using TeldaTec.Logik;
using Xunit;

namespace TeldaTec.Tests.Database
{
    [Collection("Database")]
    public class EinstellungenTests
    {
        [Fact]
        public void Each_value_kind_is_saved_and_loaded_back_by_the_next_start()
        {
            string k = Db.Unique("Test");
            Einstellungen e = Einstellungen.Instance;
            // The array includes 0 and 255, the lowest and highest byte values, so a round trip
            // that trimmed or altered bytes would fail the comparison.
            byte[] bytes = { 1, 2, 0, 255 };
            Assert.True(e.Speichern(k + "Text", "Grüße"));
            Assert.True(e.Speichern(k + "Zahl", 12.5f));
            Assert.True(e.Speichern(k + "Bool", true));
            Assert.True(e.Speichern(k + "Bytes", bytes));
            // The bitmap is disposed when the using block ends, so Speichern must already have
            // encoded it; PNG keeps the red pixel exact for the later check.
            using (var bild = new Bitmap(3, 2))
            {
                bild.SetPixel(1, 1, Color.Red);
                Assert.True(e.Speichern(k + "Bild", bild, ImageFormat.Png));
            }

            // The singleton loads every row once; a new instance reads them as the next start does.
            var geladen = (Einstellungen)Activator.CreateInstance(typeof(Einstellungen), true);
            string text; float zahl; bool wahr; byte[] gelesen; Image image;
            Assert.True(geladen.Laden(k + "Text", out text));
            Assert.Equal("Grüße", text);
            Assert.True(geladen.Laden(k + "Zahl", out zahl));
            Assert.Equal(12.5f, zahl);
            Assert.True(geladen.Laden(k + "Bool", out wahr));
            Assert.True(wahr);
            Assert.True(geladen.Laden(k + "Bytes", out gelesen));
            Assert.Equal(bytes, gelesen);
            Assert.True(geladen.Laden(k + "Bild", out image));
            Assert.Equal(new Size(3, 2), image.Size);
            // Colors are compared through ToArgb because Color equality also compares the
            // known-color name, and a pixel read back is not a named color.
            Assert.Equal(Color.Red.ToArgb(), ((Bitmap)image).GetPixel(1, 1).ToArgb());
        }

        [Fact]
        public void Saving_a_key_again_changes_its_one_row_and_keeps_the_other_kinds()
        {
            string k = Db.Unique("Test");
            Assert.True(Einstellungen.Instance.Speichern(k, "alt"));
            Assert.True(Einstellungen.Instance.Speichern(k, "neu"));
            Assert.True(Einstellungen.Instance.Speichern(k, true));

            DataTable rows = DatabaseManager.Instance.Einstellungen.SelectByKey(k);
            // Reading the table directly sees every row for the key, so a second insert would show
            // up as a count of 2.
            Assert.Equal(1, rows.Rows.Count);
            Assert.Equal("neu", rows.Rows[0]["ValueString"]);
            Assert.Equal(true, rows.Rows[0]["ValueBool"]);
        }

        [Fact]
        public void Document_numbers_take_their_stored_format_and_keep_the_defaults_without_one()
        {
            var datum = new DateTime(2024, 5, 1);
            Assert.Equal("42", TeldaTec.Logik.Utils.CreateGNummer(42, datum));

            Assert.True(Einstellungen.Instance.Speichern("SwRechnungen1", "yy"));
            Assert.True(Einstellungen.Instance.Speichern("SwRechnungen2", "00000"));
            // Worked: the "yy" format gives the two-digit year 24, and "00000" pads 42 to 00042,
            // giving 2400042.
            Assert.Equal("2400042", TeldaTec.Logik.Utils.CreateRNummer(42, datum));
        }
    }
}
