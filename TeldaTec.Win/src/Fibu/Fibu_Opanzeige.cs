using System;
using System.Data;
using TeldaTec.Logik;

namespace TeldaTec.Win.Fibu
{
    /// <summary>
    /// Opened from the navigation entry "Fibu_Op": the open items of the personal accounts in the business
    /// year of the settings, with what is left to pay; an item is cleared by the booking that pays it.
    /// </summary>
    public class Fibu_Opanzeige : Liste
    {
        public Fibu_Opanzeige()
            : base("Offene Posten")
        {
        }

        protected override DataTable Lesen()
        {
            string jahr;
            if (!Einstellungen.Instance.Laden("Jahr", out jahr) || jahr == "") jahr = DateTime.Now.Year.ToString();
            return DBAccess.FibuOP(Convert.ToInt32(jahr), "%", 0);
        }
    }
}
