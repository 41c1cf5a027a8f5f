namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs
{
    partial class PeakLabelsControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckedListBox m_listBox;
        private System.Windows.Forms.Button m_buttonMoveUp;
        private System.Windows.Forms.Button m_buttonMoveDown;
        private System.Windows.Forms.CheckBox m_checkBoxLabelNames;
        private System.Windows.Forms.CheckBox m_checkBoxUnits;
        private System.Windows.Forms.CheckBox m_checkBoxAlternativePeakLabels;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PeakLabelsControl));
            this.m_listBox = new System.Windows.Forms.CheckedListBox();
            this.m_buttonMoveUp = new System.Windows.Forms.Button();
            this.m_buttonMoveDown = new System.Windows.Forms.Button();
            this.m_checkBoxLabelNames = new System.Windows.Forms.CheckBox();
            this.m_checkBoxUnits = new System.Windows.Forms.CheckBox();
            this.m_checkBoxAlternativePeakLabels = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // m_listBox
            // 
            resources.ApplyResources(this.m_listBox, "m_listBox");
            this.m_listBox.CheckOnClick = true;
            this.m_listBox.FormattingEnabled = true;
            this.m_listBox.Name = "m_listBox";
            this.m_listBox.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.OnListBoxItemCheck);
            this.m_listBox.SelectedIndexChanged += new System.EventHandler(this.OnListBoxSelectedIndexChanged);
            // 
            // m_buttonMoveUp
            // 
            resources.ApplyResources(this.m_buttonMoveUp, "m_buttonMoveUp");
            this.m_buttonMoveUp.Name = "m_buttonMoveUp";
            this.m_buttonMoveUp.UseVisualStyleBackColor = true;
            this.m_buttonMoveUp.Click += new System.EventHandler(this.OnButtonMoveUpClick);
            // 
            // m_buttonMoveDown
            // 
            resources.ApplyResources(this.m_buttonMoveDown, "m_buttonMoveDown");
            this.m_buttonMoveDown.Name = "m_buttonMoveDown";
            this.m_buttonMoveDown.UseVisualStyleBackColor = true;
            this.m_buttonMoveDown.Click += new System.EventHandler(this.OnButtonMoveDownClick);
            // 
            // m_checkBoxLabelNames
            // 
            resources.ApplyResources(this.m_checkBoxLabelNames, "m_checkBoxLabelNames");
            this.m_checkBoxLabelNames.Name = "m_checkBoxLabelNames";
            this.m_checkBoxLabelNames.UseVisualStyleBackColor = true;
            this.m_checkBoxLabelNames.CheckedChanged += new System.EventHandler(this.OnCheckBoxCheckedChanged);
            // 
            // m_checkBoxUnits
            // 
            resources.ApplyResources(this.m_checkBoxUnits, "m_checkBoxUnits");
            this.m_checkBoxUnits.Name = "m_checkBoxUnits";
            this.m_checkBoxUnits.UseVisualStyleBackColor = true;
            this.m_checkBoxUnits.CheckedChanged += new System.EventHandler(this.OnCheckBoxCheckedChanged);
            // 
            // m_checkBoxAlternativePeakLabels
            // 
            resources.ApplyResources(this.m_checkBoxAlternativePeakLabels, "m_checkBoxAlternativePeakLabels");
            this.m_checkBoxAlternativePeakLabels.Name = "m_checkBoxAlternativePeakLabels";
            this.m_checkBoxAlternativePeakLabels.UseVisualStyleBackColor = true;
            this.m_checkBoxAlternativePeakLabels.CheckedChanged += new System.EventHandler(this.OnCheckBoxCheckedChanged);
            // 
            // PeakLabelsControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.m_checkBoxAlternativePeakLabels);
            this.Controls.Add(this.m_checkBoxUnits);
            this.Controls.Add(this.m_checkBoxLabelNames);
            this.Controls.Add(this.m_buttonMoveDown);
            this.Controls.Add(this.m_buttonMoveUp);
            this.Controls.Add(this.m_listBox);
            this.Name = "PeakLabelsControl";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
