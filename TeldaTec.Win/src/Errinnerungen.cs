using System;
using System.Data;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Opened from the navigation entry "Errinnerung": the reminders of the calendar, every
    /// appointment from today on (KalenderSelectByIdd).
    /// </summary>
    public class Errinnerungen : Liste
    {
        public Errinnerungen()
            : base("Erinnerungen")
        {
        }

        protected override DataTable Lesen()
        {
            return DBAccess.KalenderSelectByIdd(0, 0, "", DateTime.Now.ToString("dd.MM.yyyy"));
        }
    }
}
