using System;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils
{
	/// <summary>
	/// Asked when method editing ends with a batch open (written from SaveExitMethodHelper, its caller): Yes saves
	/// the method by applying it to the batch, then reprocesses the batch as chosen (analyze, quantitate,
	/// integrate or nothing); No ends editing without applying; Cancel stays in method editing.
	/// </summary>
	public class AskApplyAnalyzeDialog : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label m_labelMessage;
		private System.Windows.Forms.RadioButton m_radioApplyOnly;
		private System.Windows.Forms.RadioButton m_radioAnalyze;
		private System.Windows.Forms.RadioButton m_radioQuantitate;
		private System.Windows.Forms.RadioButton m_radioIntegrate;
		private System.Windows.Forms.Button m_buttonYes;
		private System.Windows.Forms.Button m_buttonNo;
		private System.Windows.Forms.Button m_buttonCancel;

		public AskApplyAnalyzeDialog()
		{
			InitializeComponent();
		}

		/// <summary>True when the batch is to be analyzed after the method is applied.</summary>
		public bool Analyze
		{
			get { return m_radioAnalyze.Checked; }
		}

		/// <summary>True when the batch is to be quantitated after the method is applied.</summary>
		public bool Quantitate
		{
			get { return m_radioQuantitate.Checked; }
		}

		/// <summary>True when the batch is to be integrated after the method is applied.</summary>
		public bool Integrate
		{
			get { return m_radioIntegrate.Checked; }
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AskApplyAnalyzeDialog));
			this.m_labelMessage = new System.Windows.Forms.Label();
			this.m_radioApplyOnly = new System.Windows.Forms.RadioButton();
			this.m_radioAnalyze = new System.Windows.Forms.RadioButton();
			this.m_radioQuantitate = new System.Windows.Forms.RadioButton();
			this.m_radioIntegrate = new System.Windows.Forms.RadioButton();
			this.m_buttonYes = new System.Windows.Forms.Button();
			this.m_buttonNo = new System.Windows.Forms.Button();
			this.m_buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// m_labelMessage
			// 
			resources.ApplyResources(this.m_labelMessage, "m_labelMessage");
			this.m_labelMessage.Name = "m_labelMessage";
			// 
			// m_radioApplyOnly
			// 
			resources.ApplyResources(this.m_radioApplyOnly, "m_radioApplyOnly");
			this.m_radioApplyOnly.Checked = true;
			this.m_radioApplyOnly.Name = "m_radioApplyOnly";
			this.m_radioApplyOnly.TabStop = true;
			// 
			// m_radioAnalyze
			// 
			resources.ApplyResources(this.m_radioAnalyze, "m_radioAnalyze");
			this.m_radioAnalyze.Name = "m_radioAnalyze";
			// 
			// m_radioQuantitate
			// 
			resources.ApplyResources(this.m_radioQuantitate, "m_radioQuantitate");
			this.m_radioQuantitate.Name = "m_radioQuantitate";
			// 
			// m_radioIntegrate
			// 
			resources.ApplyResources(this.m_radioIntegrate, "m_radioIntegrate");
			this.m_radioIntegrate.Name = "m_radioIntegrate";
			// 
			// m_buttonYes
			// 
			resources.ApplyResources(this.m_buttonYes, "m_buttonYes");
			this.m_buttonYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.m_buttonYes.Name = "m_buttonYes";
			this.m_buttonYes.UseVisualStyleBackColor = true;
			// 
			// m_buttonNo
			// 
			resources.ApplyResources(this.m_buttonNo, "m_buttonNo");
			this.m_buttonNo.DialogResult = System.Windows.Forms.DialogResult.No;
			this.m_buttonNo.Name = "m_buttonNo";
			this.m_buttonNo.UseVisualStyleBackColor = true;
			// 
			// m_buttonCancel
			// 
			resources.ApplyResources(this.m_buttonCancel, "m_buttonCancel");
			this.m_buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_buttonCancel.Name = "m_buttonCancel";
			this.m_buttonCancel.UseVisualStyleBackColor = true;
			// 
			// AskApplyAnalyzeDialog
			// 
			this.AcceptButton = this.m_buttonYes;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.m_buttonCancel;
			this.Controls.Add(this.m_labelMessage);
			this.Controls.Add(this.m_radioApplyOnly);
			this.Controls.Add(this.m_radioAnalyze);
			this.Controls.Add(this.m_radioQuantitate);
			this.Controls.Add(this.m_radioIntegrate);
			this.Controls.Add(this.m_buttonYes);
			this.Controls.Add(this.m_buttonNo);
			this.Controls.Add(this.m_buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AskApplyAnalyzeDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);

		}
		#endregion
	}
}
