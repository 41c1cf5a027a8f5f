namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs
{
    partial class NumberFormatSingleColumnDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NumberFormatSingleColumnDialog));
            this.m_buttonCancel = new System.Windows.Forms.Button();
            this.m_buttonApply = new System.Windows.Forms.Button();
            this.m_buttonOk = new System.Windows.Forms.Button();
            this.m_buttonDefault = new System.Windows.Forms.Button();
            this.m_formatControl = new NumberFormatSingleColumnControl();
            this.SuspendLayout();
            // 
            // m_buttonCancel
            // 
            this.m_buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.m_buttonCancel, "m_buttonCancel");
            this.m_buttonCancel.Name = "m_buttonCancel";
            this.m_buttonCancel.UseVisualStyleBackColor = true;
            // 
            // m_buttonApply
            // 
            resources.ApplyResources(this.m_buttonApply, "m_buttonApply");
            this.m_buttonApply.Name = "m_buttonApply";
            this.m_buttonApply.UseVisualStyleBackColor = true;
            this.m_buttonApply.Click += new System.EventHandler(this.ButtonApply_Click);
            // 
            // m_buttonOk
            // 
            resources.ApplyResources(this.m_buttonOk, "m_buttonOk");
            this.m_buttonOk.Name = "m_buttonOk";
            this.m_buttonOk.UseVisualStyleBackColor = true;
            this.m_buttonOk.Click += new System.EventHandler(this.ButtonOk_Click);
            // 
            // m_buttonDefault
            // 
            resources.ApplyResources(this.m_buttonDefault, "m_buttonDefault");
            this.m_buttonDefault.Name = "m_buttonDefault";
            this.m_buttonDefault.UseVisualStyleBackColor = true;
            this.m_buttonDefault.Click += new System.EventHandler(this.ButtonDefault_Click);
            // 
            // m_formatControl
            // 
            this.m_formatControl.DefaultFormatPattern = null;
            this.m_formatControl.DefaultPrecision = null;
            this.m_formatControl.FormatPattern = NumberFormatPattern.Exponential;
            resources.ApplyResources(this.m_formatControl, "m_formatControl");
            this.m_formatControl.Name = "m_formatControl";
            this.m_formatControl.Precision = 0;
            // 
            // NumberFormatSingleColumnDialog
            // 
            this.AcceptButton = this.m_buttonOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_buttonCancel;
            this.Controls.Add(this.m_formatControl);
            this.Controls.Add(this.m_buttonDefault);
            this.Controls.Add(this.m_buttonOk);
            this.Controls.Add(this.m_buttonApply);
            this.Controls.Add(this.m_buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NumberFormatSingleColumnDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button m_buttonCancel;
        private System.Windows.Forms.Button m_buttonApply;
        private System.Windows.Forms.Button m_buttonOk;
        private System.Windows.Forms.Button m_buttonDefault;
        private NumberFormatSingleColumnControl m_formatControl;
    }
}
