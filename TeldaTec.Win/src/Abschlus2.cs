/*
 * Shows a register's balance and the float found in the database, proposes balance minus float as
 * the bank withdrawal, and books the confirmed amount. The constructor loads the rows and fills
 * the read-only boxes and the proposal. The on-screen keypad builds the amount in codetxt and
 * mirrors it into txtgegeben. EINGABE parses txtgegeben, replaces any booking 117 for the date and
 * register with a header plus a debit row on 2800 and a credit row on 2700, then calls bstart on
 * the container with 22.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    public class Abschlus2 : Form
    {
        /// <summary>
        /// Container that receives control through bstart once the booking is written.
        /// </summary>
        private FormContainer form;
        private int Kassanr;
        private long Bedienerid;
        /// <summary>
        /// The balance as text; it is parsed both as float and as double, so it must be numeric in
        /// the current culture or the constructor throws.
        /// </summary>
        private string Betrag;
        private string Datum;
        private int art = 0;
        private bool auto = false;
        private int code = 0;
        private Panel panel1;
        private Label label1;
        public Panel panelbegin;
        private int Zu;
        private Label label4;
        private Label label6;
        private Panel panel7;
        private Button button30;
        private Button button55;
        private Button button6;
        private Button button10;
        private Button button11;
        private Button button22;
        private Button button21;
        private Button button14;
        private Button button25;
        private Button button24;
        private Button button23;
        private Button button26;
        private Button button27;
        private TextBox txtgegeben;
        private TextBox textBox1;
        /// <summary>
        /// Starts empty, so the first keypress replaces the proposed amount instead of appending to
        /// it.
        /// </summary>
        private string codetxt = "";
        private Label label2;
        private TextBox textBox2;
        private IContainer components = (IContainer)null;

        /// <summary>
        /// Betrag, datum, bedienerid and kassanr are kept for the booking in button30_Click, which
        /// reads Datum as at least ten characters.
        /// </summary>
        public Abschlus2(
          FormContainer f,
          string betrag,
          string datum,
          long bedienerid,
          int kassanr)
        {
            this.InitializeComponent();
            this.form = f;
            this.txtgegeben.Focus();
            this.Betrag = betrag;
            this.Datum = datum;
            this.textBox1.Text = this.Betrag;
            this.Bedienerid = bedienerid;
            this.Kassanr = kassanr;
            // The balance goes in as a float and the operator id as an int; the returned table is
            // only read for its Text and Betrag columns.
            DataTable table = DBAccess.Fibukassaab(kassanr, datum, Convert.ToSingle(betrag), Convert.ToInt32(bedienerid), 1);
            double num1 = Convert.ToDouble(this.Betrag);
            string s = "";
            foreach (DataRow row in (InternalDataCollectionBase)table.Rows)
            {
                // If several rows carry this text, the last one wins.
                if (Convert.ToString(row["Text"]) == "Wechselgeld")
                    s = Convert.ToString(row["Betrag"]);
            }
            // With no float row, the float is 0 and the whole balance is proposed.
            if (s == "")
                s = "0";
            // The float is stored with a point, a euro sign and possibly a minus, so these are
            // stripped before parsing in the comma-decimal culture; the float is always taken as
            // positive, e.g. "-150.00 €" becomes 150.
            s = s.Replace(".", ",").Replace("€", "").Replace("-", "");
            // Parsing goes through float before widening; the "n" format adds group separators and
            // two decimals, e.g. 150 shows as "150,00".
            double num2 = (double)Convert.ToSingle(s);
            this.textBox2.Text = num2.ToString("n");
            // The proposed bank amount is the balance minus the float, e.g. 1250 − 150 =
            // "1.100,00".
            this.txtgegeben.Text = (num1 - num2).ToString("n");
        }

        private void button6_Click(object sender, EventArgs e)
        {
            // Every keypad key, "<<" included, shares this handler; the key's character comes from
            // its Tag.
            switch (sender as Button)
            {
                case null:
                    return;
                default:
                    if (sender != null)
                    {
                        // This is a reference comparison; it holds only while Tag is set from the
                        // same interned "-" literal.
                        if (((ButtonBase)sender).Tag == (object)"-")
                        {
                            // Pressing "<<" before any digit leaves codetxt empty, so the proposed
                            // amount is replaced by "0".
                            if (this.codetxt != "")
                                this.codetxt = this.codetxt.Substring(0, this.codetxt.Length - 1);
                            if (this.codetxt == "0,00 €")
                                this.codetxt = "0";
                            // Deleting the euro sign from "0,00 €" leaves "0,00 ", which is also
                            // collapsed to "0".
                            if (this.codetxt == "0,00 ")
                                this.codetxt = "0";
                            // Deleting the last character leaves "0", never an empty field.
                            if (this.codetxt == "")
                                this.codetxt = "0";
                        }
                        else if (this.codetxt == "0,00 €" || this.codetxt == "0")
                            this.codetxt = ((ButtonBase)sender).Tag.ToString();
                        else
                            this.codetxt += ((ButtonBase)sender).Tag.ToString();
                    }
                    // The box is rewritten from codetxt, so text typed straight into it is lost on
                    // the next keypad press.
                    this.txtgegeben.Text = this.codetxt;
                    return;
            }
        }

        private void button30_Click(object sender, EventArgs e)
        {
            double num;
            // double.TryParse uses the current culture and accepts group separators, so an
            // untouched proposal such as "1.100,00" parses as 1100; unparseable text books
            // nothing.
            if (!double.TryParse(this.txtgegeben.Text, out num))
                return;
            // Single quotes are doubled because the date is spliced into SQL string literals.
            string datum = this.Datum.Replace("'", "''");
            // Any earlier 117 booking for this date and register is removed first, so confirming
            // again does not book twice.
            DBAccess.StatusSp(" Fibu_Buchunglöschen 117,'" + datum + "'," + this.Kassanr.ToString());
            // Characters 6–9 of Datum are passed as the year, so Datum needs at least ten
            // characters.
            long code = DBAccess.Artikelneu("FibubuchInsert " + this.Kassanr.ToString() + ",'" + datum + "','Bank','Tagesbeginn'," + 117.ToString() + ",'D'," + this.Datum.Substring(6, 4) + "," + this.Bedienerid.ToString());
            // The same amount goes to soll and haben under one booking id, with the decimal comma
            // turned into a point for SQL.
            DBAccess.StatusSp(" insert into  Fibu_Buchungsdetails (  [BuchungId] ,[Kontonr],soll,bnr,Kanummer) values ( " + code.ToString() + ",2800,'" + num.ToString().Replace(",", ".") + "'," + "117" + "," + this.Kassanr.ToString() + ")");
            DBAccess.StatusSp(" insert into  Fibu_Buchungsdetails (  [BuchungId] ,[Kontonr],haben,bnr,Kanummer) values ( " + code.ToString() + ",2700,'" + num.ToString().Replace(",", ".") + "'," + "117" + "," + this.Kassanr.ToString() + ")");
            // The art field is set before the call, so it still holds 22 afterwards.
            this.art = 22;
            this.form.bstart(this.art);
        }

        private void Abschlus2_Shown(object sender, EventArgs e)
        {
            // Focus set in the constructor comes before the form is visible, so it is set again
            // once the form is shown.
            this.txtgegeben.Focus();
        }

        private void label3_Click(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each digit, the comma and "&lt;&lt;" are wired to button6_Click with their character in
        /// Tag, "&lt;&lt;" carrying "-"; EINGABE is wired to button30_Click, and the balance and
        /// float boxes are read-only.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.label1 = new Label();
            this.panelbegin = new Panel();
            this.label2 = new Label();
            this.textBox2 = new TextBox();
            this.label4 = new Label();
            this.label6 = new Label();
            this.panel7 = new Panel();
            this.button30 = new Button();
            this.button55 = new Button();
            this.button6 = new Button();
            this.button10 = new Button();
            this.button11 = new Button();
            this.button22 = new Button();
            this.button21 = new Button();
            this.button14 = new Button();
            this.button25 = new Button();
            this.button24 = new Button();
            this.button23 = new Button();
            this.button26 = new Button();
            this.button27 = new Button();
            this.txtgegeben = new TextBox();
            this.textBox1 = new TextBox();
            this.panel1.SuspendLayout();
            this.panelbegin.SuspendLayout();
            this.panel7.SuspendLayout();
            this.SuspendLayout();
            this.panel1.Controls.Add((Control)this.label1);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Margin = new Padding(6);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(799, 95);
            this.panel1.TabIndex = 0;
            this.label1.Location = new Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(775, 74);
            this.label1.TabIndex = 0;
            this.label1.Text = "Geben Sie Ihre Bankentnahme ein.";
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            this.panelbegin.Controls.Add((Control)this.label2);
            this.panelbegin.Controls.Add((Control)this.textBox2);
            this.panelbegin.Controls.Add((Control)this.label4);
            this.panelbegin.Controls.Add((Control)this.label6);
            this.panelbegin.Controls.Add((Control)this.panel7);
            this.panelbegin.Controls.Add((Control)this.txtgegeben);
            this.panelbegin.Controls.Add((Control)this.textBox1);
            this.panelbegin.Controls.Add((Control)this.panel1);
            this.panelbegin.Dock = DockStyle.Fill;
            this.panelbegin.Location = new Point(0, 0);
            this.panelbegin.Name = "panelbegin";
            this.panelbegin.Size = new Size(799, 467);
            this.panelbegin.TabIndex = 8;
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Yu Gothic", 15.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.label2.Location = new Point(45, 191);
            this.label2.Name = "label2";
            this.label2.Size = new Size(131, 28);
            this.label2.TabIndex = 84;
            this.label2.Text = "Wechselgeld";
            this.textBox2.Font = new Font("Yu Gothic", 15.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.textBox2.Location = new Point(220, 188);
            this.textBox2.Name = "textBox2";
            this.textBox2.ReadOnly = true;
            this.textBox2.Size = new Size(123, 44);
            this.textBox2.TabIndex = 83;
            this.textBox2.TextAlign = HorizontalAlignment.Right;
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Yu Gothic", 15.75f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.label4.Location = new Point(44, 261);
            this.label4.Name = "label4";
            this.label4.Size = new Size(167, 31);
            this.label4.TabIndex = 82;
            this.label4.Text = "Bankentnahme";
            this.label6.AutoSize = true;
            this.label6.Font = new Font("Yu Gothic", 15.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.label6.Location = new Point(45, 141);
            this.label6.Name = "label6";
            this.label6.Size = new Size(116, 28);
            this.label6.TabIndex = 80;
            this.label6.Text = "Kassastand";
            this.panel7.Controls.Add((Control)this.button30);
            this.panel7.Controls.Add((Control)this.button55);
            this.panel7.Controls.Add((Control)this.button6);
            this.panel7.Controls.Add((Control)this.button10);
            this.panel7.Controls.Add((Control)this.button11);
            this.panel7.Controls.Add((Control)this.button22);
            this.panel7.Controls.Add((Control)this.button21);
            this.panel7.Controls.Add((Control)this.button14);
            this.panel7.Controls.Add((Control)this.button25);
            this.panel7.Controls.Add((Control)this.button24);
            this.panel7.Controls.Add((Control)this.button23);
            this.panel7.Controls.Add((Control)this.button26);
            this.panel7.Controls.Add((Control)this.button27);
            this.panel7.Location = new Point(397, 104);
            this.panel7.Name = "panel7";
            this.panel7.Size = new Size(390, 353);
            this.panel7.TabIndex = 78;
            this.button30.BackColor = Color.LightGreen;
            this.button30.Font = new Font("Yu Gothic", 14.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.button30.Location = new Point(263, 179);
            this.button30.Name = "button30";
            this.button30.Size = new Size(118, 166);
            this.button30.TabIndex = 47;
            this.button30.Text = "EINGABE";
            this.button30.UseVisualStyleBackColor = false;
            this.button30.Click += new EventHandler(this.button30_Click);
            this.button55.Font = new Font("Yu Gothic", 15.75f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.button55.Location = new Point(264, 7);
            this.button55.Name = "button55";
            this.button55.Size = new Size(118, 167);
            this.button55.TabIndex = 46;
            this.button55.Tag = (object)"-";
            this.button55.Text = "<<";
            this.button55.UseVisualStyleBackColor = true;
            this.button55.Click += new EventHandler(this.button6_Click);
            this.button6.Font = new Font("Yu Gothic", 20.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.button6.Location = new Point(7, 8);
            this.button6.Name = "button6";
            this.button6.Size = new Size(80, 80);
            this.button6.TabIndex = 31;
            this.button6.Tag = (object)"7";
            this.button6.Text = "7";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new EventHandler(this.button6_Click);
            this.button10.Font = new Font("Yu Gothic", 20.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.button10.Location = new Point(93, 8);
            this.button10.Name = "button10";
            this.button10.Size = new Size(80, 80);
            this.button10.TabIndex = 32;
            this.button10.Tag = (object)"8";
            this.button10.Text = "8";
            this.button10.UseVisualStyleBackColor = true;
            this.button10.Click += new EventHandler(this.button6_Click);
            this.button11.Font = new Font("Yu Gothic", 20.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.button11.Location = new Point(178, 8);
            this.button11.Name = "button11";
            this.button11.Size = new Size(80, 80);
            this.button11.TabIndex = 33;
            this.button11.Tag = (object)"9";
            this.button11.Text = "9";
            this.button11.UseVisualStyleBackColor = true;
            this.button11.Click += new EventHandler(this.button6_Click);
            this.button22.Font = new Font("Yu Gothic", 20.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.button22.Location = new Point(7, 94);
            this.button22.Name = "button22";
            this.button22.Size = new Size(80, 80);
            this.button22.TabIndex = 35;
            this.button22.Tag = (object)"4";
            this.button22.Text = "4";
            this.button22.UseVisualStyleBackColor = true;
            this.button22.Click += new EventHandler(this.button6_Click);
            this.button21.Font = new Font("Yu Gothic", 20.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.button21.Location = new Point(93, 94);
            this.button21.Name = "button21";
            this.button21.Size = new Size(80, 80);
            this.button21.TabIndex = 36;
            this.button21.Tag = (object)"5";
            this.button21.Text = "5";
            this.button21.UseVisualStyleBackColor = true;
            this.button21.Click += new EventHandler(this.button6_Click);
            this.button14.Font = new Font("Yu Gothic", 20.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.button14.Location = new Point(178, 94);
            this.button14.Name = "button14";
            this.button14.Size = new Size(80, 80);
            this.button14.TabIndex = 37;
            this.button14.Tag = (object)"6";
            this.button14.Text = "6";
            this.button14.UseVisualStyleBackColor = true;
            this.button14.Click += new EventHandler(this.button6_Click);
            this.button25.Font = new Font("Yu Gothic", 20.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.button25.Location = new Point(7, 180);
            this.button25.Name = "button25";
            this.button25.Size = new Size(80, 80);
            this.button25.TabIndex = 38;
            this.button25.Tag = (object)"1";
            this.button25.Text = "1";
            this.button25.UseVisualStyleBackColor = true;
            this.button25.Click += new EventHandler(this.button6_Click);
            this.button24.Font = new Font("Yu Gothic", 20.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.button24.Location = new Point(93, 180);
            this.button24.Name = "button24";
            this.button24.Size = new Size(80, 80);
            this.button24.TabIndex = 39;
            this.button24.Tag = (object)"2";
            this.button24.Text = "2";
            this.button24.UseVisualStyleBackColor = true;
            this.button24.Click += new EventHandler(this.button6_Click);
            this.button23.Font = new Font("Yu Gothic", 20.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.button23.Location = new Point(178, 180);
            this.button23.Name = "button23";
            this.button23.Size = new Size(80, 80);
            this.button23.TabIndex = 40;
            this.button23.Tag = (object)"3";
            this.button23.Text = "3";
            this.button23.UseVisualStyleBackColor = true;
            this.button23.Click += new EventHandler(this.button6_Click);
            this.button26.Font = new Font("Yu Gothic", 20.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.button26.Location = new Point(7, 266);
            this.button26.Name = "button26";
            this.button26.Size = new Size(167, 80);
            this.button26.TabIndex = 41;
            this.button26.Tag = (object)"0";
            this.button26.Text = "0";
            this.button26.UseVisualStyleBackColor = true;
            this.button26.Click += new EventHandler(this.button6_Click);
            this.button27.Font = new Font("Yu Gothic", 15.75f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.button27.Location = new Point(180, 266);
            this.button27.Name = "button27";
            this.button27.Size = new Size(80, 80);
            this.button27.TabIndex = 42;
            this.button27.Tag = (object)",";
            this.button27.Text = ",";
            this.button27.UseVisualStyleBackColor = true;
            this.button27.Click += new EventHandler(this.button6_Click);
            this.txtgegeben.Font = new Font("Yu Gothic", 15.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.txtgegeben.Location = new Point(220, 259);
            this.txtgegeben.Name = "txtgegeben";
            this.txtgegeben.Size = new Size(123, 44);
            this.txtgegeben.TabIndex = 77;
            this.txtgegeben.Text = "0";
            this.txtgegeben.TextAlign = HorizontalAlignment.Right;
            this.textBox1.Font = new Font("Yu Gothic", 15.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.textBox1.Location = new Point(220, 138);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new Size(123, 44);
            this.textBox1.TabIndex = 75;
            this.textBox1.TextAlign = HorizontalAlignment.Right;
            this.AutoScaleDimensions = new SizeF(12f, 28f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(799, 467);
            this.Controls.Add((Control)this.panelbegin);
            this.Font = new Font("Yu Gothic", 15.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.Margin = new Padding(6);
            this.Name = nameof(Abschlus2);
            this.Shown += new EventHandler(this.Abschlus2_Shown);
            this.panel1.ResumeLayout(false);
            this.panelbegin.ResumeLayout(false);
            this.panelbegin.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
