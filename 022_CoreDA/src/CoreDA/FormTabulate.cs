/*
 * Shows one tabulation, chosen by iTabOpCode, in a dialog with six tab pages. The choices are data
 * file header values, integration parameters and timed events, chromatogram or spectrum points
 * inside a range, integration peak results, library search hits, or the text details of one search
 * entry. The caller constructs the form, sets the internal fields the chosen mode needs, then
 * shows it. The Load handler sets tab captions from resources, and the mode method removes the
 * pages it does not use and fills the remaining ListView controls and labels. Print and Print
 * Preview wrap the ListView of the selected tab in a ListViewPrintDocument, found by comparing the
 * tab caption with the same resource strings used to set it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;
using Agilent.MassSpectrometry.MSDChem;
using Agilent.MassSpectrometry.PBMSearch;
using GenieIntegrator;

namespace CoreDA
{
    /// <summary>
    /// Provides a method for displaying a range of information extracted from a data file (any combination of
    /// file header data, integration events, chromatographic data and spectral data) within the specified 
    /// range limits.
    /// </summary>
	internal class FormTabulate : Form
	{
        /// <summary>
        /// Designer container released in Dispose; every control field below is created in
        /// InitializeComponent.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private TabControl tabControlTabulate_;
        private TabPage tabPageIntegrationEvents_;
        private TabPage tabPageChromatographicData_;
        private Button buttonClose_;
        private Button buttonHelp_;
        private TabPage tabPageSpectralData_;
        private TabPage tabPageSearchResults_;
        private TabPage tabPageDataFileHeader_;
        private TabPage tabPageIntegrationResults_;
        private ListView listViewEventsTable_;
        private ColumnHeader columnHeaderName_;
        private ColumnHeader columnHeaderTime_;
        private ColumnHeader columnHeaderValue_;
        private ListView listViewDataFileHeader_;
        private ColumnHeader columnHeaderDataFileAttribute_;
        private ColumnHeader columnHeaderDataFileValue_;
        private ListView listViewChromatographicData_;
        private ColumnHeader columnHeaderChroTime_;
        private ColumnHeader columnHeaderChroCounts_;
        private ListView listViewIntegrationResults_;
        private ColumnHeader columnHeaderIntPeakNumber_;
        private ColumnHeader columnHeaderIntRetTime_;
        private ColumnHeader columnHeaderIntType_;
        private ColumnHeader columnHeaderIntWidth_;
        private ColumnHeader columnHeaderIntArea_;
        private ColumnHeader columnHeaderIntStartTime_;
        private ColumnHeader columnHeaderIntEndTime_;
        private Label labelIntegResultsDataName_;
        private Label labelIntegResultsSignalDescription_;
        private Label labelChroContents_;
        private Label labelChroOrigin_;
        private Label labelChroModifications_;
        private Label labelNotIntegratedYet_;
        private ListView listViewSpectralData_;
        private ColumnHeader columnHeaderSpectrumMZ_;
        private ColumnHeader columnHeaderSpectrumIntensity_;
        private Label labelMSOrigin_;
        private Label labelMSContents_;
        private Label labelMSModifications_;
        private ListView listViewSearchResults_;
        private ColumnHeader columnHeaderSRRank_;
        private ColumnHeader columnHeaderSRName_;
        private ColumnHeader columnHeaderSRMolWt_;
        private ColumnHeader columnHeaderSRFormula;
        private ColumnHeader columnHeaderSRQual_;
        private ColumnHeader columnHeaderSRMI_;
        private ColumnHeader columnHeaderSRCASNum_;
        private ColumnHeader columnHeaderSRRefNum_;
        private ColumnHeader columnHeaderSRK_;
        private ColumnHeader columnHeaderSRdK_;
        private ColumnHeader columnHeaderSRFlag_;
        private ColumnHeader columnHeaderSRPct_;
        private ColumnHeader columnHeaderSRContamination_;
        private ColumnHeader columnHeaderSRC1_;
        private ColumnHeader columnHeaderSRTilt_;
        private ColumnHeader columnHeaderSRRel4_;
        private ColumnHeader columnHeaderSRXcorr_;
        private Button buttonPrint_;
        private Button buttonPrintPreview_;
        /// <summary>
        /// InitializeComponent runs first so every control exists before Load. The help path and
        /// the two resolution values are stored here, while the data to tabulate comes from the
        /// internal fields set after construction.
        /// </summary>
        internal FormTabulate(string strHelpPathName, double dMZResolutionInAMU, double dTimeResolutionInMinutes)
		{
            this.InitializeComponent();
            this.strHelpPathName_ = strHelpPathName;
            this.dMZResolutionInAMU_ = dMZResolutionInAMU;
            this.dTimeResolutionInMinutes_ = dTimeResolutionInMinutes;
        }

        #region EVENTS
        /// <summary>
        /// The designer gives buttonClose_ a DialogResult of Cancel, which the button applies to
        /// the form before raising Click. This handler then overwrites it with OK. Closing through
        /// this button reports OK, and so do Enter and Escape, since it is both AcceptButton and
        /// CancelButton.
        /// </summary>
        private void buttonClose_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// Opens the help file given to the constructor at the topic whose ID is HELP_SCROLLER,
        /// passed as its decimal string.
        /// </summary>
        private void buttonHelp_Click(object sender, System.EventArgs e)
        {
            Help.ShowHelp(this, this.strHelpPathName_, HelpNavigator.TopicId, HELP_SCROLLER.ToString());
        }
        /// <summary>
        /// Captions are set before any mode method runs because GetActiveListView later identifies
        /// the selected tab by comparing its caption with these same resource strings.
        /// </summary>
        private void FormTabulate_Load(object sender, System.EventArgs e)
        {
            this.SetUpTabCaptions();
            // An iTabOpCode with no matching case leaves all six pages in place with nothing
            // filled in.
            switch (this.iTabOpCode)
            {
                case 0:
                    this.TabHeader();
                    break;
                case 1:
                    this.TabIntegrationEvents();
                    break;
                case 5:
                    this.TabChromatogramData();
                    break;
                case 4:
                    this.TabMassSpectralData();
                    break;
                case 3:
                    this.TabulateResultsForChromatogram();
                    break;
                case 2:
                    this.TabulateResultsForMassSpectrum();
                    break;
                case 6:
                    this.TabulateSearchTextResults();
                    break;
            }
        }
        #endregion

        #region METHODS

        /*
        ** This method sets up the following tabs that are always displayed:
        ** Chromatographic Data
        ** Integration Results
        ** Spectral Data
        ** Search
        ** Integration Events
        ** Data File Header
        */
        private void SetUpTabCaptions()
        {
            // Each caption must stay the same resource string that GetActiveListView compares
            // against, or printing from that tab falls back to the chromatographic list.
            this.tabPageChromatographicData_.Text = Properties.Resources.IDS_TAB_CAPTION_CHROMATOGRAPHIC_DATA;
            this.tabPageIntegrationResults_.Text = Properties.Resources.IDS_TAB_CAPTION_INTEGRATION_RESULTS;
            this.tabPageSpectralData_.Text = Properties.Resources.IDS_TAB_CAPTION_SPECTRAL_DATA;
            this.tabPageSearchResults_.Text = Properties.Resources.IDS_TAB_CAPTION_SEARCH;
            this.tabPageIntegrationEvents_.Text = Properties.Resources.IDS_TAB_CAPTION_INTEGRATION_EVENTS;
            this.tabPageDataFileHeader_.Text = Properties.Resources.IDS_TAB_CAPTION_DATA_FILE_HEADER;
        }
        
        /*
        ** TabulateSearchTextResults
        **
        ** Shows the text results of a library search entry in the header tab.
        */
        private void TabulateSearchTextResults()
        {
            // Indices follow the designer order Events(0), Chromatographic(1), Spectral(2),
            // Search(3), Header(4), Results(5). Removing from the highest down keeps each lower
            // index pointing at the same page, leaving only the Data File Header tab.
            this.tabControlTabulate_.TabPages.RemoveAt(5); // Integration Results
            this.tabControlTabulate_.TabPages.RemoveAt(3); // Search
            this.tabControlTabulate_.TabPages.RemoveAt(2); // Spectral Data
            this.tabControlTabulate_.TabPages.RemoveAt(1); // Chromatographic Data
            this.tabControlTabulate_.TabPages.RemoveAt(0); // Integration Events 
            // The search entry's text reuses the header list view: the eight attribute rows from
            // the designer are cleared, and eleven name/value rows from pTextResultsInfo are added
            // in a set order.
            this.TabSearchTextResultsData();
        }

        /*
        ** This method uses a ListView Control to display the tabulated results.
        */
        private void TabSearchTextResultsData()
        {
            // Flush out the current contents of the File Header Tab
            this.listViewDataFileHeader_.Items.Clear();

            // Populate the tab
            this.TabTextResultsAddLine(Properties.Resources.IDS_TRSLT_NAME, this.pTextResultsInfo.name);
            this.TabTextResultsAddLine(Properties.Resources.IDS_TRSLT_CAS_NUM, this.pTextResultsInfo.casNumber);
            this.TabTextResultsAddLine(Properties.Resources.IDS_TRSLT_ENTRY, this.pTextResultsInfo.entryNumber);
            this.TabTextResultsAddLine(Properties.Resources.IDS_TRSLT_MOLFM, this.pTextResultsInfo.molecularFormula);
            this.TabTextResultsAddLine(Properties.Resources.IDS_TRSLT_MISC, this.pTextResultsInfo.miscInfo);
            this.TabTextResultsAddLine(Properties.Resources.IDS_TRSLT_MATCHQ, this.pTextResultsInfo.matchQuality);
            this.TabTextResultsAddLine(Properties.Resources.IDS_TRSLT_CID, this.pTextResultsInfo.companyID);
            this.TabTextResultsAddLine(Properties.Resources.IDS_TRSLT_RETIX, this.pTextResultsInfo.retentionIndex);
            this.TabTextResultsAddLine(Properties.Resources.IDS_TRSLT_MELT, this.pTextResultsInfo.meltingPoint);
            this.TabTextResultsAddLine(Properties.Resources.IDS_TRSLT_BOIL, this.pTextResultsInfo.boilingPoint);
            this.TabTextResultsAddLine(Properties.Resources.IDS_TRSLT_MOLWT, this.pTextResultsInfo.molecularWeight);
        }

        /// <summary>
        /// Builds a two-column row, attribute name first and value second, and appends it after any
        /// rows already in listViewDataFileHeader_.
        /// </summary>
        private void TabTextResultsAddLine(string attributeName, string attributeValue)
        {
            ListViewItem newListViewItem = new ListViewItem(attributeName);
            newListViewItem.SubItems.Add(attributeValue);
            this.listViewDataFileHeader_.Items.Add(newListViewItem);
        }

        /*
        ** This method uses a ListView Control to display the tabulated results.
        */
        private void TabulateResultsForMassSpectrum()
        {
            // Keeps Search (index 3) and Integration Results (index 5), which become indices 0 and
            // 1 after these removals.
            this.tabControlTabulate_.TabPages.RemoveAt(4); // Data File Header
            this.tabControlTabulate_.TabPages.RemoveAt(2); // Spectral Data
            this.tabControlTabulate_.TabPages.RemoveAt(1); // Chromatographic Data
            this.tabControlTabulate_.TabPages.RemoveAt(0); // Integration Events 
            this.TabMSIntegrationResults();
            this.TabulateSearchResults();	// If Not present then assumed to be no results
        }

        /*
        ** This method uses a ListView Control to display the tabulated results.
        */
        private void TabulateResultsForChromatogram()
        {
            // Keeps only the Integration Results page, which TabIntegrationResults then fills from
            // chromatogram.
            this.tabControlTabulate_.TabPages.RemoveAt(4); // Data File Header
            this.tabControlTabulate_.TabPages.RemoveAt(3); // Search
            this.tabControlTabulate_.TabPages.RemoveAt(2); // Spectral Data
            this.tabControlTabulate_.TabPages.RemoveAt(1); // Chromatographic Data
            this.tabControlTabulate_.TabPages.RemoveAt(0); // Integration Events 
            this.TabIntegrationResults();
        }

        /// <summary>
        /// Returns the upper 16 bits of a 32-bit value and discards the lower 16; for example,
        /// 0x00640000 gives 0x0064, which is 100.
        /// </summary>
        private ushort HIWORD(uint u32)
        {
            return (ushort)((u32 & 0xFFFF0000) >> 16);
        }
        
        /*
        ** This method uses a ListView Control to display the tabulated results.
        */
        // Processes a list of all search results (if any were acquired)
        private void TabulateSearchResults()
        {
            int i;
            DAPBM_ONEPBMHIT pbmHit;
            
            // Do any search results exist
            if (null == massSpectrum.m_PbmSearchResults)
            {
                return;
            }

            // Hits are listed in the order they are stored in m_PbmSearchResults, one ListView row
            // each; an empty list adds no rows.
            for (i = 0; i < massSpectrum.m_PbmSearchResults.Count; i++)
            {
                pbmHit = massSpectrum.m_PbmSearchResults[i];

                // The rank is the loop index plus one. Only the upper half of xcf is shown: it is
                // cast to uint, reduced by HIWORD, then cast to short, so an upper half of 0xFFFF
                // displays as -1.
                this.TabSearchResultsAddLine(i + 1, // 1 based rank
                                        pbmHit.genericPart.Name,
                                        pbmHit.pbmPart.MW,
                                        pbmHit.pbmPart.formula,
                                        pbmHit.genericPart.Quality,
                                        pbmHit.pbmPart.MI_Used,
                                        pbmHit.genericPart.CASNo,
                                        pbmHit.genericPart.EntryNo,
                                        pbmHit.pbmPart.KValue,
                                        pbmHit.pbmPart.DeltaK,
                                        pbmHit.pbmPart.NumFlag,
                                        pbmHit.pbmPart.MinRho,
                                        pbmHit.pbmPart.Contam,
                                        pbmHit.pbmPart.Class1,
                                        pbmHit.pbmPart.preTiltRel,
                                        pbmHit.pbmPart.postTiltRel,
                                        (short)HIWORD((uint)pbmHit.pbmPart.xcf));
            }
        } // TabulateSearchResults()


        /// <summary>
        /// Adds one search hit as a row: the rank is the item text and sixteen values follow as
        /// subitems, filling the seventeen columns set in InitializeComponent. The order of the
        /// SubItems.Add calls below must match the column order.
        /// </summary>
        private void TabSearchResultsAddLine(int iRank,
                                        String pName,
                                        short sMW,
                                        String pFormula,
                                        Int32 lQuality,
                                        Boolean sMiUsed,
                                        Int32 lCASNumber,
                                        Int32 lEntryNumber,
                                        short sKValue,
                                        short sDeltaK,
                                        short sNumFlag,
                                        short sMinRho,
                                        short sContam,
                                        short sClass1,
                                        short sPreTiltRel,
                                        short sPostTiltRel,
                                        short sXcf)
        {
            ListViewItem lvi = new ListViewItem();

            int iCAS1;
            short iCAS2, iCAS3;
            string temp;

            lvi.Text = iRank.ToString(); // Rank
            // The item joins the list before its subitems; because the list holds this same
            // object, the subitems added below still appear in the row.
            listViewSearchResults_.Items.Add(lvi);

            
            lvi.SubItems.Add(pName);        // Name

            lvi.SubItems.Add(sMW.ToString());   // Mol Weight

            lvi.SubItems.Add(pFormula);     // Formula

            lvi.SubItems.Add(lQuality.ToString());  // Quality

            // The MI column shows an asterisk only when sMiUsed is true and is blank otherwise.
            temp = (sMiUsed == true) ? "*" : "";
            lvi.SubItems.Add(temp);     // MIUsed

            // The three parts from ExplodeCASNumber are zero-padded to six, two and one digits, so
            // parts 50, 0 and 0 give 000050-00-0; a part wider than its padding prints in full.
            DORMEREX.CoreDA.ExplodeCASNumber(lCASNumber, out iCAS1, out iCAS2, out iCAS3); // CAS Number
            temp = String.Format("{0:D6}-{1:D2}-{2:D1}", iCAS1, iCAS2, iCAS3);
            lvi.SubItems.Add(temp);

            lvi.SubItems.Add(lEntryNumber.ToString());  // Entry Number

            lvi.SubItems.Add(sKValue.ToString());   // K

            lvi.SubItems.Add(sDeltaK.ToString());   // dK

            lvi.SubItems.Add(sNumFlag.ToString());  // NumFlag (enumDFMS_PBM_MATCH_FLAGS)

            lvi.SubItems.Add(sMinRho.ToString());   // MinRho (percent)

            lvi.SubItems.Add(sContam.ToString());   // Contam

            lvi.SubItems.Add(sClass1.ToString());   // Class1

            // preTiltRel fills the Tilt column and postTiltRel the Rel IV column.
            lvi.SubItems.Add(sPreTiltRel.ToString());   // preTiltRel

            lvi.SubItems.Add(sPostTiltRel.ToString());   // postTiltRel

            lvi.SubItems.Add(sXcf.ToString());   // Xcorr
        }


        /*
        ** This method uses a ListView Control to display the tabulated results.
        */
        private void TabMassSpectralData()
        {
            
            string pString;
            double dMZ;
            double dAbundance;
            int i;
            int iCount;

            // Removes Header, Chromatographic and Events, leaving Spectral (now 0), Search (1) and
            // Integration Results (2).
            this.tabControlTabulate_.TabPages.RemoveAt(4); // Data File Header
            this.tabControlTabulate_.TabPages.RemoveAt(1); // Chromatographic Data
            this.tabControlTabulate_.TabPages.RemoveAt(0); // Integration Events 

            // Integration Results sits at index 2 only after the three removals above, so this
            // step must stay after them. The Search tab stays even when HasBeenLibrarySearched is
            // false.
            if (false == this.massSpectrum.HasBeenIntegrated)
            {
                this.tabControlTabulate_.TabPages.RemoveAt(2); // Integration Results
            }

            // The three labels show the spectrum's contents, origin and modification text,
            // replacing the designer placeholders.
            this.massSpectrum.GetContents(out pString);
            this.labelMSContents_.Text = pString;

            this.massSpectrum.GetOrigin(out pString);
            this.labelMSOrigin_.Text = pString;

            pString = this.massSpectrum.GetModificationString();
            this.labelMSModifications_.Text = pString;
            iCount = 0;
            // Every point's m/z is read, but only points inside the inclusive range
            // dMZRangeLowInAMU to dMZRangeHighInAMU get a row. With a range of 50 to 100, points
            // at 50.0 and 100.0 are listed and 100.1 is not. Abundance is fetched only for kept
            // points.
            for (i = 0; i < this.massSpectrum.GetSize(); i++)
            {
                this.massSpectrum.GetXData(i, out dMZ);
                if ((dMZ >= dMZRangeLowInAMU) && (dMZ <= dMZRangeHighInAMU))
                {
                    this.massSpectrum.GetYData(i, out dAbundance);
                    this.TabMsDataAddLine(dMZ, dAbundance, this.ulMzDecimalPlaces);
                    iCount++;
                }
            }

            // TabIntegrationResults reads this.chromatogram rather than massSpectrum, so
            // chromatogram must be set whenever the spectrum has been integrated.
            if (this.massSpectrum.HasBeenIntegrated)
            {
                this.TabIntegrationResults();
            }
            // Search hits are added only when the spectrum has been library searched;
            // TabulateSearchResults also returns early when m_PbmSearchResults is null.
            if (this.massSpectrum.HasBeenLibrarySearched)
            {
                this.TabulateSearchResults();
            }
        }

        /// <summary>
        /// The m/z value uses ulMzDecimalPlaces through a built format string: 2 gives "F2", so
        /// 57.0712 shows as 57.07. Intensity uses one decimal place, so 1234.56 shows as 1234.6.
        /// </summary>
        private void TabMsDataAddLine(double dMZ, double dAbundance, uint ulMzDecimalPlaces)
        {
            ListViewItem lvi = new ListViewItem();
            string sFormat;

            sFormat = string.Format("F{0}", ulMzDecimalPlaces);
            lvi.Text = dMZ.ToString(sFormat); // m/z

            lvi.SubItems.Add(dAbundance.ToString("F1")); // Intensity

            this.listViewSpectralData_.Items.Add(lvi);
        }

        private void TabMSIntegrationResults()
        {
        }

        // Group 3: Chromatogram Specific Methods

        /*
        ** This method uses a ListView Control to display the tabulated results.
        */
        private void TabChromatogramData()
        {
            string pChromatogramModifiersString;
            string pContentsString;
            string pOriginString;
            double dTime;
            double dAbundance;
            int i;
            int iCount;

            // Keeps Chromatographic Data and Integration Results; both get filled, since
            // TabIntegrationResults is called unconditionally at the end.
            this.tabControlTabulate_.TabPages.RemoveAt(4); // Data File Header
            this.tabControlTabulate_.TabPages.RemoveAt(3); // Search
            this.tabControlTabulate_.TabPages.RemoveAt(2); // Spectral Data
            this.tabControlTabulate_.TabPages.RemoveAt(0); // Integration Events 

            // Contents, origin and modifier text come from the chromatogram and replace the
            // designer placeholder labels.
            this.chromatogram.GetContents(out pContentsString);
            this.labelChroContents_.Text = pContentsString;
            this.chromatogram.GetOrigin(out pOriginString);
            this.labelChroOrigin_.Text = pOriginString;
            this.chromatogram.GetChromatogramModifiers(out pChromatogramModifiersString);
            this.labelChroModifications_.Text = pChromatogramModifiersString;

            iCount = 0;
            // GetSize is cast to int for the loop. Times are kept when inside the inclusive range
            // dTimeRangeLowInMinutes to dTimeRangeHighInMinutes, and counts are read only for
            // those points.
            for (i = 0; i < (int)this.chromatogram.GetSize(); i++)
            {
                this.chromatogram.GetXData(i, out dTime);
                if ((dTime >= dTimeRangeLowInMinutes) && (dTime <= dTimeRangeHighInMinutes))
                {
                    this.chromatogram.GetYData(i, out dAbundance);
                    this.TabChroDataAddLine(dTime, dAbundance);
                    iCount++;
                }
            }

            // Runs whether or not the chromatogram is integrated; labelNotIntegratedYet_ then
            // carries the notice, and the peak list holds what GetNumIntegrationPeaks reports.
            this.TabIntegrationResults();
        }


        // Group 4: Methods that are not specific to a Chromatogram or Mass Spectrum

        /*
        ** This method uses a ListView Control to display the tabulated results.
        */
        private void TabIntegrationResults()
        {
            string pPeakShape;
            string pFrontSht;	// "hard coded" (English?) words from Chrom program are for peak shape -- frontshoulder
            string pRearShtr;	// "hard coded" (English?) words from Chrom program are for peak shape -- rearshoulder

            string pString;
            INTEGRATED_PEAK currIntegPeak;
            short peakNum;
            short i;

            // pFrontSht holds the rear-shoulder caption and pRearShtr the front-shoulder caption.
            // The branches below assign them crosswise, so a peak_kind equal to g_RSho shows
            // IDS_TAB_REAR_SHOULDER and one equal to g_FSho shows IDS_TAB_FRONT_SHOULDER.
            pFrontSht = Properties.Resources.IDS_TAB_REAR_SHOULDER;
            pRearShtr = Properties.Resources.IDS_TAB_FRONT_SHOULDER;
            // The peak count is narrowed to short to match the short loop counter; zero peaks
            // leaves the list empty while the header labels are still set.
            peakNum = (short)this.chromatogram.GetNumIntegrationPeaks();

            bool isShoulder;

            // Set Header Values
            this.chromatogram.GetContents(out pString);
            this.labelIntegResultsSignalDescription_.Text = pString;
            
            this.chromatogram.GetOrigin(out pString);
            this.labelIntegResultsDataName_.Text = pString;

            // The designer text of this label is replaced by the resource notice when the
            // chromatogram is not integrated, and cleared otherwise, so the placeholder is not
            // shown once this runs.
            if (false == this.chromatogram.HasBeenIntegrated)
            {
                this.labelNotIntegratedYet_.Text = Properties.Resources.IDS_TAB_DATA_NOT_INTEG_YET;
            }
            else
            {
                this.labelNotIntegratedYet_.Text = String.Empty;
            }

            // Iterate through the integration peaks
            for (i = 1; i <= peakNum; i++)
            {
                // Peaks are fetched by 1-based numbers 1 to peakNum, and the same number appears
                // in the Peak # column.
                this.chromatogram.GetIntegrationPeak(out currIntegPeak, i);
                // A String.Compare result of 0 means the strings match; any peak_kind other than
                // the two shoulder codes is shown as its own text and treated as a normal peak.
                if (String.Compare(DORMEREX.CoreDA.g_RSho, currIntegPeak.peak_kind) == 0)
                {
                    isShoulder = true;
                    pPeakShape = pFrontSht;
                }
                else if (String.Compare(DORMEREX.CoreDA.g_FSho, currIntegPeak.peak_kind) == 0)
                {
                    isShoulder = true;
                    pPeakShape = pRearShtr;
                }
                else
                {
                    isShoulder = false;
                    pString = currIntegPeak.peak_kind;
                    pPeakShape = pString;
                }
               
                // isShoulder makes TabIntegResultsAddLine leave the width, area, start and end
                // columns blank for shoulder peaks.
                this.TabIntegResultsAddLine(i - 1,  // peak line number
                                    i,              // peak number
                                    currIntegPeak.retent_time,  // peak center in minutes
                                    pPeakShape,                 // "normal" peak, front shoulder, rear shoulder
                                    isShoulder,
                                    currIntegPeak.width,
                                    currIntegPeak.area,         // in units of counts * minutes
                                    currIntegPeak.peak_starting_time,   // in units of minutes
                                    currIntegPeak.peak_ending_time);    // in units of minutes
            }
        }


        /// <summary>
        /// Adds a row under the seven integration columns: peak number, retention time with three
        /// decimals, type, then width, area, start and end.
        /// </summary>
        private void TabIntegResultsAddLine(int iLineNum0Based,
                                        int iPeakNum,
                                        double dPeakCenter, // in units of minutes
                                        string pType,
                                        bool bIsShoulder,
                                        double dWidth,
                                        double dArea,       // in units of counts * minutes
                                        double dPeakStart,  // in units of minutes
                                        double dPeakEnd)    // in units of minutes
        {
            ListViewItem lvi = new ListViewItem();
            string pResult;
            string sFmtResult;

            lvi.Text = iPeakNum.ToString(); // Peak #
            // Added before its subitems; the later SubItems.Add calls still land in this row
            // because the list holds the same object.
            listViewIntegrationResults_.Items.Add(lvi);

            lvi.SubItems.Add(dPeakCenter.ToString("F3")); // Peak Center

            lvi.SubItems.Add(pType);        // Peak Type

            // pResult starts empty and is overwritten only for non-shoulder peaks, so for a
            // shoulder the same empty string fills all four remaining columns.
            pResult = String.Empty;
            if (false == bIsShoulder)
            {
                pResult = dWidth.ToString("F3"); 
            }
            lvi.SubItems.Add(pResult); // Width

            // Areas whose magnitude exceeds 1000 are right-aligned in 13 characters with no
            // decimals, and the rest in 16 characters with two. 12345.678 becomes 12346 after 8
            // spaces, and 512.5 becomes 512.50 after 10. Exactly 1000.0 takes the second branch
            // and -2500 the first.
            if (Math.Abs(dArea) > 1000.0)
            {
                sFmtResult = "{0,13:F0}";
            }
            else
            {
                sFmtResult = "{0,16:F2}";
            }

            if (false == bIsShoulder)
            {
                pResult = String.Format(sFmtResult, dArea); //Area
            }
            lvi.SubItems.Add(pResult);

            if (false == bIsShoulder)
            {
                pResult = dPeakStart.ToString("F3"); // Start Time
            }
            lvi.SubItems.Add(pResult);

            if (false == bIsShoulder)
            {
                pResult = dPeakEnd.ToString("F3"); // End Time
            }
            lvi.SubItems.Add(pResult);
        }

        /// <summary>
        /// Time uses three decimals and counts two, so 1.23456 and 789.1 become 1.235 and 789.10.
        /// </summary>
        private void TabChroDataAddLine(double dTime, double dAbundance)
        {
            ListViewItem lvi = new ListViewItem();

            lvi.Text = dTime.ToString("F3"); // Time

            lvi.SubItems.Add(dAbundance.ToString("F2")); // Counts

            listViewChromatographicData_.Items.Add(lvi);
        }

        /*
        ** This method uses a ListView Control to display the tabulated results.
        */
        private void TabHeader()
        {
            // Leaves only the Data File Header page, whose eight attribute rows come from the
            // designer and receive their values in TabHeaderData.
            this.tabControlTabulate_.TabPages.RemoveAt(5); // Integration Results
            this.tabControlTabulate_.TabPages.RemoveAt(3); // Search
            this.tabControlTabulate_.TabPages.RemoveAt(2); // Spectral Data
            this.tabControlTabulate_.TabPages.RemoveAt(1); // Chromatographic Data
            this.tabControlTabulate_.TabPages.RemoveAt(0); // Integration Events 
            this.TabHeaderData();
        }

        /*
        ** This method uses a ListView Control to display the tabulated results.
        */
        private void TabHeaderData()
        {
            string pString;
            int itemNumber;

            // Populate the tab
            itemNumber = 0; // Rows are predefined in the designer
            // Header values are read in the order of the designer rows: File, Operator, Date
            // Acquired, Instrument, Method File, Sample Name, Misc Info and Vial Number.
            // itemNumber picks the row by position.
            this.dataFile.GetHeaderString(HeaderStringCodes.DACOR_HSC_DATA_FILE_NAME, out pString);
            this.TabHeaderDataAddLine(itemNumber, pString);
            itemNumber++;

            this.dataFile.GetHeaderString(HeaderStringCodes.DACOR_HSC_OPERATOR_NAME, out pString);
            this.TabHeaderDataAddLine(itemNumber, pString);
            itemNumber++;

            this.dataFile.GetHeaderString(HeaderStringCodes.DACOR_HSC_CREATE_DATE, out pString);
            this.TabHeaderDataAddLine(itemNumber, pString);
            itemNumber++;

            this.dataFile.GetHeaderString(HeaderStringCodes.DACOR_HSC_INSTRUMENT_TYPE, out pString);
            this.TabHeaderDataAddLine(itemNumber, pString);
            itemNumber++;

            this.dataFile.GetHeaderString(HeaderStringCodes.DACOR_HSC_METHOD_FILE_NAME, out pString);
            this.TabHeaderDataAddLine(itemNumber, pString);
            itemNumber++;

            this.dataFile.GetHeaderString(HeaderStringCodes.DACOR_HSC_SAMPLE_NAME, out pString);
            this.TabHeaderDataAddLine(itemNumber, pString);
            itemNumber++;

            this.dataFile.GetHeaderString(HeaderStringCodes.DACOR_HSC_SAMPLING_MISC_INFO, out pString);
            this.TabHeaderDataAddLine(itemNumber, pString);
            itemNumber++;

            int nValue;
            // The last row takes an integer header value, converted with ToString.
            this.dataFile.GetHeaderInteger(HeaderIntegerCodes.DACOR_HIC_GC_MS_SAMPLE_NUM, out nValue);
            this.TabHeaderDataAddLine(itemNumber, nValue.ToString());
        }

        /// <summary>
        /// Appends the value as a second column of the existing row at itemNumber rather than
        /// adding a row; Items[itemNumber] throws for an index beyond the rows present.
        /// </summary>
        private void TabHeaderDataAddLine(int itemNumber, string attributeValue)
        {
            ListViewItem item = this.listViewDataFileHeader_.Items[itemNumber];
            item.SubItems.Add(attributeValue);
        }

        /*
        ** This method uses a ListView Control to display the tabulated results.
        */
        private void TabIntegrationEvents()
        {
            // Keeps only Integration Events at index 0, removing the higher pages from the top
            // down.
            this.tabControlTabulate_.TabPages.RemoveAt(5); // Integration Results
            this.tabControlTabulate_.TabPages.RemoveAt(4); // Data File Header
            this.tabControlTabulate_.TabPages.RemoveAt(3); // Search
            this.tabControlTabulate_.TabPages.RemoveAt(2); // Spectral Data
            this.tabControlTabulate_.TabPages.RemoveAt(1); // Chromatographic Data
            this.TabIntegEventsData();
        }

        /*
        ** This method uses a ListView Control to display the tabulated results.
        */
        private void TabIntegEventsData()
        {
            int i;

            // Populate the tab
            this.TabEventsDataAddLine(Properties.Resources.IDS_EIE_INIT_THRESH, 0.0, true, this.getAndSet.detect_threshold, false, false);
            // These initial-parameter rows have no event time. The first three show their value
            // with three decimals, and the shoulder setting becomes 1.0 or 0.0 so
            // TabEventsDataAddLine can show it as On or Off.
            this.TabEventsDataAddLine(Properties.Resources.IDS_EIE_INIT_PK_WIDTH, 0.0, true, this.getAndSet.exp_pk_width, false, false);
            this.TabEventsDataAddLine(Properties.Resources.IDS_EIE_INIT_AREA_REJ, 0.0, true, this.getAndSet.area_reject, false, false);
            this.TabEventsDataAddLine(Properties.Resources.IDS_EIE_INIT_SHOULDERS, 0.0, true, this.getAndSet.shoulders_enabled ? 1.0 : 0.0, false, true);
            // Timed events then follow in list order, one row each; timedEvents must be set, as
            // its Count is read.
            for (i = 0; i < this.timedEvents.Count; i++)
            {
                this.EventTypeToEventDescription(timedEvents[i]);
            }
        }

        /// <summary>
        /// Maps one timed event to a row. Most codes only choose a caption and reach the shared
        /// call at the end, which shows the time and leaves the value blank. Codes that carry a
        /// value add their own row and return early.
        /// </summary>
        private void EventTypeToEventDescription(TimedEvent currEvent)
        {
            string pEvent;

            switch (currEvent.event_code)
            {
                case TimedEventCode.EVENT_AREA_SUM_ON:
                    pEvent = Properties.Resources.IDS_EIE_AREA_SUM_ON;
                    break;
                case TimedEventCode.EVENT_AREA_SUM_OFF:
                    pEvent = Properties.Resources.IDS_EIE_AREA_SUM_OFF;
                    break;
                case TimedEventCode.EVENT_BASELINE_ALL_VALLEYS_ON:
                    pEvent = Properties.Resources.IDS_EIE_BLINE_ALL_VALON;
                    break;
                case TimedEventCode.EVENT_BASELINE_ALL_VALLEYS_OFF:
                    pEvent = Properties.Resources.IDS_EIE_BLINE_ALL_VALOFF;
                    break;
                case TimedEventCode.EVENT_BASELINE_NEXT_VALLEY:
                    pEvent = Properties.Resources.IDS_EIE_BLINE_NEXT_VALLEY;
                    break;
                case TimedEventCode.EVENT_BASELINE_FORCE:
                    // A zero value means "baseline now", otherwise a baseline value is given
                    if (0.0 == currEvent.value)
                    {
                        pEvent = Properties.Resources.IDS_EIE_BLINE_NOW;
                    }
                    else
                    {
                        // A nonzero forced baseline adds its own row with both time and value and
                        // returns, skipping the shared call.
                        this.TabEventsDataAddLine(Properties.Resources.IDS_EIE_BLINE_VALUE, currEvent.time, false, currEvent.value, false, false);
                        return;
                    }
                    break;
                case TimedEventCode.EVENT_NEG_PEAK_DETECT_ON:
                    pEvent = Properties.Resources.IDS_EIE_NEGPEAK_ON;
                    break;
                case TimedEventCode.EVENT_NEG_PEAK_DETECT_OFF:
                    pEvent = Properties.Resources.IDS_EIE_NEGPEAK_OFF;
                    break;
                case TimedEventCode.EVENT_SOLVENT_PKS_ON:
                    pEvent = Properties.Resources.IDS_EIE_SOLPEAK_ON;
                    break;
                case TimedEventCode.EVENT_SOLVENT_PKS_OFF:
                    pEvent = Properties.Resources.IDS_EIE_SOLPEAK_OFF;
                    break;
                case TimedEventCode.EVENT_TANGENT_SKIM:
                    pEvent = Properties.Resources.IDS_EIE_TANSKIM;
                    break;
                case TimedEventCode.EVENT_TURN_OFF_INTEGRATING:
                    pEvent = Properties.Resources.IDS_EIE_INTEG_OFF;
                    break;
                case TimedEventCode.EVENT_TURN_ON_INTEGRATING:
                    pEvent = Properties.Resources.IDS_EIE_INTEG_ON;
                    break;
                case TimedEventCode.EVENT_BASELINE_PROCESS_AT_VALLEY:
                    pEvent = Properties.Resources.IDS_EIE_BLINE_BACK;
                    break;
                case TimedEventCode.EVENT_BASELINE_HOLD_ON:
                    pEvent = Properties.Resources.IDS_EIE_BLINE_HOLDON;
                    break;
                case TimedEventCode.EVENT_BASELINE_HOLD_OFF:
                    pEvent = Properties.Resources.IDS_EIE_BLINE_HOLDOFF;
                    break;
                case TimedEventCode.EVENT_MIN_PEAK_HEIGHT:
                    // Minimum peak height and minimum area events show their value unchanged
                    // beside the time.
                    this.TabEventsDataAddLine(Properties.Resources.IDS_EIE_THRESHOLD, currEvent.time, false, currEvent.value, false, false);
                    return;
                case TimedEventCode.EVENT_MIN_AREA:
                    this.TabEventsDataAddLine(Properties.Resources.IDS_EIE_AREA_REJECT, currEvent.time, false, currEvent.value, false, false);
                    return;
                case TimedEventCode.EVENT_MIN_PEAK_WIDTH:
                    // The width value is divided by 60 before display, so 3.0 shows as 0.050 and
                    // 6.0 as 0.100.
                    this.TabEventsDataAddLine(Properties.Resources.IDS_EIE_PEAKWIDTH, currEvent.time, false, currEvent.value / 60.0, false, false);
                    return;
                default:
                    // Codes not listed get a row with the IDS_NEWTAB2_0 caption, with both time
                    // and value blank instead of the event's own time.
                    this.TabEventsDataAddLine(Properties.Resources.IDS_NEWTAB2_0, 0.0, true, 0.0, true, false);
                    return;
            }
            // Shared path for caption-only events: the time is shown with three decimals and the
            // value column stays blank.
            this.TabEventsDataAddLine(pEvent, currEvent.time, false, 0.0, true, false);
        }

        /*
        ** The time and value are only shown when their corresponding
        ** "meaningless" flag is false
        */
        private void TabEventsDataAddLine(String pEventName,
                                          double dEventTime,
                                          bool bTimeIsMeaningless,
                                          double dEventValue,
                                          bool bValueIsMeaningless,
                                          bool bValueIsOnOff)
        {
            String pString;
            // The event name becomes the first column; time and value become the second and third,
            // matching the columns of listViewEventsTable_.
            ListViewItem lvi = new ListViewItem(pEventName); // Event Name
            
            if (true == bTimeIsMeaningless)
            {
                pString = String.Empty;
            }
            else
            {
                pString = String.Format("{0:F3}", dEventTime);
            }
            lvi.SubItems.Add(pString); // Time

            if (true == bValueIsMeaningless)
            {
                pString = String.Empty;
            }
            else
            {
                if (true == bValueIsOnOff)
                {
                    // Any nonzero value counts as On, so 1.0 and 0.5 both show IDS_DACOR_ON, and
                    // only 0.0 shows IDS_DACOR_OFF.
                    pString = (0.0 != dEventValue) ? Properties.Resources.IDS_DACOR_ON : Properties.Resources.IDS_DACOR_OFF;

                }
                else
                {
                    // Plain values use three decimals, so 2.5 shows as 2.500.
                    pString = String.Format("{0:F3}", dEventValue);
                }
            }
            lvi.SubItems.Add(pString); // Value

            this.listViewEventsTable_.Items.Add(lvi);
        }

        /// <summary>
        /// Prints the list view of the selected tab in 10-point Courier New; the font is disposed
        /// when the using block ends.
        /// </summary>
        private void buttonPrint_Click(object sender, EventArgs e)
        {
            using (Font font = new Font("Courier New", 10f))
            {
                // A document already held in pd_ is reused; otherwise one is built from the list
                // view of the selected tab.
                if (null == this.pd_)
                {
                    this.pd_ = new ListViewPrintDocument(this.GetActiveListView());
                }
                (new TextLineCollectionPrinter(font, "Tabulate Print", 0)).DirectOutputToPrinter(this.pd_);

                // Clearing pd_ makes the next Print click build a new document from whichever tab
                // is then selected.
                this.pd_ = null;
            }
        }

        /// <summary>
        /// Chooses the list view by matching the selected tab's caption against the resource
        /// captions from SetUpTabCaptions. String.Compare here is case-sensitive, and an unmatched
        /// caption falls back to the chromatographic data list.
        /// </summary>
        private ListView GetActiveListView()
        {
            ListView activeListView;
            string sActiveText = this.tabControlTabulate_.SelectedTab.Text;

            if (String.Compare(sActiveText, Properties.Resources.IDS_TAB_CAPTION_CHROMATOGRAPHIC_DATA) == 0)
            {
                activeListView = this.listViewChromatographicData_;
            }
            else if (String.Compare(sActiveText, Properties.Resources.IDS_TAB_CAPTION_DATA_FILE_HEADER) == 0)
            {
                activeListView = this.listViewDataFileHeader_;
            }
            else if (String.Compare(sActiveText, Properties.Resources.IDS_TAB_CAPTION_INTEGRATION_RESULTS) == 0)
            {
                activeListView = this.listViewIntegrationResults_;
            }
            else if (String.Compare(sActiveText, Properties.Resources.IDS_TAB_CAPTION_SEARCH) == 0)
            {
                activeListView = this.listViewSearchResults_;
            }
            else if (String.Compare(sActiveText, Properties.Resources.IDS_TAB_CAPTION_INTEGRATION_EVENTS) == 0)
            {
                activeListView = this.listViewEventsTable_;
            }
            else if (String.Compare(sActiveText, Properties.Resources.IDS_TAB_CAPTION_SPECTRAL_DATA) == 0)
            {
                activeListView = this.listViewSpectralData_;
            }
            else
            {
                activeListView = this.listViewChromatographicData_;
            }

            return (activeListView);
        }



        private void ReadDocument()
        {
            string sStrings;
            if (null == this.pd_)
            {
                this.pd_ = new ListViewPrintDocument(this.GetActiveListView());
            }

            this.pd_.DocumentName = "Tabulate Document";

            StringBuilder sb = new StringBuilder(1024);

            while (this.pd_.GetLine(out sStrings))
            {
                sb.AppendLine(sStrings);
            }

            this.documentContents = sb.ToString();
        }

        /// <summary>
        /// Each preview builds a new document from the selected tab, lets TextLineCollectionPrinter
        /// prepare it with a 10-point Consolas font, and shows it in a modal PrintPreviewDialog.
        /// The font stays alive until the dialog closes because ShowDialog runs inside the using
        /// block.
        /// </summary>
        private void buttonPrintPreview_Click(object sender, EventArgs e)
        {
            PrintPreviewDialog ppd = new PrintPreviewDialog();

            this.pd_ = new ListViewPrintDocument(this.GetActiveListView());
        
            using (System.Drawing.Font font = new System.Drawing.Font("Consolas", 10f))
            {
                (new TextLineCollectionPrinter(font, "Tabulate Print Preview", 0)).DirectOutputToPrintPreview(this.pd_);
                ppd.Document = this.pd_;
                ppd.ShowDialog();
            }
        }
        #endregion

        #region FIELDS

        // These fields must be set by the caller before showing the dialog
        internal GenieIntegrator.GetAndSet getAndSet;			//!< Initial integration parameters
        /// <summary>
        /// Read only by TabIntegEventsData, which adds one row per element; needed for op code 1.
        /// </summary>
        internal List<GenieIntegrator.TimedEvent> timedEvents;		//!< Timed integration events
        /// <summary>
        /// Header values are read from this only in op code 0.
        /// </summary>
        internal IChromatographicDataFile dataFile; 				//!< The data file whose header is tabulated
        /// <summary>
        /// With dTimeRangeHighInMinutes, this forms an inclusive filter on chromatogram times in op
        /// code 5; a low bound above the high one lists no points.
        /// </summary>
        internal double dTimeRangeLowInMinutes;		//!< Minimum Chromatogram Tabulation Range
        internal double dTimeRangeHighInMinutes;	//!< Maximum Chromatogram Tabulation Range
        /// <summary>
        /// With dMZRangeHighInAMU, this forms an inclusive m/z filter in op code 4; equal bounds
        /// list only points exactly at that m/z.
        /// </summary>
        internal double dMZRangeLowInAMU;			//!< Minimum Mass Spectrum Tabulation Range
        internal double dMZRangeHighInAMU ;			//!< Maximum Mass Spectrum Tabulation Range
        /// <summary>
        /// Becomes the N in an "FN" format string for the m/z column; 0 shows whole numbers.
        /// </summary>
        internal uint ulMzDecimalPlaces;		//!< Number of decimal places shown for m/z values
        /// <summary>
        /// Selects the mode in FormTabulate_Load: 0 header (dataFile), 1 integration events
        /// (getAndSet, timedEvents), 2 spectrum results (massSpectrum), 3 chromatogram results
        /// (chromatogram), 4 spectral data (massSpectrum, m/z range, ulMzDecimalPlaces, and
        /// chromatogram if integrated). 5 is chromatographic data (chromatogram, time range) and 6
        /// is search entry text (pTextResultsInfo). Left unset, it selects 5.
        /// </summary>
        internal int iTabOpCode = 5; //!< Indicates Which Tabulate Is Desired
        /// <summary>
        /// Used by both chromatogram modes and by TabIntegrationResults, which the spectral-data
        /// mode also calls.
        /// </summary>
        internal Chromatogram chromatogram ; 			//!< The chromatogram to tabulate
        /// <summary>
        /// Source of spectral points, label text, search hits and the integrated and searched flags
        /// in modes 2 and 4.
        /// </summary>
        internal MassSpectrum massSpectrum;  			//!< The mass spectrum to tabulate
        internal TABULATE_TEXTRESULTS_INFO pTextResultsInfo;	//!< Used to pass in the data for the results text display
        /// <summary>
        /// Passed to Help.ShowHelp; empty until the constructor stores the caller's path.
        /// </summary>
        private string strHelpPathName_ = string.Empty;		//!< Keep track of online help
        private double dMZResolutionInAMU_;   		//!< Current m/z resolution setting
        private double dTimeResolutionInMinutes_;	//!< Current time resolution setting
        private const int HELP_SCROLLER = 3315;	//!< The Help ID passed to the OnlineHelp System
        /// <summary>
        /// Shared by Print and Print Preview: Print clears it after use, and Print Preview replaces
        /// it each time.
        /// </summary>
        private ListViewPrintDocument pd_;				//!< The tabulate print document
        private string documentContents;		//!< Holds the tabulate print page data
        #endregion
        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			// Only managed disposal releases the designer container; the base class then disposes
			// the form and its child controls.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// The order in which the six pages are added to tabControlTabulate_ below sets the indices
		/// the mode methods pass to RemoveAt. The eight rows given to listViewDataFileHeader_ set
		/// the positions TabHeaderData fills, so reordering either requires updating those methods.
		/// </summary>
		private void InitializeComponent()
		{
			ListViewItem lvi = new ListViewItem("File");
			ListViewItem lvi1 = new ListViewItem("Operator");
			ListViewItem lvi2 = new ListViewItem("Date Acquired");
			ListViewItem lvi3 = new ListViewItem("Instrument");
			ListViewItem lvi4 = new ListViewItem("Method File");
			ListViewItem lvi5 = new ListViewItem("Sample Name");
			ListViewItem lvi6 = new ListViewItem("Misc Info");
			ListViewItem lvi7 = new ListViewItem("Vial Number");

			this.tabControlTabulate_ = new System.Windows.Forms.TabControl();
			this.tabPageIntegrationEvents_ = new System.Windows.Forms.TabPage();
			this.listViewEventsTable_ = new System.Windows.Forms.ListView();
			this.columnHeaderName_ = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderTime_ = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderValue_ = new System.Windows.Forms.ColumnHeader();
			this.tabPageChromatographicData_ = new System.Windows.Forms.TabPage();
			this.labelChroModifications_ = new System.Windows.Forms.Label();
			this.labelChroOrigin_ = new System.Windows.Forms.Label();
			this.labelChroContents_ = new System.Windows.Forms.Label();
			this.listViewChromatographicData_ = new System.Windows.Forms.ListView();
			this.columnHeaderChroTime_ = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderChroCounts_ = new System.Windows.Forms.ColumnHeader();
			this.tabPageSpectralData_ = new System.Windows.Forms.TabPage();
			this.labelMSModifications_ = new System.Windows.Forms.Label();
			this.labelMSOrigin_ = new System.Windows.Forms.Label();
			this.labelMSContents_ = new System.Windows.Forms.Label();
			this.listViewSpectralData_ = new System.Windows.Forms.ListView();
			this.columnHeaderSpectrumMZ_ = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderSpectrumIntensity_ = new System.Windows.Forms.ColumnHeader();
			this.tabPageSearchResults_ = new System.Windows.Forms.TabPage();
			this.listViewSearchResults_ = new System.Windows.Forms.ListView();
			this.columnHeaderSRRank_ = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderSRName_ = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderSRMolWt_ = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderSRFormula = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderSRQual_ = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderSRMI_ = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderSRCASNum_ = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderSRRefNum_ = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderSRK_ = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderSRdK_ = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderSRFlag_ = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderSRPct_ = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderSRContamination_ = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderSRC1_ = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderSRTilt_ = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderSRRel4_ = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderSRXcorr_ = new System.Windows.Forms.ColumnHeader();
			this.tabPageDataFileHeader_ = new System.Windows.Forms.TabPage();
			this.listViewDataFileHeader_ = new System.Windows.Forms.ListView();
			this.columnHeaderDataFileAttribute_ = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderDataFileValue_ = new System.Windows.Forms.ColumnHeader();
			this.tabPageIntegrationResults_ = new System.Windows.Forms.TabPage();
			this.labelNotIntegratedYet_ = new System.Windows.Forms.Label();
			this.labelIntegResultsDataName_ = new System.Windows.Forms.Label();
			this.labelIntegResultsSignalDescription_ = new System.Windows.Forms.Label();
			this.listViewIntegrationResults_ = new System.Windows.Forms.ListView();
			this.columnHeaderIntPeakNumber_ = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderIntRetTime_ = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderIntType_ = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderIntWidth_ = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderIntArea_ = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderIntStartTime_ = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderIntEndTime_ = new System.Windows.Forms.ColumnHeader();
			this.buttonClose_ = new System.Windows.Forms.Button();
			this.buttonHelp_ = new System.Windows.Forms.Button();
			this.buttonPrint_ = new System.Windows.Forms.Button();
			this.buttonPrintPreview_ = new System.Windows.Forms.Button();
			this.tabControlTabulate_.SuspendLayout();
			this.tabPageIntegrationEvents_.SuspendLayout();
			this.tabPageChromatographicData_.SuspendLayout();
			this.tabPageSpectralData_.SuspendLayout();
			this.tabPageSearchResults_.SuspendLayout();
			this.tabPageDataFileHeader_.SuspendLayout();
			this.tabPageIntegrationResults_.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControlTabulate_
			// 
			this.tabControlTabulate_.Controls.Add(this.tabPageIntegrationEvents_);
			this.tabControlTabulate_.Controls.Add(this.tabPageChromatographicData_);
			this.tabControlTabulate_.Controls.Add(this.tabPageSpectralData_);
			this.tabControlTabulate_.Controls.Add(this.tabPageSearchResults_);
			this.tabControlTabulate_.Controls.Add(this.tabPageDataFileHeader_);
			this.tabControlTabulate_.Controls.Add(this.tabPageIntegrationResults_);
			this.tabControlTabulate_.Location = new System.Drawing.Point(12, 12);
			this.tabControlTabulate_.Name = "tabControlTabulate";
			this.tabControlTabulate_.SelectedIndex = 0;
			this.tabControlTabulate_.Size = new System.Drawing.Size(705, 363);
			this.tabControlTabulate_.TabIndex = 0;
			// 
			// tabPageIntegrationEvents_
			// 
			this.tabPageIntegrationEvents_.Controls.Add(this.listViewEventsTable_);
			this.tabPageIntegrationEvents_.Location = new System.Drawing.Point(4, 22);
			this.tabPageIntegrationEvents_.Name = "tabPageIntegrationEvents";
			this.tabPageIntegrationEvents_.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageIntegrationEvents_.Size = new System.Drawing.Size(697, 337);
			this.tabPageIntegrationEvents_.TabIndex = 0;
			this.tabPageIntegrationEvents_.UseVisualStyleBackColor = true;
			// 
			// listViewEventsTable_
			// 
			this.listViewEventsTable_.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderName_,
            this.columnHeaderTime_,
            this.columnHeaderValue_});
			this.listViewEventsTable_.Location = new System.Drawing.Point(17, 16);
			this.listViewEventsTable_.Name = "listViewEventsTable";
			this.listViewEventsTable_.Size = new System.Drawing.Size(315, 267);
			this.listViewEventsTable_.TabIndex = 0;
			this.listViewEventsTable_.UseCompatibleStateImageBehavior = false;
			this.listViewEventsTable_.View = System.Windows.Forms.View.Details;
			// 
			// columnHeaderName_
			// 
			this.columnHeaderName_.Text = "Event Name";
			this.columnHeaderName_.Width = 150;
			// 
			// columnHeaderTime_
			// 
			this.columnHeaderTime_.Text = "Event Time";
			this.columnHeaderTime_.Width = 75;
			// 
			// columnHeaderValue_
			// 
			this.columnHeaderValue_.Text = "Event Value";
			this.columnHeaderValue_.Width = 80;
			// 
			// tabPageChromatographicData_
			// 
			this.tabPageChromatographicData_.Controls.Add(this.labelChroModifications_);
			this.tabPageChromatographicData_.Controls.Add(this.labelChroOrigin_);
			this.tabPageChromatographicData_.Controls.Add(this.labelChroContents_);
			this.tabPageChromatographicData_.Controls.Add(this.listViewChromatographicData_);
			this.tabPageChromatographicData_.Location = new System.Drawing.Point(4, 22);
			this.tabPageChromatographicData_.Name = "tabPageChromatographicData";
			this.tabPageChromatographicData_.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageChromatographicData_.Size = new System.Drawing.Size(697, 337);
			this.tabPageChromatographicData_.TabIndex = 1;
			this.tabPageChromatographicData_.UseVisualStyleBackColor = true;
			// 
			// labelChroModifications_
			// 
			this.labelChroModifications_.AutoSize = true;
			this.labelChroModifications_.Location = new System.Drawing.Point(314, 79);
			this.labelChroModifications_.Name = "labelChroModifications";
			this.labelChroModifications_.Size = new System.Drawing.Size(69, 13);
			this.labelChroModifications_.TabIndex = 7;
			this.labelChroModifications_.Text = "Modifications";
			// 
			// labelChroOrigin_
			// 
			this.labelChroOrigin_.AutoSize = true;
			this.labelChroOrigin_.Location = new System.Drawing.Point(314, 55);
			this.labelChroOrigin_.Name = "labelChroOrigin";
			this.labelChroOrigin_.Size = new System.Drawing.Size(34, 13);
			this.labelChroOrigin_.TabIndex = 6;
			this.labelChroOrigin_.Text = "Origin";
			// 
			// labelChroContents_
			// 
			this.labelChroContents_.AutoSize = true;
			this.labelChroContents_.Location = new System.Drawing.Point(314, 32);
			this.labelChroContents_.Name = "labelChroContents";
			this.labelChroContents_.Size = new System.Drawing.Size(49, 13);
			this.labelChroContents_.TabIndex = 5;
			this.labelChroContents_.Text = "Contents";
			// 
			// listViewChromatographicData_
			// 
			this.listViewChromatographicData_.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderChroTime_,
            this.columnHeaderChroCounts_});
			this.listViewChromatographicData_.Location = new System.Drawing.Point(22, 18);
			this.listViewChromatographicData_.Name = "listViewChromatographicData";
			this.listViewChromatographicData_.Size = new System.Drawing.Size(205, 279);
			this.listViewChromatographicData_.TabIndex = 1;
			this.listViewChromatographicData_.UseCompatibleStateImageBehavior = false;
			this.listViewChromatographicData_.View = System.Windows.Forms.View.Details;
			// 
			// columnHeaderChroTime_
			// 
			this.columnHeaderChroTime_.Text = "Time";
			this.columnHeaderChroTime_.Width = 80;
			// 
			// columnHeaderChroCounts_
			// 
			this.columnHeaderChroCounts_.Text = "Counts";
			this.columnHeaderChroCounts_.Width = 100;
			// 
			// tabPageSpectralData_
			// 
			this.tabPageSpectralData_.Controls.Add(this.labelMSModifications_);
			this.tabPageSpectralData_.Controls.Add(this.labelMSOrigin_);
			this.tabPageSpectralData_.Controls.Add(this.labelMSContents_);
			this.tabPageSpectralData_.Controls.Add(this.listViewSpectralData_);
			this.tabPageSpectralData_.Location = new System.Drawing.Point(4, 22);
			this.tabPageSpectralData_.Name = "tabPageSpectralData";
			this.tabPageSpectralData_.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageSpectralData_.Size = new System.Drawing.Size(697, 337);
			this.tabPageSpectralData_.TabIndex = 2;
			this.tabPageSpectralData_.UseVisualStyleBackColor = true;
			// 
			// labelMSModifications_
			// 
			this.labelMSModifications_.AutoSize = true;
			this.labelMSModifications_.Location = new System.Drawing.Point(314, 79);
			this.labelMSModifications_.Name = "labelMSModifications";
			this.labelMSModifications_.Size = new System.Drawing.Size(69, 13);
			this.labelMSModifications_.TabIndex = 8;
			this.labelMSModifications_.Text = "Modifications";
			// 
			// labelMSOrigin_
			// 
			this.labelMSOrigin_.AutoSize = true;
			this.labelMSOrigin_.Location = new System.Drawing.Point(314, 55);
			this.labelMSOrigin_.Name = "labelMSOrigin";
			this.labelMSOrigin_.Size = new System.Drawing.Size(34, 13);
			this.labelMSOrigin_.TabIndex = 7;
			this.labelMSOrigin_.Text = "Origin";
			// 
			// labelMSContents_
			// 
			this.labelMSContents_.AutoSize = true;
			this.labelMSContents_.Location = new System.Drawing.Point(314, 32);
			this.labelMSContents_.Name = "labelMSContents";
			this.labelMSContents_.Size = new System.Drawing.Size(49, 13);
			this.labelMSContents_.TabIndex = 6;
			this.labelMSContents_.Text = "Contents";
			// 
			// listViewSpectralData_
			// 
			this.listViewSpectralData_.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderSpectrumMZ_,
            this.columnHeaderSpectrumIntensity_});
			this.listViewSpectralData_.Location = new System.Drawing.Point(12, 12);
			this.listViewSpectralData_.Name = "listViewSpectralData";
			this.listViewSpectralData_.Size = new System.Drawing.Size(205, 279);
			this.listViewSpectralData_.TabIndex = 2;
			this.listViewSpectralData_.UseCompatibleStateImageBehavior = false;
			this.listViewSpectralData_.View = System.Windows.Forms.View.Details;
			// 
			// columnHeaderSpectrumMZ_
			// 
			this.columnHeaderSpectrumMZ_.Text = "m/z";
			this.columnHeaderSpectrumMZ_.Width = 80;
			// 
			// columnHeaderSpectrumIntensity_
			// 
			this.columnHeaderSpectrumIntensity_.Text = "Intensity";
			this.columnHeaderSpectrumIntensity_.Width = 100;
			// 
			// tabPageSearchResults_
			// 
			this.tabPageSearchResults_.Controls.Add(this.listViewSearchResults_);
			this.tabPageSearchResults_.Location = new System.Drawing.Point(4, 22);
			this.tabPageSearchResults_.Name = "tabPageSearchResults";
			this.tabPageSearchResults_.Size = new System.Drawing.Size(697, 337);
			this.tabPageSearchResults_.TabIndex = 3;
			this.tabPageSearchResults_.UseVisualStyleBackColor = true;
			// 
			// listViewSearchResults_
			// 
			this.listViewSearchResults_.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderSRRank_,
            this.columnHeaderSRName_,
            this.columnHeaderSRMolWt_,
            this.columnHeaderSRFormula,
            this.columnHeaderSRQual_,
            this.columnHeaderSRMI_,
            this.columnHeaderSRCASNum_,
            this.columnHeaderSRRefNum_,
            this.columnHeaderSRK_,
            this.columnHeaderSRdK_,
            this.columnHeaderSRFlag_,
            this.columnHeaderSRPct_,
            this.columnHeaderSRContamination_,
            this.columnHeaderSRC1_,
            this.columnHeaderSRTilt_,
            this.columnHeaderSRRel4_,
            this.columnHeaderSRXcorr_});
			this.listViewSearchResults_.Location = new System.Drawing.Point(12, 57);
			this.listViewSearchResults_.Name = "listViewSearchResults";
			this.listViewSearchResults_.Size = new System.Drawing.Size(651, 244);
			this.listViewSearchResults_.TabIndex = 0;
			this.listViewSearchResults_.UseCompatibleStateImageBehavior = false;
			this.listViewSearchResults_.View = System.Windows.Forms.View.Details;
			// 
			// columnHeaderSRRank_
			// 
			this.columnHeaderSRRank_.Text = "Rank";
			this.columnHeaderSRRank_.Width = 50;
			// 
			// columnHeaderSRName_
			// 
			this.columnHeaderSRName_.Text = "Name";
			this.columnHeaderSRName_.Width = 150;
			// 
			// columnHeaderSRMolWt_
			// 
			this.columnHeaderSRMolWt_.Text = "MolWt";
			this.columnHeaderSRMolWt_.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// columnHeaderSRFormula
			// 
			this.columnHeaderSRFormula.Text = "Formula";
			this.columnHeaderSRFormula.Width = 80;
			// 
			// columnHeaderSRQual_
			// 
			this.columnHeaderSRQual_.Text = "Qual";
			this.columnHeaderSRQual_.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// columnHeaderSRMI_
			// 
			this.columnHeaderSRMI_.Text = "MI";
			this.columnHeaderSRMI_.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeaderSRMI_.Width = 32;
			// 
			// columnHeaderSRCASNum_
			// 
			this.columnHeaderSRCASNum_.Text = "CAS #";
			this.columnHeaderSRCASNum_.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeaderSRCASNum_.Width = 100;
			// 
			// columnHeaderSRRefNum_
			// 
			this.columnHeaderSRRefNum_.Text = "Ref #";
			this.columnHeaderSRRefNum_.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeaderSRRefNum_.Width = 70;
			// 
			// columnHeaderSRK_
			// 
			this.columnHeaderSRK_.Text = "K";
			this.columnHeaderSRK_.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeaderSRK_.Width = 40;
			// 
			// columnHeaderSRdK_
			// 
			this.columnHeaderSRdK_.Text = "dK";
			this.columnHeaderSRdK_.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeaderSRdK_.Width = 32;
			// 
			// columnHeaderSRFlag_
			// 
			this.columnHeaderSRFlag_.Text = "Flag";
			this.columnHeaderSRFlag_.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// columnHeaderSRPct_
			// 
			this.columnHeaderSRPct_.Text = "%";
			this.columnHeaderSRPct_.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeaderSRPct_.Width = 32;
			// 
			// columnHeaderSRContamination_
			// 
			this.columnHeaderSRContamination_.Text = "Con";
			this.columnHeaderSRContamination_.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// columnHeaderSRC1_
			// 
			this.columnHeaderSRC1_.Text = "C1";
			this.columnHeaderSRC1_.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeaderSRC1_.Width = 32;
			// 
			// columnHeaderSRTilt_
			// 
			this.columnHeaderSRTilt_.Text = "Tilt";
			this.columnHeaderSRTilt_.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeaderSRTilt_.Width = 50;
			// 
			// columnHeaderSRRel4_
			// 
			this.columnHeaderSRRel4_.Text = "Rel IV";
			this.columnHeaderSRRel4_.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeaderSRRel4_.Width = 80;
			// 
			// columnHeaderSRXcorr_
			// 
			this.columnHeaderSRXcorr_.Text = "XCORR";
			this.columnHeaderSRXcorr_.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// tabPageDataFileHeader_
			// 
			this.tabPageDataFileHeader_.Controls.Add(this.listViewDataFileHeader_);
			this.tabPageDataFileHeader_.Location = new System.Drawing.Point(4, 22);
			this.tabPageDataFileHeader_.Name = "tabPageDataFileHeader";
			this.tabPageDataFileHeader_.Size = new System.Drawing.Size(697, 337);
			this.tabPageDataFileHeader_.TabIndex = 4;
			this.tabPageDataFileHeader_.UseVisualStyleBackColor = true;
			// 
			// listViewDataFileHeader_
			// 
			this.listViewDataFileHeader_.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderDataFileAttribute_,
            this.columnHeaderDataFileValue_});
			this.listViewDataFileHeader_.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            lvi,
            lvi1,
            lvi2,
            lvi3,
            lvi4,
            lvi5,
            lvi6,
            lvi7});
			this.listViewDataFileHeader_.Location = new System.Drawing.Point(14, 14);
			this.listViewDataFileHeader_.Name = "listViewDataFileHeader";
			this.listViewDataFileHeader_.Size = new System.Drawing.Size(561, 273);
			this.listViewDataFileHeader_.TabIndex = 1;
			this.listViewDataFileHeader_.UseCompatibleStateImageBehavior = false;
			this.listViewDataFileHeader_.View = System.Windows.Forms.View.Details;
			// 
			// columnHeaderDataFileAttribute_
			// 
			this.columnHeaderDataFileAttribute_.Text = "Attribute";
			this.columnHeaderDataFileAttribute_.Width = 150;
			// 
			// columnHeaderDataFileValue_
			// 
			this.columnHeaderDataFileValue_.Text = "Value";
			this.columnHeaderDataFileValue_.Width = 400;
			// 
			// tabPageIntegrationResults_
			// 
			this.tabPageIntegrationResults_.Controls.Add(this.labelNotIntegratedYet_);
			this.tabPageIntegrationResults_.Controls.Add(this.labelIntegResultsDataName_);
			this.tabPageIntegrationResults_.Controls.Add(this.labelIntegResultsSignalDescription_);
			this.tabPageIntegrationResults_.Controls.Add(this.listViewIntegrationResults_);
			this.tabPageIntegrationResults_.Location = new System.Drawing.Point(4, 22);
			this.tabPageIntegrationResults_.Name = "tabPageIntegrationResults";
			this.tabPageIntegrationResults_.Size = new System.Drawing.Size(697, 337);
			this.tabPageIntegrationResults_.TabIndex = 5;
			this.tabPageIntegrationResults_.UseVisualStyleBackColor = true;
			// 
			// labelNotIntegratedYet_
			// 
			this.labelNotIntegratedYet_.AutoSize = true;
			this.labelNotIntegratedYet_.Location = new System.Drawing.Point(9, 319);
			this.labelNotIntegratedYet_.Name = "labelNotIntegratedYet";
			this.labelNotIntegratedYet_.Size = new System.Drawing.Size(200, 13);
			this.labelNotIntegratedYet_.TabIndex = 5;
			this.labelNotIntegratedYet_.Text = "Chromatogram hasn\'t been integrated yet";
			// 
			// labelIntegResultsDataName_
			// 
			this.labelIntegResultsDataName_.AutoSize = true;
			this.labelIntegResultsDataName_.Location = new System.Drawing.Point(9, 34);
			this.labelIntegResultsDataName_.Name = "labelIntegResultsDataName";
			this.labelIntegResultsDataName_.Size = new System.Drawing.Size(61, 13);
			this.labelIntegResultsDataName_.TabIndex = 4;
			this.labelIntegResultsDataName_.Text = "Data Name";
			// 
			// labelIntegResultsSignalDescription_
			// 
			this.labelIntegResultsSignalDescription_.AutoSize = true;
			this.labelIntegResultsSignalDescription_.Location = new System.Drawing.Point(9, 11);
			this.labelIntegResultsSignalDescription_.Name = "labelIntegResultsSignalDescription";
			this.labelIntegResultsSignalDescription_.Size = new System.Drawing.Size(92, 13);
			this.labelIntegResultsSignalDescription_.TabIndex = 3;
			this.labelIntegResultsSignalDescription_.Text = "Signal Description";
			// 
			// listViewIntegrationResults_
			// 
			this.listViewIntegrationResults_.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderIntPeakNumber_,
            this.columnHeaderIntRetTime_,
            this.columnHeaderIntType_,
            this.columnHeaderIntWidth_,
            this.columnHeaderIntArea_,
            this.columnHeaderIntStartTime_,
            this.columnHeaderIntEndTime_});
			this.listViewIntegrationResults_.Location = new System.Drawing.Point(12, 57);
			this.listViewIntegrationResults_.Name = "listViewIntegrationResults";
			this.listViewIntegrationResults_.Size = new System.Drawing.Size(665, 259);
			this.listViewIntegrationResults_.TabIndex = 2;
			this.listViewIntegrationResults_.UseCompatibleStateImageBehavior = false;
			this.listViewIntegrationResults_.View = System.Windows.Forms.View.Details;
			// 
			// columnHeaderIntPeakNumber_
			// 
			this.columnHeaderIntPeakNumber_.Text = "Peak #";
			this.columnHeaderIntPeakNumber_.Width = 70;
			// 
			// columnHeaderIntRetTime_
			// 
			this.columnHeaderIntRetTime_.Text = "Ret Time";
			this.columnHeaderIntRetTime_.Width = 90;
			// 
			// columnHeaderIntType_
			// 
			this.columnHeaderIntType_.Text = "Type";
			this.columnHeaderIntType_.Width = 50;
			// 
			// columnHeaderIntWidth_
			// 
			this.columnHeaderIntWidth_.Text = "Width";
			this.columnHeaderIntWidth_.Width = 75;
			// 
			// columnHeaderIntArea_
			// 
			this.columnHeaderIntArea_.Text = "Area";
			this.columnHeaderIntArea_.Width = 100;
			// 
			// columnHeaderIntStartTime_
			// 
			this.columnHeaderIntStartTime_.Text = "Start Time";
			this.columnHeaderIntStartTime_.Width = 95;
			// 
			// columnHeaderIntEndTime_
			// 
			this.columnHeaderIntEndTime_.Text = "End Time";
			this.columnHeaderIntEndTime_.Width = 75;
			// 
			// buttonClose_
			// 
			this.buttonClose_.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonClose_.Location = new System.Drawing.Point(521, 381);
			this.buttonClose_.Name = "buttonClose";
			this.buttonClose_.Size = new System.Drawing.Size(87, 37);
			this.buttonClose_.TabIndex = 1;
			this.buttonClose_.Text = "&Close";
			this.buttonClose_.UseVisualStyleBackColor = true;
			this.buttonClose_.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// buttonHelp_
			// 
			this.buttonHelp_.Location = new System.Drawing.Point(630, 381);
			this.buttonHelp_.Name = "buttonHelp";
			this.buttonHelp_.Size = new System.Drawing.Size(87, 37);
			this.buttonHelp_.TabIndex = 2;
			this.buttonHelp_.Text = "&Help";
			this.buttonHelp_.UseVisualStyleBackColor = true;
			this.buttonHelp_.Click += new System.EventHandler(this.buttonHelp_Click);
			// 
			// buttonPrint_
			// 
			this.buttonPrint_.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonPrint_.Location = new System.Drawing.Point(411, 381);
			this.buttonPrint_.Name = "buttonPrint";
			this.buttonPrint_.Size = new System.Drawing.Size(87, 37);
			this.buttonPrint_.TabIndex = 3;
			this.buttonPrint_.Text = "&Print";
			this.buttonPrint_.UseVisualStyleBackColor = true;
			this.buttonPrint_.Click += new System.EventHandler(this.buttonPrint_Click);
			// 
			// buttonPrintPreview_
			// 
			this.buttonPrintPreview_.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonPrintPreview_.Location = new System.Drawing.Point(166, 381);
			this.buttonPrintPreview_.Name = "buttonPrintPreview";
			this.buttonPrintPreview_.Size = new System.Drawing.Size(224, 37);
			this.buttonPrintPreview_.TabIndex = 4;
			this.buttonPrintPreview_.Text = "P&rint Preview";
			this.buttonPrintPreview_.UseVisualStyleBackColor = true;
			this.buttonPrintPreview_.Click += new System.EventHandler(this.buttonPrintPreview_Click);
			// 
			// FormTabulate
			// 
			this.AcceptButton = this.buttonClose_;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonClose_;
			this.ClientSize = new System.Drawing.Size(729, 430);
			this.Controls.Add(this.buttonPrintPreview_);
			this.Controls.Add(this.buttonPrint_);
			this.Controls.Add(this.buttonHelp_);
			this.Controls.Add(this.buttonClose_);
			this.Controls.Add(this.tabControlTabulate_);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormTabulate";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Tabulate";
			this.Load += new System.EventHandler(this.FormTabulate_Load);
			this.tabControlTabulate_.ResumeLayout(false);
			this.tabPageIntegrationEvents_.ResumeLayout(false);
			this.tabPageChromatographicData_.ResumeLayout(false);
			this.tabPageChromatographicData_.PerformLayout();
			this.tabPageSpectralData_.ResumeLayout(false);
			this.tabPageSpectralData_.PerformLayout();
			this.tabPageSearchResults_.ResumeLayout(false);
			this.tabPageDataFileHeader_.ResumeLayout(false);
			this.tabPageIntegrationResults_.ResumeLayout(false);
			this.tabPageIntegrationResults_.PerformLayout();
			this.ResumeLayout(false);

        }
		#endregion
		#endregion
	}
}
