namespace TeldaTec.Win
{
    partial class FormLieferant
    {
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.panelbegin = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.button3 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.lblStrasse = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.txtStrasse = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.txtOrt = new System.Windows.Forms.TextBox();
            this.txtPlz = new System.Windows.Forms.TextBox();
            this.lblVorname = new System.Windows.Forms.Label();
            this.txtVorname = new System.Windows.Forms.TextBox();
            this.lblPlz = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panel1.SuspendLayout();
            this.panelbegin.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(6);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(799, 67);
            this.panel1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(269, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(303, 48);
            this.label1.TabIndex = 0;
            this.label1.Text = "neuen Lieferant erfassen";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelbegin
            // 
            this.panelbegin.Controls.Add(this.label2);
            this.panelbegin.Controls.Add(this.textBox1);
            this.panelbegin.Controls.Add(this.button3);
            this.panelbegin.Controls.Add(this.button4);
            this.panelbegin.Controls.Add(this.panel1);
            this.panelbegin.Controls.Add(this.lblStrasse);
            this.panelbegin.Controls.Add(this.txtName);
            this.panelbegin.Controls.Add(this.txtStrasse);
            this.panelbegin.Controls.Add(this.lblName);
            this.panelbegin.Controls.Add(this.txtOrt);
            this.panelbegin.Controls.Add(this.txtPlz);
            this.panelbegin.Controls.Add(this.lblVorname);
            this.panelbegin.Controls.Add(this.txtVorname);
            this.panelbegin.Controls.Add(this.lblPlz);
            this.panelbegin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelbegin.Location = new System.Drawing.Point(0, 0);
            this.panelbegin.Name = "panelbegin";
            this.panelbegin.Size = new System.Drawing.Size(799, 395);
            this.panelbegin.TabIndex = 8;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(23, 314);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 28);
            this.label2.TabIndex = 13;
            this.label2.Text = "E-Mail:";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(132, 311);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(343, 44);
            this.textBox1.TabIndex = 6;
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(559, 263);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(165, 92);
            this.button3.TabIndex = 8;
            this.button3.Text = "neuer Artikel für Kassa";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(559, 111);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(161, 92);
            this.button4.TabIndex = 7;
            this.button4.Text = "neuer Artikel mit EAN Code";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // lblStrasse
            // 
            this.lblStrasse.AutoSize = true;
            this.lblStrasse.Location = new System.Drawing.Point(23, 264);
            this.lblStrasse.Name = "lblStrasse";
            this.lblStrasse.Size = new System.Drawing.Size(76, 28);
            this.lblStrasse.TabIndex = 7;
            this.lblStrasse.Text = "Straße:";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(132, 161);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(343, 44);
            this.txtName.TabIndex = 2;
            // 
            // txtStrasse
            // 
            this.txtStrasse.Location = new System.Drawing.Point(132, 261);
            this.txtStrasse.Name = "txtStrasse";
            this.txtStrasse.Size = new System.Drawing.Size(343, 44);
            this.txtStrasse.TabIndex = 5;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(23, 164);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(74, 28);
            this.lblName.TabIndex = 3;
            this.lblName.Text = "Name:";
            // 
            // txtOrt
            // 
            this.txtOrt.Location = new System.Drawing.Point(226, 211);
            this.txtOrt.Name = "txtOrt";
            this.txtOrt.Size = new System.Drawing.Size(249, 44);
            this.txtOrt.TabIndex = 9;
            // 
            // txtPlz
            // 
            this.txtPlz.Location = new System.Drawing.Point(132, 211);
            this.txtPlz.Name = "txtPlz";
            this.txtPlz.Size = new System.Drawing.Size(88, 44);
            this.txtPlz.TabIndex = 3;
            this.txtPlz.Enter += new System.EventHandler(this.txtPlz_Enter);
            this.txtPlz.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPlz_KeyDown);
            this.txtPlz.Leave += new System.EventHandler(this.txtPlz_Leave);
            // 
            // lblVorname
            // 
            this.lblVorname.AutoSize = true;
            this.lblVorname.Location = new System.Drawing.Point(23, 114);
            this.lblVorname.Name = "lblVorname";
            this.lblVorname.Size = new System.Drawing.Size(103, 28);
            this.lblVorname.TabIndex = 1;
            this.lblVorname.Text = "Vorname:";
            // 
            // txtVorname
            // 
            this.txtVorname.Location = new System.Drawing.Point(132, 111);
            this.txtVorname.Name = "txtVorname";
            this.txtVorname.Size = new System.Drawing.Size(343, 44);
            this.txtVorname.TabIndex = 1;
            // 
            // lblPlz
            // 
            this.lblPlz.AutoSize = true;
            this.lblPlz.Location = new System.Drawing.Point(23, 214);
            this.lblPlz.Name = "lblPlz";
            this.lblPlz.Size = new System.Drawing.Size(52, 28);
            this.lblPlz.TabIndex = 9;
            this.lblPlz.Text = "PLZ:";
            // 
            // timer1
            // 
            this.timer1.Interval = 300;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // FormLieferant
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 28F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(799, 395);
            this.Controls.Add(this.panelbegin);
            this.Font = new System.Drawing.Font("Yu Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(6);
            this.Name = "FormLieferant";
            this.Shown += new System.EventHandler(this.FormLieferant_Shown);
            this.panel1.ResumeLayout(false);
            this.panelbegin.ResumeLayout(false);
            this.panelbegin.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.Panel panelbegin;
        private System.Windows.Forms.Label lblStrasse;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.TextBox txtStrasse;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtOrt;
        private System.Windows.Forms.TextBox txtPlz;
        private System.Windows.Forms.Label lblVorname;
        private System.Windows.Forms.TextBox txtVorname;
        private System.Windows.Forms.Label lblPlz;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Timer timer1;
    }
}
