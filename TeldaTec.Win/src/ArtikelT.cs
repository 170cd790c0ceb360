/*
 * Handles the date pickers, the edit toggle for the treatment positions and disposal of a docking
 * form. Both date pickers run the same steps: with tMenueFilter2 checked, tMenueFilter3 is cleared
 * and toolStripLabel1 hidden, then AktualSuchehi runs. Entering Behandlungsblock locks gridDaten,
 * and only button4 unlocks it.
 */
using System;
using System.Windows.Forms;
using TeldaTec.Logik;
using System.Drawing.Drawing2D;
using WeifenLuo.WinFormsUI.Docking;
using System.Security.Principal;
using ZXing;
using System.Linq.Expressions;

namespace TeldaTec.Win {
    public partial class ArtikelT : DockContent {

        private void dateTimePicker1_ValueChanged_1(object sender, EventArgs e) {
            if (tMenueFilter2.Checked)
                tMenueFilter3.Checked = false;

            if (tMenueFilter2.Checked)
                toolStripLabel1.Visible = false;
            else
                toolStripLabel1.Visible = true;

            // Runs after the menu flags are adjusted, so the refresh happens with tMenueFilter3
            // already cleared.
            AktualSuchehi();
        }

        /// <summary>
        /// "Bearbeiten" opens the treatment positions for editing; button4 ("Fertig") closes them again.
        /// </summary>
        private void button3_Click(object sender, EventArgs e) {
            gridDetails14.Enabled = true;
            button3.Visible = false;
            button4.Visible = true;
        }

        private void button4_Click(object sender, EventArgs e) {
            // Reverses button3's edit mode and also re-enables gridDaten, which
            // Behandlungsblock_Enter disabled, so the main grid stays locked until button4 is
            // clicked.
            gridDetails14.Enabled = false;
            button3.Visible = true;
            button4.Visible = false;

            gridDaten.Enabled = true;
            Behandlungsblock.Enabled = true;
        }



        private void Behandlungsblock_Enter(object sender, EventArgs e) {
            gridDaten.Enabled = false;
        }

        private void checkBox10_CheckedChanged(object sender, EventArgs e) {

        }

        private void dateTimePicker2_ValueChanged(object sender, EventArgs e) {
            if (tMenueFilter2.Checked)
                tMenueFilter3.Checked = false;

            if (tMenueFilter2.Checked)
                toolStripLabel1.Visible = false;
            else
                toolStripLabel1.Visible = true;

            AktualSuchehi();
        }

        /// <summary>
        /// Disposes the designer's component container only on explicit disposal, not from a
        /// finalizer.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
