/*
 * Shows a dialog that lists the *.D subfolders of a data path and previews the selected one,
 * showing operator, vial, misc info and sample name, plus a total-intensity chromatogram plot.
 * Load and Change Path both fill the list through PopulateListBox, and every selection change runs
 * OnSelchangeListboxDatafiles. That method picks a reader client by which file exists in the
 * folder, opens it by reflection, fills the labels and plot, and enables OK only when a
 * chromatogram loaded. labelPath.Text is the shared current path used by both the preview and
 * OnOK. OnOK copies the chosen folder name and that path into the fields the caller reads through
 * the two properties.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.GUI.Plot;
using Agilent.MassSpectrometry.MSDChem;


namespace CoreDA
{
	internal class FormSelectDataFile : System.Windows.Forms.Form
	{
		/// <summary>
		/// Used only to look up reader clients by name for each preview; the same instance serves
		/// every selection.
		/// </summary>
		private Agilent.MassSpectrometry.CommandProcessor cp;
        /// <summary>
        /// Read by the caller after the dialog closes; it is set at Load, again after Change Path,
        /// and finally from labelPath at OK, so after Cancel it may still hold a path picked with
        /// Change Path.
        /// </summary>
        internal string CurrentDataPath { get { return m_strCurrentDataPath; } }
        /// <summary>
        /// Stays empty unless the dialog was closed through OnOK.
        /// </summary>
        internal string ListBoxSelection { get { return m_strListBoxSelection; } }
        private string m_strCurrentDataPath = string.Empty;
        private string m_strListBoxSelection = string.Empty;
        /// <summary>
        /// Applied only once, in Load; an empty initial datafile means the first list item is
        /// selected.
        /// </summary>
        private string m_strInitialDataPath;
        private string m_strInitialDatafile;
        private string strHelpPathName;


        /// <summary>
        /// One instance is reused for every preview: GetChromatogramByTime replaces its arrays in
        /// place and the plot pane keeps a reference to it.
        /// </summary>
        private PlotData plotData = new PlotData();

        /// <summary>
        /// Only stores its arguments; no file system work happens until the Load event.
        /// </summary>
        internal FormSelectDataFile(Agilent.MassSpectrometry.CommandProcessor cp, string strInitialDataPath, string strInitialDatafile, string strHelpPathName)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.cp = cp;

            m_strInitialDatafile = strInitialDatafile;
            m_strInitialDataPath = strInitialDataPath;
            this.strHelpPathName = strHelpPathName;
		}
		//---------------------------------------------------------------------
		private void FormSelectDataFile_Load(object sender, System.EventArgs e)
		{
            // Hidden until a preview succeeds, so a stale plot is never shown for a folder that
            // fails to load.
            m_Plot.Visible = false;
            m_strCurrentDataPath = m_strInitialDataPath;
            labelPath.Text = m_strCurrentDataPath;

            int position;
            bool bContainsDatafiles;
            // The flag is not needed here because an empty result still leaves the placeholder
            // item at index 0, so selecting index 0 stays valid.
            PopulateListBox(out bContainsDatafiles);
            if (string.Empty == m_strInitialDatafile)
            {
                listBoxDataFiles.SelectedIndex = 0;
            }
            else
            {
                // FindString returns the first item that starts with the given text, ignoring
                // case, or -1; on -1 the selection PopulateListBox made at index 0 is kept.
                position = listBoxDataFiles.FindString(m_strInitialDatafile);
                if (0 <= position) listBoxDataFiles.SelectedIndex = position;

            }
            // Called directly so the preview matches the final selection even if setting
            // SelectedIndex raised no change event.
            OnSelchangeListboxDatafiles();
		}
        //---------------------------------------------------------------------
        private void PopulateListBox(out bool bContainsDatafiles)
        {
            string[] dirs;
            try
            {
                // Returns full paths of matching subfolders; an invalid path, a missing folder (an
                // IOException) or denied access all end as null and give the placeholder item.
                dirs = Directory.GetDirectories(m_strCurrentDataPath, "*.D");
            }
            catch (System.ArgumentException)
            {
                dirs = null;
            }
            catch (System.IO.IOException)
            {
                dirs = null;
            }
            catch (System.UnauthorizedAccessException)
            {
                dirs = null;
            }
            listBoxDataFiles.Items.Clear();
            if ((null == dirs) || (dirs.Length == 0))
            {
                // The placeholder is an ordinary item, so selecting it still reaches
                // OnSelchangeListboxDatafiles, which finds no folder and leaves OK disabled.
                listBoxDataFiles.Items.Add(CoreDA.Properties.Resources.IDS_NO_DATAFILES);
                bContainsDatafiles = false;
                return;
            }
            for (int i = 0; i<dirs.Length; i++)
            {
                // Keeps only the last path segment, for example C:\Data\RUN1.D becomes RUN1.D,
                // which is later recombined with labelPath.Text.
                string strFile = Path.GetFileName(dirs[i]);
                listBoxDataFiles.Items.Add(strFile);
            }
            // Setting the index raises SelectedIndexChanged, so a preview already runs here;
            // callers may run it again afterwards.
            listBoxDataFiles.SelectedIndex = 0;
            dirs = null;
            bContainsDatafiles = true;
            return;
        }
        //---------------------------------------------------------------------
        private void listBoxDataFiles_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            OnSelchangeListboxDatafiles();
        }
        //---------------------------------------------------------------------
        private void OnSelchangeListboxDatafiles()
        {
            // Becomes the enabled state of OK; it turns true only when a chromatogram with a
            // non-null time array was read.
            bool bo = false;
            string str;
            int i;

            string strDataDir;
            string strPathName;
            CCpClient client = null;

            // populate file info with blank
            labelOperator.Text = string.Empty;
            labelVial.Text = string.Empty;
            labelMiscInfo.Text = string.Empty;
            labelSampleName.Text = string.Empty;

            // Null when the list is empty or nothing is selected.
            if (null == listBoxDataFiles.SelectedItem)
            {
                buttonOK.Enabled = false;
                return;
            }
            try
            {
                // Uses labelPath.Text, which Load and Change Path keep equal to
                // m_strCurrentDataPath; an invalid path character throws ArgumentException and
                // disables OK.
                strDataDir = Path.Combine(labelPath.Text, listBoxDataFiles.SelectedItem.ToString());
                strPathName = Path.Combine(strDataDir, "data.ms");
            }
            catch (ArgumentException)
            {
                buttonOK.Enabled = false;
                return;
            }
            // Readers are tried in order: data.ms uses the CoreDA client; otherwise the first *.ch
            // file uses a client chosen by its chromatograph type; otherwise data.cdf uses the
            // Msf_aia client; with none of them client stays null.
            if (!File.Exists(strPathName))
            {
                // see if there is a .CH file
                // The placeholder item or a vanished folder has no files to look at.
                string[] chFiles = Directory.Exists(strDataDir) ? Directory.GetFiles(strDataDir, "*.ch") : new string[0];
                if (chFiles.Length != 0)
                {
                    // GetFiles returns full paths, and Path.Combine returns its second argument
                    // when that is rooted, so this is just the path of the first .ch file.
                    strPathName = Path.Combine(strDataDir, chFiles[0]);
                    uint ut = (uint)MSDChemUtil.ChromatographFileType(strPathName);
                    switch (ut)
                    {
                        // Only these three type values select a client; any other value leaves
                        // client null and the no-data message is shown.
                        case 5890:
                            cp.GetDLLCpClient("Gcfpaws", out client);
                            break;
                        case 6890:
                            cp.GetDLLCpClient("Gcf6890", out client);
                            break;
                        case 7890:
                            cp.GetDLLCpClient("Gcf7890", out client);
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    strPathName = Path.Combine(strDataDir, "data.cdf");
                    if (File.Exists(strPathName))
                    {
                        cp.GetDLLCpClient("Msf_aia", out client);
                    }
                }
            }
            else
            {
                cp.GetDLLCpClient("CoreDA", out client);

            }

            // Reached when no recognised file or type was found.
            if (client == null)
            {
                m_Plot.Visible = false;
                labelSampleName.Text = CoreDA.Properties.Resources.IDS_NO_DOT_D_DATA;
            }
            else
            {
#pragma warning disable 618
                double startTime, endTime;
                // The data file is opened through a static method found by reflection on the
                // client's DORMEREXModule type, which is why Invoke gets a null target. If the method
                // is not found, mInfo is null and the call below throws into the catch, hiding the
                // plot.
                System.Reflection.MethodInfo mInfo = client.DORMEREXModule.GetType().GetMethod("GetIChromatographicDataFile");
                IChromatographicDataFile pIDataFile = null;
                try
                {
                    pIDataFile = (IChromatographicDataFile)mInfo.Invoke(null, new object[] { strPathName });

                    //operator
                    pIDataFile.GetHeaderString(HeaderStringCodes.msOperatorName, out str);
                    labelOperator.Text = str;
                    //misc
                    pIDataFile.GetHeaderString(HeaderStringCodes.msMiscInfo, out str);
                    labelMiscInfo.Text = str;
                    //sample
                    pIDataFile.GetHeaderString(HeaderStringCodes.msSampleName, out str);
                    labelSampleName.Text = str;
                    //vial
                    pIDataFile.GetHeaderInteger(HeaderIntegerCodes.msVialNumber, out i);
                    labelVial.Text = i.ToString();
                    //Populate TIC plot
                    //No cool way to read min and max values so 0.0 -> 0.0 means load all
                    startTime = 0.0;
                    endTime = 0.0;
                    // Both out arguments write straight into the shared plotData fields, replacing
                    // the arrays from the previous selection.
                    pIDataFile.GetChromatogramByTime(startTime, endTime, out plotData.times, out plotData.intensities);
                    Pane pane = m_Plot.Panes[0, 0];
                    
                    //set x axis time range
                    pIDataFile.GetTimeRange(out startTime, out endTime);
                    pane.AxisX.MinValue = startTime;
                    pane.AxisX.MaxValue = endTime;
                    //set y axis intensity range
                    FindMinAndMax(plotData.intensities, out endTime, out startTime);
                    pane.AxisY.MinValue = endTime;
                    pane.AxisY.MaxValue = startTime;

                    pane.PlotData = plotData;
                    pane.Invalidate();
                    // Success is judged only by the time array being non-null.
                    bo = (plotData.times != null);
                    if (bo)
                    {
                        m_Plot.Visible = true;
                    }
                    else
                    {
                        m_Plot.Visible = false;
                        labelSampleName.Text = CoreDA.Properties.Resources.IDS_NO_DOT_D_DATA;
                    }
                }
                catch
                {
                    m_Plot.Visible = false;
                }
                finally
                {
                    // Runs on success and failure alike, disposing the file object when it
                    // implements IDisposable.
                    if (pIDataFile != null)
                    {
                        IDisposable iDispose = pIDataFile as IDisposable;
                        if (iDispose != null)
                            iDispose.Dispose();
                        
                        pIDataFile = null;
                    }
                }
#pragma warning restore 618
            }

            // OK is enabled only after a complete preview.
            buttonOK.Enabled = bo;
        }
        //---------------------------------------------------------------------
        private static void FindMinAndMax(double[]vals, out double minY, out double maxY)
        {
            minY = double.MaxValue;
            maxY = double.MinValue;

            for (int i = 0; i < vals.Length; i++)
            {
                if (vals[i] > maxY) maxY = vals[i];
                if (vals[i] < minY) minY = vals[i];
            }
        }

        //---------------------------------------------------------------------
        private void buttonChangePath_Click(object sender, System.EventArgs e)
        {
            DialogResult result;

            FolderBrowserDialog folderBrowserDlg = new FolderBrowserDialog();

            string strStupidSelectionOfDotD;

            folderBrowserDlg.Description = CoreDA.Properties.Resources.IDS_SELECT_DATAFILE_FOLDER;
            // The browser opens at the folder currently shown.
            folderBrowserDlg.SelectedPath = labelPath.Text;
            folderBrowserDlg.ShowNewFolderButton = false;
            result = folderBrowserDlg.ShowDialog();

            if (DialogResult.OK == result)
            {
                m_strCurrentDataPath = folderBrowserDlg.SelectedPath;
                // If the user picked a .D folder itself, the path moves up to its parent and the
                // folder name is kept to be selected in the list.
                CheckDotDNonsense(ref m_strCurrentDataPath, out strStupidSelectionOfDotD);

                labelPath.Text = m_strCurrentDataPath;
                bool bContainsDatafiles;
                PopulateListBox(out bContainsDatafiles);
                if (bContainsDatafiles)
                {
                    if (string.Empty == strStupidSelectionOfDotD)
                    {
                        listBoxDataFiles.SelectedIndex = 0;
                    }
                    else
                    {
                        // Selects the folder the user picked by matching the item text.
                        listBoxDataFiles.SelectedItem = strStupidSelectionOfDotD;
                    }
                    OnSelchangeListboxDatafiles();
                }
                else
                {
                    // With no data folders the preview is cleared here, since no selection change
                    // rebuilds it.
                    m_Plot.Visible = false;
                    labelOperator.Text = string.Empty;
                    labelVial.Text = string.Empty;
                    labelMiscInfo.Text = string.Empty;
                    labelSampleName.Text = string.Empty;
                }
            }
        }
        //---------------------------------------------------------------------
        // This function is written to catch the user in continually trying to 
        // select yet another dat file to open (from Windows Explorer) when we 
        // already have one open and what they really want to do is select 
        // another dat file in the folder (in which case just chopping it off 
        // won't do it):
        private static void CheckDotDNonsense(ref string rPath, out string rStupidSelectionOfDotD)
        {
            int position;

            rStupidSelectionOfDotD = string.Empty;
            // The comparison is case-sensitive, so a path ending in lowercase .d is left
            // unchanged.
            if (rPath.EndsWith(".D") == false)
            {
                // nothing to do
                return;
            }

            // Splits at the last separator: C:\Data\RUN1.D gives the selection RUN1.D and the path
            // C:\Data.
            position = rPath.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
            rStupidSelectionOfDotD = rPath.Substring(position + 1);
            rPath = rPath.Substring(0, position);

        }
        //---------------------------------------------------------------------
        private void OnOK()
        {
            // Does nothing without a selection; otherwise it records the item text and the shown
            // path for the caller, then closes with OK.
            if (null != listBoxDataFiles.SelectedItem)
            {
                m_strListBoxSelection = listBoxDataFiles.SelectedItem.ToString();
                m_strCurrentDataPath = labelPath.Text;
                DialogResult = DialogResult.OK;
                Close();
            }
        }
        //---------------------------------------------------------------------
        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            OnOK();
        }
        //---------------------------------------------------------------------
        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            // Leaves ListBoxSelection untouched, so callers can tell a cancelled dialog by the
            // result code.
            DialogResult = DialogResult.Cancel;
            Close();
        }
        //---------------------------------------------------------------------
        private void buttonHelp_Click(object sender, System.EventArgs e)
        {
            // The topic id is passed as its string form, as ShowHelp with TopicId expects.
            Help.ShowHelp(this, strHelpPathName, HelpNavigator.TopicId, 5905.ToString());
        }
        //---------------------------------------------------------------------
        private void listBoxDataFiles_DoubleClick(object sender, System.EventArgs e)
        {
            OnOK();
        }
        //---------------------------------------------------------------------
        //---------------------------------------------------------------------
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		//---------------------------------------------------------------------
		#region Windows Form Designer generated code
        // Required designer variable.
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label labelPath;
        private System.Windows.Forms.Button buttonChangePath;
        private System.Windows.Forms.ListBox listBoxDataFiles;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonHelp;

        private System.Windows.Forms.Label labelOperator;
        private System.Windows.Forms.Label labelVial;
        private System.Windows.Forms.Label labelMiscInfo;
        private System.Windows.Forms.Label labelSampleName;
        private Agilent.MassSpectrometry.GUI.Plot.PlotControl m_Plot;

        /// <summary>
        /// Builds the layout and wires Load, the list's SelectedIndexChanged and DoubleClick, and
        /// the Click handlers of all four buttons; AcceptButton sends Enter to OK and CancelButton
        /// maps Escape to Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelPath = new System.Windows.Forms.Label();
            this.buttonChangePath = new System.Windows.Forms.Button();
            this.listBoxDataFiles = new System.Windows.Forms.ListBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.labelOperator = new System.Windows.Forms.Label();
            this.labelVial = new System.Windows.Forms.Label();
            this.labelMiscInfo = new System.Windows.Forms.Label();
            this.labelSampleName = new System.Windows.Forms.Label();
            this.m_Plot = new Agilent.MassSpectrometry.GUI.Plot.PlotControl();
            System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label3 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label4 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label5 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)this.m_Plot).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(13, 13);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(32, 13);
            label1.TabIndex = 0;
            label1.Text = "Path:";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(307, 44);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(51, 13);
            label2.TabIndex = 7;
            label2.Text = "Operator:";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(307, 68);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(27, 13);
            label3.TabIndex = 8;
            label3.Text = "Vial:";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(307, 92);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(53, 13);
            label4.TabIndex = 9;
            label4.Text = "Misc Info:";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(307, 116);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(76, 13);
            label5.TabIndex = 10;
            label5.Text = "Sample Name:";
            // 
            // labelPath
            // 
            this.labelPath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelPath.Location = new System.Drawing.Point(71, 9);
            this.labelPath.Name = "labelPath";
            this.labelPath.Size = new System.Drawing.Size(522, 23);
            this.labelPath.TabIndex = 1;
            this.labelPath.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonChangePath
            // 
            this.buttonChangePath.Location = new System.Drawing.Point(12, 35);
            this.buttonChangePath.Name = "buttonChangePath";
            this.buttonChangePath.Size = new System.Drawing.Size(141, 23);
            this.buttonChangePath.TabIndex = 2;
            this.buttonChangePath.Text = "&Change Path...";
            this.buttonChangePath.UseVisualStyleBackColor = true;
            this.buttonChangePath.Click += new System.EventHandler(this.buttonChangePath_Click);
            // 
            // listBoxDataFiles
            // 
            this.listBoxDataFiles.FormattingEnabled = true;
            this.listBoxDataFiles.Location = new System.Drawing.Point(13, 77);
            this.listBoxDataFiles.Name = "listBoxDataFiles";
            this.listBoxDataFiles.Size = new System.Drawing.Size(272, 251);
            this.listBoxDataFiles.TabIndex = 3;
            this.listBoxDataFiles.SelectedIndexChanged += new System.EventHandler(this.listBoxDataFiles_SelectedIndexChanged);
            this.listBoxDataFiles.DoubleClick += new System.EventHandler(this.listBoxDataFiles_DoubleClick);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(127, 346);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 4;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(265, 346);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Location = new System.Drawing.Point(403, 346);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(75, 23);
            this.buttonHelp.TabIndex = 6;
            this.buttonHelp.Text = "&Help";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // labelOperator
            // 
            this.labelOperator.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelOperator.Location = new System.Drawing.Point(403, 39);
            this.labelOperator.Name = "labelOperator";
            this.labelOperator.Size = new System.Drawing.Size(190, 23);
            this.labelOperator.TabIndex = 11;
            this.labelOperator.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelVial
            // 
            this.labelVial.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelVial.Location = new System.Drawing.Point(403, 63);
            this.labelVial.Name = "labelVial";
            this.labelVial.Size = new System.Drawing.Size(190, 23);
            this.labelVial.TabIndex = 12;
            this.labelVial.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelMiscInfo
            // 
            this.labelMiscInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelMiscInfo.Location = new System.Drawing.Point(403, 87);
            this.labelMiscInfo.Name = "labelMiscInfo";
            this.labelMiscInfo.Size = new System.Drawing.Size(190, 23);
            this.labelMiscInfo.TabIndex = 13;
            this.labelMiscInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelSampleName
            // 
            this.labelSampleName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelSampleName.Location = new System.Drawing.Point(403, 111);
            this.labelSampleName.Name = "labelSampleName";
            this.labelSampleName.Size = new System.Drawing.Size(190, 23);
            this.labelSampleName.TabIndex = 14;
            this.labelSampleName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_Plot
            // 
            this.m_Plot.Location = new System.Drawing.Point(292, 137);
            this.m_Plot.Name = "m_Plot";
            this.m_Plot.NumColumnsPerPage = ((short)(1));
            this.m_Plot.NumRowsPerPage = ((short)(1));
            this.m_Plot.Size = new System.Drawing.Size(301, 193);
            this.m_Plot.TabIndex = 15;
            // 
            // FormSelectDataFile
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(605, 381);
            this.Controls.Add(this.m_Plot);
            this.Controls.Add(this.labelSampleName);
            this.Controls.Add(this.labelMiscInfo);
            this.Controls.Add(this.labelVial);
            this.Controls.Add(this.labelOperator);
            this.Controls.Add(label5);
            this.Controls.Add(label4);
            this.Controls.Add(label3);
            this.Controls.Add(label2);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.listBoxDataFiles);
            this.Controls.Add(this.buttonChangePath);
            this.Controls.Add(this.labelPath);
            this.Controls.Add(label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSelectDataFile";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select Data File";
            this.Load += new System.EventHandler(this.FormSelectDataFile_Load);
            ((System.ComponentModel.ISupportInitialize)(this.m_Plot)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
        //---------------------------------------------------------------------
        internal class PlotData : IPlotData
        {
            /// <summary>
            /// Paired by index with intensities; GetPoint reads both at the same index, with the
            /// count taken from times.
            /// </summary>
            internal double[] times;
            internal double[] intensities;

            /// <summary>
            /// The single series is always drawn.
            /// </summary>
            public bool DisplaySeries(int series)
            {
                return true;
            }

            /// <summary>
            /// An index outside the time array returns the point (0, 0) instead of throwing.
            /// </summary>
            public void GetPoint(int series, int pointIndex, out double x, out double y)
            {
                if (pointIndex < 0 || pointIndex >= GetPointCount(series))
                {
                    x = 0.0;
                    y = 0.0;
                    return;
                }
                x = times[pointIndex];
                y = intensities[pointIndex];
            }

            /// <summary>
            /// The point count comes from times alone; before any file loads, or when none did,
            /// this is 0 and nothing is drawn.
            /// </summary>
            public int GetPointCount(int series)
            {
                if (times == null)
                {
                    return 0;
                }
                return times.Length;
            }

            /// <summary>
            /// The preview always holds exactly one series, the chromatogram.
            /// </summary>
            public int GetSeriesCount()
            {
                return 1;
            }

            /// <summary>
            /// A solid black XY line with width 0.
            /// </summary>
            public void GetSeriesLineStyle(int series, out PlotModes mode, out Color color, out DashStyle style, out int width)
            {
                mode = PlotModes.XY;
                color = Color.Black;
                style = DashStyle.Solid;
                width = 0;
            }
        }
	}
}
