/*
 * Extends the data-row selection dialog with two checkboxes, Cals and QCs, exposed as CalsChecked
 * and QCsChecked. Both start checked, and the OK button is kept disabled while neither is ticked.
 */
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs
{
	public class AverageQualifierRatiosDialog : SelectDataRowsDialog
	{
        private System.ComponentModel.IContainer components;
        private GroupBox groupBox1;
        private CheckBox m_checkBoxCals;
        private CheckBox m_checkBoxQCs;

		public AverageQualifierRatiosDialog()
		{
			InitializeComponent();
		}

		public bool CalsChecked
		{
			get { return m_checkBoxCals.Checked; }
			set { m_checkBoxCals.Checked = value; }
		}

		public bool QCsChecked
		{
			get { return m_checkBoxQCs.Checked; }
			set { m_checkBoxQCs.Checked = value; }
		}

		/// <summary>
		/// Lets the base class decide the OK state first and can then only turn it off: with both
		/// boxes cleared, OK is disabled whatever the base chose.
		/// </summary>
		protected override void SetButtons()
		{
			base.SetButtons();

			if (!m_checkBoxCals.Checked && !m_checkBoxQCs.Checked)
			{
				OkButton.Enabled = false;
			}
		}

		/// <summary>
		/// Wired to both checkboxes' CheckedChanged, so a change made through CalsChecked or
		/// QCsChecked in code also re-evaluates the buttons.
		/// </summary>
		private void OnCheckedChanged (object sender, System.EventArgs e)
		{
			SetButtons();
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AverageQualifierRatiosDialog));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.m_checkBoxCals = new System.Windows.Forms.CheckBox();
            this.m_checkBoxQCs = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_panelGrid
            // 
            resources.ApplyResources(this.m_panelGrid, "m_panelGrid");
            // 
            // m_buttonSelectAll
            // 
            resources.ApplyResources(this.m_buttonSelectAll, "m_buttonSelectAll");
            // 
            // m_buttonCancel
            // 
            resources.ApplyResources(this.m_buttonCancel, "m_buttonCancel");
            // 
            // m_buttonOk
            // 
            resources.ApplyResources(this.m_buttonOk, "m_buttonOk");
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.m_checkBoxCals);
            this.groupBox1.Controls.Add(this.m_checkBoxQCs);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // m_checkBoxCals
            // 
            resources.ApplyResources(this.m_checkBoxCals, "m_checkBoxCals");
            this.m_checkBoxCals.Checked = true;
            this.m_checkBoxCals.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_checkBoxCals.Name = "m_checkBoxCals";
            this.m_checkBoxCals.UseVisualStyleBackColor = true;
            this.m_checkBoxCals.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
            // 
            // m_checkBoxQCs
            // 
            resources.ApplyResources(this.m_checkBoxQCs, "m_checkBoxQCs");
            this.m_checkBoxQCs.Checked = true;
            this.m_checkBoxQCs.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_checkBoxQCs.Name = "m_checkBoxQCs";
            this.m_checkBoxQCs.UseVisualStyleBackColor = true;
            this.m_checkBoxQCs.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
            // 
            // AverageQualifierRatiosDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupBox1);
            this.Name = "AverageQualifierRatiosDialog";
            this.Controls.SetChildIndex(this.m_buttonSelectAll, 0);
            this.Controls.SetChildIndex(this.m_buttonCancel, 0);
            this.Controls.SetChildIndex(this.m_buttonOk, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.m_panelGrid, 0);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
