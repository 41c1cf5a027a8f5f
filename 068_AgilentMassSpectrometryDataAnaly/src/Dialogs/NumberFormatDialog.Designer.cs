namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs
{
    partial class NumberFormatDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NumberFormatDialog));
            this.m_buttonCancel = new System.Windows.Forms.Button();
            this.m_buttonOk = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.m_labelFinalConcentration = new System.Windows.Forms.Label();
            this.m_labelRetentionTime = new System.Windows.Forms.Label();
            this.m_numericUpDownFinalConc = new System.Windows.Forms.NumericUpDown();
            this.m_numericUpDownRT = new System.Windows.Forms.NumericUpDown();
            this.m_numericUpDownMZ = new System.Windows.Forms.NumericUpDown();
            this.m_comboBoxPatternFinalConc = new System.Windows.Forms.ComboBox();
            this.m_comboBoxPatternRT = new System.Windows.Forms.ComboBox();
            this.m_comboBoxPatternMZ = new System.Windows.Forms.ComboBox();
            this.m_labelMZ = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.m_buttonApply = new System.Windows.Forms.Button();
            this.m_buttonDefault = new System.Windows.Forms.Button();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.m_numberFormatControl = new NumberFormatControl();
            this.m_dateTimeFormatControl = new NumberFormatControl();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_numericUpDownFinalConc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_numericUpDownRT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_numericUpDownMZ)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_buttonCancel
            // 
            resources.ApplyResources(this.m_buttonCancel, "m_buttonCancel");
            this.m_buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_buttonCancel.Name = "m_buttonCancel";
            this.m_buttonCancel.UseVisualStyleBackColor = true;
            // 
            // m_buttonOk
            // 
            resources.ApplyResources(this.m_buttonOk, "m_buttonOk");
            this.m_buttonOk.Name = "m_buttonOk";
            this.m_buttonOk.UseVisualStyleBackColor = true;
            this.m_buttonOk.Click += new System.EventHandler(this.ButtonOk_Click);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.m_labelFinalConcentration);
            this.groupBox1.Controls.Add(this.m_labelRetentionTime);
            this.groupBox1.Controls.Add(this.m_numericUpDownFinalConc);
            this.groupBox1.Controls.Add(this.m_numericUpDownRT);
            this.groupBox1.Controls.Add(this.m_numericUpDownMZ);
            this.groupBox1.Controls.Add(this.m_comboBoxPatternFinalConc);
            this.groupBox1.Controls.Add(this.m_comboBoxPatternRT);
            this.groupBox1.Controls.Add(this.m_comboBoxPatternMZ);
            this.groupBox1.Controls.Add(this.m_labelMZ);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // m_labelFinalConcentration
            // 
            resources.ApplyResources(this.m_labelFinalConcentration, "m_labelFinalConcentration");
            this.m_labelFinalConcentration.Name = "m_labelFinalConcentration";
            // 
            // m_labelRetentionTime
            // 
            resources.ApplyResources(this.m_labelRetentionTime, "m_labelRetentionTime");
            this.m_labelRetentionTime.Name = "m_labelRetentionTime";
            // 
            // m_numericUpDownFinalConc
            // 
            resources.ApplyResources(this.m_numericUpDownFinalConc, "m_numericUpDownFinalConc");
            this.m_numericUpDownFinalConc.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.m_numericUpDownFinalConc.Name = "m_numericUpDownFinalConc";
            // 
            // m_numericUpDownRT
            // 
            resources.ApplyResources(this.m_numericUpDownRT, "m_numericUpDownRT");
            this.m_numericUpDownRT.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.m_numericUpDownRT.Name = "m_numericUpDownRT";
            // 
            // m_numericUpDownMZ
            // 
            resources.ApplyResources(this.m_numericUpDownMZ, "m_numericUpDownMZ");
            this.m_numericUpDownMZ.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.m_numericUpDownMZ.Name = "m_numericUpDownMZ";
            // 
            // m_comboBoxPatternFinalConc
            // 
            this.m_comboBoxPatternFinalConc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_comboBoxPatternFinalConc.FormattingEnabled = true;
            resources.ApplyResources(this.m_comboBoxPatternFinalConc, "m_comboBoxPatternFinalConc");
            this.m_comboBoxPatternFinalConc.Name = "m_comboBoxPatternFinalConc";
            this.m_comboBoxPatternFinalConc.SelectedValueChanged += new System.EventHandler(this.ComboBoxPatternFinalConc_SelectedValueChanged);
            // 
            // m_comboBoxPatternRT
            // 
            this.m_comboBoxPatternRT.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_comboBoxPatternRT.FormattingEnabled = true;
            resources.ApplyResources(this.m_comboBoxPatternRT, "m_comboBoxPatternRT");
            this.m_comboBoxPatternRT.Name = "m_comboBoxPatternRT";
            this.m_comboBoxPatternRT.SelectedValueChanged += new System.EventHandler(this.ComboBoxPatternRT_SelectedValueChanged);
            // 
            // m_comboBoxPatternMZ
            // 
            this.m_comboBoxPatternMZ.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_comboBoxPatternMZ.FormattingEnabled = true;
            resources.ApplyResources(this.m_comboBoxPatternMZ, "m_comboBoxPatternMZ");
            this.m_comboBoxPatternMZ.Name = "m_comboBoxPatternMZ";
            this.m_comboBoxPatternMZ.SelectedValueChanged += new System.EventHandler(this.ComboBoxPatternMZ_SelectedValueChanged);
            // 
            // m_labelMZ
            // 
            resources.ApplyResources(this.m_labelMZ, "m_labelMZ");
            this.m_labelMZ.Name = "m_labelMZ";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.m_numberFormatControl);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // m_buttonApply
            // 
            resources.ApplyResources(this.m_buttonApply, "m_buttonApply");
            this.m_buttonApply.Name = "m_buttonApply";
            this.m_buttonApply.UseVisualStyleBackColor = true;
            this.m_buttonApply.Click += new System.EventHandler(this.ButtonApply_Click);
            // 
            // m_buttonDefault
            // 
            resources.ApplyResources(this.m_buttonDefault, "m_buttonDefault");
            this.m_buttonDefault.Name = "m_buttonDefault";
            this.m_buttonDefault.UseVisualStyleBackColor = true;
            this.m_buttonDefault.Click += new System.EventHandler(this.ButtonDefault_Click);
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.groupBox2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.groupBox3);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.m_dateTimeFormatControl);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // m_numberFormatControl
            // 
            this.m_numberFormatControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.m_numberFormatControl, "m_numberFormatControl");
            this.m_numberFormatControl.Formats = new NumberFormatColumn[0];
            this.m_numberFormatControl.Name = "m_numberFormatControl";
            this.m_numberFormatControl.ValueChanged += new System.EventHandler(this.NumberFormat_ValueChanged);
            // 
            // m_dateTimeFormatControl
            // 
            this.m_dateTimeFormatControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.m_dateTimeFormatControl, "m_dateTimeFormatControl");
            this.m_dateTimeFormatControl.Formats = new NumberFormatColumn[0];
            this.m_dateTimeFormatControl.Name = "m_dateTimeFormatControl";
            this.m_dateTimeFormatControl.ValueChanged += new System.EventHandler(this.NumberFormat_ValueChanged);
            // 
            // NumberFormatDialog
            // 
            this.AcceptButton = this.m_buttonOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_buttonCancel;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.m_buttonDefault);
            this.Controls.Add(this.m_buttonApply);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.m_buttonOk);
            this.Controls.Add(this.m_buttonCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NumberFormatDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_numericUpDownFinalConc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_numericUpDownRT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_numericUpDownMZ)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private NumberFormatControl m_numberFormatControl;
        private System.Windows.Forms.Button m_buttonCancel;
        private System.Windows.Forms.Button m_buttonOk;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label m_labelRetentionTime;
        private System.Windows.Forms.NumericUpDown m_numericUpDownRT;
        private System.Windows.Forms.NumericUpDown m_numericUpDownMZ;
        private System.Windows.Forms.ComboBox m_comboBoxPatternRT;
        private System.Windows.Forms.ComboBox m_comboBoxPatternMZ;
        private System.Windows.Forms.Label m_labelMZ;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label m_labelFinalConcentration;
        private System.Windows.Forms.NumericUpDown m_numericUpDownFinalConc;
        private System.Windows.Forms.ComboBox m_comboBoxPatternFinalConc;
        private System.Windows.Forms.Button m_buttonApply;
        private System.Windows.Forms.Button m_buttonDefault;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.GroupBox groupBox3;
        private NumberFormatControl m_dateTimeFormatControl;
    }
}
