using System;
using System.Drawing;
using System.Windows.Forms;

namespace TeldaTec.Win
{
    /// <summary>
    /// Base of the small modal dialogs: an Abbrechen button that closes with Cancel and mostly an OK
    /// button, which closes with OK or, where the dialog gives a handler, runs that (it sets DialogResult).
    /// </summary>
    public class OkDialog : Form
    {
        protected Button cmdOK;
        protected Button cmdCancel;
        protected Panel panelButtons;

        /// <summary>
        /// A fixed dialog of the given client size: the controls where they are placed, OK and Abbrechen
        /// at the bottom right, Enter on OK and Escape on Abbrechen; text null keeps the title.
        /// </summary>
        protected void Dialog(string name, string text, int breite, int hoehe, EventHandler ok, params Control[] controls)
        {
            this.cmdOK = OkKnopf(ok, new Point(breite - 168, hoehe - 35));
            this.AcceptButton = this.cmdOK;
            Control[] alle = new Control[controls.Length + 1];
            controls.CopyTo(alle, 0);
            alle[controls.Length] = this.cmdOK;
            Rahmen(name, text, breite, hoehe, alle);
        }

        /// <summary>
        /// A fixed dialog of the given client size with the controls and Abbrechen at the bottom right
        /// (Escape); text null keeps the title.
        /// </summary>
        protected void Rahmen(string name, string text, int breite, int hoehe, params Control[] controls)
        {
            this.cmdCancel = AbbrechenKnopf(new Point(breite - 87, hoehe - 35));
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(breite, hoehe);
            this.Controls.AddRange(controls);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Fenster(name, text);
        }

        /// <summary>
        /// A sizable window of the given client size: inhalt fills it, OK and Abbrechen sit in a panel
        /// at the bottom, Escape on Abbrechen and, with mitEnter, Enter on OK.
        /// </summary>
        protected void Fenster(string name, string text, int breite, int hoehe, EventHandler ok, bool mitEnter, Control inhalt)
        {
            this.panelButtons = new System.Windows.Forms.Panel();
            this.panelButtons.SuspendLayout();
            this.cmdOK = OkKnopf(ok, new Point(6, 6));
            this.cmdCancel = AbbrechenKnopf(new Point(90, 6));
            this.panelButtons.Controls.Add(this.cmdOK);
            this.panelButtons.Controls.Add(this.cmdCancel);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Height = 36;
            this.panelButtons.Name = "panelButtons";
            if (mitEnter) this.AcceptButton = this.cmdOK;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(breite, hoehe);
            this.Controls.Add(inhalt);
            this.Controls.Add(this.panelButtons);
            Fenster(name, text);
            this.panelButtons.ResumeLayout(false);
        }

        private void Fenster(string name, string text)
        {
            this.Name = name;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            if (text != null) this.Text = text;
        }

        private static Button OkKnopf(EventHandler ok, Point ort)
        {
            Button knopf = new System.Windows.Forms.Button();
            if (ok == null) knopf.DialogResult = System.Windows.Forms.DialogResult.OK;
            else knopf.Click += ok;
            knopf.Location = ort;
            knopf.Name = "cmdOK";
            knopf.Text = "OK";
            return knopf;
        }

        private static Button AbbrechenKnopf(Point ort)
        {
            Button knopf = new System.Windows.Forms.Button();
            knopf.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            knopf.Location = ort;
            knopf.Name = "cmdCancel";
            knopf.Text = "Abbrechen";
            return knopf;
        }
    }
}
