/*
 * Lets the user pick the signal that a TIC analysis uses: either an MS scan type, or a non-MS
 * signal named by device name, ordinal number and signal name. The caller passes the current
 * signal-type string and the reference signals to Initialize. Initialize fills the three signal
 * combo boxes and decodes the string through MethodUtils to preset the radio buttons and fields.
 * After the dialog closes, the caller reads SignalType, which encodes the current choice back into
 * a string through the same MethodUtils. The radio buttons decide whether the signal fields can be
 * edited.
 */
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIModel;

using System;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UnknownsMethod
{
    public class TICAnalysisSignalDialog : Form
    {
        //===============================================================
        public TICAnalysisSignalDialog()
        {
            InitializeComponent();

            // This array fixes the order of scan types in the drop-down. Initialize finds the
            // preset scan type by searching these items, so a scan type left out here can never be
            // shown as selected.
            foreach ( MSScanType item in new MSScanType[]
                                            { MSScanType.All,
                                            MSScanType.Scan,
                                            MSScanType.SelectedIon,
                                            MSScanType.HighResolutionScan,
                                            MSScanType.MultipleReaction,
                                            MSScanType.ProductIon,
                                            MSScanType.PrecursorIon,
                                            MSScanType.NeutralLoss,
                                            MSScanType.NeutralGain
                                            } )
            {
                this.m_comboBoxScanType.Items.Add( new Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils.EnumItem<MSScanType>( item ) );
            }
        }

        //---------------------------------------------------------------
        public void Initialize( string signalType, Signal[] referenceSignals )
        {
            // Clearing first lets Initialize be called again without duplicate entries.
            this.m_comboBoxDeviceName.Items.Clear();
            this.m_comboBoxOrdinalNumber.Items.Clear();
            this.m_comboBoxSignalName.Items.Clear();
			if ( referenceSignals != null )
			{
				foreach ( Signal item in referenceSignals )
				{
                    // MS signals are skipped. Each combo box gathers its own distinct values, so
                    // the three lists are not linked: choosing a device does not narrow the names
                    // offered.
                    if (!item.IsMS)
                    {
					    if ( !this.m_comboBoxDeviceName.Items.Contains( item.DeviceName ) )
						    this.m_comboBoxDeviceName.Items.Add( item.DeviceName );

					    if ( !this.m_comboBoxOrdinalNumber.Items.Contains( item.OrdinalNumber ) )
                            this.m_comboBoxOrdinalNumber.Items.Add(item.OrdinalNumber);

                        if (!this.m_comboBoxSignalName.Items.Contains(item.SignalName))
                            this.m_comboBoxSignalName.Items.Add(item.SignalName);
                    }
				}
			}

            MSScanType scanType = default( MSScanType );
            string deviceName, signalName;
            int ordinalNumber;
            // The string is decoded first as an MS signal type and then as a device signal. If
            // neither decodes, the MS option is checked and the scan type combo box is left as it
            // was.
            if ( UnknownsAnalysisII.MethodUtils.GetTicAnalysisMS( signalType, ref scanType ) )
            {
                this.m_radioButtonMS.Checked = true;

                int selected = -1;
                for ( int i = 0; i < this.m_comboBoxScanType.Items.Count; i++ )
                {
                    UIUtils.EnumItem<MSScanType> item = this.m_comboBoxScanType.Items[i] as UIUtils.EnumItem<MSScanType>;
                    if ( item != null && item.Value == scanType )
                    {
                        selected = i;
                        break;
                    }
                }

                // When no item matches, selected stays -1, which clears the selection; SignalType
                // then falls back to All.
                this.m_comboBoxScanType.SelectedIndex = selected;
            }
            else if ( UnknownsAnalysisII.MethodUtils.GetTicAnalysisSignal( signalType, out deviceName, out ordinalNumber, out signalName ) )
            {
                this.m_radioButtonSignal.Checked = true;

                // Text is set rather than an item selected, so a value absent from the reference
                // signals still appears in these editable boxes.
                this.m_comboBoxDeviceName.Text = deviceName;
                // Invariant culture matches the parse in SignalType, so the number round-trips.
                this.m_comboBoxOrdinalNumber.Text = ordinalNumber.ToString( System.Globalization.CultureInfo.InvariantCulture );
                this.m_comboBoxSignalName.Text = signalName;
            }
            else
                this.m_radioButtonMS.Checked = true;

            // Setting Checked raises CheckedChanged only when the state actually changes, so this
            // explicit call covers a radio button that was already checked.
            this.SetButtons();
        }

        //---------------------------------------------------------------
        public string SignalType
        {
            get
            {
                if ( this.m_radioButtonMS.Checked )
                {
                    MSScanType	scanType;
                    // With no selection, SignalType encodes All.
                    if ( this.m_comboBoxScanType.SelectedItem is UIUtils.EnumItem<MSScanType> item )
                        scanType = item.Value;
                    else
                        scanType = MSScanType.All;

                    return UnknownsAnalysisII.MethodUtils.GetTicAnalysisSignalType( scanType );
                }
                else
                {
                    int ordinalNumber;
                    // Text that does not parse, such as an empty box, is encoded as ordinal 1.
                    if ( !int.TryParse( this.m_comboBoxOrdinalNumber.Text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out ordinalNumber ) )
                        ordinalNumber = 1;

                    return UnknownsAnalysisII.MethodUtils.GetTicAnalysisSignalType( this.m_comboBoxDeviceName.Text, ordinalNumber, this.m_comboBoxSignalName.Text );
                }
            }
        }

        //---------------------------------------------------------------
        private void ButtonOk_Click(object sender, EventArgs e)
        {
            // For a modal dialog, setting DialogResult closes the form. Cancel closes it through
            // the button's DialogResult property set in InitializeComponent.
            this.DialogResult = DialogResult.OK;
        }

        //---------------------------------------------------------------
        private void RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            this.SetButtons();
        }

        //---------------------------------------------------------------
        private void SetButtons()
        {
            // Only the three signal fields follow the Signal radio button; the scan type combo box
            // stays enabled in both modes.
            this.m_comboBoxDeviceName.Enabled =
            this.m_comboBoxOrdinalNumber.Enabled =
            this.m_comboBoxSignalName.Enabled = this.m_radioButtonSignal.Checked;
        }

        //---------------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            if (disposing && ( components != null ))
                components.Dispose();

            base.Dispose( disposing );
        }

        //---------------------------------------------------------------
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TICAnalysisSignalDialog));
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.m_comboBoxSignalName = new System.Windows.Forms.ComboBox();
            this.m_comboBoxOrdinalNumber = new System.Windows.Forms.ComboBox();
            this.m_comboBoxDeviceName = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.m_comboBoxScanType = new System.Windows.Forms.ComboBox();
            this.m_radioButtonSignal = new System.Windows.Forms.RadioButton();
            this.m_radioButtonMS = new System.Windows.Forms.RadioButton();
            this.m_buttonCancel = new System.Windows.Forms.Button();
            this.m_buttonOk = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // m_comboBoxSignalName
            // 
            this.m_comboBoxSignalName.FormattingEnabled = true;
            resources.ApplyResources(this.m_comboBoxSignalName, "m_comboBoxSignalName");
            this.m_comboBoxSignalName.Name = "m_comboBoxSignalName";
            // 
            // m_comboBoxOrdinalNumber
            // 
            this.m_comboBoxOrdinalNumber.FormattingEnabled = true;
            resources.ApplyResources(this.m_comboBoxOrdinalNumber, "m_comboBoxOrdinalNumber");
            this.m_comboBoxOrdinalNumber.Name = "m_comboBoxOrdinalNumber";
            // 
            // m_comboBoxDeviceName
            // 
            this.m_comboBoxDeviceName.FormattingEnabled = true;
            resources.ApplyResources(this.m_comboBoxDeviceName, "m_comboBoxDeviceName");
            this.m_comboBoxDeviceName.Name = "m_comboBoxDeviceName";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // m_comboBoxScanType
            // 
            this.m_comboBoxScanType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_comboBoxScanType.FormattingEnabled = true;
            resources.ApplyResources(this.m_comboBoxScanType, "m_comboBoxScanType");
            this.m_comboBoxScanType.Name = "m_comboBoxScanType";
            // 
            // m_radioButtonSignal
            // 
            resources.ApplyResources(this.m_radioButtonSignal, "m_radioButtonSignal");
            this.m_radioButtonSignal.Name = "m_radioButtonSignal";
            this.m_radioButtonSignal.TabStop = true;
            this.m_radioButtonSignal.UseVisualStyleBackColor = true;
            this.m_radioButtonSignal.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // m_radioButtonMS
            // 
            resources.ApplyResources(this.m_radioButtonMS, "m_radioButtonMS");
            this.m_radioButtonMS.Name = "m_radioButtonMS";
            this.m_radioButtonMS.TabStop = true;
            this.m_radioButtonMS.UseVisualStyleBackColor = true;
            this.m_radioButtonMS.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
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
            // TICAnalysisSignalDialog
            // 
            this.AcceptButton = this.m_buttonOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_buttonCancel;
            this.Controls.Add(this.m_buttonOk);
            this.Controls.Add(this.m_buttonCancel);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.m_comboBoxSignalName);
            this.Controls.Add(this.m_comboBoxOrdinalNumber);
            this.Controls.Add(this.m_comboBoxDeviceName);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.m_comboBoxScanType);
            this.Controls.Add(this.m_radioButtonSignal);
            this.Controls.Add(this.m_radioButtonMS);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TICAnalysisSignalDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox m_comboBoxSignalName;
        private System.Windows.Forms.ComboBox m_comboBoxOrdinalNumber;
        private System.Windows.Forms.ComboBox m_comboBoxDeviceName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox m_comboBoxScanType;
        private System.Windows.Forms.RadioButton m_radioButtonSignal;
        private System.Windows.Forms.RadioButton m_radioButtonMS;
        private System.Windows.Forms.Button m_buttonCancel;
        private System.Windows.Forms.Button m_buttonOk;
    }
}
