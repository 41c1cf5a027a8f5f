/*
 * A modal Windows Forms dialog that lets the user add, update (recalibrate) or delete a
 * calibration level in a quantitation database environment, and records the choice in a
 * recalibration parameter object. On load, DisplayRecalEnvironment copies the existing level IDs
 * and the parameter values into the controls. The three mode radio buttons call
 * ShowAppropriateOptions to enable only the controls that apply to that mode. Do Update runs
 * UpdateRecalEnvironment, which checks the level ID against the environment's 20 level slots,
 * writes the ID and calibration file name into the environment, and writes the chosen options back
 * into the parameters. Errors appear as message boxes and keep the dialog open; the caller reads
 * the outcome from DialogResult and the Button code.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using static DORMEREX.CoreDA;

namespace CoreDA
{
	internal class FormUpdateCalibration : Form
	{

		#region method FormUpdateCalibration.constructor

		/// <summary>
		/// Only stores the arguments; the controls are filled from them in the Load handler, and
		/// the database and parameter objects are changed in place on Do Update.
		/// </summary>
		internal FormUpdateCalibration(string fileNameValue, Agilent.MassSpectrometry.MSDChem.QDB.QUANT_QDB_MEMMAP quantDatabase, DORMEREX.CoreDA.QUANT_RECALIB_PARMS quantRecalibParms, string strHelpPathName)
		{

			//This call is required by the Windows Form Designer.
			InitializeComponent();

			//Add any initialization after the InitializeComponent() call

			this.fileNameValue = fileNameValue;
			this.quantDatabase = quantDatabase;
			this.strHelpPathName = strHelpPathName;
			this.quantRecalibParms = quantRecalibParms;

		}

		#endregion

		#region method FormUpdateCalibration.Dispose()

		/// <summary>
		/// Releases the designer component container only when disposing from managed code; the
		/// base call disposes the form and its child controls.
		/// </summary>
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

		#endregion

		#region class FormUpdateCalibration controls

		private IContainer components;
		private Button buttonDoUpdate;
		private Button buttonCancel;
		private Button buttonHelp;
		private GroupBox groupBoxCalibrationDataFile;
		private TextBox textBoxCalibrationDataFile;
		private RadioButton radioButtonAddLevel;
		private Label labelCompoundConcentration;
		private TextBox textBoxCompoundConcentration;
		private Label labelISTDConcentration;
		private TextBox textBoxISTDConcentration;
		private GroupBox groupBoxLevelIDs;
		private Label labelNewLevelID;
		private TextBox textBoxNewLevelID;
		private Label labelExistingLevelID;
		private ListBox listBoxExistingLevelIDs;
		private RadioButton radioButtonUpdateLevel;
		private CheckBox checkBoxResponses;
		private RadioButton radioButtonAverageResponses;
		private RadioButton radioButtonReplaceResponses;
		private CheckBox checkBoxRetentionTimes;
		private RadioButton radioButtonAverageRetentionTimes;
		private RadioButton radioButtonReplaceRetentionTimes;
		private CheckBox checkBoxQualifierIonRR;
		private CheckBox checkBoxMassAssignments;
		private RadioButton radioButtonDeleteLevel;
		private Panel panelResponsesAverageReplace;
		private Panel panelRetentionTimesAverageReplace;

		#endregion

		#region method FormUpdateCalibration.Initialize

		/// <summary>
		/// Both concentration boxes share one Leave handler, and the new level ID is limited to 4
		/// characters. Enter triggers Do Update (AcceptButton), and Esc triggers Cancel
		/// (CancelButton, which also carries DialogResult.Cancel).
		/// </summary>
		private void InitializeComponent()
		{
		    buttonDoUpdate = new Button();
		    buttonCancel = new Button();
		    buttonHelp = new Button();
		    groupBoxCalibrationDataFile = new GroupBox();
		    textBoxCalibrationDataFile = new TextBox();
		    radioButtonAddLevel = new RadioButton();
		    labelCompoundConcentration = new Label();
		    textBoxCompoundConcentration = new TextBox();
		    labelISTDConcentration = new Label();
		    textBoxISTDConcentration = new TextBox();
		    groupBoxLevelIDs = new GroupBox();
		    listBoxExistingLevelIDs = new ListBox();
		    labelExistingLevelID = new Label();
		    textBoxNewLevelID = new TextBox();
		    labelNewLevelID = new Label();
		    radioButtonUpdateLevel = new RadioButton();
		    checkBoxResponses = new CheckBox();
		    radioButtonAverageResponses = new RadioButton();
		    radioButtonReplaceResponses = new RadioButton();
		    checkBoxRetentionTimes = new CheckBox();
		    radioButtonAverageRetentionTimes = new RadioButton();
		    radioButtonReplaceRetentionTimes = new RadioButton();
		    checkBoxQualifierIonRR = new CheckBox();
		    checkBoxMassAssignments = new CheckBox();
		    radioButtonDeleteLevel = new RadioButton();
		    panelResponsesAverageReplace = new Panel();
		    panelRetentionTimesAverageReplace = new Panel();
		    groupBoxCalibrationDataFile.SuspendLayout();
		    groupBoxLevelIDs.SuspendLayout();
		    panelResponsesAverageReplace.SuspendLayout();
		    panelRetentionTimesAverageReplace.SuspendLayout();
		    SuspendLayout();

		    // 
		    // buttonDoUpdate
		    // 
		    buttonDoUpdate.Location = new System.Drawing.Point(165, 490);
		    buttonDoUpdate.Name = "buttonDoUpdate";
		    buttonDoUpdate.Size = new System.Drawing.Size(75, 23);
		    buttonDoUpdate.TabIndex = 0;
		    buttonDoUpdate.Text = "Do &Update";
		    buttonDoUpdate.UseVisualStyleBackColor = true;
		    buttonDoUpdate.Click += buttonDoUpdate_Click;

		    // 
		    // buttonCancel
		    // 
		    buttonCancel.DialogResult = DialogResult.Cancel;
		    buttonCancel.Location = new System.Drawing.Point(322, 490);
		    buttonCancel.Name = "buttonCancel";
		    buttonCancel.Size = new System.Drawing.Size(75, 23);
		    buttonCancel.TabIndex = 1;
		    buttonCancel.Text = "Cancel";
		    buttonCancel.UseVisualStyleBackColor = true;
		    buttonCancel.Click += buttonCancel_Click;

		    // 
		    // buttonHelp
		    // 
		    buttonHelp.Location = new System.Drawing.Point(493, 489);
		    buttonHelp.Name = "buttonHelp";
		    buttonHelp.Size = new System.Drawing.Size(75, 23);
		    buttonHelp.TabIndex = 2;
		    buttonHelp.Text = "&Help";
		    buttonHelp.UseVisualStyleBackColor = true;
		    buttonHelp.Click += buttonHelp_Click;

		    // 
		    // groupBoxCalibrationDataFile
		    // 
		    groupBoxCalibrationDataFile.Controls.Add(textBoxCalibrationDataFile);
		    groupBoxCalibrationDataFile.Location = new System.Drawing.Point(26, 13);
		    groupBoxCalibrationDataFile.Name = "groupBoxCalibrationDataFile";
		    groupBoxCalibrationDataFile.Size = new System.Drawing.Size(670, 88);
		    groupBoxCalibrationDataFile.TabIndex = 3;
		    groupBoxCalibrationDataFile.TabStop = false;
		    groupBoxCalibrationDataFile.Text = "Calibration Data File (Selection ignored by Sequence)";

		    // 
		    // textBoxCalibrationDataFile
		    // 
		    textBoxCalibrationDataFile.Location = new System.Drawing.Point(25, 37);
		    textBoxCalibrationDataFile.Name = "textBoxCalibrationDataFile";
		    textBoxCalibrationDataFile.ReadOnly = true;
		    textBoxCalibrationDataFile.Size = new System.Drawing.Size(620, 20);
		    textBoxCalibrationDataFile.TabIndex = 0;

		    // 
		    // radioButtonAddLevel
		    // 
		    radioButtonAddLevel.AutoSize = true;
		    radioButtonAddLevel.Location = new System.Drawing.Point(51, 138);
		    radioButtonAddLevel.Name = "radioButtonAddLevel";
		    radioButtonAddLevel.Size = new System.Drawing.Size(230, 17);
		    radioButtonAddLevel.TabIndex = 4;
		    radioButtonAddLevel.TabStop = true;
		    radioButtonAddLevel.Text = "&Add Level (supply new Calibration Level ID)";
		    radioButtonAddLevel.UseVisualStyleBackColor = true;
		    radioButtonAddLevel.CheckedChanged += radioButtonAddLevel_CheckedChanged;

		    // 
		    // labelCompoundConcentration
		    // 
		    labelCompoundConcentration.AutoSize = true;
		    labelCompoundConcentration.Location = new System.Drawing.Point(93, 174);
		    labelCompoundConcentration.Name = "labelCompoundConcentration";
		    labelCompoundConcentration.Size = new System.Drawing.Size(130, 13);
		    labelCompoundConcentration.TabIndex = 5;
		    labelCompoundConcentration.Text = "&Compound Concentration:";

		    // 
		    // textBoxCompoundConcentration
		    // 
		    textBoxCompoundConcentration.Location = new System.Drawing.Point(288, 171);
		    textBoxCompoundConcentration.Name = "textBoxCompoundConcentration";
		    textBoxCompoundConcentration.Size = new System.Drawing.Size(100, 20);
		    textBoxCompoundConcentration.TabIndex = 6;
		    textBoxCompoundConcentration.Leave += textBoxConcentration_Leave;

		    // 
		    // labelISTDConcentration
		    // 
		    labelISTDConcentration.AutoSize = true;
		    labelISTDConcentration.Location = new System.Drawing.Point(96, 202);
		    labelISTDConcentration.Name = "labelISTDConcentration";
		    labelISTDConcentration.Size = new System.Drawing.Size(104, 13);
		    labelISTDConcentration.TabIndex = 7;
		    labelISTDConcentration.Text = "&ISTD Concentration:";

		    // 
		    // textBoxISTDConcentration
		    // 
		    textBoxISTDConcentration.Location = new System.Drawing.Point(288, 199);
		    textBoxISTDConcentration.Name = "textBoxISTDConcentration";
		    textBoxISTDConcentration.Size = new System.Drawing.Size(100, 20);
		    textBoxISTDConcentration.TabIndex = 8;
		    textBoxISTDConcentration.Leave += textBoxConcentration_Leave;

		    // 
		    // groupBoxLevelIDs
		    // 
		    groupBoxLevelIDs.Controls.Add(listBoxExistingLevelIDs);
		    groupBoxLevelIDs.Controls.Add(labelExistingLevelID);
		    groupBoxLevelIDs.Controls.Add(textBoxNewLevelID);
		    groupBoxLevelIDs.Controls.Add(labelNewLevelID);
		    groupBoxLevelIDs.Location = new System.Drawing.Point(556, 120);
		    groupBoxLevelIDs.Name = "groupBoxLevelIDs";
		    groupBoxLevelIDs.Size = new System.Drawing.Size(140, 338);
		    groupBoxLevelIDs.TabIndex = 9;
		    groupBoxLevelIDs.TabStop = false;
		    groupBoxLevelIDs.Text = "Level IDs";

		    // 
		    // listBoxExistingLevelIDs
		    // 
		    listBoxExistingLevelIDs.FormattingEnabled = true;
		    listBoxExistingLevelIDs.Location = new System.Drawing.Point(22, 127);
		    listBoxExistingLevelIDs.Name = "listBoxExistingLevelIDs";
		    listBoxExistingLevelIDs.Size = new System.Drawing.Size(100, 199);
		    listBoxExistingLevelIDs.TabIndex = 3;

		    // 
		    // labelExistingLevelID
		    // 
		    labelExistingLevelID.AutoSize = true;
		    labelExistingLevelID.Location = new System.Drawing.Point(22, 95);
		    labelExistingLevelID.Name = "labelExistingLevelID";
		    labelExistingLevelID.Size = new System.Drawing.Size(86, 13);
		    labelExistingLevelID.TabIndex = 2;
		    labelExistingLevelID.Text = "&Existing Level ID";

		    // 
		    // textBoxNewLevelID
		    // 
		    textBoxNewLevelID.Location = new System.Drawing.Point(22, 57);
		    textBoxNewLevelID.MaxLength = 4;
		    textBoxNewLevelID.Name = "textBoxNewLevelID";
		    textBoxNewLevelID.Size = new System.Drawing.Size(100, 20);
		    textBoxNewLevelID.TabIndex = 1;

		    // 
		    // labelNewLevelID
		    // 
		    labelNewLevelID.AutoSize = true;
		    labelNewLevelID.Location = new System.Drawing.Point(19, 31);
		    labelNewLevelID.Name = "labelNewLevelID";
		    labelNewLevelID.Size = new System.Drawing.Size(72, 13);
		    labelNewLevelID.TabIndex = 0;
		    labelNewLevelID.Text = "&New Level ID";

		    // 
		    // radioButtonUpdateLevel
		    // 
		    radioButtonUpdateLevel.AutoSize = true;
		    radioButtonUpdateLevel.Location = new System.Drawing.Point(51, 247);
		    radioButtonUpdateLevel.Name = "radioButtonUpdateLevel";
		    radioButtonUpdateLevel.Size = new System.Drawing.Size(259, 17);
		    radioButtonUpdateLevel.TabIndex = 10;
		    radioButtonUpdateLevel.TabStop = true;
		    radioButtonUpdateLevel.Text = "&Update Level (select existing Calibration Level ID)";
		    radioButtonUpdateLevel.UseVisualStyleBackColor = true;
		    radioButtonUpdateLevel.CheckedChanged += radioButtonUpdateLevel_CheckedChanged;

		    // 
		    // checkBoxResponses
		    // 
		    checkBoxResponses.AutoSize = true;
		    checkBoxResponses.Location = new System.Drawing.Point(96, 282);
		    checkBoxResponses.Name = "checkBoxResponses";
		    checkBoxResponses.Size = new System.Drawing.Size(79, 17);
		    checkBoxResponses.TabIndex = 11;
		    checkBoxResponses.Text = "Re&sponses";
		    checkBoxResponses.UseVisualStyleBackColor = true;

		    // 
		    // radioButtonAverageResponses
		    // 
		    radioButtonAverageResponses.AutoSize = true;
		    radioButtonAverageResponses.Location = new System.Drawing.Point(28, 12);
		    radioButtonAverageResponses.Name = "radioButtonAverageResponses";
		    radioButtonAverageResponses.Size = new System.Drawing.Size(65, 17);
		    radioButtonAverageResponses.TabIndex = 12;
		    radioButtonAverageResponses.TabStop = true;
		    radioButtonAverageResponses.Text = "Average";
		    radioButtonAverageResponses.UseVisualStyleBackColor = true;

		    // 
		    // radioButtonReplaceResponses
		    // 
		    radioButtonReplaceResponses.AutoSize = true;
		    radioButtonReplaceResponses.Location = new System.Drawing.Point(141, 11);
		    radioButtonReplaceResponses.Name = "radioButtonReplaceResponses";
		    radioButtonReplaceResponses.Size = new System.Drawing.Size(65, 17);
		    radioButtonReplaceResponses.TabIndex = 13;
		    radioButtonReplaceResponses.TabStop = true;
		    radioButtonReplaceResponses.Text = "Replace";
		    radioButtonReplaceResponses.UseVisualStyleBackColor = true;

		    // 
		    // checkBoxRetentionTimes
		    // 
		    checkBoxRetentionTimes.AutoSize = true;
		    checkBoxRetentionTimes.Location = new System.Drawing.Point(96, 313);
		    checkBoxRetentionTimes.Name = "checkBoxRetentionTimes";
		    checkBoxRetentionTimes.Size = new System.Drawing.Size(103, 17);
		    checkBoxRetentionTimes.TabIndex = 14;
		    checkBoxRetentionTimes.Text = "Retention &Times";
		    checkBoxRetentionTimes.UseVisualStyleBackColor = true;

		    // 
		    // radioButtonAverageRetentionTimes
		    // 
		    radioButtonAverageRetentionTimes.AutoSize = true;
		    radioButtonAverageRetentionTimes.Location = new System.Drawing.Point(28, 11);
		    radioButtonAverageRetentionTimes.Name = "radioButtonAverageRetentionTimes";
		    radioButtonAverageRetentionTimes.Size = new System.Drawing.Size(65, 17);
		    radioButtonAverageRetentionTimes.TabIndex = 15;
		    radioButtonAverageRetentionTimes.TabStop = true;
		    radioButtonAverageRetentionTimes.Text = "Average";
		    radioButtonAverageRetentionTimes.UseVisualStyleBackColor = true;

		    // 
		    // radioButtonReplaceRetentionTimes
		    // 
		    radioButtonReplaceRetentionTimes.AutoSize = true;
		    radioButtonReplaceRetentionTimes.Location = new System.Drawing.Point(141, 11);
		    radioButtonReplaceRetentionTimes.Name = "radioButtonReplaceRetentionTimes";
		    radioButtonReplaceRetentionTimes.Size = new System.Drawing.Size(65, 17);
		    radioButtonReplaceRetentionTimes.TabIndex = 16;
		    radioButtonReplaceRetentionTimes.TabStop = true;
		    radioButtonReplaceRetentionTimes.Text = "Replace";
		    radioButtonReplaceRetentionTimes.UseVisualStyleBackColor = true;

		    // 
		    // checkBoxQualifierIonRR
		    // 
		    checkBoxQualifierIonRR.AutoSize = true;
		    checkBoxQualifierIonRR.Location = new System.Drawing.Point(96, 347);
		    checkBoxQualifierIonRR.Name = "checkBoxQualifierIonRR";
		    checkBoxQualifierIonRR.Size = new System.Drawing.Size(223, 17);
		    checkBoxQualifierIonRR.TabIndex = 17;
		    checkBoxQualifierIonRR.Text = "Replace &Qualifier Ion Relative Responses";
		    checkBoxQualifierIonRR.UseVisualStyleBackColor = true;

		    // 
		    // checkBoxMassAssignments
		    // 
		    checkBoxMassAssignments.AutoSize = true;
		    checkBoxMassAssignments.Location = new System.Drawing.Point(96, 381);
		    checkBoxMassAssignments.Name = "checkBoxMassAssignments";
		    checkBoxMassAssignments.Size = new System.Drawing.Size(151, 17);
		    checkBoxMassAssignments.TabIndex = 18;
		    checkBoxMassAssignments.Text = "Update &Mass Assignments";
		    checkBoxMassAssignments.UseVisualStyleBackColor = true;

		    // 
		    // radioButtonDeleteLevel
		    // 
		    radioButtonDeleteLevel.AutoSize = true;
		    radioButtonDeleteLevel.Location = new System.Drawing.Point(51, 420);
		    radioButtonDeleteLevel.Name = "radioButtonDeleteLevel";
		    radioButtonDeleteLevel.Size = new System.Drawing.Size(255, 17);
		    radioButtonDeleteLevel.TabIndex = 19;
		    radioButtonDeleteLevel.TabStop = true;
		    radioButtonDeleteLevel.Text = "&Delete Level (select existing Calibration Level ID)";
		    radioButtonDeleteLevel.UseVisualStyleBackColor = true;
		    radioButtonDeleteLevel.CheckedChanged += radioButtonDeleteLevel_CheckedChanged;

		    // 
		    // panelResponsesAverageReplace
		    // 
		    panelResponsesAverageReplace.Controls.Add(radioButtonAverageResponses);
		    panelResponsesAverageReplace.Controls.Add(radioButtonReplaceResponses);
		    panelResponsesAverageReplace.Location = new System.Drawing.Point(260, 265);
		    panelResponsesAverageReplace.Name = "panelResponsesAverageReplace";
		    panelResponsesAverageReplace.Size = new System.Drawing.Size(248, 34);
		    panelResponsesAverageReplace.TabIndex = 20;

		    // 
		    // panelRetentionTimesAverageReplace
		    // 
		    panelRetentionTimesAverageReplace.Controls.Add(radioButtonAverageRetentionTimes);
		    panelRetentionTimesAverageReplace.Controls.Add(radioButtonReplaceRetentionTimes);
		    panelRetentionTimesAverageReplace.Location = new System.Drawing.Point(260, 300);
		    panelRetentionTimesAverageReplace.Name = "panelRetentionTimesAverageReplace";
		    panelRetentionTimesAverageReplace.Size = new System.Drawing.Size(248, 34);
		    panelRetentionTimesAverageReplace.TabIndex = 14;

		    // 
		    // FormUpdateCalibration
		    // 
		    AcceptButton = buttonDoUpdate;
		    AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		    AutoScaleMode = AutoScaleMode.Font;
		    CancelButton = buttonCancel;
		    ClientSize = new System.Drawing.Size(722, 532);
		    Controls.Add(panelRetentionTimesAverageReplace);
		    Controls.Add(panelResponsesAverageReplace);
		    Controls.Add(radioButtonDeleteLevel);
		    Controls.Add(checkBoxMassAssignments);
		    Controls.Add(checkBoxQualifierIonRR);
		    Controls.Add(checkBoxRetentionTimes);
		    Controls.Add(checkBoxResponses);
		    Controls.Add(radioButtonUpdateLevel);
		    Controls.Add(groupBoxLevelIDs);
		    Controls.Add(textBoxISTDConcentration);
		    Controls.Add(labelISTDConcentration);
		    Controls.Add(textBoxCompoundConcentration);
		    Controls.Add(labelCompoundConcentration);
		    Controls.Add(radioButtonAddLevel);
		    Controls.Add(groupBoxCalibrationDataFile);
		    Controls.Add(buttonHelp);
		    Controls.Add(buttonCancel);
		    Controls.Add(buttonDoUpdate);
		    FormBorderStyle = FormBorderStyle.FixedDialog;
		    MaximizeBox = false;
		    MinimizeBox = false;
		    Name = "FormUpdateCalibration";
		    StartPosition = FormStartPosition.CenterParent;
		    Text = "Update Calibration";
		    Load += FormUpdateCalibration_Load;
		    groupBoxCalibrationDataFile.ResumeLayout(false);
		    groupBoxCalibrationDataFile.PerformLayout();
		    groupBoxLevelIDs.ResumeLayout(false);
		    groupBoxLevelIDs.PerformLayout();
		    panelResponsesAverageReplace.ResumeLayout(false);
		    panelResponsesAverageReplace.PerformLayout();
		    panelRetentionTimesAverageReplace.ResumeLayout(false);
		    panelRetentionTimesAverageReplace.PerformLayout();
		    ResumeLayout(false);
		    PerformLayout();

		}
		#endregion

		#region method FormUpdateCalibration_Load

		/// <summary>
		/// Load runs before the dialog is first shown, so the controls hold the current values when
		/// the user sees them.
		/// </summary>
		private void FormUpdateCalibration_Load(object sender, EventArgs e)
		{
			DisplayRecalEnvironment();
		}

		#endregion

		#region method DisplayRecalEnvironment

		private void DisplayRecalEnvironment()
		{

			// Display calibration data file name and levels

			Agilent.MassSpectrometry.MSDChem.QDB.QUANT_ENVIRONMENT env = quantDatabase.env;
			textBoxCalibrationDataFile.Text = fileNameValue;

			string strLvl = quantRecalibParms.level_id;
			textBoxNewLevelID.Text = strLvl;

			// Lists only non-empty slots, so list positions need not match slot indexes; with
			// slots 0 and 3 filled, slot 3 appears at list position 1.
			for (short index = 0; index <= 20 - 1; index++)
			{
				if (!string.IsNullOrEmpty(env.level_id[index]))
				{
					strLvl = env.level_id[index];
					listBoxExistingLevelIDs.Items.Add(strLvl);
				}
			}

			// Display text
			ShowAppropriateOptions(quantRecalibParms.addOrRecal);

			// Selection for recal parms

			if (quantRecalibParms.addOrRecal == (int)QUANT_ADD_RECAL_STATE.QUANT_ADD_LEVEL)
			{
				// Checking a mode button fires its CheckedChanged handler, which reapplies
				// ShowAppropriateOptions for that mode.
				radioButtonAddLevel.Checked = true;
			}
			else if (quantRecalibParms.addOrRecal == (int)QUANT_ADD_RECAL_STATE.QUANT_RECAL_LEVEL)
			{
				radioButtonUpdateLevel.Checked = true;
			}
			else if (quantRecalibParms.addOrRecal == (int)QUANT_ADD_RECAL_STATE.QUANT_DELETE_LEVEL)
			{
				radioButtonDeleteLevel.Checked = true;
			}


			if (quantRecalibParms.resp_avg_repl == 0)
			{
				radioButtonAverageResponses.Checked = true;
			}
			else
			{
				radioButtonReplaceResponses.Checked = true;
			}

			if (quantRecalibParms.rt_avg_repl == 0)
			{
				radioButtonAverageRetentionTimes.Checked = true;
			}
			else
			{
				radioButtonReplaceRetentionTimes.Checked = true;
			}

			if (quantRecalibParms.repl_qual_ion_rel_resp)
			{
				checkBoxQualifierIonRR.Checked = true;
			}

			// The final Average/Replace state follows the codes that UpdateRecalEnvironment
			// writes: 1 checks Average, 2 checks Replace, and 0 leaves both unchecked.
			checkBoxResponses.Checked = quantRecalibParms.update_response;
			radioButtonAverageResponses.Checked = (1 == quantRecalibParms.resp_avg_repl);
			radioButtonReplaceResponses.Checked = (2 == quantRecalibParms.resp_avg_repl);

			checkBoxRetentionTimes.Checked = quantRecalibParms.update_retentiontime;
			radioButtonAverageRetentionTimes.Checked = (1 == quantRecalibParms.rt_avg_repl);
			radioButtonReplaceRetentionTimes.Checked = (2 == quantRecalibParms.rt_avg_repl);

			int listPos = -1;
			// level_to_modify is a slot index, so it is mapped back to a list position through its
			// ID; IndexOf returns -1 when the ID is absent, and a SelectedIndex of -1 clears the
			// selection.
			if (quantRecalibParms.level_to_modify >= 0 && quantRecalibParms.level_to_modify < 20)
			{
				listPos = listBoxExistingLevelIDs.Items.IndexOf(env.level_id[quantRecalibParms.level_to_modify]);
			}
			listBoxExistingLevelIDs.SelectedIndex = listPos;

			checkBoxMassAssignments.Checked = quantRecalibParms.update_mz;

			// Amounts are shown with six decimals, so 2.5 becomes 2.500000, the same format the
			// Leave handler uses.
			strLvl = quantRecalibParms.istdAmt.ToString("F6");
			textBoxISTDConcentration.Text = strLvl;
			strLvl = quantRecalibParms.cpndAmt.ToString("F6");
			textBoxCompoundConcentration.Text = strLvl;
		}
		#endregion

		#region method ShowAppropriateOptions

		/// <summary>
		/// Compares selector with the literals 1 and 2 but with the enum for add. Average/Replace
		/// and the four option check boxes need selector 1; the concentrations and new ID need add
		/// mode; the existing-ID list is enabled for 1 or 2.
		/// </summary>
		private void ShowAppropriateOptions(int selector)
		{

			// Adding
			bool enableUpdateOnly = (1 == selector);
			bool enableOnlyAdd = (selector == (int)QUANT_ADD_RECAL_STATE.QUANT_ADD_LEVEL);
			bool enableOnlyDelete = (2 == selector);

			radioButtonAverageResponses.Enabled = enableUpdateOnly;
			radioButtonAverageRetentionTimes.Enabled = enableUpdateOnly;

			radioButtonReplaceResponses.Enabled = enableUpdateOnly;
			radioButtonReplaceRetentionTimes.Enabled = enableUpdateOnly;

			checkBoxResponses.Enabled = enableUpdateOnly;
			checkBoxRetentionTimes.Enabled = enableUpdateOnly;
			checkBoxQualifierIonRR.Enabled = enableUpdateOnly;
			checkBoxMassAssignments.Enabled = enableUpdateOnly;

			textBoxCompoundConcentration.Enabled = enableOnlyAdd;
			textBoxISTDConcentration.Enabled = enableOnlyAdd;

			listBoxExistingLevelIDs.Enabled = (enableUpdateOnly || enableOnlyDelete);

			textBoxNewLevelID.Enabled = enableOnlyAdd;
		}
		#endregion

		#region method textBoxConcentration_Leave

		/// <summary>
		/// Reformats the typed text to six decimals in the current culture, so "12.5" becomes
		/// "12.500000". Text that does not parse becomes "0.000000", because TryParse sets value to
		/// 0 on failure.
		/// </summary>
		private void textBoxConcentration_Leave(object sender, EventArgs e)
		{

			TextBox tbox = (TextBox)sender;

			double value;

			double.TryParse(tbox.Text, out value);

			tbox.Text = value.ToString("F6");

		}
		#endregion

		#region class FormUpdateCalibration instance members

		private string fileNameValue;
		/// <summary>
		/// Environment whose level_id and calStdFileName slots are read for display and written on
		/// add or update.
		/// </summary>
		private Agilent.MassSpectrometry.MSDChem.QDB.QUANT_QDB_MEMMAP quantDatabase;
		/// <summary>
		/// Read to fill the controls, then overwritten with the user's choices on Do Update.
		/// </summary>
		private DORMEREX.CoreDA.QUANT_RECALIB_PARMS quantRecalibParms;
		private string strHelpPathName;
		/// <summary>
		/// Help topic ID, passed to Help.ShowHelp as a string.
		/// </summary>
		private const int RECALIB_HELP = 3403;

		#endregion

		#region property FormUpdateCalibration.Button

		/// <summary>
		/// Result code for the caller: QUANT_CANCEL_BUTTON on Cancel, or
		/// QUANT_START_AT_FIRST_BUTTON_TIMES plus 0 for update, 1 for add or 2 for delete after a
		/// successful Do Update. It stays 0 if the form closes any other way.
		/// </summary>
		internal int Button { get; private set; }

		#endregion

		#region method FormUpdateCalibration.buttonCancel_Click

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			Button = (int)QUANT_RECALIB_BUTTON.QUANT_CANCEL_BUTTON;
			this.DialogResult = DialogResult.Cancel;
		}

		#endregion

		#region method FormUpdateCalibration.buttonDoUpdate_Click

		private void buttonDoUpdate_Click(object sender, EventArgs e)
		{

			// The range-check helper runs on both concentration boxes before any parameter is
			// written.
			DORMEREX.CoreDA.qutil_CheckConcRange(textBoxCompoundConcentration);
			DORMEREX.CoreDA.qutil_CheckConcRange(textBoxISTDConcentration);

			// Attempt the update
			try
			{
				// An ApplicationException from validation shows its message and returns without
				// setting DialogResult, so the dialog stays open for correction.
				UpdateRecalEnvironment(this.buttonDoUpdate);
			}
			catch (ApplicationException e0)
			{
				MessageBox.Show(e0.Message);
				return;
			}

			// For example, an add yields the base code plus 1, a delete the base plus 2, and an
			// update the base unchanged.
			int buttonTemp = (int)QUANT_RECALIB_BUTTON.QUANT_START_AT_FIRST_BUTTON_TIMES;

			if (quantRecalibParms.addOrRecal == (int)QUANT_ADD_RECAL_STATE.QUANT_ADD_LEVEL)
			{
				buttonTemp += 1;
			}
			else if (quantRecalibParms.addOrRecal == (int)QUANT_ADD_RECAL_STATE.QUANT_DELETE_LEVEL)
			{
				buttonTemp += 2;
			}

			// On a modal form, setting DialogResult closes it only after this handler returns, so
			// Button is still assigned before the caller can read it.
			this.DialogResult = DialogResult.OK;

			Button = buttonTemp;

		}
		#endregion

		#region method FormUpdateCalibration.UpdateRecalEnvironment

		/// <summary>
		/// wID is compared by reference with buttonDoUpdate to decide whether a new level ID is
		/// committed. Fields are written as each step passes, so an exception partway leaves
		/// addOrRecal and level_id already changed.
		/// </summary>
		private void UpdateRecalEnvironment(Control wID)
		{
			short lev;
			string filename;
			bool lvlExists;

			Agilent.MassSpectrometry.MSDChem.QDB.QUANT_ENVIRONMENT env = quantDatabase.env;

			// If no mode button is checked, addOrRecal keeps its earlier value.
			if (radioButtonAddLevel.Checked == true)
			{
				quantRecalibParms.addOrRecal = (int)QUANT_ADD_RECAL_STATE.QUANT_ADD_LEVEL;
			}
			else if (radioButtonUpdateLevel.Checked == true)
			{
				quantRecalibParms.addOrRecal = (int)QUANT_ADD_RECAL_STATE.QUANT_RECAL_LEVEL;
			}
			else if (radioButtonDeleteLevel.Checked == true)
			{
				quantRecalibParms.addOrRecal = (int)QUANT_ADD_RECAL_STATE.QUANT_DELETE_LEVEL;
			}

			// Figure out level ID
			GetLvlIdFromPanel(out quantRecalibParms.level_id);


			// Add Level?  Find free index, make sure it doesn't already exist
			if (quantRecalibParms.addOrRecal == (int)QUANT_ADD_RECAL_STATE.QUANT_ADD_LEVEL)
			{

				// Does it already exist
				DORMEREX.CoreDA.ChkLevelExistence(quantDatabase, quantRecalibParms.level_id, out lev, out lvlExists);

				// Adding an ID that already names a slot is rejected before any slot is allocated.
				if (lvlExists)
				{
					throw new ApplicationException(CoreDA.Properties.Resources.IDS_QUANT_LEVEL_EXISTS);
				}

				// Create the new level
				AllocateNewLevel(out lev);

				// Reserves the slot by giving it the new ID; AllocateNewLevel treats only empty
				// slots as free.
				if (ReferenceEquals(wID, buttonDoUpdate))
				{
					env.level_id[lev] = quantRecalibParms.level_id;
				}

				// Get and store the calibration data filename
				filename = System.IO.Path.GetFileName(fileNameValue);
				// Only the file name part is stored, so C:\data\std1.D becomes std1.D.
				env.calStdFileName[lev] = filename;
			}
			else
			{

				// or else  its existence of the level...
				DORMEREX.CoreDA.ChkLevelExistence(quantDatabase, quantRecalibParms.level_id, out lev, out lvlExists);

				// Update and delete both require the selected ID to name an existing slot.
				if (!lvlExists)
				{
					throw new ApplicationException(CoreDA.Properties.Resources.IDS_QUANT_NO_SUCH_LEVEL);
				}

				// Update?
				if (quantRecalibParms.addOrRecal == (int)QUANT_ADD_RECAL_STATE.QUANT_RECAL_LEVEL)
				{
					filename = System.IO.Path.GetFileName(fileNameValue);
					env.calStdFileName[lev] = filename;
				}
			}

			// In delete mode this slot index is the only thing recorded; no environment entry is
			// changed here.
			quantRecalibParms.level_to_modify = lev;

			// Should any be recalibrated?
			if (checkBoxResponses.Checked == false)
			{
				// Codes are 0 for not updated, 1 for average and 2 for replace; retention times
				// below use the same scheme.
				quantRecalibParms.update_response = false;
				quantRecalibParms.resp_avg_repl = 0;
			}
			else if (radioButtonAverageResponses.Checked)
			{
				quantRecalibParms.update_response = true;
				quantRecalibParms.resp_avg_repl = 1;
			}
			else if (radioButtonReplaceResponses.Checked)
			{
				quantRecalibParms.update_response = true;
				quantRecalibParms.resp_avg_repl = 2;
			}
			else
			{
				quantRecalibParms.update_response = false;
				quantRecalibParms.resp_avg_repl = 0;
			}

			// Should any retention times be recalibrated?
			if (checkBoxRetentionTimes.Checked == false)
			{
				quantRecalibParms.update_retentiontime = false;
				quantRecalibParms.rt_avg_repl = 0;
			}
			else if (radioButtonAverageRetentionTimes.Checked)
			{
				quantRecalibParms.update_retentiontime = true;
				quantRecalibParms.rt_avg_repl = 1;
			}
			else if (radioButtonReplaceRetentionTimes.Checked)
			{
				quantRecalibParms.update_retentiontime = true;
				quantRecalibParms.rt_avg_repl = 2;
			}
			else
			{
				quantRecalibParms.update_retentiontime = true;
				quantRecalibParms.rt_avg_repl = 0;
			}


			// Replace qualifier ion relative responses?
			if (checkBoxQualifierIonRR.Checked == false)
			{
				quantRecalibParms.repl_qual_ion_rel_resp = false;
			}
			else
			{
				quantRecalibParms.repl_qual_ion_rel_resp = true;
			}

			// Mass Assignments
			quantRecalibParms.update_mz = checkBoxMassAssignments.Checked;

			// Check for the case of selecting update with no option checked
			if (quantRecalibParms.resp_avg_repl == 0 && quantRecalibParms.rt_avg_repl == 0 && quantRecalibParms.repl_qual_ion_rel_resp == false && quantRecalibParms.addOrRecal == (int)QUANT_ADD_RECAL_STATE.QUANT_RECAL_LEVEL && !quantRecalibParms.update_mz)
			{
				// Update mode with responses, retention times, qualifier ratios and mass
				// assignments all off has nothing to do, so it is rejected; add and delete modes
				// skip this check.
				throw new ApplicationException(CoreDA.Properties.Resources.IDS_QUANT_NO_RECAL_OPTION);
			}

			// Concentrations
			double.TryParse(textBoxISTDConcentration.Text, out quantRecalibParms.istdAmt);
			// Unparseable text stores 0, because TryParse assigns 0 to its out argument on
			// failure.
			double.TryParse(textBoxCompoundConcentration.Text, out quantRecalibParms.cpndAmt);
		}
		#endregion

		#region method GetLvlIdFromPanel

		/// <summary>
		/// In add mode the ID comes from the new-ID box; otherwise it comes from the list
		/// selection, and having no selection throws an ApplicationException.
		/// </summary>
		private void GetLvlIdFromPanel(out string lvlId)
		{

			string newLvlName;

			if (radioButtonAddLevel.Checked == true)
			{
				newLvlName = textBoxNewLevelID.Text;
			}
			else if ((listBoxExistingLevelIDs.SelectedIndex != -1))
			{
				newLvlName = listBoxExistingLevelIDs.Items[listBoxExistingLevelIDs.SelectedIndex].ToString();
			}
			else
			{
				throw new ApplicationException(CoreDA.Properties.Resources.IDS_QUANT_NULL_ID);
			}

			// Surrounding spaces are removed, so " L1 " becomes "L1" before the existence checks
			// compare it.
			newLvlName = newLvlName.Trim();

			if (string.IsNullOrEmpty(newLvlName))
			{
				// An empty or whitespace-only ID raises a CommandProcessorException rather than an
				// ApplicationException.
				throw new Agilent.MassSpectrometry.CommandProcessorException("IDS_QUANT_NULL_ID", CoreDA.Properties.Resources.IDS_QUANT_NULL_ID);
			}

			lvlId = newLvlName;
		}
		#endregion

		#region method FormUpdateCalibration.AllocateNewLevel

		/// <summary>
		/// Returns the first empty slot among the 20; with slots 0 to 2 filled and slot 3 empty,
		/// level is 3. Throws when all slots are taken.
		/// </summary>
		private void AllocateNewLevel(out short level)
		{

			Agilent.MassSpectrometry.MSDChem.QDB.QUANT_ENVIRONMENT env = quantDatabase.env;

			level = -1;

			for (short index = 0; index <= 20 - 1; index++)
			{
				if (string.IsNullOrEmpty(env.level_id[index]))
				{
					level = index;
					break;
				}
			}

			if (level == -1)
			{
				throw new ApplicationException(CoreDA.Properties.Resources.IDS_QUANT_NO_MORE_LEVELS);
			}
		}
		#endregion

		#region method buttonHelp_Click

		private void buttonHelp_Click(object sender, EventArgs e)
		{
			// Opens the help file at the fixed topic ID.
			Help.ShowHelp(this, this.strHelpPathName, HelpNavigator.TopicId, RECALIB_HELP.ToString());
		}
		#endregion

		#region method radioButtonAddLevel_CheckedChanged

		/// <summary>
		/// CheckedChanged fires on both check and uncheck, and these handlers do not test Checked;
		/// each call applies its own mode's enabling.
		/// </summary>
		private void radioButtonAddLevel_CheckedChanged(object sender, EventArgs e)
		{
			ShowAppropriateOptions((int)QUANT_ADD_RECAL_STATE.QUANT_ADD_LEVEL);
		}
		#endregion

		#region method radioButtonUpdateLevel_CheckedChanged

		private void radioButtonUpdateLevel_CheckedChanged(object sender, EventArgs e)
		{
			ShowAppropriateOptions((int)QUANT_ADD_RECAL_STATE.QUANT_RECAL_LEVEL);
		}

		#endregion

		private void radioButtonDeleteLevel_CheckedChanged(object sender, EventArgs e)
		{
			ShowAppropriateOptions((int)QUANT_ADD_RECAL_STATE.QUANT_DELETE_LEVEL);
		}
	}
}
