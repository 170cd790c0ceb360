/*
 * Hands out one bitmap per name. Every property goes through the same Blank helper, so all names
 * give identical empty 16x16 images and the class keeps no state. Each read builds a fresh Bitmap,
 * so two reads of the same name are different objects. Whoever reads one owns it and the GDI+
 * handle it holds until it is disposed.
 */
using System.Drawing;

namespace TeldaTec.Win.Properties
{
    /// <summary>
    /// The program's images. The original pictures are not part of the sources, so each name
    /// gives a blank (transparent) 16x16 placeholder, a new bitmap on every read.
    /// </summary>
    public static class Resources
    {
        /// <summary>
        /// new Bitmap(w, h) uses 32-bit ARGB with every pixel zeroed, which is what makes the image
        /// fully transparent. A change here changes every image at once.
        /// </summary>
        private static Bitmap Blank()
        {
            return new Bitmap(16, 16);
        }

        /// <summary>
        /// These are getters rather than cached fields. A caller may dispose of or draw on the
        /// bitmap it got without touching the one another caller holds.
        /// </summary>
        public static Bitmap AdminInterface { get { return Blank(); } }
        public static Bitmap Angebote { get { return Blank(); } }
        public static Bitmap Angeboteg { get { return Blank(); } }
        public static Bitmap Anlagenverzeichnis { get { return Blank(); } }
        public static Bitmap Artikel { get { return Blank(); } }
        public static Bitmap Aufgaben { get { return Blank(); } }
        public static Bitmap Auftraege { get { return Blank(); } }
        public static Bitmap Auswert { get { return Blank(); } }
        public static Bitmap Auswertungen { get { return Blank(); } }
        public static Bitmap Back { get { return Blank(); } }
        public static Bitmap Behandlungsuchen { get { return Blank(); } }
        public static Bitmap Berichte { get { return Blank(); } }
        public static Bitmap Bestellung { get { return Blank(); } }
        public static Bitmap Bestellvorschlag { get { return Blank(); } }
        /// <summary>
        /// Umlauts are legal in C# identifiers. The file must be saved in an encoding that keeps
        /// them, or these names change.
        /// </summary>
        public static Bitmap Chefübersicht { get { return Blank(); } }
        public static Bitmap Critical { get { return Blank(); } }
        public static Bitmap Datenabgleich { get { return Blank(); } }
        public static Bitmap Download { get { return Blank(); } }
        public static Bitmap DruckPreview { get { return Blank(); } }
        public static Bitmap Eingangsrechnungen { get { return Blank(); } }
        public static Bitmap Einstellungen { get { return Blank(); } }
        public static Bitmap Fertigungsaufträge { get { return Blank(); } }
        public static Bitmap Gutschriften { get { return Blank(); } }
        public static Bitmap Inventur { get { return Blank(); } }
        public static Bitmap Kalender { get { return Blank(); } }
        public static Bitmap Kassa { get { return Blank(); } }
        public static Bitmap Konten { get { return Blank(); } }
        public static Bitmap Kunden { get { return Blank(); } }
        public static Bitmap Lieferanten { get { return Blank(); } }
        public static Bitmap Lieferscheine { get { return Blank(); } }
        public static Bitmap Mitarbeiter { get { return Blank(); } }
        /// <summary>
        /// Reading a property in a loop or a paint handler allocates a new bitmap each time, so
        /// keep the result if it is needed again.
        /// </summary>
        public static Bitmap Neu { get { return Blank(); } }
        public static Bitmap Op { get { return Blank(); } }
        public static Bitmap Ordination { get { return Blank(); } }
        public static Bitmap Preisanfrage { get { return Blank(); } }
        public static Bitmap Print { get { return Blank(); } }
        public static Bitmap Produktionsliste { get { return Blank(); } }
        public static Bitmap Provision { get { return Blank(); } }
        public static Bitmap RVSLogo { get { return Blank(); } }
        public static Bitmap Rechnungen { get { return Blank(); } }
        public static Bitmap Rechnungendruck { get { return Blank(); } }
        public static Bitmap SMS { get { return Blank(); } }
        public static Bitmap Serien_Rechnungen { get { return Blank(); } }
        public static Bitmap Seriennummern { get { return Blank(); } }
        public static Bitmap Serienrechnungen_Vorlagen { get { return Blank(); } }
        public static Bitmap Speichern { get { return Blank(); } }
        public static Bitmap Startseite { get { return Blank(); } }
        /// <summary>
        /// The six Status images are identical, so a control showing one of them looks the same
        /// whichever it is.
        /// </summary>
        public static Bitmap StatusBlau { get { return Blank(); } }
        public static Bitmap StatusGrün { get { return Blank(); } }
        public static Bitmap StatusOrange { get { return Blank(); } }
        public static Bitmap StatusRot { get { return Blank(); } }
        public static Bitmap StatusSchwarz { get { return Blank(); } }
        public static Bitmap StatusTuerkis { get { return Blank(); } }
        public static Bitmap Tabelle { get { return Blank(); } }
        public static Bitmap Umfrage { get { return Blank(); } }
        public static Bitmap Urlaub { get { return Blank(); } }
        public static Bitmap VPI_Überwachung { get { return Blank(); } }
        public static Bitmap Zeitbuchungen { get { return Blank(); } }
        /// <summary>
        /// From here on the names start in lowercase and must be used exactly as written. C#
        /// matches names case-sensitively, so buchen and a Buchen would be two different members.
        /// </summary>
        public static Bitmap buchen { get { return Blank(); } }
        public static Bitmap csv { get { return Blank(); } }
        public static Bitmap hellgelb2 { get { return Blank(); } }
        public static Bitmap kfilereplace { get { return Blank(); } }
        public static Bitmap lila { get { return Blank(); } }
        public static Bitmap mail1 { get { return Blank(); } }
        public static Bitmap pf1 { get { return Blank(); } }
        public static Bitmap pf21 { get { return Blank(); } }
        public static Bitmap pick { get { return Blank(); } }
        public static Bitmap pickok { get { return Blank(); } }
        public static Bitmap telefon { get { return Blank(); } }
    }
}
