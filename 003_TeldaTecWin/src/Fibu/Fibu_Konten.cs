using WeifenLuo.WinFormsUI.Docking;

namespace TeldaTec.Win.Fibu
{
    /// <summary>
    /// Chart of accounts, opened from the navigation entry "Fibu_Konten" and as a dialog from
    /// Bankbeleg, both with ("%", "0", 2, year). The window has no content yet.
    /// </summary>
    public class Fibu_Konten : DockContent
    {
        public Fibu_Konten(string konto, string art, int typ, string jahr)
        {
            this.Name = "Fibu_Konten";
            this.TabText = "Fibu Konten";
            this.Text = "Fibu Konten";
        }
    }
}
