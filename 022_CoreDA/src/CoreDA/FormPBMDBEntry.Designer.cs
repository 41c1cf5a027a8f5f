using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.MSDChem;
using Agilent.MassSpectrometry.PBMSearch;

namespace CoreDA
{
	partial class FormPBMDBEntry : Form
	{
		internal class PBM_EDITHEADER_INFO
		{
			internal CommandProcessor cp;
			internal string eep_strDatabaseName;
			internal string eep_strBuf1;
			internal string eep_strContents;
			internal string eep_Buf;

			internal int entryForEdit;
			internal LIBDF_HEADERRECORD editedHeader = new LIBDF_HEADERRECORD();

			internal uint opCode;
			internal uint accessMode;
			internal OBJ_MS objMSToAdd;
			internal string cwd;

			internal PbmHeaderWriteRecord writeRecord = new PbmHeaderWriteRecord();
			internal bool usEditEntryPanelChanged;
			internal bool usItemChanged;

		}

		internal class LEDUI_USERINPUT
		{
			internal string Name;
			internal string userFormula;
			internal double weight;
			internal string Misc;
			internal UInt32 CASnumber;
			internal string userCompanyId;
			internal double retIndex;
			internal double meltPt;
			internal double boilPt;
			internal ushort flags;
			internal string xfmFormula;
			internal bool validWeight;
			internal double computedMW;
			internal bool nullOutMolFm;
			internal ushort mwChoice;
			internal bool displayComputedMW;
			internal string temp;
		}

		private string m_strHelpPathName = String.Empty;
		private string m_libPathNameForEdit;

		private Agilent.MassSpectrometry.CommandProcessor cp;
		private Agilent.MassSpectrometry.PBMSearch.PBMSearcher searcher;
		private const int EDITLIB_HELP = 3303;
		private const int EDITLIBENTRY_HELP = 3304;
		internal PBM_EDITHEADER_INFO info = new PBM_EDITHEADER_INFO();


		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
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
			this.labelMolecularFormula = new System.Windows.Forms.Label();
			this.labelMolecularWeight = new System.Windows.Forms.Label();
			this.labelDataDescription = new System.Windows.Forms.Label();
			this.textBoxCompoundName = new System.Windows.Forms.TextBox();
			this.textBoxMolecularFormula = new System.Windows.Forms.TextBox();
			this.textBoxMolecularWeight = new System.Windows.Forms.TextBox();
			this.textBoxMiscInfo = new System.Windows.Forms.TextBox();
			this.textBoxCAS1 = new System.Windows.Forms.TextBox();
			this.textBoxCAS2 = new System.Windows.Forms.TextBox();
			this.textBoxCAS3 = new System.Windows.Forms.TextBox();
			this.textBoxCompanyID = new System.Windows.Forms.TextBox();
			this.textBoxRetentionIndex = new System.Windows.Forms.TextBox();
			this.textBoxMeltingPoint = new System.Windows.Forms.TextBox();
			this.textBoxBoilingPoint = new System.Windows.Forms.TextBox();
			this.checkBoxIncludeInSearch = new System.Windows.Forms.CheckBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonHelp = new System.Windows.Forms.Button();
			System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label5 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label7 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label8 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label9 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label10 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label6 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label11 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label12 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(12, 11);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(148, 13);
			label1.TabIndex = 0;
			label1.Text = "Description of Mass Spectrum";
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Location = new System.Drawing.Point(12, 39);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(38, 13);
			label2.TabIndex = 2;
			label2.Text = "&Name:";
			// 
			// label5
			// 
			label5.AutoSize = true;
			label5.Location = new System.Drawing.Point(12, 200);
			label5.Name = "label5";
			label5.Size = new System.Drawing.Size(129, 13);
			label5.TabIndex = 8;
			label5.Text = "Miscellaneous &Information";
			// 
			// label7
			// 
			label7.AutoSize = true;
			label7.Location = new System.Drawing.Point(166, 310);
			label7.Name = "label7";
			label7.Size = new System.Drawing.Size(10, 13);
			label7.TabIndex = 12;
			label7.Text = "-";
			// 
			// label8
			// 
			label8.AutoSize = true;
			label8.Location = new System.Drawing.Point(226, 310);
			label8.Name = "label8";
			label8.Size = new System.Drawing.Size(10, 13);
			label8.TabIndex = 14;
			label8.Text = "-";
			// 
			// label9
			// 
			label9.AutoSize = true;
			label9.Location = new System.Drawing.Point(346, 310);
			label9.Name = "label9";
			label9.Size = new System.Drawing.Size(68, 13);
			label9.TabIndex = 16;
			label9.Text = "Company I&D:";
			// 
			// label10
			// 
			label10.AutoSize = true;
			label10.Location = new System.Drawing.Point(15, 341);
			label10.Name = "label10";
			label10.Size = new System.Drawing.Size(59, 13);
			label10.TabIndex = 18;
			label10.Text = "&Ret. Index:";
			// 
			// label6
			// 
			label6.AutoSize = true;
			label6.Location = new System.Drawing.Point(15, 310);
			label6.Name = "label6";
			label6.Size = new System.Drawing.Size(69, 13);
			label6.TabIndex = 10;
			label6.Text = "&CAS number:";
			// 
			// label11
			// 
			label11.AutoSize = true;
			label11.Location = new System.Drawing.Point(15, 370);
			label11.Name = "label11";
			label11.Size = new System.Drawing.Size(87, 13);
			label11.TabIndex = 20;
			label11.Text = "&Melting Point (C):";
			// 
			// label12
			// 
			label12.AutoSize = true;
			label12.Location = new System.Drawing.Point(358, 370);
			label12.Name = "label12";
			label12.Size = new System.Drawing.Size(84, 13);
			label12.TabIndex = 22;
			label12.Text = "&Boiling Point (C):";
			// 
			// labelMolecularFormula
			// 
			this.labelMolecularFormula.AutoSize = true;
			this.labelMolecularFormula.Location = new System.Drawing.Point(12, 137);
			this.labelMolecularFormula.Name = "labelMolecularFormula";
			this.labelMolecularFormula.Size = new System.Drawing.Size(96, 13);
			this.labelMolecularFormula.TabIndex = 4;
			this.labelMolecularFormula.Text = "Molecular &Formula:";
			// 
			// labelMolecularWeight
			// 
			this.labelMolecularWeight.AutoSize = true;
			this.labelMolecularWeight.Location = new System.Drawing.Point(12, 165);
			this.labelMolecularWeight.Name = "labelMolecularWeight";
			this.labelMolecularWeight.Size = new System.Drawing.Size(67, 13);
			this.labelMolecularWeight.TabIndex = 6;
			this.labelMolecularWeight.Text = "Mol. &Weight:";
			// 
			// labelDataDescription
			// 
			this.labelDataDescription.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelDataDescription.Location = new System.Drawing.Point(181, 6);
			this.labelDataDescription.Name = "labelDataDescription";
			this.labelDataDescription.Size = new System.Drawing.Size(400, 23);
			this.labelDataDescription.TabIndex = 1;
			this.labelDataDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxCompoundName
			// 
			this.textBoxCompoundName.Location = new System.Drawing.Point(96, 39);
			this.textBoxCompoundName.Multiline = true;
			this.textBoxCompoundName.Name = "textBoxCompoundName";
			this.textBoxCompoundName.Size = new System.Drawing.Size(485, 88);
			this.textBoxCompoundName.TabIndex = 3;
			this.textBoxCompoundName.TextChanged += new System.EventHandler(this.OnChangeEntryField);
			// 
			// textBoxMolecularFormula
			// 
			this.textBoxMolecularFormula.Location = new System.Drawing.Point(181, 134);
			this.textBoxMolecularFormula.Name = "textBoxMolecularFormula";
			this.textBoxMolecularFormula.Size = new System.Drawing.Size(305, 20);
			this.textBoxMolecularFormula.TabIndex = 5;
			this.textBoxMolecularFormula.TextChanged += new System.EventHandler(this.OnChangeEditField);
			this.textBoxMolecularFormula.Leave += new System.EventHandler(this.textBoxMolecularFormula_Leave);
			// 
			// textBoxMolecularWeight
			// 
			this.textBoxMolecularWeight.Location = new System.Drawing.Point(181, 162);
			this.textBoxMolecularWeight.Name = "textBoxMolecularWeight";
			this.textBoxMolecularWeight.Size = new System.Drawing.Size(100, 20);
			this.textBoxMolecularWeight.TabIndex = 7;
			this.textBoxMolecularWeight.TextChanged += new System.EventHandler(this.OnChangeEditField);
			this.textBoxMolecularWeight.Leave += new System.EventHandler(this.textBoxMolecularWeight_Leave);
			// 
			// textBoxMiscInfo
			// 
			this.textBoxMiscInfo.Location = new System.Drawing.Point(15, 223);
			this.textBoxMiscInfo.Multiline = true;
			this.textBoxMiscInfo.Name = "textBoxMiscInfo";
			this.textBoxMiscInfo.Size = new System.Drawing.Size(566, 69);
			this.textBoxMiscInfo.TabIndex = 9;
			this.textBoxMiscInfo.TextChanged += new System.EventHandler(this.OnChangeEntryField);
			// 
			// textBoxCAS1
			// 
			this.textBoxCAS1.Location = new System.Drawing.Point(96, 307);
			this.textBoxCAS1.MaxLength = 6;
			this.textBoxCAS1.Name = "textBoxCAS1";
			this.textBoxCAS1.Size = new System.Drawing.Size(64, 20);
			this.textBoxCAS1.TabIndex = 11;
			this.textBoxCAS1.TextChanged += new System.EventHandler(this.OnChangeEntryField);
			// 
			// textBoxCAS2
			// 
			this.textBoxCAS2.Location = new System.Drawing.Point(183, 307);
			this.textBoxCAS2.MaxLength = 2;
			this.textBoxCAS2.Name = "textBoxCAS2";
			this.textBoxCAS2.Size = new System.Drawing.Size(33, 20);
			this.textBoxCAS2.TabIndex = 13;
			this.textBoxCAS2.TextChanged += new System.EventHandler(this.OnChangeEntryField);
			// 
			// textBoxCAS3
			// 
			this.textBoxCAS3.Location = new System.Drawing.Point(243, 307);
			this.textBoxCAS3.MaxLength = 1;
			this.textBoxCAS3.Name = "textBoxCAS3";
			this.textBoxCAS3.Size = new System.Drawing.Size(21, 20);
			this.textBoxCAS3.TabIndex = 15;
			this.textBoxCAS3.TextChanged += new System.EventHandler(this.OnChangeEntryField);
			// 
			// textBoxCompanyID
			// 
			this.textBoxCompanyID.Location = new System.Drawing.Point(446, 307);
			this.textBoxCompanyID.Name = "textBoxCompanyID";
			this.textBoxCompanyID.Size = new System.Drawing.Size(135, 20);
			this.textBoxCompanyID.TabIndex = 17;
			this.textBoxCompanyID.TextChanged += new System.EventHandler(this.OnChangeEntryField);
			// 
			// textBoxRetentionIndex
			// 
			this.textBoxRetentionIndex.Location = new System.Drawing.Point(96, 338);
			this.textBoxRetentionIndex.Name = "textBoxRetentionIndex";
			this.textBoxRetentionIndex.Size = new System.Drawing.Size(100, 20);
			this.textBoxRetentionIndex.TabIndex = 19;
			this.textBoxRetentionIndex.TextChanged += new System.EventHandler(this.OnChangeEditField);
			this.textBoxRetentionIndex.Leave += new System.EventHandler(this.textBoxRetentionIndex_Leave);
			// 
			// textBoxMeltingPoint
			// 
			this.textBoxMeltingPoint.Location = new System.Drawing.Point(116, 367);
			this.textBoxMeltingPoint.Name = "textBoxMeltingPoint";
			this.textBoxMeltingPoint.Size = new System.Drawing.Size(120, 20);
			this.textBoxMeltingPoint.TabIndex = 21;
			this.textBoxMeltingPoint.TextChanged += new System.EventHandler(this.OnChangeEditField);
			this.textBoxMeltingPoint.Leave += new System.EventHandler(this.textBoxMeltingPoint_Leave);
			// 
			// textBoxBoilingPoint
			// 
			this.textBoxBoilingPoint.Location = new System.Drawing.Point(461, 367);
			this.textBoxBoilingPoint.Name = "textBoxBoilingPoint";
			this.textBoxBoilingPoint.Size = new System.Drawing.Size(120, 20);
			this.textBoxBoilingPoint.TabIndex = 23;
			this.textBoxBoilingPoint.TextChanged += new System.EventHandler(this.OnChangeEditField);
			this.textBoxBoilingPoint.Leave += new System.EventHandler(this.textBoxBoilingPoint_Leave);
			// 
			// checkBoxIncludeInSearch
			// 
			this.checkBoxIncludeInSearch.AutoSize = true;
			this.checkBoxIncludeInSearch.Location = new System.Drawing.Point(18, 407);
			this.checkBoxIncludeInSearch.Name = "checkBoxIncludeInSearch";
			this.checkBoxIncludeInSearch.Size = new System.Drawing.Size(107, 17);
			this.checkBoxIncludeInSearch.TabIndex = 24;
			this.checkBoxIncludeInSearch.Text = "Include in &search";
			this.checkBoxIncludeInSearch.UseVisualStyleBackColor = true;
			this.checkBoxIncludeInSearch.CheckedChanged += new System.EventHandler(this.checkBoxIncludeInSearch_CheckedChanged);
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(61, 443);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 25;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(259, 443);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 26;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonHelp
			// 
			this.buttonHelp.Location = new System.Drawing.Point(457, 443);
			this.buttonHelp.Name = "buttonHelp";
			this.buttonHelp.Size = new System.Drawing.Size(75, 23);
			this.buttonHelp.TabIndex = 27;
			this.buttonHelp.Text = "&Help";
			this.buttonHelp.UseVisualStyleBackColor = true;
			this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
			// 
			// FormPBMDBEntry
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(593, 491);
			this.Controls.Add(this.buttonHelp);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.checkBoxIncludeInSearch);
			this.Controls.Add(this.textBoxBoilingPoint);
			this.Controls.Add(label12);
			this.Controls.Add(this.textBoxMeltingPoint);
			this.Controls.Add(label11);
			this.Controls.Add(this.textBoxRetentionIndex);
			this.Controls.Add(label10);
			this.Controls.Add(this.textBoxCompanyID);
			this.Controls.Add(label9);
			this.Controls.Add(this.textBoxCAS3);
			this.Controls.Add(label8);
			this.Controls.Add(this.textBoxCAS2);
			this.Controls.Add(label7);
			this.Controls.Add(this.textBoxCAS1);
			this.Controls.Add(label6);
			this.Controls.Add(this.textBoxMiscInfo);
			this.Controls.Add(label5);
			this.Controls.Add(this.textBoxMolecularWeight);
			this.Controls.Add(this.labelMolecularWeight);
			this.Controls.Add(this.textBoxMolecularFormula);
			this.Controls.Add(this.labelMolecularFormula);
			this.Controls.Add(this.textBoxCompoundName);
			this.Controls.Add(label2);
			this.Controls.Add(this.labelDataDescription);
			this.Controls.Add(label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormPBMDBEntry";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "FormPBMDBEntry";
			this.Load += new System.EventHandler(this.FormPBMDBEntry_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
		private System.Windows.Forms.Label labelDataDescription;
		private System.Windows.Forms.TextBox textBoxCompoundName;
		private System.Windows.Forms.TextBox textBoxMolecularFormula;
		private System.Windows.Forms.TextBox textBoxMolecularWeight;
		private System.Windows.Forms.TextBox textBoxMiscInfo;
		private System.Windows.Forms.TextBox textBoxCAS1;
		private System.Windows.Forms.TextBox textBoxCAS2;
		private System.Windows.Forms.TextBox textBoxCAS3;
		private System.Windows.Forms.TextBox textBoxCompanyID;
		private System.Windows.Forms.TextBox textBoxRetentionIndex;
		private System.Windows.Forms.TextBox textBoxMeltingPoint;
		private System.Windows.Forms.TextBox textBoxBoilingPoint;
		private System.Windows.Forms.CheckBox checkBoxIncludeInSearch;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonHelp;
		private System.Windows.Forms.Label labelMolecularFormula;
		private System.Windows.Forms.Label labelMolecularWeight;
	}
}
