/*
 * Shows an editable grid of ion groups and moves it to and from the command processor's variables.
 * Each group is a row with a start time, a default dwell, a label, a computed cycles-per-second
 * value and up to sixty ion cells. On load, the form restores its saved bounds, labels and formats
 * the grid, copies the processor arrays into rows, and then computes the cycles column. An ion
 * cell holds either a bare mass or "mass:dwell" text; the load, save, fill, sort and rate code all
 * split on the colon and fall back to the row's default dwell. OK commits any edit in progress,
 * sorts, validates each filled row, writes the grid back and stores the bounds, while a
 * right-click menu drives the clipboard, row, fill, sort, recalculation and split-view actions.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FarPoint.Win.Spread.Model;
using FarPoint.Win.Spread.CellType;
using Agilent.MassSpectrometry.MSDChem;
using CoreDA.Properties;

namespace CoreDA
{
    /// <summary>
    /// Summary description for FormSIMGroupTable.
    /// </summary>
    class FormSIMGroupTable : System.Windows.Forms.Form
    {
        #region Variables and Const
        /// <summary>
        /// Every load, save, sort switch, speed check and help lookup goes through this. Only the
        /// constructor that takes it sets it; the parameterless constructor leaves it unset.
        /// </summary>
        private Agilent.MassSpectrometry.CommandProcessor cp;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelFill;
        private System.Windows.Forms.TextBox textBoxIncrement;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripCellRightClick;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCopy;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCut;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemPaste;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemInsertRow;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDeleteRows;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemFillColumnDown;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemFillIonsAcross;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSortStartTime;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemRecalc;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSplitScreenOn;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSplitScreenOff;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private FarPoint.Win.Spread.SheetView fpSpreadSimGrpTbl_Sheet1;
        private FarPoint.Win.Spread.FpSpread fpSpreadSimGrpTbl;
        /// <summary>
        /// True while a second viewport is shown. The split menu handlers check it so that a
        /// viewport is added or removed only once.
        /// </summary>
        private bool m_bSplit;
        /// <summary>
        /// These are grid column indexes. The data code never reads or writes column 0 or row 0, so
        /// group rows run from 1 to MAX_ROWS.
        /// </summary>
        private const int COL_START_TIME = 1;
        private const int COL_DEF_DWELL = 2;
        private const int COL_GROUP_NAME = 3;
        private const int COL_CALC_CPS = 4;
        /// <summary>
        /// Ion cells start here. With MAX_IONS of them, the last one is 5+60-1 = 64, which equals
        /// MAX_COLS.
        /// </summary>
        private const int COL_IONS = 5;

        private const int MAX_IONS = 60;
        private const int MAX_COLS = 64;
        /// <summary>
        /// Rows 1..100 can hold groups. Row loops stop at this bound or, in most methods, at the
        /// first blank start time.
        /// </summary>
        private const int MAX_ROWS = 100;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        internal FormSIMGroupTable()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="cp"></param>
        internal FormSIMGroupTable(Agilent.MassSpectrometry.CommandProcessor cp)
        {
            // cp must be stored before Load runs, because Load fills the grid from it.
            this.cp = cp;
            InitializeComponent();
        }
        #endregion

        #region Event Handlers
        private void FormSIMGroupTable_Load(object sender, System.EventArgs e)
        {

            // The dialog opens with no split viewport, and the split menu handlers follow this
            // flag.
            m_bSplit = false;
            // Size the dialog per previous locations
            int top = Settings.Default.SIMGroupTableTop;
            int left = Settings.Default.SIMGroupTableLeft;
            // Settings keep edges rather than sizes: for example, Top 100 and Bottom 500 give a
            // height of 400.
            int height = Settings.Default.SIMGroupTableBottom - top;
            int width = Settings.Default.SIMGroupTableRight - left;
            SetBounds(left, top, width, height);

            // Init Incr box.
            this.textBoxIncrement.Text = "0";

            string sTemp;
            // Init Stuff for spreadsheet
            FarPoint.Win.Spread.SheetView sheet = this.fpSpreadSimGrpTbl.ActiveSheet;
            // The tall header leaves room for the two-line ion labels built below.
            sheet.ColumnHeader.Rows[0].Height = 52;
            sheet.Columns[COL_START_TIME].Width = 30;
            sTemp = Resources.IDS_SIMGRP_START_TIME;
            sheet.Columns[COL_START_TIME].Label = sTemp;
            sTemp = Resources.IDS_SIMGRP_DEF_DWELL;
            sheet.Columns[COL_DEF_DWELL].Label = sTemp;
            sheet.Columns[COL_DEF_DWELL].Width = 40;
            sTemp = Resources.IDS_SIMGRP_GROUP_LABEL;
            sheet.Columns[COL_GROUP_NAME].Label = sTemp;
            sheet.Columns[COL_GROUP_NAME].Width = 30;
            sTemp = Resources.IDS_SIMGRP_CALC_CPS;
            sheet.Columns[COL_CALC_CPS].Label = sTemp;
            sheet.Columns[COL_CALC_CPS].Width = 30;

            // Each ion header is the resource text, a newline and the ion number 1..60, placed in
            // columns 5..64.
            sTemp = Resources.IDS_SIMGRP_ION;
            {
                string sNum;
                string sLabel;
                for (int i=1; i<=MAX_IONS; i++)
                {
                    sLabel = sTemp;
                    sLabel += "\n";
                    sNum = i.ToString();
                    sLabel += sNum;
                    sheet.Columns[(i+COL_IONS-1)].Label = sLabel;
                    sheet.Columns[(i+COL_IONS-1)].Width = 40;
                }
            }
            // Formats and cell types go on before the values are loaded. The rate column is
            // computed last because it reads the loaded ion and dwell cells.
            SetSpecialFormats();
            LoadTableFromCPVars();
            CalculateCPSCol();
            m_bSplit = false;
        }
        ///<summary>
        /// Load my custom table from CP variables.
        ///</summary>
        private void LoadTableFromCPVars()
        {
            // actual_groups gives the number of filled groups. Nothing is loaded unless it is
            // above 0.
            double d = 0;
            cp.TryGetScalar("actual_groups", out d);
            FarPoint.Win.Spread.SheetView sheet = this.fpSpreadSimGrpTbl.ActiveSheet;
            if (d > 0)
            {
                global::CommandProcessorEx.OBJ_SCALARARRAY scalarArray;
                global::CommandProcessorEx.OBJ_STRINGARRAY stringArray;
                global::CommandProcessorEx.OBJ_SCALARMATRIX scalarMatrix1;
                global::CommandProcessorEx.OBJ_SCALARMATRIX scalarMatrix2;
                double def_dwell = 0;
                int r;
                double t;
                double start_time;
                double dwell;
                OBJ_BASECLASS obj;
                // Each array is fetched and type-checked before use. A missing or mistyped array
                // ends the load, and rows already filled stay as they are.
                if (! cp.GetObject("starttime", out obj))
                    return;
                if (!(obj is global::CommandProcessorEx.OBJ_SCALARARRAY))
                    return;
                scalarArray = (global::CommandProcessorEx.OBJ_SCALARARRAY)obj;
                if (! cp.GetObject("groupname$", out obj))
                    return;
                if (!(obj is global::CommandProcessorEx.OBJ_STRINGARRAY))
                    return;
                stringArray = (global::CommandProcessorEx.OBJ_STRINGARRAY)obj;
                // Sheet row r takes element r-1, so group 0 lands in row 1.
                for (r=1; r<=(int)d; r++)
                {
                    start_time = scalarArray[r-1];
                    sheet.Cells[r,COL_START_TIME].Value = start_time;
                    sheet.Cells[r,COL_GROUP_NAME].Text = stringArray[(ushort)(r-1)];
                }
                if (!cp.GetObject("ions", out obj))
                    return;
                if (!(obj is global::CommandProcessorEx.OBJ_SCALARMATRIX))
                    return;
                scalarMatrix1 = (global::CommandProcessorEx.OBJ_SCALARMATRIX)obj;
                if (!cp.GetObject("dwells",  out obj))
                    return;
                if (!(obj is global::CommandProcessorEx.OBJ_SCALARMATRIX))
                    return;
                scalarMatrix2 = (global::CommandProcessorEx.OBJ_SCALARMATRIX)obj;
                // actual_nions holds each group's ion count. Reusing scalarArray here replaces the
                // start time array, which has already been copied into the grid.
                if (! cp.GetObject("actual_nions", out obj))
                    return;
                if (!(obj is global::CommandProcessorEx.OBJ_SCALARARRAY))
                    return;
                scalarArray = (global::CommandProcessorEx.OBJ_SCALARARRAY)obj;
                for (r=1; r<=(int)d; r++)
                {
                    // start_time now holds the row's ion count from actual_nions, and that count
                    // bounds the inner loop.
                    start_time = scalarArray[r-1];
                    {
                        string sTemp;
                        for (int i=0; i<(int)start_time; i++)
                        {
                            t = scalarMatrix1[r-1,i];
                            dwell = scalarMatrix2[r-1,i];
                            // The first ion's dwell becomes the row's default dwell shown in its
                            // own column.
                            if (i==0)
                            {
                                def_dwell = dwell;
                                sheet.Cells[r,COL_DEF_DWELL].Value = def_dwell;
                            }
                            // An ion whose dwell equals the default shows only the mass; any other
                            // ion gets "mass:dwell". For example, mass 69 with dwell 50 against a
                            // default of 100 becomes "69.00:50".
                            if (dwell==def_dwell)
                            {
                                sheet.Cells[r,i+COL_IONS].Value = t;
                            }
                            else
                            {
                                sTemp = String.Format("{0:F2}:{1:F0}",t, dwell);
                                sheet.Cells[r,i+COL_IONS].Text = sTemp;
                            }
                        }
                    }
                }
            }
            return;
        }
        ///<summary>
        /// Calculate Cycles/Sec Column
        ///</summary>
        private void CalculateCPSCol()
        {

            double dCPS=0;
            double intrascan = 0.8;
            double interscan =  0.009;
            int i;
            int j;
            bool bDone;
            string sTemp;
            double scale;
            double startTime = 0;
            double lastTime = 0;
            double totalTime;
            int nIons;
            double rSpeed = 0;

            FarPoint.Win.Spread.SheetView sheet = this.fpSpreadSimGrpTbl.ActiveSheet;

            // An espeed above 0 selects the smaller per-ion constant, 0.8; otherwise it is 14. The
            // 0.009 factor is the same in both branches.
            cp.TryGetScalar("espeed", out rSpeed);
            if (rSpeed > 0)
            {
                intrascan = 0.8;
                interscan = 0.009;
            }
            else
            {
                intrascan = 14;
                interscan = 0.009;
            }
            i = 1;
            bDone = false;
            // Rows are rated from row 1 until the first blank start time, so rows after a gap get
            // no rate.
            while((!bDone) && i<=MAX_ROWS)
            {
                sTemp = sheet.Cells[i,COL_START_TIME].Text;
                if(sTemp.Length == 0)
                {
                    bDone=true;
                }
                else
                {
                    double def;
                    double dwell=0;
                    double mass=0;
                    // A blank default dwell cell reads as 0.
                    def = Convert.ToDouble(sheet.Cells[i,COL_DEF_DWELL].Value);
                    totalTime = 0;
                    nIons = 0;
                    for (j = COL_IONS; j <= MAX_COLS; j++)
                    {
                        // Each non-blank ion cell adds its dwell, which is the part after a colon
                        // or else the row default. A failed parse leaves 0 in the mass or dwell.
                        sTemp = sheet.Cells[i,j].Text;
                        if (sTemp.Length > 0)
                        {
                            int partCount;
                            string[] pv = sTemp.Split(':');
                            partCount = pv.Length;
                            if (0 < partCount)
                            {
                                double.TryParse(pv[0], out mass);
                            }

                            if (1 < partCount)
                            {
                                double.TryParse(pv[1], out dwell);
                            }
                            else if (partCount < 2)
                            {
                                dwell = def;
                            }
                            totalTime += dwell;
                            nIons++;
                            // The first and last ion masses seen give the spread, which is divided
                            // by the number of gaps between ions.
                            if (nIons == 1)
                            {
                                startTime = mass;
                            }
                            lastTime = mass;
                        }
                    }
                    if (nIons > 0)
                    {
                        if (nIons > 1)
                        {
                            scale = (lastTime-startTime)/(nIons-1);
                        }
                        else
                        {
                            scale = 0;
                        }
                        // Example: three ions at 100, 110 and 120 with dwell 100 each and espeed
                        // above 0 give scale = 20/2 = 10. The denominator is
                        // 2*(0.8+0.009*10)+300+20 = 321.78, so the rate is about 3.11. With one
                        // ion, the first term is 0.
                        dCPS = 1000/((nIons-1)*(intrascan+interscan*scale) + totalTime + 20.0);
                    }
                    else
                    {
                        // A row that has a start time but no ions shows 0.
                        dCPS = 0;
                    }
                    sheet.Cells[i,COL_CALC_CPS].Value = dCPS;
                    i++;
                }
            }
        }
        private void SetSpecialFormats()
        {
    	    // This is called again after sorts and row inserts so that new or moved rows get the
    	    // same locking, colors and cell types. With protection on, only the unlocked ranges
    	    // can be edited, and the rate column is not unlocked here.
    	    FarPoint.Win.Spread.SheetView sheet = this.fpSpreadSimGrpTbl.ActiveSheet;
    
	        sheet.Protect = true;
    
    	    // Set some default cell locking and coloring.
	        // calculated cells
            sheet.Cells[1,COL_CALC_CPS,MAX_ROWS,COL_CALC_CPS].BackColor=Color.Gray;
            sheet.Cells[1,COL_START_TIME,MAX_ROWS,COL_GROUP_NAME].Locked=false;
            sheet.Cells[1,COL_IONS,MAX_ROWS,MAX_COLS].Locked=false;
            // Color the For Information Only Columns
	        // These are the leftmost few columns.
	        FarPoint.Win.Spread.Cell cell = sheet.Cells[1,COL_START_TIME,MAX_ROWS,COL_GROUP_NAME];
            cell.BackColor=Color.Yellow;
            cell.ForeColor=Color.Gray;
            // Set Cell Types Appropriately
            FarPoint.Win.Spread.CellType.NumberCellType ncType;

            // Start time shows three decimals. Default dwell shows whole numbers, centered. The
            // rate shows one decimal. The label and ion columns use the "@" format string.
            cell = sheet.Cells[1,COL_START_TIME,MAX_ROWS,COL_START_TIME];
            ncType = new NumberCellType();
            ncType.Format("0.000");
            cell.CellType = ncType;

            cell = sheet.Cells[1,2,MAX_ROWS,COL_DEF_DWELL];
            ncType = new NumberCellType();
            ncType.Format("0");
            cell.CellType = ncType;
            cell.HorizontalAlignment=FarPoint.Win.Spread.CellHorizontalAlignment.Center;

            cell = sheet.Cells[1,COL_GROUP_NAME,MAX_ROWS,COL_GROUP_NAME];
            ncType = new NumberCellType();
            ncType.Format("@");
            cell.CellType = ncType;

            cell = sheet.Cells[1,COL_CALC_CPS,MAX_ROWS,COL_CALC_CPS];
            ncType = new NumberCellType();
            ncType.Format("0.0");
            cell.CellType = ncType;
            cell.HorizontalAlignment=FarPoint.Win.Spread.CellHorizontalAlignment.Center;

            cell = sheet.Cells[1,COL_IONS,MAX_ROWS,MAX_COLS];
            ncType = new NumberCellType();
            ncType.Format("@");
            cell.CellType = ncType;
            cell.HorizontalAlignment=FarPoint.Win.Spread.CellHorizontalAlignment.Center;

        }
        private void buttonHelp_Click(object sender, System.EventArgs e)
        {
            const int SIMGRPTBL_HELP=3349;
            // Opens the help file found through the command processor at a fixed topic id.
            string FileName = Agilent.MassSpectrometry.MSDChem.MSDChemCPUtil.GetHelpPathName(cp);
            System.Windows.Forms.Help.ShowHelp(this, FileName, System.Windows.Forms.HelpNavigator.TopicId, SIMGRPTBL_HELP.ToString());
        }
        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            // Records 0 in _BUTTON and closes without writing the grid back. OK records 1.
            cp.SetScalar("_BUTTON",0);
            this.DialogResult = DialogResult.OK;
            Close();
        }
        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            // Commits a cell that is still being edited so the sort, validation and save see its
            // text.
            fpSpreadSimGrpTbl.StopCellEditing();
            // Sorting runs before validation, so an error points at the row in its sorted
            // position.
            SortByTime();
            // If any row fails, the dialog stays open with the bad cell active. Nothing is saved
            // and the bounds are not stored.
            if (ValidTable())
            {
                SaveTableToCPVars();
                // User has gone OK - persist the dialog bounds
                Rectangle bounds = this.Bounds;
                // Edges are stored so that Load can rebuild the width as right minus left and the
                // height as bottom minus top.
                Settings.Default.SIMGroupTableTop = bounds.Top;
                Settings.Default.SIMGroupTableBottom = bounds.Bottom;
                Settings.Default.SIMGroupTableLeft = bounds.Left;
                Settings.Default.SIMGroupTableRight = bounds.Right;
                cp.SetScalar("_BUTTON",1);
                this.DialogResult = DialogResult.OK;
                Close();
            }
        }
        ///<summary>
        /// Make sure table is valid. Do all validation.
        ///</summary>
        private bool ValidTable()
        {
            string msgError;
            int    iCol;
            int    iRow;
            string cellText;
            bool   bValid = true;
            bool   bDone = false;

		    FarPoint.Win.Spread.SheetView sheet = this.fpSpreadSimGrpTbl.ActiveSheet;

            iRow = 1;
            // For all rows in sheet ... validate.
            while(!bDone && bValid && iRow <= MAX_ROWS)
            {
                cellText = sheet.Cells[iRow,COL_START_TIME].Text;
                if(String.Empty == cellText)
                {
                    bDone = true; // We found blank row. Must be end of table data.
                }
                if((String.Empty != cellText) && ! ValidRow(iRow, out msgError, out iCol))
                {
                    cellText = msgError;
                    // The offending cell is made active and the grid is focused before the message
                    // box, so the user lands on that cell.
                    sheet.SetActiveCell(iRow,iCol);
                    fpSpreadSimGrpTbl.Focus();
                    MessageBox.Show(cellText, String.Empty, MessageBoxButtons.OK);
                    bValid = false;
                }
                else
                {
                    iRow++;
                }
            }
            return bValid;
        }
        private void SortByTime()
        {
            int		i;
    
	        int		iBlank;

	        bool	bDone;
            FarPoint.Win.Spread.SheetView sheet = this.fpSpreadSimGrpTbl.ActiveSheet;
    
    	    // Start by sorting the ions for each row within the appropriate group.
	        SortIons();
            // Ion reordering runs first, and only when enabled. Protection is then lifted for the
            // whole-row sort.
            sheet.Protect = false;

        	FarPoint.Win.Spread.SortInfo[] arySortInfo = new FarPoint.Win.Spread.SortInfo[1];
	        arySortInfo[0] = new FarPoint.Win.Spread.SortInfo(COL_START_TIME, true);
            // Sorts rows 1..100 across all 64 columns by ascending start time, so each group's
            // ions move with it.
            sheet.SortRange(1, 1, MAX_ROWS, MAX_COLS,true,arySortInfo);

	        // Now find out if there are any blank rows and ship them to the bottom
	        i = 1;
	        bDone = false;
	        // Finds the first row whose start time is blank.
	        while(! bDone && i <= MAX_ROWS)
	        {
		        if(sheet.Cells[i,COL_START_TIME].Text.Length == 0)
		        {
			        bDone = true;
		        }
		        else
		        {
			        i ++;
		        }
	        }
	        if(i == MAX_ROWS)
	        {
		        return;
	        }
	        // Track start of blank rows
	        iBlank = i;
            i = iBlank;
	        // Track end of blank rows.
	        bDone = true;
	        // From that row, scans for the next row that has a start time. If none turns up before
	        // MAX_ROWS, the blanks already trail the data and nothing is moved.
	        while(bDone && i <= MAX_ROWS)
	        {
		        if(sheet.Cells[i,COL_START_TIME].Text.Length >0)
		        {
			        bDone = false;
		        }
		        else
		        {
			        i ++;
		        }
	        }
	        if(bDone)
	        {
		        return;
	        }
            // The blank block is cut, its rows are removed, and the block is pasted over the last
            // rows. For example, blanks at rows 3-4 with data at row 5 give a count of 2 and n =
            // 100-2+1 = 99.
            sheet.AddSelection(iBlank,COL_START_TIME,(i-iBlank), MAX_COLS);
	        sheet.ClipboardCut();
            sheet.Rows.Remove(iBlank, (i - iBlank) );
            int n = MAX_ROWS - ((i - iBlank)) + 1;
            sheet.AddSelection(n,COL_START_TIME,MAX_ROWS, MAX_COLS);
            sheet.ClipboardPaste();
            // The active cell returns to the top-left data cell. Protection and formats are then
            // reapplied so the rows shifted by the removal and paste carry the standard locking,
            // colors and types.
            sheet.SetActiveCell(1,1);
            sheet.Protect = true;

	        // Set Up Special formats again!
	        SetSpecialFormats();

        }
        private void SaveTableToCPVars()
        {
            global::CommandProcessorEx.OBJ_SCALARARRAY scalarArray;
            global::CommandProcessorEx.OBJ_STRINGARRAY stringArray;
            global::CommandProcessorEx.OBJ_SCALARMATRIX scalarMatrixT;
            global::CommandProcessorEx.OBJ_SCALARMATRIX scalarMatrixD;
            double startTime;
            double dwell = 0;
            int r;
            int totalRows;
            string sTemp;
            double defDwell;
            OBJ_BASECLASS obj;

		    FarPoint.Win.Spread.SheetView sheet = this.fpSpreadSimGrpTbl.ActiveSheet;

            // The save writes into arrays the command processor already holds. If any array is
            // missing or mistyped, the save stops and the variables after it keep their old
            // values.
            if (! cp.GetObject("starttime", out obj))
                return;
            if (!(obj is global::CommandProcessorEx.OBJ_SCALARARRAY))
                return;
            scalarArray = (global::CommandProcessorEx.OBJ_SCALARARRAY)obj;
            if (! cp.GetObject("groupname$", out obj))
                return;
            if (!(obj is global::CommandProcessorEx.OBJ_STRINGARRAY))
                return;
            stringArray = (global::CommandProcessorEx.OBJ_STRINGARRAY)obj;
            r = 1;
            totalRows = 1;
            // Blank rows are skipped, so the filled rows are packed: filled rows 1, 2 and 5 become
            // elements 0, 1 and 2.
            for (int i=1; i<=MAX_ROWS; i++)
            {
                sTemp = sheet.Cells[i,COL_START_TIME].Text;
                if (String.Empty != sTemp)
                {
                    // We have another good row
                    startTime = (double)(sheet.Cells[i,COL_START_TIME].Value);
                    // The cast above needs the start time cell to hold a double.
                    scalarArray[r-1] = startTime;
                    sTemp = sheet.Cells[i,COL_GROUP_NAME].Text;
                    stringArray[(r-1)] = sTemp;
                    r ++;
                    totalRows++;
                }
            }
            // totalRows starts at 1, so subtracting 1 gives the number of filled rows.
            cp.SetScalar("actual_groups", totalRows-1);
            if (!cp.GetObject("ions", out obj))
                return;
            if (!(obj is global::CommandProcessorEx.OBJ_SCALARMATRIX))
                return;
            scalarMatrixT = (global::CommandProcessorEx.OBJ_SCALARMATRIX)obj;
            if (!cp.GetObject("dwells", out obj))
                return;
            if (!(obj is global::CommandProcessorEx.OBJ_SCALARMATRIX))
                return;
            scalarMatrixD = (global::CommandProcessorEx.OBJ_SCALARMATRIX)obj;
            if (! cp.GetObject("actual_nions", out obj))
                return;
            if (!(obj is global::CommandProcessorEx.OBJ_SCALARARRAY))
                return;
            scalarArray = (global::CommandProcessorEx.OBJ_SCALARARRAY)obj;
            r = 1;
            // The second pass repeats the same row filter so that matrix row r-1 lines up with
            // start time element r-1. The default dwell cell is unboxed as a double.
            for (int i=1; i<= MAX_ROWS; i++)
            {
                sTemp = sheet.Cells[i,COL_START_TIME].Text;
                if (String.Empty != sTemp)
                {
                    // We have another good row
                    defDwell = (double)sheet.Cells[i,COL_DEF_DWELL].Value;
                    {
                        // dwellNum packs the non-blank ion cells to the left: ions in columns 5
                        // and 8 become matrix columns 0 and 1, and the final count goes to
                        // actual_nions.
                        int dwellNum=0;
                        double t=0;
                        int j;
                        j = COL_IONS;
                        while(j <= MAX_COLS)
                        {
                            sTemp = sheet.Cells[i,j].Text;
                            if (String.Empty != sTemp)
                            {
                                // We have another ion value.
                                int partCount;
                                // For example, "69:50" stores mass 69 with dwell 50, and "131"
                                // stores mass 131 with the row's default dwell.
                                string[] pv = sTemp.Split(':');
                                partCount = pv.Length;
                                if (0 < partCount)
                                {
                                    double.TryParse(pv[0], out t);
                                }
                                if (1 < partCount)
                                {
                                    double.TryParse(pv[1], out dwell);
                                }
                                else if (partCount<2)
                                {
                                    dwell = defDwell;
                                }
                                scalarMatrixT[r-1,dwellNum] = t;
                                scalarMatrixD[r-1,dwellNum] = dwell;
                                dwellNum ++;
                            }
                            j++;
                        }
                        scalarArray[r-1] = dwellNum;
                    }
                    r ++;
                }
            }
    
        }
        ///<summary>
        /// Check if it's a valid row.
        ///</summary>
        private bool ValidRow(int n, out string iError, out int iCol)
        {
            // iCol and iError are set on failure so that ValidTable can activate the cell and show
            // the message.
            iError = String.Empty;
            iCol = 0;
            double value;

		    FarPoint.Win.Spread.SheetView sheet = this.fpSpreadSimGrpTbl.ActiveSheet;
            // Start time must be non-negative, default dwell 1..500, and the label at most 15
            // characters; ion cells are not checked here. Unboxing needs the start time cell to
            // hold a double; a blank default dwell reads as 0.
            value = (double)(sheet.Cells[n,COL_START_TIME].Value);
            if (value < 0)
            {
                iCol  = COL_START_TIME;
                iError = Resources.IDS_SIMGRP_ERR_STARTTIME;
                return false;
            }
            value = Convert.ToDouble(sheet.Cells[n,COL_DEF_DWELL].Value);
            if (value < 1 || value > 500)
            {
                iCol  = COL_DEF_DWELL;
                iError = Resources.IDS_SIMGRP_ERR_DWELL;
                return false;
            }

            if (sheet.Cells[n,COL_GROUP_NAME].Text.Length > 15)
            {
                iCol  = COL_GROUP_NAME;
                iError = Resources.IDS_SIMGRP_ERR_GROUP_LABEL;
                return false;
            }
            return true;
        }
        private void SortIons()
        {
	        double value;

	        double dwell=0; 

	        int i;

	        string sTemp;

	        int j,partCount,nIons;
	        double m=0;

	        double bSort=0;

	        string myString;

		    FarPoint.Win.Spread.SheetView sheet = this.fpSpreadSimGrpTbl.ActiveSheet;

            // First, bail if we're not sorting ion columns.
	        cp.TryGetScalar("simtblsort", out bSort);
	        // A simtblsort value of 0 turns ion reordering off; any nonzero value lets the rest
	        // run.
	        if (bSort == 0)
	        {
		        return;
	        }
	        // Allow as we need to.
            sheet.Protect = false;

	        // Loop thru all rows.
	        for (i = 1; i <= MAX_ROWS; i++)
	        {
		        sTemp = sheet.Cells[i,COL_START_TIME].Text;
		        if (String.Empty != sTemp)
		        {
			        // A scratch row is inserted above the group, which pushes the group to row
			        // i+1. The scratch row holds each ion's dwell in the same column while the
			        // group row holds bare masses, and the scratch row is removed at the end so
			        // the group returns to row i.
			        sheet.Rows.Add(i,1);
			        // Get each ion value... put in to temp column.
			        j = COL_IONS;
			        value = 0;
			        nIons = 0;
			        while(j <= MAX_COLS)
			        {
				        sTemp = sheet.Cells[i+1,j].Text;
				        if (String.Empty != sTemp)
				        {
                            string[] pv = sTemp.Split(':');
                            partCount = pv.Length;
                            if (0 < partCount)
                            {
                                double.TryParse(pv[0], out value);
                            }
                            if (1 < partCount)
                            {
                                double.TryParse(pv[1], out dwell);
                            }
                            // The cell is rewritten as the numeric mass. The dwell goes to the
                            // scratch row only when the text had one, and a failed parse writes 0.
                            sheet.Cells[i+1,j].Value = value;
					        // Copy the dwell cells too...
					        if (partCount > 1)
					        {
						        sheet.Cells[i,j].Value = dwell;
					        }
					        nIons ++;
				        }
				        j++;
			        }
			        // Do a sort of the ion numbers
			        if(nIons > 0)
			        {
				        // Sort ascending order
                        FarPoint.Win.Spread.SortInfo[] arySortInfo = new FarPoint.Win.Spread.SortInfo[1];
                        arySortInfo[0] = new FarPoint.Win.Spread.SortInfo(COL_IONS, true);
                        sheet.SortRange(i,COL_IONS,1,MAX_IONS,true,arySortInfo);
				        // Move non-blank ions to start of columns.
                        sheet.MoveRange(i, (MAX_COLS - nIons + 1), i+1, MAX_COLS,0,-(MAX_IONS-nIons),false);
			        }
			        // update the dwell...
			        j = COL_IONS;
			        m = 0;
			        while(j <= MAX_COLS)
			        {
				        sTemp = sheet.Cells[i+1,j].Text;
				        if (String.Empty != sTemp)
				        {
					        // This relies on the first pass having stored a double in each
					        // non-blank ion cell.
					        m = (double)(sheet.Cells[i+1,j].Value);
					        // Hopefully the dwell will be in the row above.
					        sTemp = sheet.Cells[i,j].Text;
					        if (String.Empty != sTemp)
					        {
						        dwell = (double)(sheet.Cells[i,j].Value);
						        // Ions with a dwell in the scratch row get "mass:dwell" text back;
						        // for example, 69 and 50 become "69.00:50". Ions without a dwell
						        // stay as bare numbers.
						        myString = String.Format("{0:F2}:{1:F0}",m,dwell);
						        sheet.Cells[i+1,j].Text = myString;
					        }
				        }
				        j++;
			        }

			        // Put the results back to original row.
			        sheet.Rows.Remove(i,1);
		        }
	        }
	        // OK lets set the protection back on.
	        sheet.Protect = true;
	        // Add function to re-Set up Special formats again!
	        SetSpecialFormats();
        }
        #endregion

        ///<summary>
        /// This is to trap the right-click mouse event
        ///</summary>
        private void fpSpreadSimGrpTbl_CellClick(object sender, FarPoint.Win.Spread.CellClickEventArgs e)
        {
            // Only right clicks are handled here; other clicks keep the grid's normal behavior.
            if (e.Button != MouseButtons.Right)
            {
                return;
            }

        	// The click position is offset by the form's bounds before the menu is shown. The
        	// click is then cancelled so the grid does not act on it.
        	int mouseX = e.X + this.Bounds.X;
	        int mouseY = e.Y + this.Bounds.Y;

            contextMenuStripCellRightClick.Show((int)mouseX, (int)mouseY);
            e.Cancel = true;
        }

        private void toolStripMenuItemCopy_Click(object sender, System.EventArgs e)
        {
            FarPoint.Win.Spread.SheetView sheet = this.fpSpreadSimGrpTbl.ActiveSheet;
            // Ends any edit in progress so the copied cells include its text.
            fpSpreadSimGrpTbl.StopCellEditing();
            sheet.ClipboardCopy();
        }

        private void toolStripMenuItemCut_Click(object sender, System.EventArgs e)
        {
            FarPoint.Win.Spread.SheetView sheet = this.fpSpreadSimGrpTbl.ActiveSheet;
            // Protection is lifted only for the clipboard change and restored right after.
            sheet.Protect = false;
            sheet.ClipboardCut();
            sheet.Protect = true;
        }

        private void toolStripMenuItemPaste_Click(object sender, System.EventArgs e)
        {
            FarPoint.Win.Spread.SheetView sheet = this.fpSpreadSimGrpTbl.ActiveSheet;
            // Protection is lifted only for the paste and restored right after.
            sheet.Protect = false;
            sheet.ClipboardPaste();
            sheet.Protect = true;
        }

        private void toolStripMenuItemInsertRow_Click(object sender, System.EventArgs e)
        {
            FarPoint.Win.Spread.SheetView sheet = this.fpSpreadSimGrpTbl.ActiveSheet;
            sheet.Protect = false;
            // A blank row is inserted at the active row, pushing that row and the ones below it
            // down. Formats are then reapplied so the new row gets the standard locking, colors
            // and types.
            int nIndex = sheet.ActiveRow.Index;
            sheet.Rows.Add(nIndex, 1);
            sheet.Protect = true;
            SetSpecialFormats();
        }

        private void toolStripMenuItemDeleteRows_Click(object sender, System.EventArgs e)
        {
            FarPoint.Win.Spread.SheetView sheet = this.fpSpreadSimGrpTbl.ActiveSheet;
            // Only the first selection is used.
            FarPoint.Win.Spread.Model.CellRange cr = sheet.GetSelection(0);
            int rStart, rEnd;
            int cStart, cEnd;
            int iCount;
            // expand the selection to acutally cut what we want
            rStart = cr.Row;
            rEnd = cr.Row + cr.RowCount - 1;
            cStart = cr.Column;
            cEnd = cr.Column + cr.ColumnCount - 1;
            // The cut is widened to all columns from the start time for the selected rows, and
            // then those rows are removed.
            sheet.AddSelection(rStart, COL_START_TIME, cr.RowCount, MAX_COLS);
            sheet.Protect = false;
            sheet.ClipboardCut();
            sheet.Rows.Remove(cr.Row, cr.RowCount);
            // Add some blank ones if we need to
            if (rEnd > rStart)
            {
                // Only a multi-row selection appends the same number of blank rows at the end; for
                // example, deleting rows 4-6 appends 3.
                iCount = sheet.Rows.Count;
                sheet.Rows.Add(iCount,cr.RowCount);
            }
            sheet.Protect = true;
        }

        private void toolStripMenuItemFillColumnDown_Click(object sender, System.EventArgs e)
        {
            FarPoint.Win.Spread.SheetView sheet = this.fpSpreadSimGrpTbl.ActiveSheet;
            fpSpreadSimGrpTbl.StopCellEditing();
            // Uses the first selection. Its top cell is the seed, and the rows below it, down to
            // MAX_ROWS, are filled.
            FarPoint.Win.Spread.Model.CellRange cr = sheet.GetSelection(0);
            int rStart, rEnd;
            int cStart, cEnd;
            double v0;
            double inc;
            string rString;
            int number;
            int i;
            rStart = cr.Row;
            cStart = cr.Column;
            rEnd = cr.Row + cr.RowCount - 1;
            cEnd = cr.Column + cr.ColumnCount - 1;
            // Protect rows
            if (rEnd > MAX_ROWS)
                rEnd = MAX_ROWS;

            v0 = 0;
            // Start time and default dwell fill numerically: each row adds the increment to the
            // row above. For example, seed 5.0 with increment 0.5 over four rows gives 5.5, 6.0
            // and 6.5, and an unparsable increment acts as 0.
            if (cStart == COL_START_TIME || cStart == COL_DEF_DWELL)
                v0 = Convert.ToDouble(sheet.Cells[rStart,cStart].Value);
            rString = sheet.Cells[rStart,cStart].Text;
            // The rate column is never filled.
            if (cStart == COL_CALC_CPS)
            {
                return;
            }
            number = rEnd - rStart;
            if (number > 0)
            {
                if (cStart == COL_START_TIME || cStart == COL_DEF_DWELL)
                {
                    double.TryParse(textBoxIncrement.Text, out inc);
                }
                else
                {
                    inc = 0;
                }
                for (i=(rStart+1); i<=(number+rStart); i++)
                {
                    if (cStart == COL_START_TIME || cStart == COL_DEF_DWELL)
                    {
                        v0 += inc;
                        sheet.Cells[i,cStart].Value = v0;
                    }
                    else
                    {
                        // Label and ion columns copy the seed's text into every row below.
                        sheet.Cells[i,cStart].Text = rString;
                    }
                }
            }
        }

        private void toolStripMenuItemFillIonsAcross_Click(object sender, System.EventArgs e)
        {
            FarPoint.Win.Spread.SheetView sheet = this.fpSpreadSimGrpTbl.ActiveSheet;
            fpSpreadSimGrpTbl.StopCellEditing();
            FarPoint.Win.Spread.Model.CellRange cr = sheet.GetSelection(0);
            int rStart, rEnd;
            int cStart, cEnd;
            string rString;
            double iValue=0;
            double dwell=0;
            double inc;
            int i,partCount=0;
            int number;
            string sTemp;
            rStart = cr.Row;
            cStart = cr.Column;
            rEnd = cr.Row + cr.RowCount - 1;
            cEnd = cr.Column + cr.ColumnCount - 1;
            // A fill runs only when the selection starts in an ion column, and it works along the
            // selection's top row.
            if (cStart < COL_IONS)
                return;
            rString = sheet.Cells[rStart,cStart].Text;
            // A seed of "69:50" gives mass 69 and dwell 50. An empty or unparsable seed starts
            // from 0.
            if (String.Empty != rString)
            {
                // Maybe we are on a dwell? Look for mass:dwell format
                string[] pv = rString.Split(':');
                partCount = pv.Length;
                if (0 < partCount)
                {
                    double.TryParse(pv[0], out iValue);
                }
                if (1 < partCount)
                {
                    double.TryParse(pv[1], out dwell);
                }
            }
            number = cEnd - cStart;
            if (number > 0)
            {
                rString = textBoxIncrement.Text;
                double.TryParse(rString, out inc);
                // Each next column adds the increment to the mass and keeps the seed's dwell. For
                // example, "69:50" with increment 1 over three columns writes "70.00:50" and
                // "71.00:50"; a seed without a colon writes plain numbers.
                for (i = (cStart+1); i <= (number+cStart); i++)
                {
                    iValue += inc;
                    if (partCount < 2)
                    {
                        sheet.Cells[rStart,i].Value = iValue;
                    }
                    else
                    {
                        sTemp = String.Format("{0:F2}:{1:F0}",iValue, dwell);
                        sheet.Cells[rStart,i].Text = sTemp;
                    }
                }
            }
        }

        private void toolStripMenuItemSortStartTime_Click(object sender, System.EventArgs e)
        {
            // Runs the same ion and row sort as OK, but without validating or saving.
            SortByTime();
        }

        private void toolStripMenuItemRecalc_Click(object sender, System.EventArgs e)
        {
            // The rate column is recomputed only here and on load, not as cells are edited.
            CalculateCPSCol();
        }

        private void toolStripMenuItemSplitScreenOn_Click(object sender, System.EventArgs e)
        {
            toolStripMenuItemSplitScreenOff.Checked = false;
            toolStripMenuItemSplitScreenOn.Checked = true;
            // The flag stops a second viewport from being added twice. The check marks update
            // either way.
            if (!m_bSplit)
            {
                m_bSplit = true;
                fpSpreadSimGrpTbl.AddViewport(1,1);
            }
        }

        private void toolStripMenuItemSplitScreenOff_Click(object sender, System.EventArgs e)
        {
            FarPoint.Win.Spread.SheetView sheet = this.fpSpreadSimGrpTbl.ActiveSheet;
            toolStripMenuItemSplitScreenOff.Checked = true;
            toolStripMenuItemSplitScreenOn.Checked = false;
            if (m_bSplit)
            {
                m_bSplit = false;
                // Removing the split also moves the active cell back to the top-left data cell.
                fpSpreadSimGrpTbl.RemoveViewport(1,1);
                sheet.SetActiveCell(1,1);
            }

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // components owns the context menu, so disposing it releases that menu along with the
            // form.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelFill = new System.Windows.Forms.Label();
            this.textBoxIncrement = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.contextMenuStripCellRightClick = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemCut = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemInsertRow = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDeleteRows = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemFillColumnDown = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemFillIonsAcross = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemSortStartTime = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemRecalc = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemSplitScreenOn = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemSplitScreenOff = new System.Windows.Forms.ToolStripMenuItem();
            this.fpSpreadSimGrpTbl_Sheet1 = new FarPoint.Win.Spread.SheetView();
            this.fpSpreadSimGrpTbl = new FarPoint.Win.Spread.FpSpread();
            this.contextMenuStripCellRightClick.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fpSpreadSimGrpTbl_Sheet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpSpreadSimGrpTbl)).BeginInit();
            this.SuspendLayout();
            // 
            // labelFill
            // 
            this.labelFill.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelFill.AutoSize = true;
            this.labelFill.Location = new System.Drawing.Point(13, 267);
            this.labelFill.Name = "labelFill";
            this.labelFill.Size = new System.Drawing.Size(161, 13);
            this.labelFill.TabIndex = 0;
            this.labelFill.Text = "Fill down/across using increment";
            // 
            // textBoxIncrement
            // 
            this.textBoxIncrement.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBoxIncrement.Location = new System.Drawing.Point(180, 264);
            this.textBoxIncrement.Name = "textBoxIncrement";
            this.textBoxIncrement.Size = new System.Drawing.Size(59, 20);
            this.textBoxIncrement.TabIndex = 1;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonOK.Location = new System.Drawing.Point(274, 259);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 28);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(380, 259);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 28);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonHelp.Location = new System.Drawing.Point(486, 259);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(75, 28);
            this.buttonHelp.TabIndex = 4;
            this.buttonHelp.Text = "&Help";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // contextMenuStripCellRightClick
            // 
            this.contextMenuStripCellRightClick.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemCopy,
            this.toolStripMenuItemCut,
            this.toolStripMenuItemPaste,
            this.toolStripSeparator1,
            this.toolStripMenuItemInsertRow,
            this.toolStripMenuItemDeleteRows,
            this.toolStripSeparator2,
            this.toolStripMenuItemFillColumnDown,
            this.toolStripMenuItemFillIonsAcross,
            this.toolStripSeparator3,
            this.toolStripMenuItemSortStartTime,
            this.toolStripMenuItemRecalc,
            this.toolStripSeparator4,
            this.toolStripMenuItemSplitScreenOn,
            this.toolStripMenuItemSplitScreenOff});
            this.contextMenuStripCellRightClick.Name = "contextMenuStripCellRightClick";
            this.contextMenuStripCellRightClick.Size = new System.Drawing.Size(195, 270);
            // 
            // toolStripMenuItemCopy
            // 
            this.toolStripMenuItemCopy.Name = "toolStripMenuItemCopy";
            this.toolStripMenuItemCopy.Size = new System.Drawing.Size(194, 22);
            this.toolStripMenuItemCopy.Text = "Copy";
            this.toolStripMenuItemCopy.Click += new System.EventHandler(this.toolStripMenuItemCopy_Click);
            // 
            // toolStripMenuItemCut
            // 
            this.toolStripMenuItemCut.Name = "toolStripMenuItemCut";
            this.toolStripMenuItemCut.Size = new System.Drawing.Size(194, 22);
            this.toolStripMenuItemCut.Text = "Cut";
            this.toolStripMenuItemCut.Click += new System.EventHandler(this.toolStripMenuItemCut_Click);
            // 
            // toolStripMenuItemPaste
            // 
            this.toolStripMenuItemPaste.Name = "toolStripMenuItemPaste";
            this.toolStripMenuItemPaste.Size = new System.Drawing.Size(194, 22);
            this.toolStripMenuItemPaste.Text = "Paste";
            this.toolStripMenuItemPaste.Click += new System.EventHandler(this.toolStripMenuItemPaste_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(191, 6);
            // 
            // toolStripMenuItemInsertRow
            // 
            this.toolStripMenuItemInsertRow.Name = "toolStripMenuItemInsertRow";
            this.toolStripMenuItemInsertRow.Size = new System.Drawing.Size(194, 22);
            this.toolStripMenuItemInsertRow.Text = "Insert Row";
            this.toolStripMenuItemInsertRow.Click += new System.EventHandler(this.toolStripMenuItemInsertRow_Click);
            // 
            // toolStripMenuItemDeleteRows
            // 
            this.toolStripMenuItemDeleteRows.Name = "toolStripMenuItemDeleteRows";
            this.toolStripMenuItemDeleteRows.Size = new System.Drawing.Size(194, 22);
            this.toolStripMenuItemDeleteRows.Text = "Delete Rows";
            this.toolStripMenuItemDeleteRows.Click += new System.EventHandler(this.toolStripMenuItemDeleteRows_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(191, 6);
            // 
            // toolStripMenuItemFillColumnDown
            // 
            this.toolStripMenuItemFillColumnDown.Name = "toolStripMenuItemFillColumnDown";
            this.toolStripMenuItemFillColumnDown.Size = new System.Drawing.Size(194, 22);
            this.toolStripMenuItemFillColumnDown.Text = "Fill Column Down";
            this.toolStripMenuItemFillColumnDown.Click += new System.EventHandler(this.toolStripMenuItemFillColumnDown_Click);
            // 
            // toolStripMenuItemFillIonsAcross
            // 
            this.toolStripMenuItemFillIonsAcross.Name = "toolStripMenuItemFillIonsAcross";
            this.toolStripMenuItemFillIonsAcross.Size = new System.Drawing.Size(194, 22);
            this.toolStripMenuItemFillIonsAcross.Text = "Fill Ions Across";
            this.toolStripMenuItemFillIonsAcross.Click += new System.EventHandler(this.toolStripMenuItemFillIonsAcross_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(191, 6);
            // 
            // toolStripMenuItemSortStartTime
            // 
            this.toolStripMenuItemSortStartTime.Name = "toolStripMenuItemSortStartTime";
            this.toolStripMenuItemSortStartTime.Size = new System.Drawing.Size(194, 22);
            this.toolStripMenuItemSortStartTime.Text = "Sort Start Time";
            this.toolStripMenuItemSortStartTime.Click += new System.EventHandler(this.toolStripMenuItemSortStartTime_Click);
            // 
            // toolStripMenuItemRecalc
            // 
            this.toolStripMenuItemRecalc.Name = "toolStripMenuItemRecalc";
            this.toolStripMenuItemRecalc.Size = new System.Drawing.Size(194, 22);
            this.toolStripMenuItemRecalc.Text = "Recalculate Cycles/Sec";
            this.toolStripMenuItemRecalc.Click += new System.EventHandler(this.toolStripMenuItemRecalc_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(191, 6);
            // 
            // toolStripMenuItemSplitScreenOn
            // 
            this.toolStripMenuItemSplitScreenOn.Name = "toolStripMenuItemSplitScreenOn";
            this.toolStripMenuItemSplitScreenOn.Size = new System.Drawing.Size(194, 22);
            this.toolStripMenuItemSplitScreenOn.Text = "Split Screen On";
            this.toolStripMenuItemSplitScreenOn.Click += new System.EventHandler(this.toolStripMenuItemSplitScreenOn_Click);
            // 
            // toolStripMenuItemSplitScreenOff
            // 
            this.toolStripMenuItemSplitScreenOff.Name = "toolStripMenuItemSplitScreenOff";
            this.toolStripMenuItemSplitScreenOff.Size = new System.Drawing.Size(194, 22);
            this.toolStripMenuItemSplitScreenOff.Text = "Split Screen Off";
            this.toolStripMenuItemSplitScreenOff.Click += new System.EventHandler(this.toolStripMenuItemSplitScreenOff_Click);
            // 
            // fpSpreadSimGrpTbl_Sheet1
            // 
            this.fpSpreadSimGrpTbl_Sheet1.Reset();
            this.fpSpreadSimGrpTbl_Sheet1.SheetName = "Sheet1";
            // 
            // fpSpreadSimGrpTbl
            // 
            this.fpSpreadSimGrpTbl.AccessibleDescription = "fpSpreadSimGrpTbl, Sheet1, Row 0, Column 0, ";
            this.fpSpreadSimGrpTbl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fpSpreadSimGrpTbl.Location = new System.Drawing.Point(16, 13);
            this.fpSpreadSimGrpTbl.Name = "fpSpreadSimGrpTbl";
            this.fpSpreadSimGrpTbl.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.fpSpreadSimGrpTbl_Sheet1});
            this.fpSpreadSimGrpTbl.Size = new System.Drawing.Size(545, 230);
            this.fpSpreadSimGrpTbl.TabIndex = 5;
            this.fpSpreadSimGrpTbl.CellClick += new FarPoint.Win.Spread.CellClickEventHandler(this.fpSpreadSimGrpTbl_CellClick);
            // 
            // FormSIMGroupTable
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(577, 301);
            this.Controls.Add(this.fpSpreadSimGrpTbl);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.textBoxIncrement);
            this.Controls.Add(this.labelFill);
            this.Name = "FormSIMGroupTable";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SIM Group Table";
            this.Load += new System.EventHandler(this.FormSIMGroupTable_Load);
            this.contextMenuStripCellRightClick.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fpSpreadSimGrpTbl_Sheet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpSpreadSimGrpTbl)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
