namespace TeldaTec.Win
{
    /// <summary>
    /// Time sheet that the navigation entry "Buchungen" opens when the setting timesp is off.
    /// It is the time sheet Timeliste_2, which was made from this form (its handlers still carry
    /// the names Timeliste_Shown, Timeliste_KeyDown, ...).
    /// </summary>
    public class Timeliste : Timeliste_2
    {
        public Timeliste()
        {
            this.TabText = "Buchungen";
            this.Text = "Buchungen";
        }
    }
}
