namespace TeldaTec.Win
{
    partial class ToolNavigation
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
            this.SuspendLayout();
            // 
            // ToolNavigation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(141, 529);
            this.CloseButton = false;
            this.ControlBox = false;
            this.DockAreas = WeifenLuo.WinFormsUI.Docking.DockAreas.DockLeft;
            this.KeyPreview = true;
            this.Name = "ToolNavigation";
            this.ShowHint = WeifenLuo.WinFormsUI.Docking.DockState.DockLeft;
            this.TabText = "Navigation";
            this.Text = "Navigation";
            this.Activated += new System.EventHandler(this.ToolNavigation_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ToolNavigation_FormClosing);
            this.Load += new System.EventHandler(this.ToolNavigation_Load);
            this.Shown += new System.EventHandler(this.ToolNavigation_Shown);
            this.Enter += new System.EventHandler(this.ToolNavigation_Enter);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ToolNavigation_KeyDown);
            this.ResumeLayout(false);

        }
    }
}
