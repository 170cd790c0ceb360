using System.Windows.Forms;

namespace TeldaTec.Win
{
    /// <summary>
    /// A list with a search box above the grid: Enter in the box reads the list again (Lesen
    /// reads the box through tMenueSucheText).
    /// </summary>
    public abstract class Suchliste : Liste
    {
        private ToolStrip tMenue;
        protected ToolStripTextBox tMenueSucheText;

        protected Suchliste(string text)
            : base(text)
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.tMenue = new System.Windows.Forms.ToolStrip();
            this.tMenueSucheText = new System.Windows.Forms.ToolStripTextBox();
            this.tMenue.SuspendLayout();
            this.SuspendLayout();
            // 
            // tMenue
            // 
            this.tMenue.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tMenue.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tMenueSucheText});
            this.tMenue.Name = "tMenue";
            // 
            // tMenueSucheText
            // 
            this.tMenueSucheText.Name = "tMenueSucheText";
            this.tMenueSucheText.Size = new System.Drawing.Size(200, 25);
            // Mono sizes a ToolStripTextBox to its text, so an empty box is 1 px wide.
            this.tMenueSucheText.TextBox.MinimumSize = new System.Drawing.Size(200, 0);
            this.tMenueSucheText.ToolTipText = "Suchen (Enter)";
            this.tMenueSucheText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tMenueSucheText_KeyPress);
            // 
            // Suchliste
            // 
            this.Controls.Add(this.tMenue);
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
