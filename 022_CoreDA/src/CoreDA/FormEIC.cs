/*
 * Provides a modal dialog for editing six ion m/z values, a minus/plus m/z window and a
 * retention-time range in minutes. The constructor stores the caller's starting values, and the
 * Load handler copies them into the spinners, clamping the window and time values to each
 * spinner's limits. OK checks that the time range is not reversed, then writes the spinner values
 * back to the public properties and into the caller's own ion array, which this form shares by
 * reference. Cancel closes the form without writing anything, so the properties keep their
 * constructor values.
 */
using System;
using System.Windows.Forms;
using CoreDA.Properties;

namespace CoreDA
{
    public class FormEIC : Form
    {
        /// <summary>
        /// Help topic id, passed as a string to Help.ShowHelp to open this dialog's page in the
        /// help file.
        /// </summary>
        private const int CHRO_HELP = 3301;

        /// <summary>
        /// Reads from the array shared with the caller, so after OK it returns the edited value;
        /// valid indexes are 0 to 5, matching the six ion spinners.
        /// </summary>
        public double RetrievedMZInAmu(int index) { return (dIonMZ[index]); }

        private System.ComponentModel.IContainer components;

        private Button buttonOK;
        private Button buttonCancel;
        private Button buttonHelp;
        private Label labelTimeRange;
        private Label labelTo;
        private Label labelMinutes;
        private Label labelIon1;
        private Label labelIon2;
        private Label label6;
        private Label labelIon4;
        private Label labelIon5;
        private Label labelIon6;
        private NumericUpDown numericUpDownTimeRangeLo;
        private NumericUpDown numericUpDownTimeRangeHi;
        private GroupBox groupBoxIons;
        private NumericUpDown numericUpDownIon1;
        private NumericUpDown numericUpDownIon6;
        private NumericUpDown numericUpDownIon5;
        private NumericUpDown numericUpDownIon4;
        private NumericUpDown numericUpDownIon3;
        private NumericUpDown numericUpDownIon2;
        private Label labelRangePlus;
        private Label labelRangeMinus;
        private NumericUpDown numericUpDownMZRangeMinus;
        private NumericUpDown numericUpDownMZRangePlus;

        /// <summary>
        /// Same array instance the caller passed in, not a copy; it needs at least six elements
        /// because Load and OK index 0 through 5.
        /// </summary>
        private double[] dIonMZ;

        /// <summary>
        /// These four hold the constructor values until OK replaces them with the spinner contents.
        /// </summary>
        public double MinusMZ { get; private set; }
        public double PlusMZ { get; private set; }
        public double RetTimeLoRangeMinutes { get; private set; }
        public double RetTimeHiRangeMinutes { get; private set; }
        
        /// <summary>
        /// Full path to .CHM help file.
        /// </summary>
        string strHelpPathName = string.Empty;

        /// <summary>
        /// Creates a new FormEIC instance.
        /// </summary>
        /// <param name="strHelpPathName">Full path to .CHM help file.</param>
        /// <param name="dIonMZ">Array of 6 doubles of initially displayed set of EIC (ion) masses.</param>
        /// <param name="dMinusMZ">Initially displayed minus m/z range;</param>
        /// <param name="dPlusMZ">Initially displayed plus m/z range.</param>
        /// <param name="dInitDispRetTimeLoRangeMin">Initially displayed lower retention time limit in minutes.</param>
        /// <param name="dInitDispRetTimeHiRangeMin">Initially displayed upper retention time limit in minutes.</param>
        public FormEIC(
            string strHelpPathName,
            double[] dIonMZ,
            double dMinusMZ,
            double dPlusMZ,
            double dInitDispRetTimeLoRangeMin,
            double dInitDispRetTimeHiRangeMin)
        {
            InitializeComponent();

            this.strHelpPathName = strHelpPathName;
            this.dIonMZ = dIonMZ;
            MinusMZ = dMinusMZ;
            PlusMZ = dPlusMZ;
            RetTimeLoRangeMinutes = dInitDispRetTimeLoRangeMin;
            RetTimeHiRangeMinutes = dInitDispRetTimeHiRangeMin;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // An equal low and high is accepted; a reversed range shows the error and returns,
            // leaving the dialog open and nothing written.
            if (numericUpDownTimeRangeLo.Value > numericUpDownTimeRangeHi.Value)
            {
                MessageBox.Show(CoreDA.Properties.Resources.IDS_ERR_FCOMMON_INVALID_RANGE);
                return;
            }

            RetTimeLoRangeMinutes = (double)numericUpDownTimeRangeLo.Value;
            RetTimeHiRangeMinutes = (double)numericUpDownTimeRangeHi.Value;

            MinusMZ = (double)numericUpDownMZRangeMinus.Value;
            PlusMZ = (double)numericUpDownMZRangePlus.Value;

            // Writing into the shared array changes the caller's data directly, in addition to
            // RetrievedMZInAmu.
            dIonMZ[0] = (double)numericUpDownIon1.Value;
            dIonMZ[1] = (double)numericUpDownIon2.Value;
            dIonMZ[2] = (double)numericUpDownIon3.Value;
            dIonMZ[3] = (double)numericUpDownIon4.Value;
            dIonMZ[4] = (double)numericUpDownIon5.Value;
            dIonMZ[5] = (double)numericUpDownIon6.Value;

            DialogResult = DialogResult.OK;
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(this, strHelpPathName, HelpNavigator.TopicId, CHRO_HELP.ToString());
        }

        private void FormEIC_Load(object sender, EventArgs e)
        {
            // Ion values are not clamped, so each must already lie within the spinner's Minimum
            // and Maximum, or the NumericUpDown.Value setter throws.
            numericUpDownIon1.Value = (decimal)dIonMZ[0];
            numericUpDownIon2.Value = (decimal)dIonMZ[1];
            numericUpDownIon3.Value = (decimal)dIonMZ[2];
            numericUpDownIon4.Value = (decimal)dIonMZ[3];
            numericUpDownIon5.Value = (decimal)dIonMZ[4];
            numericUpDownIon6.Value = (decimal)dIonMZ[5];

            // The window is shown as a magnitude capped at the spinner Maximum: a MinusMZ of -0.3
            // displays as 0.3, and anything above Maximum displays as Maximum.
            numericUpDownMZRangeMinus.Value = (decimal)Math.Min(Math.Abs(MinusMZ), (double)numericUpDownMZRangeMinus.Maximum);
            numericUpDownMZRangePlus.Value = (decimal)Math.Min(Math.Abs(PlusMZ), (double)numericUpDownMZRangePlus.Maximum);

            // Retention times are clamped at both ends by EnforceRange, so an out-of-range start
            // value is shown at the nearest limit instead of throwing.
            numericUpDownTimeRangeLo.Value = EnforceRange(numericUpDownTimeRangeLo.Minimum, numericUpDownTimeRangeLo.Maximum, RetTimeLoRangeMinutes);
            numericUpDownTimeRangeHi.Value = EnforceRange(numericUpDownTimeRangeHi.Minimum, numericUpDownTimeRangeHi.Maximum, RetTimeHiRangeMinutes);
        }

        /// <summary>
        /// Clamps after converting to decimal; a candidate below lowBound returns lowBound, one
        /// above highBound returns highBound, otherwise it is returned unchanged.
        /// </summary>
        private decimal EnforceRange(decimal lowBound, decimal highBound, double candidateValue)
        {
            decimal dCandidateValue = (decimal)candidateValue;

            if (dCandidateValue < lowBound)
                dCandidateValue = lowBound;

            if (dCandidateValue > highBound)
                dCandidateValue = highBound;

            return dCandidateValue;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places the controls and wires the Click and Load handlers; with ControlBox
        /// off, the buttons are the way to close, with Enter mapped to OK and Esc to Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.labelTimeRange = new System.Windows.Forms.Label();
            this.labelTo = new System.Windows.Forms.Label();
            this.labelMinutes = new System.Windows.Forms.Label();
            this.labelIon1 = new System.Windows.Forms.Label();
            this.labelIon2 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.labelIon4 = new System.Windows.Forms.Label();
            this.labelIon5 = new System.Windows.Forms.Label();
            this.labelIon6 = new System.Windows.Forms.Label();
            this.numericUpDownTimeRangeLo = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownTimeRangeHi = new System.Windows.Forms.NumericUpDown();
            this.groupBoxIons = new System.Windows.Forms.GroupBox();
            this.numericUpDownMZRangePlus = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownMZRangeMinus = new System.Windows.Forms.NumericUpDown();
            this.labelRangePlus = new System.Windows.Forms.Label();
            this.labelRangeMinus = new System.Windows.Forms.Label();
            this.numericUpDownIon6 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownIon5 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownIon4 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownIon3 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownIon2 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownIon1 = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTimeRangeLo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTimeRangeHi)).BeginInit();
            this.groupBoxIons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMZRangePlus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMZRangeMinus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIon6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIon5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIon4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIon3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIon2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIon1)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(55, 278);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(188, 278);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Location = new System.Drawing.Point(321, 278);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(75, 23);
            this.buttonHelp.TabIndex = 2;
            this.buttonHelp.Text = "&Help";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // labelTimeRange
            // 
            this.labelTimeRange.AutoSize = true;
            this.labelTimeRange.Location = new System.Drawing.Point(12, 19);
            this.labelTimeRange.Name = "labelTimeRange";
            this.labelTimeRange.Size = new System.Drawing.Size(68, 13);
            this.labelTimeRange.TabIndex = 3;
            this.labelTimeRange.Text = "Time Range:";
            // 
            // labelTo
            // 
            this.labelTo.AutoSize = true;
            this.labelTo.Location = new System.Drawing.Point(209, 19);
            this.labelTo.Name = "labelTo";
            this.labelTo.Size = new System.Drawing.Size(16, 13);
            this.labelTo.TabIndex = 4;
            this.labelTo.Text = "&to";
            // 
            // labelMinutes
            // 
            this.labelMinutes.AutoSize = true;
            this.labelMinutes.Location = new System.Drawing.Point(376, 19);
            this.labelMinutes.Name = "labelMinutes";
            this.labelMinutes.Size = new System.Drawing.Size(43, 13);
            this.labelMinutes.TabIndex = 5;
            this.labelMinutes.Text = "minutes";
            // 
            // labelIon1
            // 
            this.labelIon1.AutoSize = true;
            this.labelIon1.Location = new System.Drawing.Point(36, 33);
            this.labelIon1.Name = "labelIon1";
            this.labelIon1.Size = new System.Drawing.Size(16, 13);
            this.labelIon1.TabIndex = 6;
            this.labelIon1.Text = "&1:";
            // 
            // labelIon2
            // 
            this.labelIon2.AutoSize = true;
            this.labelIon2.Location = new System.Drawing.Point(36, 71);
            this.labelIon2.Name = "labelIon2";
            this.labelIon2.Size = new System.Drawing.Size(16, 13);
            this.labelIon2.TabIndex = 7;
            this.labelIon2.Text = "&2:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(36, 109);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(16, 13);
            this.label6.TabIndex = 8;
            this.label6.Text = "&3:";
            // 
            // labelIon4
            // 
            this.labelIon4.AutoSize = true;
            this.labelIon4.Location = new System.Drawing.Point(232, 33);
            this.labelIon4.Name = "labelIon4";
            this.labelIon4.Size = new System.Drawing.Size(16, 13);
            this.labelIon4.TabIndex = 9;
            this.labelIon4.Text = "&4:";
            // 
            // labelIon5
            // 
            this.labelIon5.AutoSize = true;
            this.labelIon5.Location = new System.Drawing.Point(232, 71);
            this.labelIon5.Name = "labelIon5";
            this.labelIon5.Size = new System.Drawing.Size(16, 13);
            this.labelIon5.TabIndex = 10;
            this.labelIon5.Text = "&5:";
            // 
            // labelIon6
            // 
            this.labelIon6.AutoSize = true;
            this.labelIon6.Location = new System.Drawing.Point(233, 109);
            this.labelIon6.Name = "labelIon6";
            this.labelIon6.Size = new System.Drawing.Size(16, 13);
            this.labelIon6.TabIndex = 11;
            this.labelIon6.Text = "&6:";
            // 
            // numericUpDownTimeRangeLo
            // 
            this.numericUpDownTimeRangeLo.DecimalPlaces = 3;
            this.numericUpDownTimeRangeLo.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.numericUpDownTimeRangeLo.Location = new System.Drawing.Point(95, 17);
            this.numericUpDownTimeRangeLo.Maximum = new decimal(new int[] {
            650,
            0,
            0,
            0});
            this.numericUpDownTimeRangeLo.Name = "numericUpDownTimeRangeLo";
            this.numericUpDownTimeRangeLo.Size = new System.Drawing.Size(97, 20);
            this.numericUpDownTimeRangeLo.TabIndex = 12;
            // 
            // numericUpDownTimeRangeHi
            // 
            this.numericUpDownTimeRangeHi.DecimalPlaces = 3;
            this.numericUpDownTimeRangeHi.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.numericUpDownTimeRangeHi.Location = new System.Drawing.Point(251, 17);
            this.numericUpDownTimeRangeHi.Maximum = new decimal(new int[] {
            650,
            0,
            0,
            0});
            this.numericUpDownTimeRangeHi.Name = "numericUpDownTimeRangeHi";
            this.numericUpDownTimeRangeHi.Size = new System.Drawing.Size(97, 20);
            this.numericUpDownTimeRangeHi.TabIndex = 13;
            // 
            // groupBoxIons
            // 
            this.groupBoxIons.Controls.Add(this.numericUpDownMZRangePlus);
            this.groupBoxIons.Controls.Add(this.numericUpDownMZRangeMinus);
            this.groupBoxIons.Controls.Add(this.labelRangePlus);
            this.groupBoxIons.Controls.Add(this.labelRangeMinus);
            this.groupBoxIons.Controls.Add(this.numericUpDownIon6);
            this.groupBoxIons.Controls.Add(this.numericUpDownIon5);
            this.groupBoxIons.Controls.Add(this.numericUpDownIon4);
            this.groupBoxIons.Controls.Add(this.numericUpDownIon3);
            this.groupBoxIons.Controls.Add(this.numericUpDownIon2);
            this.groupBoxIons.Controls.Add(this.numericUpDownIon1);
            this.groupBoxIons.Controls.Add(this.labelIon1);
            this.groupBoxIons.Controls.Add(this.labelIon2);
            this.groupBoxIons.Controls.Add(this.label6);
            this.groupBoxIons.Controls.Add(this.labelIon6);
            this.groupBoxIons.Controls.Add(this.labelIon4);
            this.groupBoxIons.Controls.Add(this.labelIon5);
            this.groupBoxIons.Location = new System.Drawing.Point(15, 57);
            this.groupBoxIons.Name = "groupBoxIons";
            this.groupBoxIons.Size = new System.Drawing.Size(423, 207);
            this.groupBoxIons.TabIndex = 14;
            this.groupBoxIons.TabStop = false;
            this.groupBoxIons.Text = "&Ions";
            // 
            // numericUpDownMZRangePlus
            // 
            this.numericUpDownMZRangePlus.DecimalPlaces = 2;
            this.numericUpDownMZRangePlus.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.numericUpDownMZRangePlus.Location = new System.Drawing.Point(284, 161);
            this.numericUpDownMZRangePlus.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numericUpDownMZRangePlus.Name = "numericUpDownMZRangePlus";
            this.numericUpDownMZRangePlus.Size = new System.Drawing.Size(83, 20);
            this.numericUpDownMZRangePlus.TabIndex = 21;
            // 
            // numericUpDownMZRangeMinus
            // 
            this.numericUpDownMZRangeMinus.DecimalPlaces = 2;
            this.numericUpDownMZRangeMinus.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.numericUpDownMZRangeMinus.Location = new System.Drawing.Point(128, 161);
            this.numericUpDownMZRangeMinus.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numericUpDownMZRangeMinus.Name = "numericUpDownMZRangeMinus";
            this.numericUpDownMZRangeMinus.Size = new System.Drawing.Size(83, 20);
            this.numericUpDownMZRangeMinus.TabIndex = 20;
            // 
            // labelRangePlus
            // 
            this.labelRangePlus.AutoSize = true;
            this.labelRangePlus.Location = new System.Drawing.Point(236, 163);
            this.labelRangePlus.Name = "labelRangePlus";
            this.labelRangePlus.Size = new System.Drawing.Size(25, 13);
            this.labelRangePlus.TabIndex = 19;
            this.labelRangePlus.Text = "t&o +";
            // 
            // labelRangeMinus
            // 
            this.labelRangeMinus.AutoSize = true;
            this.labelRangeMinus.Location = new System.Drawing.Point(16, 163);
            this.labelRangeMinus.Name = "labelRangeMinus";
            this.labelRangeMinus.Size = new System.Drawing.Size(106, 13);
            this.labelRangeMinus.TabIndex = 18;
            this.labelRangeMinus.Text = "Use m/z range &from -";
            // 
            // numericUpDownIon6
            // 
            this.numericUpDownIon6.DecimalPlaces = 2;
            this.numericUpDownIon6.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.numericUpDownIon6.Location = new System.Drawing.Point(270, 107);
            this.numericUpDownIon6.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownIon6.Name = "numericUpDownIon6";
            this.numericUpDownIon6.Size = new System.Drawing.Size(106, 20);
            this.numericUpDownIon6.TabIndex = 17;
            // 
            // numericUpDownIon5
            // 
            this.numericUpDownIon5.DecimalPlaces = 2;
            this.numericUpDownIon5.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.numericUpDownIon5.Location = new System.Drawing.Point(270, 69);
            this.numericUpDownIon5.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownIon5.Name = "numericUpDownIon5";
            this.numericUpDownIon5.Size = new System.Drawing.Size(106, 20);
            this.numericUpDownIon5.TabIndex = 16;
            // 
            // numericUpDownIon4
            // 
            this.numericUpDownIon4.DecimalPlaces = 2;
            this.numericUpDownIon4.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.numericUpDownIon4.Location = new System.Drawing.Point(270, 31);
            this.numericUpDownIon4.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownIon4.Name = "numericUpDownIon4";
            this.numericUpDownIon4.Size = new System.Drawing.Size(106, 20);
            this.numericUpDownIon4.TabIndex = 15;
            // 
            // numericUpDownIon3
            // 
            this.numericUpDownIon3.DecimalPlaces = 2;
            this.numericUpDownIon3.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.numericUpDownIon3.Location = new System.Drawing.Point(80, 107);
            this.numericUpDownIon3.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownIon3.Name = "numericUpDownIon3";
            this.numericUpDownIon3.Size = new System.Drawing.Size(106, 20);
            this.numericUpDownIon3.TabIndex = 14;
            // 
            // numericUpDownIon2
            // 
            this.numericUpDownIon2.DecimalPlaces = 2;
            this.numericUpDownIon2.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.numericUpDownIon2.Location = new System.Drawing.Point(80, 69);
            this.numericUpDownIon2.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownIon2.Name = "numericUpDownIon2";
            this.numericUpDownIon2.Size = new System.Drawing.Size(106, 20);
            this.numericUpDownIon2.TabIndex = 13;
            // 
            // numericUpDownIon1
            // 
            this.numericUpDownIon1.DecimalPlaces = 2;
            this.numericUpDownIon1.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.numericUpDownIon1.Location = new System.Drawing.Point(80, 31);
            this.numericUpDownIon1.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownIon1.Name = "numericUpDownIon1";
            this.numericUpDownIon1.Size = new System.Drawing.Size(106, 20);
            this.numericUpDownIon1.TabIndex = 12;
            // 
            // FormEIC
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(450, 318);
            this.ControlBox = false;
            this.Controls.Add(this.groupBoxIons);
            this.Controls.Add(this.numericUpDownTimeRangeHi);
            this.Controls.Add(this.numericUpDownTimeRangeLo);
            this.Controls.Add(this.labelMinutes);
            this.Controls.Add(this.labelTo);
            this.Controls.Add(this.labelTimeRange);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormEIC";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Extracted Ion Chromatograms";
            this.Load += new System.EventHandler(this.FormEIC_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTimeRangeLo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTimeRangeHi)).EndInit();
            this.groupBoxIons.ResumeLayout(false);
            this.groupBoxIons.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMZRangePlus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMZRangeMinus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIon6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIon5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIon4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIon3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIon2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIon1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
