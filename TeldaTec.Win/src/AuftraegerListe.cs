namespace TeldaTec.Win
{
    /// <summary>
    /// Opened from the navigation entry "Grossrinder" and with Return under Grosstiere (without Weldator.ini):
    /// the order list (see AuftraegeListe) under the entry's name.
    /// </summary>
    public class AuftraegerListe : AuftraegeListe
    {
        public AuftraegerListe(int art)
            : base(art, "")
        {
            this.TabText = "Großrinder";
            this.Text = "Großrinder";
        }
    }
}
