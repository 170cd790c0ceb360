/*
 * Edits one order on top of Belegeditor, which calls the protected overrides below to load, save,
 * number, copy, delete, print and total it, each forwarding to a matching DBAccess call. The
 * constructor registers five conversion targets through Ziel, each with a whole-order conversion,
 * a conversion of chosen positions and an action that opens the result, and adds two counter
 * buttons to toolStrip2. Weiterverarbeiten refreshes those counters, and their Click handlers open
 * the newest delivery note or the production-order list.
 */
using System;
using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Order editor (see Belegeditor): AuftraegeSelectById, AuftraegeUpdateTable, numbered AuNummer, positions
    /// AuftraegeDetails. It is turned into an offer, order, delivery note, invoice or production order; the tab
    /// "weiterverarbeiten" counts the delivery notes and production orders made from it. The tab text starts with
    /// "Auft".
    /// </summary>
    public class Auftrag : Belegeditor
    {
        /// <summary>
        /// Kept only so that Beleg can give new editors the same value; nothing else in this class
        /// reads it.
        /// </summary>
        private int art;
        private ToolStripButton tLieferscheine = new ToolStripButton();
        private ToolStripButton tFertigung = new ToolStripButton();

        public Auftrag(long id, int u, int art)
            : base(id, u, "Auftrag", "AuNummer", RvsTyp.Auftrag, "Nettoau")
        {
            this.art = art;
            // Read once here and captured by every conversion lambda below, so the value in force
            // when the editor was built is the one every conversion uses.
            string sa = Properties.Settings.Default.Sa;
            // For Angebot, as for Auftrag, the details delegate ignores its fourth argument m; the
            // other three targets pass it on.
            Ziel("Angebot", a => DBAccess.AuftragUmwandlungByIdAn(a, 0, sa),
                (p, n, a, m) => DBAccess.AuftragUmwandlungByDetailsAn(p, n, a), n => Oeffnen(new Angebot(n, 0)));
            Ziel("Auftrag", a => DBAccess.AuftragUmwandlungByIdAu(a, 0, sa, false),
                (p, n, a, m) => DBAccess.AuftragUmwandlungByDetailsAu(p, n, a), n => Oeffnen(new Auftrag(n, 0, 0)));
            Ziel("Lieferschein", a => DBAccess.AuftragUmwandlungLById(a, 0, sa),
                (p, n, a, m) => DBAccess.AuftragUmwandlungLByDetails(p, n, a, m), n => Oeffnen(new Lieferschein(n, 0)));
            Ziel("Rechnung", a => DBAccess.AuftragUmwandlungRById(a, 0, sa),
                (p, n, a, m) => DBAccess.AuftragUmwandlungRByDetails(p, n, a, m), n => Oeffnen(new Rechnungen(n, 0)));
            // This opener shows the production-order list with 0 and does not use the returned n.
            Ziel("Fertigungsauftrag", a => DBAccess.FertigungUmwandlungById(a, 0, sa),
                (p, n, a, m) => DBAccess.FertigungUmwandlungByDetails(p, n, a, m), n => Oeffnen(new Fertigungsauftragsliste(0)));
            tLieferscheine.Name = "tLieferscheine";
            tLieferscheine.Click += new EventHandler(tLieferscheine_Click);
            tFertigung.Name = "tFertigung";
            tFertigung.Click += new EventHandler(tFertigung_Click);
            // The separator comes first, so the two counter buttons follow it at the end of
            // toolStrip2.
            toolStrip2.Items.AddRange(new ToolStripItem[] { new ToolStripSeparator(), tLieferscheine, tFertigung });
        }

        /// <summary>How many delivery notes and production orders were made from the order.</summary>
        protected override void Weiterverarbeiten()
        {
            // Both counts are read from column Anzahl of the first returned row and shown as
            // returned, e.g. "Lieferscheine: 2".
            tLieferscheine.Text = "Lieferscheine: " + DBAccess.AuftragLieferscheinanzahl(Id).Rows[0]["Anzahl"];
            tFertigung.Text = "Fertigungsaufträge: " + DBAccess.AuftragFertigunganzahl(Id).Rows[0]["Anzahl"];
        }

        // The newest delivery note made from the order.
        private void tLieferscheine_Click(object sender, EventArgs e)
        {
            // A DBNull Id means no delivery note has been made from this order, so the click then
            // opens nothing.
            object neu = DBAccess.AuftragLieferscheinneu(Id).Rows[0]["Id"];
            if (neu != DBNull.Value)
                new Lieferschein((long)neu, 0).Show(DockPanel);
        }

        private void tFertigung_Click(object sender, EventArgs e)
        {
            new Fertigungsauftragsliste(0).Show(DockPanel);
        }

        protected override DataTable SelectById(long id)
        {
            return DBAccess.AuftraegeSelectById(id);
        }

        protected override void UpdateTable(DataTable table)
        {
            DBAccess.AuftraegeUpdateTable(table);
        }

        protected override long SelectMaxNr(DateTime datum)
        {
            return DBAccess.AuftraegeSelectMaxNr(datum);
        }

        protected override string CreateNummer(long nummer, DateTime datum)
        {
            return Utils.CreateAuNummer(nummer, datum);
        }

        protected override DataTable StatusSelect()
        {
            return DBAccess.AuftraegeStatusSelect();
        }

        protected override bool DeleteById(long id, long lastUpdate)
        {
            return DBAccess.AuftraegeDeleteById(id, lastUpdate);
        }

        protected override long Kopie(long id)
        {
            // The copy is made with 0 as the second argument, and the id DBAccess returns for it
            // is handed back.
            return DBAccess.AuftraegeKopie(id, 0);
        }

        protected override void Sperrenloschen(long id)
        {
            DBAccess.Auftragsperrenloschen(id);
        }

        protected override long Artikelneu(string nr, long positionId)
        {
            return DBAccess.AuftraegeArtikelneu(nr, positionId);
        }

        protected override DataTable Positionen(long id)
        {
            return DBAccess.AuftragDetailsSelectByAuftragIdU(id);
        }

        protected override void Drucken(Viewer viewer, long id)
        {
            viewer.OpenAuftrag(id);
        }

        protected override string Netto(long id)
        {
            // The net total is asked for with the id as text.
            return DBAccess.Nettorechnungau(Convert.ToString(id));
        }

        protected override Belegeditor Beleg(long id)
        {
            // Opens another order with u set to 0 and the same art as this editor.
            return new Auftrag(id, 0, art);
        }
    }
}
