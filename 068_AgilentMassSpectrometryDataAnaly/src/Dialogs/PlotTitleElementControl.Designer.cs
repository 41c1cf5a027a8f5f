namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs
{
    partial class PlotTitleElementControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.RadioButton m_radioButtonDefault;
        private System.Windows.Forms.RadioButton m_radioButtonCustom;
        private System.Windows.Forms.CheckedListBox m_checkedListBox;
        private System.Windows.Forms.Button m_buttonMoveUp;
        private System.Windows.Forms.Button m_buttonMoveDown;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlotTitleElementControl));
            this.m_radioButtonDefault = new System.Windows.Forms.RadioButton();
            this.m_radioButtonCustom = new System.Windows.Forms.RadioButton();
            this.m_checkedListBox = new System.Windows.Forms.CheckedListBox();
            this.m_buttonMoveUp = new System.Windows.Forms.Button();
            this.m_buttonMoveDown = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_radioButtonDefault
            // 
            resources.ApplyResources(this.m_radioButtonDefault, "m_radioButtonDefault");
            this.m_radioButtonDefault.Name = "m_radioButtonDefault";
            this.m_radioButtonDefault.TabStop = true;
            this.m_radioButtonDefault.UseVisualStyleBackColor = true;
            this.m_radioButtonDefault.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // m_radioButtonCustom
            // 
            resources.ApplyResources(this.m_radioButtonCustom, "m_radioButtonCustom");
            this.m_radioButtonCustom.Name = "m_radioButtonCustom";
            this.m_radioButtonCustom.TabStop = true;
            this.m_radioButtonCustom.UseVisualStyleBackColor = true;
            this.m_radioButtonCustom.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // m_checkedListBox
            // 
            resources.ApplyResources(this.m_checkedListBox, "m_checkedListBox");
            this.m_checkedListBox.CheckOnClick = true;
            this.m_checkedListBox.FormattingEnabled = true;
            this.m_checkedListBox.Name = "m_checkedListBox";
            this.m_checkedListBox.SelectedIndexChanged += new System.EventHandler(this.CheckedListBox_SelectedIndexChanged);
            // 
            // m_buttonMoveUp
            // 
            resources.ApplyResources(this.m_buttonMoveUp, "m_buttonMoveUp");
            this.m_buttonMoveUp.Name = "m_buttonMoveUp";
            this.m_buttonMoveUp.UseVisualStyleBackColor = true;
            this.m_buttonMoveUp.Click += new System.EventHandler(this.ButtonMoveUp_Click);
            // 
            // m_buttonMoveDown
            // 
            resources.ApplyResources(this.m_buttonMoveDown, "m_buttonMoveDown");
            this.m_buttonMoveDown.Name = "m_buttonMoveDown";
            this.m_buttonMoveDown.UseVisualStyleBackColor = true;
            this.m_buttonMoveDown.Click += new System.EventHandler(this.ButtomMoveDown_Click);
            // 
            // PlotTitleElementControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_buttonMoveDown);
            this.Controls.Add(this.m_buttonMoveUp);
            this.Controls.Add(this.m_checkedListBox);
            this.Controls.Add(this.m_radioButtonCustom);
            this.Controls.Add(this.m_radioButtonDefault);
            this.Name = "PlotTitleElementControl";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
