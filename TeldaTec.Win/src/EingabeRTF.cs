/*
 * An OK dialog whose window, built by the OkDialog helper Fenster, is filled by one RichTextBox.
 */
using System;
using System.Windows.Forms;

namespace TeldaTec.Win
{
    /// <summary>
    /// Asks for a formatted free text; rtf holds it as RTF after OK.
    /// </summary>
    public class EingabeRTF : OkDialog
    {
        public string rtf = "";

        private RichTextBox rtbText;

        public EingabeRTF()
        {
            InitializeComponent();
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // Rtf is the box's content as RTF markup, formatting included. Without OK, rtf keeps
            // its initial value.
            rtf = rtbText.Rtf;
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.rtbText = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            this.rtbText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtbText.Name = "rtbText";
            Fenster("EingabeRTF", "Text eingeben", 500, 300, this.cmdOK_Click, false, this.rtbText);
            this.ResumeLayout(false);
        }
    }
}
