namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs
{
	partial class NumberFormatSingleColumnControl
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NumberFormatSingleColumnControl));
			this.m_comboBox = new System.Windows.Forms.ComboBox();
			this.m_numericUpDown = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.m_numericUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// m_comboBox
			// 
			this.m_comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_comboBox.FormattingEnabled = true;
			resources.ApplyResources(this.m_comboBox, "m_comboBox");
			this.m_comboBox.Name = "m_comboBox";
			this.m_comboBox.SelectedIndexChanged += new System.EventHandler(this.ComboBox_SelectedIndexChanged);
			// 
			// m_numericUpDown
			// 
			resources.ApplyResources(this.m_numericUpDown, "m_numericUpDown");
			this.m_numericUpDown.Name = "m_numericUpDown";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// NumberFormatSingleColumnControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_comboBox);
			this.Controls.Add(this.m_numericUpDown);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label2);
			this.Name = "NumberFormatSingleColumnControl";
			((System.ComponentModel.ISupportInitialize)(this.m_numericUpDown)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.ComboBox m_comboBox;
		private System.Windows.Forms.NumericUpDown m_numericUpDown;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
	}
}
