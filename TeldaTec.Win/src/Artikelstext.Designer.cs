namespace TeldaTec.Win
{
	partial class Artikelstext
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

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.tMenueClose = new System.Windows.Forms.ToolStripButton();
			this.tMenue = new System.Windows.Forms.ToolStrip();
			this.tKundeCancel = new System.Windows.Forms.ToolStripButton();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.tMenue.SuspendLayout();
			this.SuspendLayout();
			// 
			// tMenueClose
			// 
			this.tMenueClose.Image = global::TeldaTec.Win.Properties.Resources.Back;
			this.tMenueClose.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tMenueClose.Name = "tMenueClose";
			this.tMenueClose.Size = new System.Drawing.Size(78, 22);
			this.tMenueClose.Text = "Schließen";
			this.tMenueClose.Click += new System.EventHandler(this.tMenueClose_Click);
			// 
			// tMenue
			// 
			this.tMenue.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.tMenue.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tMenueClose,
			this.tKundeCancel});
			this.tMenue.Location = new System.Drawing.Point(0, 0);
			this.tMenue.Name = "tMenue";
			this.tMenue.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.tMenue.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			this.tMenue.Size = new System.Drawing.Size(623, 25);
			this.tMenue.TabIndex = 4;
			this.tMenue.Text = "Menue";
			// 
			// tKundeCancel
			// 
			this.tKundeCancel.Image = global::TeldaTec.Win.Properties.Resources.Critical;
			this.tKundeCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tKundeCancel.Name = "tKundeCancel";
			this.tKundeCancel.Size = new System.Drawing.Size(85, 22);
			this.tKundeCancel.Text = "Abbrechen";
			this.tKundeCancel.Click += new System.EventHandler(this.tKundeCancel_Click);
			// 
			// textBox1
			// 
			this.textBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBox1.Location = new System.Drawing.Point(0, 25);
			this.textBox1.Multiline = true;
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(623, 197);
			this.textBox1.TabIndex = 5;
			// 
			// Artikelstext
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(623, 222);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.tMenue);
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Artikelstext";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Text";
			this.Activated += new System.EventHandler(this.Artikelsuch_Activated);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Artikelstext_KeyPress);
			this.tMenue.ResumeLayout(false);
			this.tMenue.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.ToolStripButton tMenueClose;
		private System.Windows.Forms.ToolStrip tMenue;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.ToolStripButton tKundeCancel;
	}
}
