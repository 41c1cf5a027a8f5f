/*
 * Shows the quantitation database's global settings in a modal dialog and returns the edited
 * values through read-only properties. The constructor stores the help path, method folder,
 * database map and RTEINT flag. The Load handler reads qdb.env and turns stored milliseconds and
 * parts-per-10000 values into minute or percent text for the controls. Leave and
 * SelectedIndexChanged handlers range-check fields as the user moves through them, and OK repeats
 * the window checks before GetGlobalsPage1 converts the text back into the properties. Nothing
 * here writes into qdb, so edited values exist only in the properties.
 */
namespace CoreDA
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using Agilent.MassSpectrometry.MSDChem.QDB;
    using Agilent.MassSpectrometry.MSDChem;
    using CoreDA.Properties;
    /// <summary>
    /// This dialog box allows the user to view and edit global
    /// parameters associated with the quantitation database.
    /// </summary>
	internal class FormQuantGlobals : Form
	{
		/// <summary>
		/// Memory-mapped database whose env block supplies the initial values; it is only read, in
		/// the Load handler.
		/// </summary>
		private QUANT_QDB_MEMMAP qdb;
		/// <summary>
		/// Set by the constructor and shown in the checkbox on load. It is copied back from the
		/// checkbox only when GetGlobalsPage1 gets past its radius check, so ticking the box does
		/// not change the extension Browse suggests.
		/// </summary>
		private bool useRTEINT = true;
		private string strHelpPathName = string.Empty;
		/// <summary>
		/// Folder that Browse opens in, and the folder a chosen parameter file must sit in.
		/// </summary>
		private string strMethodFolder = string.Empty;

		/// <summary>
		/// Help topic id, passed as text to Help.ShowHelp.
		/// </summary>
		private const int PREPCALIB_HELP = 3404;

		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonHelp;
		private System.Windows.Forms.Label labelCalibrationTitle;
		private System.Windows.Forms.TextBox textBoxCalibrationTitle;
		private System.Windows.Forms.GroupBox groupBoxLocatingPeaks;
		private System.Windows.Forms.Label labelReferenceWindow;
		private System.Windows.Forms.TextBox textBoxReferenceWindow;
		private System.Windows.Forms.ComboBox comboBoxReferenceWindowUnits;
		private System.Windows.Forms.Label labelNonReferenceWindow;
		private System.Windows.Forms.TextBox textBoxNonReferenceWindow;
		private System.Windows.Forms.ComboBox comboBoxNonReferenceWindowUnits;
		private System.Windows.Forms.Label labelCorrelationWindow;
		private System.Windows.Forms.TextBox textBoxCorrelationWindow;
		private System.Windows.Forms.Label labelMinutes;
		private System.Windows.Forms.Label labelSignalToSignalRTMatch;
		private System.Windows.Forms.CheckBox checkBoxUseRTEINT;
		private System.Windows.Forms.GroupBox groupBoxNewCompoundInfo;
		private System.Windows.Forms.Label labelIntegrationParamFile;
		private System.Windows.Forms.Button buttonBrowse;
		private System.Windows.Forms.TextBox textBoxIntegrationParameterFile;
		private System.Windows.Forms.Label labelMeasure;
		private System.Windows.Forms.ComboBox comboBoxMeasure;
		private System.Windows.Forms.Label labelDefaultPlusMinus;
		private System.Windows.Forms.TextBox textBoxDefaultPlusMinus;
		private System.Windows.Forms.Label labelMinutesAround;
		private System.Windows.Forms.Label labelCurveFit;
		private System.Windows.Forms.ComboBox comboBoxCurveFit;
		private System.Windows.Forms.Label labelWeight;
		private System.Windows.Forms.ComboBox comboBoxWeight;
		private System.Windows.Forms.TextBox textBoxUnits;
		private System.Windows.Forms.Label labelUnitsOfConcentration;
		private System.Windows.Forms.TextBox textBoxISTDConcentration;
		private System.Windows.Forms.Label labelISTDConcentration;

		/// <summary>
		/// Controls are built first; the arguments are only stored here, and the controls are
		/// filled later by the Load handler.
		/// </summary>
		internal FormQuantGlobals (string strHelpPathName,
									string strMethodFolder,
									QUANT_QDB_MEMMAP qdb,
									bool useRTEINT)
		{
			// Required for Windows Form Designer support
			this.InitializeComponent ();
			this.useRTEINT = useRTEINT;
			this.strHelpPathName = strHelpPathName;
			this.strMethodFolder = strMethodFolder;
            this.qdb = qdb;
		}

		 internal string Title {get; private set;} = string.Empty;

		internal string CalibrationUnits{ get; private set;} = string.Empty;

		/// <summary>
		/// Full path, either typed or chosen by Browse; Browse accepts only files in the method
		/// folder.
		/// </summary>
		internal string IntegrationParameterFile{get; private set;}  = string.Empty;

		private void FormQuantGlobals_Load (object sender, EventArgs e)
		{
			// Gather the globals from the structure. Display them in the the dialog controls
			QUANT_ENVIRONMENT env = this.qdb.env;
			string strText;

			this.textBoxCalibrationTitle.Text = env.title;
			this.textBoxUnits.Text = env.defUnitsStr;
			this.textBoxIntegrationParameterFile.Text = env.paramFile;

			// rt_radius is stored in milliseconds and shown as minutes text.
			DORMEREX.CoreDA.qutil_MsecToMin (env.rt_radius, out strText);
			this.textBoxDefaultPlusMinus.Text = strText;

			// Set whether this is register to RTE or Integrator
			this.checkBoxUseRTEINT.Checked = useRTEINT;
			
			// Set the limits on what can be entered into each text field
			this.textBoxCalibrationTitle.MaxLength = 50;
			this.textBoxUnits.MaxLength = 8;

			// Fill the combo boxes and select the defaults
			this.textBoxISTDConcentration.Text = env.defIstdConc.ToString ("F6");

			this.comboBoxReferenceWindowUnits.Items.Add (Resources.IDS_QUANT_MINUTES_LABEL);
			this.comboBoxReferenceWindowUnits.Items.Add (Resources.IDS_QUANT_PERCENT_LABEL);

			this.comboBoxNonReferenceWindowUnits.Items.Add (Resources.IDS_QUANT_MINUTES_LABEL);
			this.comboBoxNonReferenceWindowUnits.Items.Add (Resources.IDS_QUANT_PERCENT_LABEL);

			// Window type 0 means milliseconds shown as minutes; any other type is read as a
			// parts-per-10000 value, cast to ushort, and shown as percent.
			if (env.refWinType == 0)
				DORMEREX.CoreDA.qutil_MsecToMin (env.refWin, out strText);
			else
				DORMEREX.CoreDA.qutil_PP10000ToPct ((ushort) env.refWin, out strText);

			this.textBoxReferenceWindow.Text = strText;
			// Text is filled before SelectedIndex because setting the index raises
			// SelectedIndexChanged, which range-checks this text box. The combo has two items, so
			// a type other than 0 or 1 makes the setter throw.
			this.comboBoxReferenceWindowUnits.SelectedIndex = env.refWinType;

			if (env.nonRefWinType == 0)
				DORMEREX.CoreDA.qutil_MsecToMin (env.nonRefWin, out strText);
			else
				DORMEREX.CoreDA.qutil_PP10000ToPct ((ushort) env.nonRefWin, out strText);
			
			this.textBoxNonReferenceWindow.Text = strText;
			this.comboBoxNonReferenceWindowUnits.SelectedIndex = env.nonRefWinType;

			DORMEREX.CoreDA.qutil_MsecToMin (env.corrWin, out strText);
			this.textBoxCorrelationWindow.Text = strText;

			this.comboBoxCurveFit.Items.Add (Resources.IDS_QUANT_LINEAR);
			this.comboBoxCurveFit.Items.Add (Resources.IDS_QUANT_AVERAGE_RF);
			this.comboBoxCurveFit.Items.Add (Resources.IDS_QUANT_LINEAR_ORIGIN);
			this.comboBoxCurveFit.Items.Add (Resources.IDS_QUANT_QUADRATIC);
			this.comboBoxCurveFit.Items.Add (Resources.IDS_QUANT_QUADR_ORIGIN);

			// Items must be added before SelectedIndex is set. An index outside 0..4 makes the
			// setter throw, so the order of the five items is the curve-fit code in the low byte.
			this.comboBoxCurveFit.SelectedIndex = QUANT_CPNDENTRY.QUANT_GET_CF_TYPE (env.defCurveFit);
			
			this.comboBoxWeight.Items.Add (Resources.IDS_QUANT_NO_WEIGHT);
			this.comboBoxWeight.Items.Add (Resources.IDS_QUANT_INV_WEIGHT);
			this.comboBoxWeight.Items.Add (Resources.IDS_QUANT_INV_SQ_WEIGHT);

			// The weighting code is read from the same packed defCurveFit value, so the three
			// items must stay in code order.
			this.comboBoxWeight.SelectedIndex = QUANT_CPNDENTRY.QUANT_GET_WT_TYPE (env.defCurveFit);

			this.comboBoxMeasure.Items.Add (Resources.IDS_QUANT_BYAREA);
			this.comboBoxMeasure.Items.Add (Resources.IDS_QUANT_BYHEIGHT);

			// quantByHeight 0 selects area and 1 selects height; GetGlobalsPage1 maps any non-zero
			// index back to true.
			this.comboBoxMeasure.SelectedIndex = env.quantByHeight;
		}

		/// <summary>
		/// A chosen file is kept only when its directory equals the method folder, compared
		/// case-insensitively. Otherwise an error is shown and focus returns to the text box, which
		/// keeps its old path.
		/// </summary>
		private void buttonBrowse_Click (object sender, EventArgs e)
		{
			OpenFileDialog fileDialog = new OpenFileDialog ();

			fileDialog.InitialDirectory = strMethodFolder;
			fileDialog.Title = Resources.IDS_SELECT_PARAMETER_FILE;

			// Parameter files for integrator have an extension of .e
			// parameter files for RTE have an extension of .p
			fileDialog.DefaultExt = useRTEINT ? "p" : "e";
			fileDialog.CheckFileExists = true;
			fileDialog.AddExtension = true;

			DialogResult userSelect = fileDialog.ShowDialog ();

			if (DialogResult.OK == userSelect)
			{
				// get just the folder name from the complete path
				string strParamFolder = System.IO.Path.GetDirectoryName (fileDialog.FileName);

				// Did the user select the correct parameter file folder?
				if (String.Compare (strParamFolder, strMethodFolder, true) == 0)
					this.textBoxIntegrationParameterFile.Text = fileDialog.FileName;
				else
				{
					MessageBox.Show (Resources.IDS_ERR_PARAMFILE_SELECTION);
					this.textBoxIntegrationParameterFile.Focus ();
				}
			}



		}

		/// <summary>
		/// Synchronizes the Reference Window text box and Reference Window unit type combo box.
		/// </summary>
		/// <param name="textBox">The Reference Window text box</param>
		/// <param name="comboBox">The Reference Window combo box</param>
		private void CheckRecogWindow (TextBox textBox, ComboBox comboBox)
		{
			// Index 1 means percent; any other index, including -1, is checked as minutes.
			// Example: minutes allows 0 to 1000 with precision 3, and percent allows 0 to 100 with
			// precision 2.
			bool usePercentType = (1 == comboBox.SelectedIndex);

			double maxRange = usePercentType ? 100.0 : 1000.0;

			ushort PrcsnBias = (ushort) (comboBox.SelectedIndex == 1 ? 2 : 3);

			DataFileUtilities.CheckDlgItemRange (textBox, 0, maxRange, PrcsnBias);
		}

		/// <summary>
		/// The checks run again here because a field may never have lost focus. Enter triggers OK
		/// as the AcceptButton without moving focus, so Leave does not fire.
		/// </summary>
		private void buttonOK_Click (object sender, EventArgs e)
		{
			DataFileUtilities.CheckDlgItemRange (textBoxCorrelationWindow, 0.0, 1000.0, (ushort) 3);

			this.CheckRecogWindow (this.textBoxReferenceWindow, this.comboBoxReferenceWindowUnits);
			this.CheckRecogWindow (this.textBoxNonReferenceWindow, this.comboBoxNonReferenceWindowUnits);

			// The dialog stays open when GetGlobalsPage1 rejects a value.
			if(GetGlobalsPage1())
			{
				DialogResult = DialogResult.OK;
				Close ();
			}
		}

		internal double DefaultPlusMinusMilliseconds { get; private set;}

		private bool UseRTEINT{get { return useRTEINT; }}

		internal double DefaultISTDConcentration { get; private set;}

		internal short ReferenceWindowType { get; private set;}

		/// <summary>
		/// Holds milliseconds when ReferenceWindowType is 0, but the parts-per-10000 value when it
		/// is 1.
		/// </summary>
		internal uint ReferenceWindowMilliseconds { get; private set;}

		internal short NonReferenceWindowType { get; private set;}

		/// <summary>
		/// Uses the same split as ReferenceWindowMilliseconds, keyed on NonReferenceWindowType.
		/// </summary>
		internal uint NonReferenceWindowMilliseconds { get; private set;}

		internal uint CorrelationWindowMilliseconds { get; private set;}

		/// <summary>
		/// This is only the curve-fit combo index; weighting is returned separately in
		/// DefaultDataPointWeighting and is not packed into it.
		/// </summary>
		internal ushort DefaultCurveFit { get; private set;}

		internal ushort DefaultDataPointWeighting { get; private set;}

		internal bool QuantByHeight { get; private set; }

		//
		// Retrieved form values are stored here
		//
		private bool GetGlobalsPage1 ()
		{
			// Copies the controls into the properties, converting minutes and percent text back
			// into stored units. It returns false, leaving the later properties and useRTEINT
			// unchanged, when the default plus/minus is over five minutes.
			uint uTemp;
			ushort usTemp;
			string strText;

			//
			// First page
			//
			this.Title = this.textBoxCalibrationTitle.Text;
			this.CalibrationUnits = this.textBoxUnits.Text;
			this.IntegrationParameterFile = this.textBoxIntegrationParameterFile.Text;

			strText = this.textBoxDefaultPlusMinus.Text;
			DORMEREX.CoreDA.qutil_MinToMsec (out uTemp, strText);
			this.DefaultPlusMinusMilliseconds = uTemp;

			// 300000 ms is 5 minutes × 60000, the same upper bound the Leave check on this box
			// uses.
			if (300000.0 < this.DefaultPlusMinusMilliseconds)
			{
				MessageBox.Show (Resources.IDS_QUANT_RADIUS_TOO_HIGH);
				return false;
			}

			this.useRTEINT = this.checkBoxUseRTEINT.Checked;

			strText = this.textBoxISTDConcentration.Text;

            double dTemp;
            // An unparsable entry leaves dTemp at 0, since TryParse sets its out value to zero on
            // failure.
            double.TryParse(strText, out dTemp);
            this.DefaultISTDConcentration = dTemp;

			//
			// Fetch & convert Reference and Non-Reference windows into milliseconds
			//
			strText = this.textBoxReferenceWindow.Text;
			this.ReferenceWindowType = (short) this.comboBoxReferenceWindowUnits.SelectedIndex;

			switch (this.ReferenceWindowType)
			{
				case 0:
					DORMEREX.CoreDA.qutil_MinToMsec (out uTemp, strText);
					this.ReferenceWindowMilliseconds = uTemp;
					break;

				case 1:
					DORMEREX.CoreDA.qutil_PctToPP10000 (out usTemp, strText);
					this.ReferenceWindowMilliseconds = (uint) usTemp;
					break;

				default:
					// An index of -1, meaning nothing is selected, is converted as minutes like
					// type 0, but ReferenceWindowType keeps the -1.
					DORMEREX.CoreDA.qutil_MinToMsec (out uTemp, strText);
					this.ReferenceWindowMilliseconds = uTemp;
					break;
			}

			strText = this.textBoxNonReferenceWindow.Text;
			this.NonReferenceWindowType = (short) this.comboBoxNonReferenceWindowUnits.SelectedIndex;

			switch (this.NonReferenceWindowType)
			{
				case 0:
					DORMEREX.CoreDA.qutil_MinToMsec (out uTemp, strText);
					this.NonReferenceWindowMilliseconds = uTemp;
					break;

				case 1:
					DORMEREX.CoreDA.qutil_PctToPP10000 (out usTemp, strText);
					this.NonReferenceWindowMilliseconds = (uint) usTemp;
					break;

				default:
					// Same fallback as the reference window: unknown indexes convert as minutes.
					DORMEREX.CoreDA.qutil_MinToMsec (out uTemp, strText);
					this.NonReferenceWindowMilliseconds = uTemp;
					break;
			}

			strText = this.textBoxCorrelationWindow.Text;
			DORMEREX.CoreDA.qutil_MinToMsec (out uTemp, strText);
			this.CorrelationWindowMilliseconds = uTemp;

			this.DefaultCurveFit = (ushort) this.comboBoxCurveFit.SelectedIndex;
			this.DefaultDataPointWeighting = (ushort) this.comboBoxWeight.SelectedIndex;
			// Index 0 (area) gives false; any other index gives true.
			this.QuantByHeight = (this.comboBoxMeasure.SelectedIndex != 0);

			return true;
		}

		private void buttonCancel_Click (object sender, EventArgs e)
		{
			// buttonCancel is also the form's CancelButton, so Escape reaches this handler too.
			this.DialogResult = DialogResult.Cancel;
			this.Close ();
		}

		private void buttonHelp_Click (object sender, EventArgs e)
		{
			Help.ShowHelp (this, strHelpPathName, HelpNavigator.TopicId, PREPCALIB_HELP.ToString ());
		}

		private void comboBoxReferenceWindowUnits_SelectedIndexChanged (object sender, EventArgs e)
		{
			// Switching units changes the allowed range, so the current text is rechecked against
			// the new one. This also fires during Load when the index is first set.
			this.CheckRecogWindow (this.textBoxReferenceWindow, this.comboBoxReferenceWindowUnits);
		}

		private void comboBoxNonReferenceWindowUnits_SelectedIndexChanged (object sender, EventArgs e)
		{
			this.CheckRecogWindow (this.textBoxNonReferenceWindow, this.comboBoxNonReferenceWindowUnits);
		}

		private void textBoxReferenceWindow_Leave (object sender, EventArgs e)
		{
			this.CheckRecogWindow (this.textBoxReferenceWindow, this.comboBoxReferenceWindowUnits);
		}

		private void textBoxNonReferenceWindow_Leave (object sender, EventArgs e)
		{
			this.CheckRecogWindow (this.textBoxNonReferenceWindow, this.comboBoxNonReferenceWindowUnits);
		}

		private void textBoxCorrelationWindow_Leave (object sender, EventArgs e)
		{
			DataFileUtilities.CheckDlgItemRange (this.textBoxCorrelationWindow, 0.0, 1000.0, (ushort) 3);
		}

		private void textBoxDefaultPlusMinus_Leave (object sender, EventArgs e)
		{
			// The 0 to 5 minute range here matches the 300000 ms limit in GetGlobalsPage1.
			DataFileUtilities.CheckDlgItemRange (this.textBoxDefaultPlusMinus, 0.0, 5.0, (ushort) 3);
		}



		private void textBoxISTDConcentration_Leave (object sender, EventArgs e)
		{
			// The concentration is checked on leaving the box; GetGlobalsPage1 still parses with
			// TryParse and falls back to 0.
			DORMEREX.CoreDA.qutil_CheckConcRange (this.textBoxISTDConcentration);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on explicit disposal, not from a finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Builds the layout and tab order and wires every Load, Leave, SelectedIndexChanged and
		/// Click handler, so a renamed handler must also be renamed here. ControlBox is false,
		/// leaving OK, Cancel and Escape as the ways to close.
		/// </summary>
		private void InitializeComponent()
		{
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.labelCalibrationTitle = new System.Windows.Forms.Label();
            this.textBoxCalibrationTitle = new System.Windows.Forms.TextBox();
            this.groupBoxLocatingPeaks = new System.Windows.Forms.GroupBox();
            this.checkBoxUseRTEINT = new System.Windows.Forms.CheckBox();
            this.labelSignalToSignalRTMatch = new System.Windows.Forms.Label();
            this.labelMinutes = new System.Windows.Forms.Label();
            this.textBoxCorrelationWindow = new System.Windows.Forms.TextBox();
            this.labelCorrelationWindow = new System.Windows.Forms.Label();
            this.labelNonReferenceWindow = new System.Windows.Forms.Label();
            this.textBoxNonReferenceWindow = new System.Windows.Forms.TextBox();
            this.comboBoxNonReferenceWindowUnits = new System.Windows.Forms.ComboBox();
            this.comboBoxReferenceWindowUnits = new System.Windows.Forms.ComboBox();
            this.textBoxReferenceWindow = new System.Windows.Forms.TextBox();
            this.labelReferenceWindow = new System.Windows.Forms.Label();
            this.groupBoxNewCompoundInfo = new System.Windows.Forms.GroupBox();
            this.textBoxISTDConcentration = new System.Windows.Forms.TextBox();
            this.labelISTDConcentration = new System.Windows.Forms.Label();
            this.textBoxUnits = new System.Windows.Forms.TextBox();
            this.labelUnitsOfConcentration = new System.Windows.Forms.Label();
            this.comboBoxWeight = new System.Windows.Forms.ComboBox();
            this.labelWeight = new System.Windows.Forms.Label();
            this.comboBoxCurveFit = new System.Windows.Forms.ComboBox();
            this.labelCurveFit = new System.Windows.Forms.Label();
            this.labelMinutesAround = new System.Windows.Forms.Label();
            this.textBoxDefaultPlusMinus = new System.Windows.Forms.TextBox();
            this.labelDefaultPlusMinus = new System.Windows.Forms.Label();
            this.comboBoxMeasure = new System.Windows.Forms.ComboBox();
            this.labelMeasure = new System.Windows.Forms.Label();
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.textBoxIntegrationParameterFile = new System.Windows.Forms.TextBox();
            this.labelIntegrationParamFile = new System.Windows.Forms.Label();
            this.groupBoxLocatingPeaks.SuspendLayout();
            this.groupBoxNewCompoundInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(137, 477);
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
            this.buttonCancel.Location = new System.Drawing.Point(275, 477);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Location = new System.Drawing.Point(415, 477);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(75, 23);
            this.buttonHelp.TabIndex = 2;
            this.buttonHelp.Text = "&Help";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // labelCalibrationTitle
            // 
            this.labelCalibrationTitle.AutoSize = true;
            this.labelCalibrationTitle.Location = new System.Drawing.Point(13, 13);
            this.labelCalibrationTitle.Name = "labelCalibrationTitle";
            this.labelCalibrationTitle.Size = new System.Drawing.Size(79, 13);
            this.labelCalibrationTitle.TabIndex = 3;
            this.labelCalibrationTitle.Text = "Calibration &Title";
            // 
            // textBoxCalibrationTitle
            // 
            this.textBoxCalibrationTitle.Location = new System.Drawing.Point(16, 33);
            this.textBoxCalibrationTitle.Name = "textBoxCalibrationTitle";
            this.textBoxCalibrationTitle.Size = new System.Drawing.Size(573, 20);
            this.textBoxCalibrationTitle.TabIndex = 4;
            // 
            // groupBoxLocatingPeaks
            // 
            this.groupBoxLocatingPeaks.Controls.Add(this.checkBoxUseRTEINT);
            this.groupBoxLocatingPeaks.Controls.Add(this.labelSignalToSignalRTMatch);
            this.groupBoxLocatingPeaks.Controls.Add(this.labelMinutes);
            this.groupBoxLocatingPeaks.Controls.Add(this.textBoxCorrelationWindow);
            this.groupBoxLocatingPeaks.Controls.Add(this.labelCorrelationWindow);
            this.groupBoxLocatingPeaks.Controls.Add(this.labelNonReferenceWindow);
            this.groupBoxLocatingPeaks.Controls.Add(this.textBoxNonReferenceWindow);
            this.groupBoxLocatingPeaks.Controls.Add(this.comboBoxNonReferenceWindowUnits);
            this.groupBoxLocatingPeaks.Controls.Add(this.comboBoxReferenceWindowUnits);
            this.groupBoxLocatingPeaks.Controls.Add(this.textBoxReferenceWindow);
            this.groupBoxLocatingPeaks.Controls.Add(this.labelReferenceWindow);
            this.groupBoxLocatingPeaks.Location = new System.Drawing.Point(16, 69);
            this.groupBoxLocatingPeaks.Name = "groupBoxLocatingPeaks";
            this.groupBoxLocatingPeaks.Size = new System.Drawing.Size(573, 141);
            this.groupBoxLocatingPeaks.TabIndex = 5;
            this.groupBoxLocatingPeaks.TabStop = false;
            this.groupBoxLocatingPeaks.Text = "Locating Peaks";
            // 
            // checkBoxUseRTEINT
            // 
            this.checkBoxUseRTEINT.AutoSize = true;
            this.checkBoxUseRTEINT.Location = new System.Drawing.Point(451, 110);
            this.checkBoxUseRTEINT.Name = "checkBoxUseRTEINT";
            this.checkBoxUseRTEINT.Size = new System.Drawing.Size(88, 17);
            this.checkBoxUseRTEINT.TabIndex = 10;
            this.checkBoxUseRTEINT.Text = "&Use RTEINT";
            this.checkBoxUseRTEINT.UseVisualStyleBackColor = true;
            // 
            // labelSignalToSignalRTMatch
            // 
            this.labelSignalToSignalRTMatch.AutoSize = true;
            this.labelSignalToSignalRTMatch.Location = new System.Drawing.Point(27, 111);
            this.labelSignalToSignalRTMatch.Name = "labelSignalToSignalRTMatch";
            this.labelSignalToSignalRTMatch.Size = new System.Drawing.Size(180, 13);
            this.labelSignalToSignalRTMatch.TabIndex = 9;
            this.labelSignalToSignalRTMatch.Text = "(signal-to-signal retention time match)";
            // 
            // labelMinutes
            // 
            this.labelMinutes.AutoSize = true;
            this.labelMinutes.Location = new System.Drawing.Point(291, 92);
            this.labelMinutes.Name = "labelMinutes";
            this.labelMinutes.Size = new System.Drawing.Size(43, 13);
            this.labelMinutes.TabIndex = 8;
            this.labelMinutes.Text = "minutes";
            // 
            // textBoxCorrelationWindow
            // 
            this.textBoxCorrelationWindow.Location = new System.Drawing.Point(216, 89);
            this.textBoxCorrelationWindow.Name = "textBoxCorrelationWindow";
            this.textBoxCorrelationWindow.Size = new System.Drawing.Size(69, 20);
            this.textBoxCorrelationWindow.TabIndex = 7;
            this.textBoxCorrelationWindow.Leave += new System.EventHandler(this.textBoxCorrelationWindow_Leave);
            // 
            // labelCorrelationWindow
            // 
            this.labelCorrelationWindow.AutoSize = true;
            this.labelCorrelationWindow.Location = new System.Drawing.Point(8, 92);
            this.labelCorrelationWindow.Name = "labelCorrelationWindow";
            this.labelCorrelationWindow.Size = new System.Drawing.Size(99, 13);
            this.labelCorrelationWindow.TabIndex = 6;
            this.labelCorrelationWindow.Text = "Correlation &Window";
            // 
            // labelNonReferenceWindow
            // 
            this.labelNonReferenceWindow.AutoSize = true;
            this.labelNonReferenceWindow.Location = new System.Drawing.Point(8, 60);
            this.labelNonReferenceWindow.Name = "labelNonReferenceWindow";
            this.labelNonReferenceWindow.Size = new System.Drawing.Size(122, 13);
            this.labelNonReferenceWindow.TabIndex = 5;
            this.labelNonReferenceWindow.Text = "&Non-Reference Window";
            // 
            // textBoxNonReferenceWindow
            // 
            this.textBoxNonReferenceWindow.Location = new System.Drawing.Point(216, 58);
            this.textBoxNonReferenceWindow.Name = "textBoxNonReferenceWindow";
            this.textBoxNonReferenceWindow.Size = new System.Drawing.Size(69, 20);
            this.textBoxNonReferenceWindow.TabIndex = 4;
            this.textBoxNonReferenceWindow.Leave += new System.EventHandler(this.textBoxNonReferenceWindow_Leave);
            // 
            // comboBoxNonReferenceWindowUnits
            // 
            this.comboBoxNonReferenceWindowUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxNonReferenceWindowUnits.FormattingEnabled = true;
            this.comboBoxNonReferenceWindowUnits.Location = new System.Drawing.Point(294, 58);
            this.comboBoxNonReferenceWindowUnits.Name = "comboBoxNonReferenceWindowUnits";
            this.comboBoxNonReferenceWindowUnits.Size = new System.Drawing.Size(121, 21);
            this.comboBoxNonReferenceWindowUnits.TabIndex = 3;
            this.comboBoxNonReferenceWindowUnits.SelectedIndexChanged += new System.EventHandler(this.comboBoxNonReferenceWindowUnits_SelectedIndexChanged);
            // 
            // comboBoxReferenceWindowUnits
            // 
            this.comboBoxReferenceWindowUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxReferenceWindowUnits.FormattingEnabled = true;
            this.comboBoxReferenceWindowUnits.Location = new System.Drawing.Point(294, 28);
            this.comboBoxReferenceWindowUnits.Name = "comboBoxReferenceWindowUnits";
            this.comboBoxReferenceWindowUnits.Size = new System.Drawing.Size(121, 21);
            this.comboBoxReferenceWindowUnits.TabIndex = 2;
            this.comboBoxReferenceWindowUnits.SelectedIndexChanged += new System.EventHandler(this.comboBoxReferenceWindowUnits_SelectedIndexChanged);
            // 
            // textBoxReferenceWindow
            // 
            this.textBoxReferenceWindow.Location = new System.Drawing.Point(216, 28);
            this.textBoxReferenceWindow.Name = "textBoxReferenceWindow";
            this.textBoxReferenceWindow.Size = new System.Drawing.Size(69, 20);
            this.textBoxReferenceWindow.TabIndex = 1;
            this.textBoxReferenceWindow.Leave += new System.EventHandler(this.textBoxReferenceWindow_Leave);
            // 
            // labelReferenceWindow
            // 
            this.labelReferenceWindow.AutoSize = true;
            this.labelReferenceWindow.Location = new System.Drawing.Point(8, 31);
            this.labelReferenceWindow.Name = "labelReferenceWindow";
            this.labelReferenceWindow.Size = new System.Drawing.Size(99, 13);
            this.labelReferenceWindow.TabIndex = 0;
            this.labelReferenceWindow.Text = "&Reference Window";
            // 
            // groupBoxNewCompoundInfo
            // 
            this.groupBoxNewCompoundInfo.Controls.Add(this.textBoxISTDConcentration);
            this.groupBoxNewCompoundInfo.Controls.Add(this.labelISTDConcentration);
            this.groupBoxNewCompoundInfo.Controls.Add(this.textBoxUnits);
            this.groupBoxNewCompoundInfo.Controls.Add(this.labelUnitsOfConcentration);
            this.groupBoxNewCompoundInfo.Controls.Add(this.comboBoxWeight);
            this.groupBoxNewCompoundInfo.Controls.Add(this.labelWeight);
            this.groupBoxNewCompoundInfo.Controls.Add(this.comboBoxCurveFit);
            this.groupBoxNewCompoundInfo.Controls.Add(this.labelCurveFit);
            this.groupBoxNewCompoundInfo.Controls.Add(this.labelMinutesAround);
            this.groupBoxNewCompoundInfo.Controls.Add(this.textBoxDefaultPlusMinus);
            this.groupBoxNewCompoundInfo.Controls.Add(this.labelDefaultPlusMinus);
            this.groupBoxNewCompoundInfo.Controls.Add(this.comboBoxMeasure);
            this.groupBoxNewCompoundInfo.Controls.Add(this.labelMeasure);
            this.groupBoxNewCompoundInfo.Controls.Add(this.buttonBrowse);
            this.groupBoxNewCompoundInfo.Controls.Add(this.textBoxIntegrationParameterFile);
            this.groupBoxNewCompoundInfo.Controls.Add(this.labelIntegrationParamFile);
            this.groupBoxNewCompoundInfo.Location = new System.Drawing.Point(16, 234);
            this.groupBoxNewCompoundInfo.Name = "groupBoxNewCompoundInfo";
            this.groupBoxNewCompoundInfo.Size = new System.Drawing.Size(573, 233);
            this.groupBoxNewCompoundInfo.TabIndex = 6;
            this.groupBoxNewCompoundInfo.TabStop = false;
            this.groupBoxNewCompoundInfo.Text = "New Compound Info";
            // 
            // textBoxISTDConcentration
            // 
            this.textBoxISTDConcentration.Location = new System.Drawing.Point(158, 197);
            this.textBoxISTDConcentration.Name = "textBoxISTDConcentration";
            this.textBoxISTDConcentration.Size = new System.Drawing.Size(100, 20);
            this.textBoxISTDConcentration.TabIndex = 15;
            this.textBoxISTDConcentration.Leave += new System.EventHandler(this.textBoxISTDConcentration_Leave);
            // 
            // labelISTDConcentration
            // 
            this.labelISTDConcentration.AutoSize = true;
            this.labelISTDConcentration.Location = new System.Drawing.Point(8, 200);
            this.labelISTDConcentration.Name = "labelISTDConcentration";
            this.labelISTDConcentration.Size = new System.Drawing.Size(100, 13);
            this.labelISTDConcentration.TabIndex = 14;
            this.labelISTDConcentration.Text = "&ISTD concentration";
            // 
            // textBoxUnits
            // 
            this.textBoxUnits.Location = new System.Drawing.Point(158, 168);
            this.textBoxUnits.Name = "textBoxUnits";
            this.textBoxUnits.Size = new System.Drawing.Size(100, 20);
            this.textBoxUnits.TabIndex = 13;
            // 
            // labelUnitsOfConcentration
            // 
            this.labelUnitsOfConcentration.AutoSize = true;
            this.labelUnitsOfConcentration.Location = new System.Drawing.Point(8, 171);
            this.labelUnitsOfConcentration.Name = "labelUnitsOfConcentration";
            this.labelUnitsOfConcentration.Size = new System.Drawing.Size(111, 13);
            this.labelUnitsOfConcentration.TabIndex = 12;
            this.labelUnitsOfConcentration.Text = "Units of c&oncentration";
            // 
            // comboBoxWeight
            // 
            this.comboBoxWeight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxWeight.FormattingEnabled = true;
            this.comboBoxWeight.Location = new System.Drawing.Point(231, 139);
            this.comboBoxWeight.Name = "comboBoxWeight";
            this.comboBoxWeight.Size = new System.Drawing.Size(336, 21);
            this.comboBoxWeight.TabIndex = 11;
            // 
            // labelWeight
            // 
            this.labelWeight.AutoSize = true;
            this.labelWeight.Location = new System.Drawing.Point(8, 142);
            this.labelWeight.Name = "labelWeight";
            this.labelWeight.Size = new System.Drawing.Size(189, 13);
            this.labelWeight.TabIndex = 10;
            this.labelWeight.Text = "D&ata point weight for linear regressions";
            // 
            // comboBoxCurveFit
            // 
            this.comboBoxCurveFit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCurveFit.FormattingEnabled = true;
            this.comboBoxCurveFit.Location = new System.Drawing.Point(158, 109);
            this.comboBoxCurveFit.Name = "comboBoxCurveFit";
            this.comboBoxCurveFit.Size = new System.Drawing.Size(409, 21);
            this.comboBoxCurveFit.TabIndex = 9;
            // 
            // labelCurveFit
            // 
            this.labelCurveFit.AutoSize = true;
            this.labelCurveFit.Location = new System.Drawing.Point(7, 112);
            this.labelCurveFit.Name = "labelCurveFit";
            this.labelCurveFit.Size = new System.Drawing.Size(49, 13);
            this.labelCurveFit.TabIndex = 8;
            this.labelCurveFit.Text = "Cur&ve Fit";
            // 
            // labelMinutesAround
            // 
            this.labelMinutesAround.AutoSize = true;
            this.labelMinutesAround.Location = new System.Drawing.Point(250, 82);
            this.labelMinutesAround.Name = "labelMinutesAround";
            this.labelMinutesAround.Size = new System.Drawing.Size(97, 13);
            this.labelMinutesAround.TabIndex = 7;
            this.labelMinutesAround.Text = "min around exp RT";
            // 
            // textBoxDefaultPlusMinus
            // 
            this.textBoxDefaultPlusMinus.Location = new System.Drawing.Point(158, 79);
            this.textBoxDefaultPlusMinus.Name = "textBoxDefaultPlusMinus";
            this.textBoxDefaultPlusMinus.Size = new System.Drawing.Size(68, 20);
            this.textBoxDefaultPlusMinus.TabIndex = 6;
            this.textBoxDefaultPlusMinus.Leave += new System.EventHandler(this.textBoxDefaultPlusMinus_Leave);
            // 
            // labelDefaultPlusMinus
            // 
            this.labelDefaultPlusMinus.AutoSize = true;
            this.labelDefaultPlusMinus.Location = new System.Drawing.Point(8, 82);
            this.labelDefaultPlusMinus.Name = "labelDefaultPlusMinus";
            this.labelDefaultPlusMinus.Size = new System.Drawing.Size(58, 13);
            this.labelDefaultPlusMinus.TabIndex = 5;
            this.labelDefaultPlusMinus.Text = "&Default +/-";
            // 
            // comboBoxMeasure
            // 
            this.comboBoxMeasure.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMeasure.FormattingEnabled = true;
            this.comboBoxMeasure.Location = new System.Drawing.Point(158, 49);
            this.comboBoxMeasure.Name = "comboBoxMeasure";
            this.comboBoxMeasure.Size = new System.Drawing.Size(121, 21);
            this.comboBoxMeasure.TabIndex = 4;
            // 
            // labelMeasure
            // 
            this.labelMeasure.AutoSize = true;
            this.labelMeasure.Location = new System.Drawing.Point(8, 52);
            this.labelMeasure.Name = "labelMeasure";
            this.labelMeasure.Size = new System.Drawing.Size(48, 13);
            this.labelMeasure.TabIndex = 3;
            this.labelMeasure.Text = "&Measure";
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.Location = new System.Drawing.Point(386, 21);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new System.Drawing.Size(75, 23);
            this.buttonBrowse.TabIndex = 2;
            this.buttonBrowse.Text = "Browse...";
            this.buttonBrowse.UseVisualStyleBackColor = true;
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // textBoxIntegrationParameterFile
            // 
            this.textBoxIntegrationParameterFile.Location = new System.Drawing.Point(158, 23);
            this.textBoxIntegrationParameterFile.Name = "textBoxIntegrationParameterFile";
            this.textBoxIntegrationParameterFile.Size = new System.Drawing.Size(222, 20);
            this.textBoxIntegrationParameterFile.TabIndex = 1;
            // 
            // labelIntegrationParamFile
            // 
            this.labelIntegrationParamFile.AutoSize = true;
            this.labelIntegrationParamFile.Location = new System.Drawing.Point(8, 26);
            this.labelIntegrationParamFile.Name = "labelIntegrationParamFile";
            this.labelIntegrationParamFile.Size = new System.Drawing.Size(127, 13);
            this.labelIntegrationParamFile.TabIndex = 0;
            this.labelIntegrationParamFile.Text = "Integration Parameter &File";
            // 
            // FormQuantGlobals
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(610, 508);
            this.ControlBox = false;
            this.Controls.Add(this.groupBoxNewCompoundInfo);
            this.Controls.Add(this.groupBoxLocatingPeaks);
            this.Controls.Add(this.textBoxCalibrationTitle);
            this.Controls.Add(this.labelCalibrationTitle);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormQuantGlobals";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Quantitation Database Globals";
            this.Load += new System.EventHandler(this.FormQuantGlobals_Load);
            this.groupBoxLocatingPeaks.ResumeLayout(false);
            this.groupBoxLocatingPeaks.PerformLayout();
            this.groupBoxNewCompoundInfo.ResumeLayout(false);
            this.groupBoxNewCompoundInfo.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
	//class FormQuantGlobals
}
