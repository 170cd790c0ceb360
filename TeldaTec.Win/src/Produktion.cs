/*
 * Collects one new production entry in a small dialog and writes it through the
 * ProduktionsListeUpdate stored procedure. The constructor fills every field except Menge and
 * keeps Id and Preis aside, since neither is shown for editing. Enter moves focus from Menge
 * through Lager, Kg/Stk and Durchmesser to Frei, then saves like the Speichern button. The form
 * closes with DialogResult.OK only when DBAccess.StatusSp returns true.
 */
using System;
using System.Windows.Forms;
using TeldaTec.Logik;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Drawing;

#region

using WeifenLuo.WinFormsUI.Docking;

#endregion

namespace TeldaTec.Win
{
    public class Produktion : Form
    {
        #region Properties

        public DataTable kunden;
        private long Id;
        private string Preis;
        #endregion
        private ToolStrip tKunde;
        private ToolStripButton toolStripButton2;
        private ToolStripButton toolStripButton3;
        private GroupBox groupBox2;
        private Label lblTelefon1;
        private TextBox txtmenge;
        private Label lblTelefon2;
        private TextBox txtlager;
        private Label lblTelefon3;
        private TextBox txtkg;
        private Label lblFax1;
        private TextBox txtdurch;
        private Label lblFax2;
        private TextBox txtFrei;
        private System.ComponentModel.IContainer components = null;
        #region Constructors
        /// <summary>
        /// id and preis are only kept for Save; text is appended to the group box caption.
        /// </summary>
        public Produktion(String text, Int64 id, string preis, string kg, string durch, string lager, string frei)
        {
            this.InitializeComponent();
            groupBox2.Text = "Neue Produktion " + text;
            this.Preis = preis;
            Id = id;
            this.txtdurch.Text = durch;
            this.txtkg.Text = kg;
            this.txtlager.Text = lager;
            this.txtFrei.Text = frei;
        }
        #endregion
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            this.Save();
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside its quoted literal, e.g. O'Brien
        /// becomes O''Brien; null passes through as null.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Builds the call as one string: Id unquoted, a fixed 0, then six quoted values. Commas
        /// become dots first, so "12,5" is sent as '12.5'; Lager is the one value that keeps its
        /// commas.
        /// </summary>
        private void Save()
        {
            if (Logik.DBAccess.StatusSp("   ProduktionsListeUpdate " + Id + ",0,'" + SqlText(txtmenge.Text.Replace(",", ".")) + "','" + SqlText(txtlager.Text.ToString()) + "','" + SqlText(Preis.Replace(",", ".")) + "','" + SqlText(txtkg.Text.Replace(",", ".")) + "','" + SqlText(txtdurch.Text.Replace(",", ".")) + "','" + SqlText(txtFrei.Text.Replace(",", ".")) + "'"))
            {
                // Set before Close so the caller sees OK; on false the dialog stays open with the
                // entered values.
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Key code 13 is Enter; each field's handler passes focus to the next field in the chain.
        /// </summary>
        private void txtmenge_KeyPress(object sender, KeyPressEventArgs e)
        {
           if (e.KeyChar == 13)txtlager.Focus();
        }

        private void txtkg_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtlager_KeyPress(object sender, KeyPressEventArgs e)
        {
          if(e.KeyChar == 13)txtkg.Focus();
        }

        private void txtdurch_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)txtFrei.Focus();
        }

        private void txtFrei_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter in the last field saves directly instead of moving focus.
            if (e.KeyChar == 13)Save();
        }

        private void txtkg_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)txtdurch.Focus();
        }

        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tKunde = new System.Windows.Forms.ToolStrip();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lblTelefon1 = new System.Windows.Forms.Label();
            this.txtmenge = new System.Windows.Forms.TextBox();
            this.lblTelefon2 = new System.Windows.Forms.Label();
            this.txtlager = new System.Windows.Forms.TextBox();
            this.lblTelefon3 = new System.Windows.Forms.Label();
            this.txtkg = new System.Windows.Forms.TextBox();
            this.lblFax1 = new System.Windows.Forms.Label();
            this.txtdurch = new System.Windows.Forms.TextBox();
            this.lblFax2 = new System.Windows.Forms.Label();
            this.txtFrei = new System.Windows.Forms.TextBox();
            this.tKunde.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tKunde
            // 
            this.tKunde.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tKunde.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton2,
            this.toolStripButton3});
            this.tKunde.Location = new System.Drawing.Point(0, 0);
            this.tKunde.Name = "tKunde";
            this.tKunde.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.tKunde.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.tKunde.Size = new System.Drawing.Size(367, 25);
            this.tKunde.TabIndex = 10;
            this.tKunde.Text = "toolStrip1";
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.Image = global::TeldaTec.Win.Properties.Resources.Speichern;
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(79, 22);
            this.toolStripButton2.Text = "Speichern";
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.Image = global::TeldaTec.Win.Properties.Resources.Critical;
            this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new System.Drawing.Size(85, 22);
            this.toolStripButton3.Text = "Abbrechen";
            this.toolStripButton3.Click += new System.EventHandler(this.toolStripButton3_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lblTelefon1);
            this.groupBox2.Controls.Add(this.txtmenge);
            this.groupBox2.Controls.Add(this.lblTelefon2);
            this.groupBox2.Controls.Add(this.txtlager);
            this.groupBox2.Controls.Add(this.lblTelefon3);
            this.groupBox2.Controls.Add(this.txtkg);
            this.groupBox2.Controls.Add(this.lblFax1);
            this.groupBox2.Controls.Add(this.txtdurch);
            this.groupBox2.Controls.Add(this.lblFax2);
            this.groupBox2.Controls.Add(this.txtFrei);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(0, 25);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(5);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(367, 198);
            this.groupBox2.TabIndex = 11;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Neue Produktion";
            // 
            // lblTelefon1
            // 
            this.lblTelefon1.AutoSize = true;
            this.lblTelefon1.Location = new System.Drawing.Point(20, 30);
            this.lblTelefon1.Name = "lblTelefon1";
            this.lblTelefon1.Size = new System.Drawing.Size(40, 13);
            this.lblTelefon1.TabIndex = 0;
            this.lblTelefon1.Text = "Menge";
            // 
            // txtmenge
            // 
            this.txtmenge.Location = new System.Drawing.Point(119, 27);
            this.txtmenge.Name = "txtmenge";
            this.txtmenge.Size = new System.Drawing.Size(203, 20);
            this.txtmenge.TabIndex = 1;
            this.txtmenge.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtmenge_KeyPress);
            // 
            // lblTelefon2
            // 
            this.lblTelefon2.AutoSize = true;
            this.lblTelefon2.Location = new System.Drawing.Point(18, 58);
            this.lblTelefon2.Name = "lblTelefon2";
            this.lblTelefon2.Size = new System.Drawing.Size(95, 13);
            this.lblTelefon2.TabIndex = 2;
            this.lblTelefon2.Text = "Lagerbezeichnung";
            // 
            // txtlager
            // 
            this.txtlager.Location = new System.Drawing.Point(119, 55);
            this.txtlager.Name = "txtlager";
            this.txtlager.Size = new System.Drawing.Size(203, 20);
            this.txtlager.TabIndex = 3;
            this.txtlager.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtlager_KeyPress);
            // 
            // lblTelefon3
            // 
            this.lblTelefon3.AutoSize = true;
            this.lblTelefon3.Location = new System.Drawing.Point(18, 84);
            this.lblTelefon3.Name = "lblTelefon3";
            this.lblTelefon3.Size = new System.Drawing.Size(41, 13);
            this.lblTelefon3.TabIndex = 4;
            this.lblTelefon3.Text = "Kg/Stk";
            // 
            // txtkg
            // 
            this.txtkg.Location = new System.Drawing.Point(119, 81);
            this.txtkg.Name = "txtkg";
            this.txtkg.Size = new System.Drawing.Size(203, 20);
            this.txtkg.TabIndex = 5;
            this.txtkg.TextChanged += new System.EventHandler(this.txtkg_TextChanged);
            this.txtkg.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtkg_KeyPress);
            // 
            // lblFax1
            // 
            this.lblFax1.AutoSize = true;
            this.lblFax1.Location = new System.Drawing.Point(18, 110);
            this.lblFax1.Name = "lblFax1";
            this.lblFax1.Size = new System.Drawing.Size(74, 13);
            this.lblFax1.TabIndex = 6;
            this.lblFax1.Text = "Durchmessser";
            // 
            // txtdurch
            // 
            this.txtdurch.Location = new System.Drawing.Point(119, 107);
            this.txtdurch.Name = "txtdurch";
            this.txtdurch.Size = new System.Drawing.Size(203, 20);
            this.txtdurch.TabIndex = 7;
            this.txtdurch.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtdurch_KeyPress);
            // 
            // lblFax2
            // 
            this.lblFax2.AutoSize = true;
            this.lblFax2.Location = new System.Drawing.Point(18, 136);
            this.lblFax2.Name = "lblFax2";
            this.lblFax2.Size = new System.Drawing.Size(27, 13);
            this.lblFax2.TabIndex = 8;
            this.lblFax2.Text = "Frei:";
            // 
            // txtFrei
            // 
            this.txtFrei.Location = new System.Drawing.Point(119, 133);
            this.txtFrei.Name = "txtFrei";
            this.txtFrei.Size = new System.Drawing.Size(203, 20);
            this.txtFrei.TabIndex = 9;
            this.txtFrei.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFrei_KeyPress);
            // 
            // Produktion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(367, 223);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.tKunde);
            this.Name = "Produktion";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Produktion";
            this.tKunde.ResumeLayout(false);
            this.tKunde.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
