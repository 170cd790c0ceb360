using System;
using System.Windows.Forms;

namespace TeldaTec.Win
{
    /// <summary>
    /// Asks for a formatted free text; rtf holds it as RTF after OK.
    /// </summary>
    public class EingabeRTF : Form
    {
        public string rtf = "";

        private RichTextBox rtbText;
        private Panel panelButtons;
        private Button cmdOK;
        private Button cmdCancel;

        public EingabeRTF()
        {
            InitializeComponent();
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            rtf = rtbText.Rtf;
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.rtbText = new System.Windows.Forms.RichTextBox();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            this.rtbText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtbText.Name = "rtbText";
            this.panelButtons.Controls.Add(this.cmdOK);
            this.panelButtons.Controls.Add(this.cmdCancel);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Height = 36;
            this.panelButtons.Name = "panelButtons";
            this.cmdOK.Location = new System.Drawing.Point(6, 6);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Text = "OK";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(90, 6);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Text = "Abbrechen";
            // 
            // EingabeRTF
            // 
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(500, 300);
            this.Controls.Add(this.rtbText);
            this.Controls.Add(this.panelButtons);
            this.Name = "EingabeRTF";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Text eingeben";
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
