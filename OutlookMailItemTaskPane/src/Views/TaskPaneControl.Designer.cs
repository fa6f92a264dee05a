namespace OutlookMailItemTaskPane.Views
{
    partial class TaskPaneControl
    {
        private System.ComponentModel.IContainer components = null;

        public VIBlend.WinForms.Controls.vButton buttonShowPrileVelForm;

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
            this.buttonShowPrileVelForm = new VIBlend.WinForms.Controls.vButton();
            this.SuspendLayout();
            // 
            // buttonShowPrileVelForm
            // 
            this.buttonShowPrileVelForm.AllowAnimations = true;
            this.buttonShowPrileVelForm.BackColor = System.Drawing.Color.Transparent;
            this.buttonShowPrileVelForm.Location = new System.Drawing.Point(3, 3);
            this.buttonShowPrileVelForm.Name = "buttonShowPrileVelForm";
            this.buttonShowPrileVelForm.RoundedCornersMask = 15;
            this.buttonShowPrileVelForm.Size = new System.Drawing.Size(1357, 44);
            this.buttonShowPrileVelForm.TabIndex = 0;
            this.buttonShowPrileVelForm.Text = "vButton1";
            this.buttonShowPrileVelForm.UseVisualStyleBackColor = false;
            this.buttonShowPrileVelForm.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICEBLUE;
            this.buttonShowPrileVelForm.Click += new System.EventHandler(this.ButtonShowWindow_Click);
            // 
            // TaskPaneControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.Controls.Add(this.buttonShowPrileVelForm);
            this.Name = "TaskPaneControl";
            this.Size = new System.Drawing.Size(1363, 50);
            this.SizeChanged += new System.EventHandler(this.TaskPaneControl_SizeChanged);
            this.ResumeLayout(false);
        }
    }
}
