/*
 * Dialog for choosing the data rows to average retention times over, with check boxes for
 * calibration rows, QC rows and weighting, and a text box holding the weight as a percentage.
 * Weight converts between that percentage and a fraction. SetButtons keeps OK and the text box in
 * step with the boxes on each change. OnOk refuses to close while weighting is on and the text is
 * not a number.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs
{
    public class AverageRetentionTimeDialog : SelectDataRowsDialog
    {
        public AverageRetentionTimeDialog()
        {
            InitializeComponent();

            // Seeds the text box from the configured factor through the Weight setter, so a factor
            // of 0.25 shows as 75.
            Weight = MethodSetupConfig.RTAverageWeightFactor;
        }

        public Boolean Cals
        {
            get { return m_checkBoxCals.Checked; }
            set { m_checkBoxCals.Checked = value; }
        }
        
        public Boolean Qcs
        {
            get { return m_checkBoxQCs.Checked; }
            set { m_checkBoxQCs.Checked = value; }
        }

        public Boolean UseWeightings
        {
            get { return m_checkBoxUseWaiting.Checked; }
            set { m_checkBoxUseWaiting.Checked = value; }
        }

        /// <summary>
        /// Parses the text in the current culture and turns it back into a fraction: "75" gives 1 -
        /// 0.75 = 0.25, and text that does not parse gives null.
        /// </summary>
        private Double? _Weight
        {
            get
            {
                double percent;
                if(Double.TryParse(m_textBoxWeight.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out percent))
                {
                    return 1 - (percent / 100);
                }

                return null;
            }
        }

        public Double Weight
        {
            // Text that does not parse reads as 0 here; OnOk is what keeps it from being accepted
            // while weighting is on.
            get { return _Weight ?? 0; }
            set 
            {
                double weight = (1-value) * 100;
                m_textBoxWeight.Text = weight.ToString(CultureInfo.CurrentCulture);
            }
        }

        protected override void SetButtons()
        {
            base.SetButtons();

            // Runs after the base has set OK's state, so it can only disable OK further: with none
            // of the three boxes checked there is nothing to average.
            if( !m_checkBoxCals.Checked && !m_checkBoxQCs.Checked && !m_checkBoxUseWaiting.Checked )
            {
                OkButton.Enabled = false;
            }

            m_textBoxWeight.Enabled = m_checkBoxUseWaiting.Checked;
        }

        private void CheckBox_CheckedChanged( object sender, EventArgs e )
        {
            SetButtons();
        }

        protected override bool OnOk()
        {
            if( m_checkBoxUseWaiting.Checked )
            {
                if( !_Weight.HasValue )
                {
                    UIUtils.Utilities.ShowMessage( this, UIUtils.Properties.Resources.Msg_PleaseEnterValidNumber, null, MessageBoxButtons.OK, MessageBoxIcon.Warning );
                    return false;
                }
            }

            return base.OnOk();
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AverageRetentionTimeDialog));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.m_textBoxWeight = new System.Windows.Forms.TextBox();
            this.m_checkBoxUseWaiting = new System.Windows.Forms.CheckBox();
            this.m_checkBoxQCs = new System.Windows.Forms.CheckBox();
            this.m_checkBoxCals = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            resources.ApplyResources(this.m_buttonSelectAll, "m_buttonSelectAll");
            resources.ApplyResources(this.m_buttonCancel, "m_buttonCancel");
            resources.ApplyResources(this.m_buttonOk, "m_buttonOk");
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.m_textBoxWeight);
            this.groupBox1.Controls.Add(this.m_checkBoxUseWaiting);
            this.groupBox1.Controls.Add(this.m_checkBoxQCs);
            this.groupBox1.Controls.Add(this.m_checkBoxCals);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            resources.ApplyResources(this.m_textBoxWeight, "m_textBoxWeight");
            this.m_textBoxWeight.Name = "m_textBoxWeight";
            resources.ApplyResources(this.m_checkBoxUseWaiting, "m_checkBoxUseWaiting");
            this.m_checkBoxUseWaiting.Name = "m_checkBoxUseWaiting";
            this.m_checkBoxUseWaiting.UseVisualStyleBackColor = true;
            this.m_checkBoxUseWaiting.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            resources.ApplyResources(this.m_checkBoxQCs, "m_checkBoxQCs");
            this.m_checkBoxQCs.Name = "m_checkBoxQCs";
            this.m_checkBoxQCs.UseVisualStyleBackColor = true;
            this.m_checkBoxQCs.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            resources.ApplyResources(this.m_checkBoxCals, "m_checkBoxCals");
            this.m_checkBoxCals.Name = "m_checkBoxCals";
            this.m_checkBoxCals.UseVisualStyleBackColor = true;
            this.m_checkBoxCals.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupBox1);
            this.Name = "AverageRetentionTimeDialog";
            this.Controls.SetChildIndex(this.m_buttonSelectAll, 0);
            this.Controls.SetChildIndex(this.m_buttonCancel, 0);
            this.Controls.SetChildIndex(this.m_buttonOk, 0);
            this.Controls.SetChildIndex(this.m_panelGrid, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox m_checkBoxUseWaiting;
        private System.Windows.Forms.CheckBox m_checkBoxQCs;
        private System.Windows.Forms.CheckBox m_checkBoxCals;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox m_textBoxWeight;
        private System.Windows.Forms.Label label2;
    }
}
