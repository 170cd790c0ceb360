using System;
using System.Data;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Monthly invoices: the list AuswahlMonatsRListe gives for the year, the month and the new date
    /// passed in.
    /// </summary>
    public class MonatsRechnungListeNeu : Liste
    {
        private string jahr;
        private int monat;
        private DateTime datumneu;

        public MonatsRechnungListeNeu(string jahr, int monat, DateTime datumalt, DateTime datumneu)
            : base("Monatsrechnungen")
        {
            this.jahr = jahr;
            this.monat = monat;
            this.datumneu = datumneu;
        }

        protected override DataTable Lesen()
        {
            return DBAccess.AuswahlMonatsRListe(jahr, monat, datumneu);
        }
    }
}
