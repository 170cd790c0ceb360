using TeldaTec.Logik;

namespace TeldaTec.Win.Tierarzt
{
    partial class Ohrmarken_eingabe
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designeransicht

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.label19 = new System.Windows.Forms.Label();
            this.textbox2 = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.button21 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(197, 27);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(35, 13);
            this.label19.TabIndex = 29;
            this.label19.Text = "Name";
            // 
            // textbox2
            // 
            this.textbox2.Location = new System.Drawing.Point(172, 45);
            this.textbox2.Name = "textbox2";
            this.textbox2.Size = new System.Drawing.Size(102, 20);
            this.textbox2.TabIndex = 27;
            this.textbox2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textbox2_KeyDown);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(47, 29);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(53, 13);
            this.label16.TabIndex = 28;
            this.label16.Text = "Ohrmarke";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(50, 45);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(116, 20);
            this.textBox1.TabIndex = 26;
            this.textBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyDown);
            this.textBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
            // 
            // button21
            // 
            this.button21.Location = new System.Drawing.Point(99, 85);
            this.button21.Name = "button21";
            this.button21.Size = new System.Drawing.Size(123, 23);
            this.button21.TabIndex = 60;
            this.button21.Text = "weiter";
            this.button21.UseVisualStyleBackColor = true;
            this.button21.Click += new System.EventHandler(this.button21_Click);
            // 
            // Ohrmarken_eingabe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(358, 263);
            this.Controls.Add(this.button21);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.textbox2);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.textBox1);
            this.KeyPreview = true;
            this.Name = "Ohrmarken_eingabe";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Ohrmarken_eingabe";
            this.Shown += new System.EventHandler(this.Ohrmarken_eingabe_Shown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Ohrmarken_eingabe_KeyPress);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Ohrmarken_eingabe_KeyUp);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
      
        #endregion
    }
}
