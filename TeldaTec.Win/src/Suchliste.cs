using System.Windows.Forms;

namespace TeldaTec.Win
{
    /// <summary>
    /// A list with a search box on the toolbar: Enter in the box reads the list again (Lesen
    /// reads the box through tMenueSucheText).
    /// </summary>
    public abstract class Suchliste : Liste
    {
        protected ToolStripTextBox tMenueSucheText;

        protected Suchliste(string text)
            : base(text)
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.tMenueSucheText = new System.Windows.Forms.ToolStripTextBox();
            this.tMenue.SuspendLayout();
            this.SuspendLayout();
            // 
            // tMenue
            // 
            this.tMenue.Items.Insert(0, this.tMenueSucheText);
            this.tMenue.Visible = true;
            // 
            // tMenueSucheText
            // 
            this.tMenueSucheText.Name = "tMenueSucheText";
            this.tMenueSucheText.Size = new System.Drawing.Size(200, 25);
            // Mono sizes a ToolStripTextBox to its text, so an empty box is 1 px wide.
            this.tMenueSucheText.TextBox.MinimumSize = new System.Drawing.Size(200, 0);
            this.tMenueSucheText.ToolTipText = "Suchen (Enter)";
            this.tMenueSucheText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tMenueSucheText_KeyPress);
            this.tMenue.ResumeLayout(false);
            this.tMenue.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void tMenueSucheText_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                AktualSuche();
                e.Handled = true;
            }
        }
    }
}
