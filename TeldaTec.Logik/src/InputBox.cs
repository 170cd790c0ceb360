/*
 * Builds a small modal text-entry dialog in code and returns the pressed button, with the typed
 * text handed back through a ref string; Show wraps both into an InputBoxResult.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace TeldaTec.Logik
{
    public class InputBox
    {
        /// <summary>
        /// value both prefills the text box and receives its text after the dialog closes, whether
        /// the user pressed OK or Cancel or closed the window, so callers must check the returned
        /// DialogResult.
        /// </summary>
        public static DialogResult InputBoxe(string title, string promptText, ref string value)
        {
            Form form = new Form();
            Label label = new Label();
            TextBox textBox = new TextBox();
            Button buttonOk = new Button();
            Button buttonCancel = new Button();

            form.Text = title;
            label.Text = promptText;
            textBox.Text = value;

            buttonOk.Text = "OK";
            buttonCancel.Text = "Cancel";
            buttonOk.DialogResult = DialogResult.OK;
            buttonCancel.DialogResult = DialogResult.Cancel;

            label.SetBounds(9, 20, 372, 13);
            textBox.SetBounds(12, 36, 372, 20);
            buttonOk.SetBounds(228, 72, 75, 23);
            buttonCancel.SetBounds(309, 72, 75, 23);

            label.AutoSize = true;
            textBox.Anchor = textBox.Anchor | AnchorStyles.Right;
            buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            form.ClientSize = new Size(396, 107);
            form.Controls.AddRange(new Control[] { label, textBox, buttonOk, buttonCancel });
            // Runs after the controls are added so that label.Right reflects the auto-sized
            // prompt; the width is 300, or the label's right edge plus 10 pixels when that is
            // wider.
            form.ClientSize = new Size(Math.Max(300, label.Right + 10), form.ClientSize.Height);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            // Enter triggers OK and Escape triggers Cancel.
            form.AcceptButton = buttonOk;
            form.CancelButton = buttonCancel;

            DialogResult dialogResult = form.ShowDialog();
            value = textBox.Text;
            return dialogResult;
        }

        /// <summary>
        /// Asks for a text, prefilled with defaultResponse; the result carries the button and the text.
        /// </summary>
        public static InputBoxResult Show(string prompt, string title, string defaultResponse, int xpos, int ypos)
        {
            InputBoxResult result = new InputBoxResult();
            string value = defaultResponse;
            // On Cancel, Text still holds whatever was in the box, which need not be
            // defaultResponse.
            result.ReturnCode = InputBoxe(title, prompt, ref value);
            result.Text = value;
            return result;
        }
    }

    public class InputBoxResult
    {
        public DialogResult ReturnCode;
        public string Text;
    }
}
