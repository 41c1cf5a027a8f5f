namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs
{
	partial class PeakColorsDialog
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PeakColorsDialog));
			this.m_comboBoxAccepted = new Agilent.MassSpectrometry.DataAnalysis.Quantitative.Controls2.ColorComboBox();
			this.m_comboBoxInspected = new Agilent.MassSpectrometry.DataAnalysis.Quantitative.Controls2.ColorComboBox();
			this.m_comboBoxRejected = new Agilent.MassSpectrometry.DataAnalysis.Quantitative.Controls2.ColorComboBox();
			this.m_comboBoxManualIntegrated = new Agilent.MassSpectrometry.DataAnalysis.Quantitative.Controls2.ColorComboBox();
			this.m_comboBoxAlternatePeak = new Agilent.MassSpectrometry.DataAnalysis.Quantitative.Controls2.ColorComboBox();
			this.m_buttonOk = new System.Windows.Forms.Button();
			this.m_buttonCancel = new System.Windows.Forms.Button();
			System.Windows.Forms.Label label12 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label15 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label11 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label13 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label14 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label12
			// 
			resources.ApplyResources(label12, "label12");
			label12.Name = "label12";
			// 
			// label15
			// 
			resources.ApplyResources(label15, "label15");
			label15.Name = "label15";
			// 
			// label11
			// 
			resources.ApplyResources(label11, "label11");
			label11.Name = "label11";
			// 
			// label13
			// 
			resources.ApplyResources(label13, "label13");
			label13.Name = "label13";
			// 
			// label14
			// 
			resources.ApplyResources(label14, "label14");
			label14.Name = "label14";
			// 
			// label1
			// 
			resources.ApplyResources(label1, "label1");
			label1.Name = "label1";
			// 
			// m_comboBoxAccepted
			// 
			resources.ApplyResources(this.m_comboBoxAccepted, "m_comboBoxAccepted");
			this.m_comboBoxAccepted.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.m_comboBoxAccepted.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_comboBoxAccepted.FormattingEnabled = true;
			this.m_comboBoxAccepted.Name = "m_comboBoxAccepted";
			// 
			// m_comboBoxInspected
			// 
			resources.ApplyResources(this.m_comboBoxInspected, "m_comboBoxInspected");
			this.m_comboBoxInspected.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.m_comboBoxInspected.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_comboBoxInspected.FormattingEnabled = true;
			this.m_comboBoxInspected.Name = "m_comboBoxInspected";
			// 
			// m_comboBoxRejected
			// 
			resources.ApplyResources(this.m_comboBoxRejected, "m_comboBoxRejected");
			this.m_comboBoxRejected.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.m_comboBoxRejected.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_comboBoxRejected.FormattingEnabled = true;
			this.m_comboBoxRejected.Name = "m_comboBoxRejected";
			// 
			// m_comboBoxManualIntegrated
			// 
			resources.ApplyResources(this.m_comboBoxManualIntegrated, "m_comboBoxManualIntegrated");
			this.m_comboBoxManualIntegrated.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.m_comboBoxManualIntegrated.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_comboBoxManualIntegrated.FormattingEnabled = true;
			this.m_comboBoxManualIntegrated.Name = "m_comboBoxManualIntegrated";
			// 
			// m_comboBoxAlternatePeak
			// 
			resources.ApplyResources(this.m_comboBoxAlternatePeak, "m_comboBoxAlternatePeak");
			this.m_comboBoxAlternatePeak.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.m_comboBoxAlternatePeak.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_comboBoxAlternatePeak.FormattingEnabled = true;
			this.m_comboBoxAlternatePeak.Name = "m_comboBoxAlternatePeak";
			// 
			// m_buttonOk
			// 
			resources.ApplyResources(this.m_buttonOk, "m_buttonOk");
			this.m_buttonOk.Name = "m_buttonOk";
			this.m_buttonOk.UseVisualStyleBackColor = true;
			this.m_buttonOk.Click += new System.EventHandler(this.ButtonOk_Click);
			// 
			// m_buttonCancel
			// 
			this.m_buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.m_buttonCancel, "m_buttonCancel");
			this.m_buttonCancel.Name = "m_buttonCancel";
			this.m_buttonCancel.UseVisualStyleBackColor = true;
			this.m_buttonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
			// 
			// PeakColorsDialog
			// 
			this.AcceptButton = this.m_buttonOk;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.m_buttonCancel;
			this.Controls.Add(this.m_buttonCancel);
			this.Controls.Add(this.m_buttonOk);
			this.Controls.Add(this.m_comboBoxAccepted);
			this.Controls.Add(this.m_comboBoxInspected);
			this.Controls.Add(this.m_comboBoxRejected);
			this.Controls.Add(this.m_comboBoxManualIntegrated);
			this.Controls.Add(this.m_comboBoxAlternatePeak);
			this.Controls.Add(label12);
			this.Controls.Add(label1);
			this.Controls.Add(label15);
			this.Controls.Add(label14);
			this.Controls.Add(label11);
			this.Controls.Add(label13);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PeakColorsDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
		}

		private Agilent.MassSpectrometry.DataAnalysis.Quantitative.Controls2.ColorComboBox m_comboBoxAccepted;
		private Agilent.MassSpectrometry.DataAnalysis.Quantitative.Controls2.ColorComboBox m_comboBoxInspected;
		private Agilent.MassSpectrometry.DataAnalysis.Quantitative.Controls2.ColorComboBox m_comboBoxRejected;
		private Agilent.MassSpectrometry.DataAnalysis.Quantitative.Controls2.ColorComboBox m_comboBoxManualIntegrated;
		private Agilent.MassSpectrometry.DataAnalysis.Quantitative.Controls2.ColorComboBox m_comboBoxAlternatePeak;
		private System.Windows.Forms.Button m_buttonOk;
		private System.Windows.Forms.Button m_buttonCancel;
	}
}
