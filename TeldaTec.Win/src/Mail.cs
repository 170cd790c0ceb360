/*
 * Builds a MailMessage from the window's fields and sends it with an SmtpClient, using the current
 * clerk's stored login when one exists. Callers fill the address, subject, text and attachment
 * members, then either show the window, where Senden sends and closes it only on success, or call
 * one of the Senden variants without showing it. The message belongs to the form and is disposed
 * with it.
 */
using System;
using System.Data;
using System.Net;
using System.Net.Mail;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Mail window of the viewers: recipient, copy, subject, attachments and text of a document
    /// mail, sent through System.Net.Mail. The SMTP server comes from the program's configuration
    /// (system.net/mailSettings); the login is the mail account of the current clerk.
    /// </summary>
    public class Mail : Form
    {
        /// <summary>The message being built; callers add To and Bcc addresses directly.</summary>
        public MailMessage mail = new MailMessage();

        private Panel panelKopf;
        private Label lblAn;
        private TextBox txtAn;
        private Label lblCc;
        private TextBox txtCc;
        private Label lblBetreff;
        private TextBox txtBetreff;
        private Label lblAnhang;
        private ListBox lstAnhang;
        private Label lblInfo;
        private RichTextBox rtbText;
        private Panel panelButtons;
        private Button cmdSenden;
        private Button cmdAbbrechen;

        public Mail(long id, double betrag, DateTime datum, int art, string hinweis, string kundenDaten, string zusatzDaten, int mailsach)
        {
            // The document's id, amount, date, kind, note and mail subject kind are not needed for
            // sending; the customer data is shown above the text.
            InitializeComponent();
            SetDaten(kundenDaten, zusatzDaten);
        }

        public string An { get { return txtAn.Text; } set { txtAn.Text = value; } }

        public string Cc { get { return txtCc.Text; } set { txtCc.Text = value; } }

        public string Betreff { get { return txtBetreff.Text; } set { txtBetreff.Text = value; } }

        /// <summary>The mail text; RTF is shown formatted, any other text as it is.</summary>
        public string BodyRtf
        {
            get { return rtbText.Rtf; }
            set
            {
                // Text that begins with the RTF header is loaded as formatting. Anything else,
                // null included, is set as plain text.
                if (value != null && value.StartsWith(@"{\rtf"))
                    rtbText.Rtf = value;
                else
                    rtbText.Text = value;
            }
        }

        /// <summary>Sender address; an empty value leaves the sender unchanged.</summary>
        public string From
        {
            get { return mail.From == null ? "" : mail.From.Address; }
            // A malformed address makes MailAddress throw here and leaves the previous sender in
            // place.
            set { if (!string.IsNullOrEmpty(value)) mail.From = new MailAddress(value); }
        }

        /// <summary>The mail account (EmailBenutzer) of the current clerk, "" without one.</summary>
        public string GetMailFrom()
        {
            DataRow sa = Positionsdaten.Instance.SaRowId;
            // A DBNull account converts to "", so a clerk without a mail account yields "".
            return sa == null ? "" : Convert.ToString(sa["EmailBenutzer"]);
        }

        public void AttachmentAdd(string path)
        {
            mail.Attachments.Add(new Attachment(path));
            // The list box mirrors the attachment collection for display. AttachmentClear empties
            // both, so they stay aligned.
            lstAnhang.Items.Add(path);
        }

        public void AttachmentClear()
        {
            // Each Attachment keeps its file open; disposing it releases the file before the
            // entries are removed.
            foreach (Attachment a in mail.Attachments)
                a.Dispose();
            mail.Attachments.Clear();
            lstAnhang.Items.Clear();
        }

        public bool Senden()
        {
            AddAdressen(mail.To, An);
            AddAdressen(mail.CC, Cc);
            mail.Subject = Betreff;
            // Callers set IsBodyHtml for their template texts; the plain text is then sent as HTML
            // with its line breaks kept.
            mail.Body = mail.IsBodyHtml
                ? "<html><body>" + WebUtility.HtmlEncode(rtbText.Text).Replace("\n", "<br>") + "</body></html>"
                : rtbText.Text;
            try
            {
                using (SmtpClient client = new SmtpClient())
                {
                    DataRow sa = Positionsdaten.Instance.SaRowId;
                    // Credentials are set only when the clerk has an account name; otherwise
                    // nothing is set here.
                    if (sa != null && Convert.ToString(sa["EmailBenutzer"]) != "")
                        client.Credentials = new NetworkCredential(Convert.ToString(sa["EmailBenutzer"]), Convert.ToString(sa["EmailPasswort"]));
                    client.Send(mail);
                }
                return true;
            }
            catch (Exception ex)
            {
                // A failed send is shown to the user and reported as false. The recipients stay in
                // the message, so Senden can be called again.
                MessageBox.Show("Fehler beim Senden der E-Mail!\n\n" + ex.Message);
                return false;
            }
        }

        /// <summary>Sends a monthly invoice without showing the window.</summary>
        public void SendenMonats(string kundenDaten, string zusatzDaten)
        {
            SetDaten(kundenDaten, zusatzDaten);
            // The result of Senden is not passed on; a failure reaches the user only through its
            // message box.
            Senden();
        }

        /// <summary>Sends a document to the bookkeeping address without showing the window.</summary>
        public void Sendenbuchhaltung(string kundenDaten, string zusatzDaten)
        {
            SetDaten(kundenDaten, zusatzDaten);
            Senden();
        }

        /// <summary>Sends a printed document without showing the window.</summary>
        public void Sendendruck(string hinweis, string kundenDaten, string zusatzDaten)
        {
            SetDaten(kundenDaten, zusatzDaten);
            Senden();
        }

        private void SetDaten(string kundenDaten, string zusatzDaten)
        {
            // Trim drops the joining space when one part is empty: "Muster" and "" give "Muster".
            lblInfo.Text = (kundenDaten + " " + zusatzDaten).Trim();
        }

        /// <summary>Adds each address of a ';'-separated list that the collection lacks.</summary>
        private static void AddAdressen(MailAddressCollection liste, string adressen)
        {
            foreach (string a in (adressen ?? "").Split(';'))
            {
                bool da = false;
                // The address comparison ignores case, and display names play no part.
                foreach (MailAddress m in liste)
                    if (string.Equals(m.Address, a.Trim(), StringComparison.OrdinalIgnoreCase)) da = true;
                if (a.Trim() != "" && !da)
                    liste.Add(a.Trim());
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the attached files.
            if (disposing)
                mail.Dispose();
            // Disposing the message also releases its attachments; the base then releases the
            // controls.
            base.Dispose(disposing);
        }

        private void cmdSenden_Click(object sender, EventArgs e)
        {
            // The window closes only after a successful send; after a failure it stays open for
            // corrections.
            if (Senden())
            {
                DialogResult = DialogResult.OK;
                // Close also ends the window when it was shown without ShowDialog, where
                // DialogResult alone does not close it.
                Close();
            }
        }

        private void InitializeComponent()
        {
            this.panelKopf = new System.Windows.Forms.Panel();
            this.lblAn = new System.Windows.Forms.Label();
            this.txtAn = new System.Windows.Forms.TextBox();
            this.lblCc = new System.Windows.Forms.Label();
            this.txtCc = new System.Windows.Forms.TextBox();
            this.lblBetreff = new System.Windows.Forms.Label();
            this.txtBetreff = new System.Windows.Forms.TextBox();
            this.lblAnhang = new System.Windows.Forms.Label();
            this.lstAnhang = new System.Windows.Forms.ListBox();
            this.lblInfo = new System.Windows.Forms.Label();
            this.rtbText = new System.Windows.Forms.RichTextBox();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.cmdSenden = new System.Windows.Forms.Button();
            this.cmdAbbrechen = new System.Windows.Forms.Button();
            this.panelKopf.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelKopf
            // 
            this.panelKopf.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.lblAn, this.txtAn, this.lblCc, this.txtCc, this.lblBetreff, this.txtBetreff, this.lblAnhang, this.lstAnhang, this.lblInfo });
            this.panelKopf.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelKopf.Height = 180;
            this.panelKopf.Name = "panelKopf";
            this.lblAn.Location = new System.Drawing.Point(6, 9);
            this.lblAn.Size = new System.Drawing.Size(60, 20);
            this.lblAn.Text = "An:";
            this.txtAn.Location = new System.Drawing.Point(70, 6);
            this.txtAn.Name = "txtAn";
            this.txtAn.Size = new System.Drawing.Size(500, 20);
            this.lblCc.Location = new System.Drawing.Point(6, 35);
            this.lblCc.Size = new System.Drawing.Size(60, 20);
            this.lblCc.Text = "Cc:";
            this.txtCc.Location = new System.Drawing.Point(70, 32);
            this.txtCc.Name = "txtCc";
            this.txtCc.Size = new System.Drawing.Size(500, 20);
            this.lblBetreff.Location = new System.Drawing.Point(6, 61);
            this.lblBetreff.Size = new System.Drawing.Size(60, 20);
            this.lblBetreff.Text = "Betreff:";
            this.txtBetreff.Location = new System.Drawing.Point(70, 58);
            this.txtBetreff.Name = "txtBetreff";
            this.txtBetreff.Size = new System.Drawing.Size(500, 20);
            this.lblAnhang.Location = new System.Drawing.Point(6, 87);
            this.lblAnhang.Size = new System.Drawing.Size(60, 20);
            this.lblAnhang.Text = "Anhang:";
            this.lstAnhang.Location = new System.Drawing.Point(70, 84);
            this.lstAnhang.Name = "lstAnhang";
            this.lstAnhang.Size = new System.Drawing.Size(500, 56);
            this.lblInfo.Location = new System.Drawing.Point(70, 150);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(500, 20);
            // 
            // rtbText
            // 
            this.rtbText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtbText.Name = "rtbText";
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.cmdSenden);
            this.panelButtons.Controls.Add(this.cmdAbbrechen);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Height = 36;
            this.panelButtons.Name = "panelButtons";
            this.cmdSenden.Location = new System.Drawing.Point(6, 6);
            this.cmdSenden.Name = "cmdSenden";
            this.cmdSenden.Text = "Senden";
            this.cmdSenden.Click += new System.EventHandler(this.cmdSenden_Click);
            this.cmdAbbrechen.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdAbbrechen.Location = new System.Drawing.Point(90, 6);
            this.cmdAbbrechen.Name = "cmdAbbrechen";
            this.cmdAbbrechen.Text = "Abbrechen";
            // 
            // Mail
            // 
            this.CancelButton = this.cmdAbbrechen;
            this.ClientSize = new System.Drawing.Size(600, 500);
            this.Controls.Add(this.rtbText);
            this.Controls.Add(this.panelKopf);
            this.Controls.Add(this.panelButtons);
            this.Name = "Mail";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "E-Mail";
            this.panelKopf.ResumeLayout(false);
            this.panelKopf.PerformLayout();
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
