/*
 * A modal dialog that edits an ordered list of up to three library folder paths and two numeric
 * quality limits. The constructor stores the caller's values in the properties, the Load handler
 * copies them into the text boxes, and only the OK handler writes edited text back. After Cancel
 * the properties therefore still hold exactly what was passed in. The three Browse buttons share
 * one helper that opens a folder picker seeded from the current path, and the caller reads
 * Library1–3 and QualityLimit1–2 once the dialog closes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CoreDA.Properties;
using Agilent.MassSpectrometry.MSDChem;
using System.IO;

namespace CoreDA
{
    internal class FormQualParams : Form
    {
        /// <summary>
        /// Help topic identifier, passed as a string to Help.ShowHelp by the Help button.
        /// </summary>
        const int HELP_QUALPARAMS = 3307;

        private IContainer components = null;
        private Label labelSearchOrder;
        private Label labelOrdinal1;
        private Label labelOrdinal2;
        private Label labelOrdinal3;
        private Button buttonOK;
        private Button buttonCancel;
        private Button buttonHelp;
        private Label labelLibraryName;
        private TextBox textBoxLibrary1;
        private TextBox textBoxLibrary2;
        private TextBox textBoxLibrary3;
        private Label labelSearchNext;
        private Button buttonBrowse1;
        private Button buttonBrowse2;
        private Button buttonBrowse3;
        private TextBox textBoxQualLimit1;
        private TextBox textBoxQualLimit2;

        /// <summary>
        /// These start as empty strings, but the constructor overwrites them with whatever the
        /// caller passes, including null.
        /// </summary>
        internal string Library1 { get; private set; } = string.Empty;
        internal string Library2 { get; private set; } = string.Empty;
        internal string Library3 { get; private set; } = string.Empty;

        internal double QualityLimit1 { get; private set; }
        internal double QualityLimit2 { get; private set; }

        /// <summary>
        /// Both are set once by the constructor; the Help handler reads the help path, and the
        /// Browse helper falls back to libPath.
        /// </summary>
        string strHelpPathName = string.Empty;
        string libPath = string.Empty;

        public FormQualParams(string libPath, string strHelpPathName,
            string lib1, string lib2, string lib3,
                double qualLimit1, double qualLimit2)
        {
            // InitializeComponent has to run first because it creates the controls and hooks the
            // Load handler that later copies these values into them.
            InitializeComponent();
            this.libPath = libPath;
            this.strHelpPathName = strHelpPathName;
            Library1 = lib1;
            Library2 = lib2;
            Library3 = lib3;
            QualityLimit1 = qualLimit1;
            QualityLimit2 = qualLimit2;
        }

        private void buttonBrowse1_Click(object sender, EventArgs e)
        {
            HandleBrowseButton(buttonBrowse1, textBoxLibrary1);
        }

        private void buttonBrowse2_Click(object sender, EventArgs e)
        {
            HandleBrowseButton(buttonBrowse2, textBoxLibrary2);
        }

        private void buttonBrowse3_Click(object sender, EventArgs e)
        {
            HandleBrowseButton(buttonBrowse3, textBoxLibrary3);
        }

        /// <summary>
        /// The text box changes only when the user confirms the picker; cancelling leaves the typed
        /// path as it was.
        /// </summary>
        private void HandleBrowseButton(Button buttonBrowse, TextBox textBox)
        {
            string initialDir = string.Empty;
            // An empty box leaves initialDir empty, which fails the Directory.Exists check below,
            // so the picker opens at its own default location.
            if (0 < textBox.Text.Length)
            {
                try
                {
                    // This takes the parent of the typed path, for example C:\Libs\Main becomes
                    // C:\Libs. Invalid characters or an over-long path throw, and either error
                    // falls back to libPath.
                    initialDir = Path.GetDirectoryName(textBox.Text);
                }
                catch (System.IO.IOException)
                {
                    initialDir = libPath;
                }
                catch (ArgumentException)
                {
                    initialDir = libPath;
                }
            }

            FolderBrowserDialog dlg = new FolderBrowserDialog();
            dlg.Description = Resources.IDS_APLIC_SELECT_LIB;
            // Only a folder that exists is used as the start; a missing parent or fallback is
            // ignored rather than handed to the dialog.
            if (Directory.Exists(initialDir))
            {
                dlg.SelectedPath = initialDir;
            }
            DialogResult dlgResult = dlg.ShowDialog();
            if (DialogResult.OK == dlgResult)
            {
                textBox.Text = dlg.SelectedPath;
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Only the library paths are trimmed, so leading or trailing spaces never reach the
            // caller.
            Library1 = textBoxLibrary1.Text.Trim();
            Library2 = textBoxLibrary2.Text.Trim();
            Library3 = textBoxLibrary3.Text.Trim();

            double dVal;
            // Unparsable text makes TryParse set dVal to 0, so the limit silently becomes 0.
            // Math.Round rounds halves to even: 72.5 becomes 72 and 73.5 becomes 74.
            Double.TryParse(textBoxQualLimit1.Text, out dVal);
            QualityLimit1 = Math.Round(dVal);
            Double.TryParse(textBoxQualLimit2.Text, out dVal);
            QualityLimit2 = Math.Round(dVal);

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
            Help.ShowHelp(this, strHelpPathName, HelpNavigator.TopicId,
                HELP_QUALPARAMS.ToString());
        }

        private void FormQualParams_Load(object sender, EventArgs e)
        {
            // MaxLength caps only what the user types; the values assigned through Text just below
            // are not truncated by it.
            textBoxLibrary1.MaxLength = 256;
            textBoxLibrary2.MaxLength = 256;
            textBoxLibrary3.MaxLength = 256;
            textBoxLibrary1.Text = Library1;
            textBoxLibrary2.Text = Library2;
            textBoxLibrary3.Text = Library3;
            // ToString formats with the current culture, and the OK handler parses with the same
            // culture, so an unedited value round-trips unchanged.
            textBoxQualLimit1.Text = QualityLimit1.ToString();
            textBoxQualLimit2.Text = QualityLimit2.ToString();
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
        /// Three library rows (text box plus Browse button) sit at y 96, 127 and 157. Quality-limit
        /// boxes appear only beside rows 1 and 2, under the "Search Next Library If Match Quality
        /// &lt;" heading.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelSearchOrder = new System.Windows.Forms.Label();
            this.labelOrdinal1 = new System.Windows.Forms.Label();
            this.labelOrdinal2 = new System.Windows.Forms.Label();
            this.labelOrdinal3 = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.labelLibraryName = new System.Windows.Forms.Label();
            this.textBoxLibrary1 = new System.Windows.Forms.TextBox();
            this.textBoxLibrary2 = new System.Windows.Forms.TextBox();
            this.textBoxLibrary3 = new System.Windows.Forms.TextBox();
            this.labelSearchNext = new System.Windows.Forms.Label();
            this.buttonBrowse1 = new System.Windows.Forms.Button();
            this.buttonBrowse2 = new System.Windows.Forms.Button();
            this.buttonBrowse3 = new System.Windows.Forms.Button();
            this.textBoxQualLimit1 = new System.Windows.Forms.TextBox();
            this.textBoxQualLimit2 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // labelSearchOrder
            // 
            this.labelSearchOrder.Location = new System.Drawing.Point(12, 36);
            this.labelSearchOrder.Name = "labelSearchOrder";
            this.labelSearchOrder.Size = new System.Drawing.Size(66, 44);
            this.labelSearchOrder.TabIndex = 0;
            this.labelSearchOrder.Text = "Search Order";
            // 
            // labelOrdinal1
            // 
            this.labelOrdinal1.AutoSize = true;
            this.labelOrdinal1.Location = new System.Drawing.Point(35, 99);
            this.labelOrdinal1.Name = "labelOrdinal1";
            this.labelOrdinal1.Size = new System.Drawing.Size(13, 13);
            this.labelOrdinal1.TabIndex = 1;
            this.labelOrdinal1.Text = "1";
            // 
            // labelOrdinal2
            // 
            this.labelOrdinal2.AutoSize = true;
            this.labelOrdinal2.Location = new System.Drawing.Point(35, 130);
            this.labelOrdinal2.Name = "labelOrdinal2";
            this.labelOrdinal2.Size = new System.Drawing.Size(13, 13);
            this.labelOrdinal2.TabIndex = 2;
            this.labelOrdinal2.Text = "2";
            // 
            // labelOrdinal3
            // 
            this.labelOrdinal3.AutoSize = true;
            this.labelOrdinal3.Location = new System.Drawing.Point(35, 160);
            this.labelOrdinal3.Name = "labelOrdinal3";
            this.labelOrdinal3.Size = new System.Drawing.Size(13, 13);
            this.labelOrdinal3.TabIndex = 3;
            this.labelOrdinal3.Text = "3";
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(129, 198);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 4;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(277, 198);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Location = new System.Drawing.Point(425, 198);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(75, 23);
            this.buttonHelp.TabIndex = 6;
            this.buttonHelp.Text = "&Help";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // labelLibraryName
            // 
            this.labelLibraryName.Location = new System.Drawing.Point(84, 36);
            this.labelLibraryName.Name = "labelLibraryName";
            this.labelLibraryName.Size = new System.Drawing.Size(63, 32);
            this.labelLibraryName.TabIndex = 7;
            this.labelLibraryName.Text = "Library Name";
            // 
            // textBoxLibrary1
            // 
            this.textBoxLibrary1.Location = new System.Drawing.Point(87, 96);
            this.textBoxLibrary1.Name = "textBoxLibrary1";
            this.textBoxLibrary1.Size = new System.Drawing.Size(343, 20);
            this.textBoxLibrary1.TabIndex = 8;
            // 
            // textBoxLibrary2
            // 
            this.textBoxLibrary2.Location = new System.Drawing.Point(87, 127);
            this.textBoxLibrary2.Name = "textBoxLibrary2";
            this.textBoxLibrary2.Size = new System.Drawing.Size(343, 20);
            this.textBoxLibrary2.TabIndex = 9;
            // 
            // textBoxLibrary3
            // 
            this.textBoxLibrary3.Location = new System.Drawing.Point(87, 157);
            this.textBoxLibrary3.Name = "textBoxLibrary3";
            this.textBoxLibrary3.Size = new System.Drawing.Size(343, 20);
            this.textBoxLibrary3.TabIndex = 10;
            // 
            // labelSearchNext
            // 
            this.labelSearchNext.Location = new System.Drawing.Point(532, 36);
            this.labelSearchNext.Name = "labelSearchNext";
            this.labelSearchNext.Size = new System.Drawing.Size(87, 44);
            this.labelSearchNext.TabIndex = 11;
            this.labelSearchNext.Text = "Search Next Library If Match Quality <";
            // 
            // buttonBrowse1
            // 
            this.buttonBrowse1.Location = new System.Drawing.Point(445, 94);
            this.buttonBrowse1.Name = "buttonBrowse1";
            this.buttonBrowse1.Size = new System.Drawing.Size(75, 23);
            this.buttonBrowse1.TabIndex = 12;
            this.buttonBrowse1.Text = "Browse...";
            this.buttonBrowse1.UseVisualStyleBackColor = true;
            this.buttonBrowse1.Click += new System.EventHandler(this.buttonBrowse1_Click);
            // 
            // buttonBrowse2
            // 
            this.buttonBrowse2.Location = new System.Drawing.Point(445, 125);
            this.buttonBrowse2.Name = "buttonBrowse2";
            this.buttonBrowse2.Size = new System.Drawing.Size(75, 23);
            this.buttonBrowse2.TabIndex = 13;
            this.buttonBrowse2.Text = "Browse...";
            this.buttonBrowse2.UseVisualStyleBackColor = true;
            this.buttonBrowse2.Click += new System.EventHandler(this.buttonBrowse2_Click);
            // 
            // buttonBrowse3
            // 
            this.buttonBrowse3.Location = new System.Drawing.Point(445, 155);
            this.buttonBrowse3.Name = "buttonBrowse3";
            this.buttonBrowse3.Size = new System.Drawing.Size(75, 23);
            this.buttonBrowse3.TabIndex = 14;
            this.buttonBrowse3.Text = "Browse...";
            this.buttonBrowse3.UseVisualStyleBackColor = true;
            this.buttonBrowse3.Click += new System.EventHandler(this.buttonBrowse3_Click);
            // 
            // textBoxQualLimit1
            // 
            this.textBoxQualLimit1.Location = new System.Drawing.Point(535, 96);
            this.textBoxQualLimit1.Name = "textBoxQualLimit1";
            this.textBoxQualLimit1.Size = new System.Drawing.Size(45, 20);
            this.textBoxQualLimit1.TabIndex = 15;
            // 
            // textBoxQualLimit2
            // 
            this.textBoxQualLimit2.Location = new System.Drawing.Point(535, 127);
            this.textBoxQualLimit2.Name = "textBoxQualLimit2";
            this.textBoxQualLimit2.Size = new System.Drawing.Size(45, 20);
            this.textBoxQualLimit2.TabIndex = 16;
            // 
            // FormQualParams
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(631, 248);
            this.Controls.Add(this.textBoxQualLimit2);
            this.Controls.Add(this.textBoxQualLimit1);
            this.Controls.Add(this.buttonBrowse3);
            this.Controls.Add(this.buttonBrowse2);
            this.Controls.Add(this.buttonBrowse1);
            this.Controls.Add(this.labelSearchNext);
            this.Controls.Add(this.textBoxLibrary3);
            this.Controls.Add(this.textBoxLibrary2);
            this.Controls.Add(this.textBoxLibrary1);
            this.Controls.Add(this.labelLibraryName);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.labelOrdinal3);
            this.Controls.Add(this.labelOrdinal2);
            this.Controls.Add(this.labelOrdinal1);
            this.Controls.Add(this.labelSearchOrder);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormQualParams";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Library Search Parameters";
            this.Load += new System.EventHandler(this.FormQualParams_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
