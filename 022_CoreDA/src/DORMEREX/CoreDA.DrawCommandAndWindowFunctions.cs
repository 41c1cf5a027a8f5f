/*
 * Provides script-callable commands and functions that draw spectra and chromatograms in numbered
 * plot windows, report on script objects and windows, and add or change entries in a spectral
 * library. Each static entry point unpacks its arguments by 1-based position and hands the work to
 * an instance method on the CoreDA module taken from the client, or wraps its answer in a new
 * scalar or string result object. Drawing runs in a fixed order: resolve the named object, derive
 * its data range and then its display range, set its attributes, fill the window's container, and
 * only then create the form. The form is sized from the container's fractional position. Each
 * window's position is kept as fractions of the client area, both in per-window attributes and in
 * the container, and moves read it back from there. Other helpers snap a coordinate to the nearest
 * real data point by binary search, rebuild a 17-entry pen table from the colour choices, and
 * open, write and close the library around each edit.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;

using System.Windows.Forms;
using System.Runtime.InteropServices;

using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.DORMEREXClass;
using Agilent.MassSpectrometry.HIACPModule;
using Agilent.MassSpectrometry.DataFile;
using Agilent.MassSpectrometry.PBMSearch;
using MSDChem = Agilent.MassSpectrometry.MSDChem;
using PBMSearch = Agilent.MassSpectrometry.PBMSearch;



namespace DORMEREX
{
	public partial class CoreDA
	{
        #region commands
        #region draw<CGram/MS>

        /// <summary>
        /// Command "draw" move and resize the active data plot window to the requested rectangle; 
        /// assigns spectra and chromatograms to it. 
        /// </summary>
        /// <remarks>
        /// <para>
        /// This command permits developers to view both chromatograms and mass spectrum in an 
        /// ad hoc manner while simultaneously exploring the capabilities of the CP scripting environment.
        /// In other words, further details are unnecessary.
        /// </para>
        /// </remarks>
        /// <param name="cpClient">THIA module interface.</param>
        /// <param name="args">An OBJ_NUMERIC representing the target viewer window number 
        /// (counting starts with 1).
        /// An OBJ_STRING containing the desired variable name.
        /// An OBJ_NUMERIC[2] being the element of an OBJ_RANGE pair representing the lower and upper X-axis limits.
        /// An OBJ_NUMERIC[2] being the element of an OBJ_RANGE pair representing the lower and upper Y-axis limits.</param>
        public static void da_command_draw(MSDChem.CCpClient cpClient, MSDChem.OBJ_BASECLASS[] args)
        {
            Agilent.MassSpectrometry.CommandProcessor cp = cpClient.CP;
            CoreDA ad = cpClient.DORMEREXModule as CoreDA;

            // The window number defaults to 1 when the argument is missing, and it is rounded
            // rather than truncated, so a script value of 2.6 selects window 3.
            int iWindow = (int)Math.Round(MSDChem.OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, (ushort)1, 1.0));
            // When the second argument is absent the command draws the script variable named "X".
            // Otherwise the string parameter gives the variable name.
            string strNameOfObject = null == MSDChem.OBJ_BASECLASS.CP_PARAM(args, (ushort)2)
                ? "X" : MSDChem.OBJ_STRING.CP_STRINGPARAM(args, (ushort)2);
            // The X limits stay doubles, while the Y limits are rounded to ints before
            // GetDispRange sees them. Every limit defaults to 0.0 when its range argument is
            // missing.
            double x0 = global::CommandProcessorEx.OBJ_RANGE.CP_LORANGEPARAMDEFAULT(args, (ushort)3, 0.0);
            double x1 = global::CommandProcessorEx.OBJ_RANGE.CP_HIRANGEPARAMDEFAULT(args, (ushort)3, 0.0);
            int y0 = (int)Math.Round(global::CommandProcessorEx.OBJ_RANGE.CP_LORANGEPARAMDEFAULT(args, (ushort)4, 0.0));
            int y1 = (int)Math.Round(global::CommandProcessorEx.OBJ_RANGE.CP_HIRANGEPARAMDEFAULT(args, (ushort)4, 0.0));

            // The instance overload below does the actual work against the module attached to this
            // client.
            ad.da_command_draw(cp, iWindow, strNameOfObject, x0, x1, y0, y1);
        }


        /// <summary>
        /// The steps run in a set order: range check, symbol lookup, data range, display range
        /// (which needs the data range), attributes, container fill, then form creation, which
        /// reads what the container fill stored.
        /// </summary>
        private void da_command_draw(Agilent.MassSpectrometry.CommandProcessor cp, int window, string strNameOfObject, double x0, double x1, int y0, int y1)
        {
            Agilent.MassSpectrometry.MSDChem.OBJ_BASECLASS objBaseClass;

            // Accepted window numbers run from 1 to VW_NUMWIN - 1. Slot 0 exists in the per-window
            // tables but can't be drawn into by script.
            if (window < 1 || window >= CoreDA.VW_NUMWIN)
                throw new Agilent.MassSpectrometry.CommandProcessorException("IDS_APLIC_WINNUM_OUTOFRANGE", global::CoreDA.Properties.Resources.IDS_APLIC_WINNUM_OUTOFRANGE);

            // Fetch the spectrum/chromatgoram to draw.
            if (!cp.GetObject(strNameOfObject, out objBaseClass))
            {
                // The lookup fails when no script variable has this name, and the error text names
                // it.
                throw new Agilent.MassSpectrometry.CommandProcessorException("ERR_CP_UNDEFINED_SYMBOL", string.Format(global::CoreDA.Properties.Resources.ERR_CP_UNDEFINED_SYMBOL, strNameOfObject));
            }

            // Get information about the data range based upon object type,
            // loaded object, and loaded file.
            CoreDA.DAGRA_DATARANGE dataRange;
            // The data range depends on the object's type and contents. It must be computed before
            // the display range, which takes it as input.
            GetDataRange(objBaseClass, out dataRange);

            // Initialize ordinate label range.  Check args to see if plot and
            // ordinate label ranges are to be initialized with arguments.
            CoreDA.DAGRA_DISPRANGE dispRange;
            // The raw limits from the script are passed through here unchanged. GetDispRange alone
            // decides how they combine with the data range.
            GetDispRange(cp, objBaseClass, dataRange,
                x0, x1, y0, y1,
                out dispRange);


            // Initialize object attributes (1st pass).
            CoreDA.OBJATTRIBS objAttribs;
            InitObjectAttributes(cp, objBaseClass, out objAttribs);

            // Ctnr_InitById must come before Ctnr_ShowInWindow, because the show step fetches this
            // container by window id and reads its stored position to size the new form.
            Ctnr_InitById(cp, window, objBaseClass, dataRange, dispRange, objAttribs);
            Ctnr_ShowInWindow(cp, window, objBaseClass);
        }

        /// <summary>
        /// Builds the window title, creates a plot form for the object, places it inside the MDI
        /// area using the container's fractional position, and links the form to the container.
        /// </summary>
        private void Ctnr_ShowInWindow(Agilent.MassSpectrometry.CommandProcessor cp, int winId, MSDChem.OBJ_BASECLASS objBaseClass)
        {
            string windowTitle;
            string titleBase = string.Empty;
            string titleData = string.Empty;
            // Stays true unless the object holds exactly one spectrum or chromatogram. In that
            // case a data-derived title replaces the generic numbered title.
            Boolean bFormTitle = true;
            ushort dwChildStyleBits = 0;

            MSDChem.OBJ_MS objMS = objBaseClass as MSDChem.OBJ_MS;
            MSDChem.OBJ_CHROMATOGRAM objCGRAM = objBaseClass as MSDChem.OBJ_CHROMATOGRAM;
            CoreDA.CONTAINER hcontainer = Ctnr_GetContainerById(winId);


            // Generate window title using data file path & name.
            if (null != objMS)
            {
                // With zero or several spectra there is no single data item to name the window
                // after, so the generic title is used.
                if (1 == objMS.pMassSpectra.Count)
                {
                    string titleString;
                    objMS.pMassSpectra[0].GetContents(out titleString);

                    // The data item's modification bits are passed to draw_GetDataPlotTitle
                    // together with its contents string to form the displayed name.
                    dwChildStyleBits = objMS.pMassSpectra[0].DataModifications;
                    bFormTitle = false;
                    titleBase = titleString;
                }
            }
            else if (null != objCGRAM)
            {
                if (1 == objCGRAM.pChromatograms.Count)
                {
                    string titleString;
                    objCGRAM.pChromatograms[0].GetContents(out titleString);

                    dwChildStyleBits = objCGRAM.pChromatograms[0].DataModifications;
                    bFormTitle = false;
                    titleBase = titleString;
                }
            }

            if (bFormTitle)
            {
				// The generic title comes from a resource format string filled with the window
				// number.
				windowTitle = string.Format(global::CoreDA.Properties.Resources.IDS_GRAPH_VIEWWIN_TITLE, winId);
            }
            else
            {
                string dataName;

                draw_GetDataPlotTitle(
                    titleBase,
                    dwChildStyleBits,
                    out dataName);

                // For window 3 and a derived name "abc", the title becomes "[3] abc".
                windowTitle = string.Format("[{0}] {1}", winId, dataName);
            }

            MdiClient mdiClient = MSDChem.MSDChemUtil.FindMdiClient(cp.ClientMainWindow);
            // The fractional position is scaled by the MDI client's bounds when one is found.
            // Otherwise it is scaled by the main window's client rectangle.
            Rectangle aRect = mdiClient == null ? cp.ClientMainWindow.ClientRectangle : mdiClient.Bounds;

            MSDChem.OBJ_BASECLASS objectToDisplay;
            // A chromatogram is shown when there is one. In every other case objMS is passed, and
            // objMS is null when the object is of neither type.
            if (null != objCGRAM)
            {
                objectToDisplay = objCGRAM;
            }
            else
            {
                objectToDisplay = objMS;
            }

            global::CoreDA.FormInstrumentDataPlot formInstrumentDataPlot;
            formInstrumentDataPlot = new global::CoreDA.FormInstrumentDataPlot(
                (ushort)winId,
                windowTitle,
                objectToDisplay,
                cp);

            cp.CPMDIChildOperation(
                formInstrumentDataPlot, MSDChem.CPMDIChildOpCodes.CPMDIChildCreate);

            // Each fraction is scaled by the area size and truncated, then inset by one pixel.
            // With xmin 0.5, xlen 0.5 and a width of 800, the form is placed at x 401 with width
            // 399.
            cp.CPMDIChildOperation(
                formInstrumentDataPlot, MSDChem.CPMDIChildOpCodes.CPMDIChildMove,
                (short)Truncate(hcontainer.winAttribs.position.xmin * aRect.Width) + 1,
                (short)Truncate(hcontainer.winAttribs.position.ymin * aRect.Height) + 1,
                (short)Truncate(hcontainer.winAttribs.position.xlen * aRect.Width) - 1,
                (short)Truncate(hcontainer.winAttribs.position.ylen * aRect.Height) - 1);
            // Linking happens after creation and placement, so the container refers to a form that
            // is already sized.
            hcontainer.Link(formInstrumentDataPlot);
        }

        #endregion draw<CGram/MS>

 
        #region CHECKOBJ

        /// <summary>
        /// Returns 1 when the named variable holds a chromatogram and 2 when it holds a mass
        /// spectrum. It returns 0 when the name is undefined or the object is of any other type.
        /// </summary>
        public static void da_function_checkobj(
			Agilent.MassSpectrometry.MSDChem.CCpClient cpClient,
			Agilent.MassSpectrometry.MSDChem.OBJ_BASECLASS[] args,
			out Agilent.MassSpectrometry.MSDChem.OBJ_BASECLASS cpResult)
		{
			double res=0.0;
            Agilent.MassSpectrometry.CommandProcessor cp = cpClient.CP;
		
			// Cast the passed object to a string class.
			string objectName = Agilent.MassSpectrometry.MSDChem.OBJ_STRING.CP_STRINGPARAM(args,(ushort)1);
			
			// See if the object exists.
			Agilent.MassSpectrometry.MSDChem.OBJ_BASECLASS checkObject;
			// The unbraced else binds to the inner type test, so an existing object of another
			// type leaves res at 0.
			if (cp.GetObject(objectName,out checkObject))
				// What type of object is this?
				if (checkObject is Agilent.MassSpectrometry.MSDChem.OBJ_CHROMATOGRAM)
					res=1.0;  // Chromatogarm
				else if (checkObject is Agilent.MassSpectrometry.MSDChem.OBJ_MS)
					res=2.0;  // Mass spectrum
			// Provide the result.
			Agilent.MassSpectrometry.MSDChem.OBJ_SCALAR numChecked;
			// The numeric code is always returned as a new scalar object, even when the lookup
			// fails.
			Agilent.MassSpectrometry.MSDChem.OBJ_SCALAR.OBJOP_CREATE(res, out numChecked);
			cpResult = numChecked;
			return;
		}
		#endregion CHECKOBJ

		#region da_function_InverseB & da_function_InverseM
		/// <summary>
		/// Reads the inverse transform coefficients of the first chromatogram in the argument and
		/// returns the value received as slope. da_function_InverseM returns the other coefficient.
		/// </summary>
		public static void da_function_InverseB(
			Agilent.MassSpectrometry.MSDChem.CCpClient cpClient,
			Agilent.MassSpectrometry.MSDChem.OBJ_BASECLASS[] args,
			out Agilent.MassSpectrometry.MSDChem.OBJ_BASECLASS cpResult)
		{
			double slope,intercept;
            Agilent.MassSpectrometry.CommandProcessor cp = cpClient.CP;
			
			// Cast the passed object to a Chromatogram.
			Agilent.MassSpectrometry.MSDChem.OBJ_CHROMATOGRAM objectCGRAM =
				(Agilent.MassSpectrometry.MSDChem.OBJ_BASECLASS.CP_PARAM(args, 
				(ushort) 1) as Agilent.MassSpectrometry.MSDChem.OBJ_CHROMATOGRAM);

			// What is the first chromatogram?
			Agilent.MassSpectrometry.MSDChem.OBJ_SCALAR numCGRAM;
			// Only pChromatograms[0] is consulted; any further chromatograms in the object are
			// ignored.
			objectCGRAM.pChromatograms[0].GetInverseXfmCoeffs(out intercept, out slope);
			Agilent.MassSpectrometry.MSDChem.OBJ_SCALAR.OBJOP_CREATE(slope, out numCGRAM);
			cpResult = numCGRAM;
			return;
		}
		public static void da_function_InverseM(
			Agilent.MassSpectrometry.MSDChem.CCpClient cpClient,
			Agilent.MassSpectrometry.MSDChem.OBJ_BASECLASS[] args,
			out Agilent.MassSpectrometry.MSDChem.OBJ_BASECLASS cpResult)
		{
			double slope,intercept;
            Agilent.MassSpectrometry.CommandProcessor cp = cpClient.CP;
			
			// Cast the passed object to a Chromatogram.
			Agilent.MassSpectrometry.MSDChem.OBJ_CHROMATOGRAM objectCGRAM =
				(Agilent.MassSpectrometry.MSDChem.OBJ_BASECLASS.CP_PARAM(args, 
				(ushort) 1) as Agilent.MassSpectrometry.MSDChem.OBJ_CHROMATOGRAM);

			// What is the first chromatogram?
			Agilent.MassSpectrometry.MSDChem.OBJ_SCALAR numCGRAM;
			// Same lookup as da_function_InverseB, but the intercept output is the one returned.
			objectCGRAM.pChromatograms[0].GetInverseXfmCoeffs(out intercept, out slope);
			Agilent.MassSpectrometry.MSDChem.OBJ_SCALAR.OBJOP_CREATE(intercept, out numCGRAM);
			cpResult = numCGRAM;
			return;
		}
		#endregion da_function_InverseB & da_function_InverseM

		#region da_function_menustate
        /// <summary>
        /// Gives a script the 0 or 1 state of one editing option, chosen by number, through
        /// DoMenuState.
        /// </summary>
        public static void da_function_menustate(
			Agilent.MassSpectrometry.MSDChem.CCpClient cpClient,
			Agilent.MassSpectrometry.MSDChem.OBJ_BASECLASS[] args,
			out Agilent.MassSpectrometry.MSDChem.OBJ_BASECLASS cpResult)
		{

            CoreDA ad = cpClient.DORMEREXModule as CoreDA;

			// Cast the User State Number
			ushort menustateNum =(ushort)Math.Round(Agilent.MassSpectrometry.MSDChem.OBJ_SCALAR.CP_SCALARPARAM(args, 
				(ushort) 1));

			// What is the number?
			Agilent.MassSpectrometry.MSDChem.OBJ_SCALAR menustate;
			Agilent.MassSpectrometry.MSDChem.OBJ_SCALAR.OBJOP_CREATE(ad.DoMenuState(menustateNum), out menustate);
			cpResult = menustate;
			return;
		}

        /// <summary>
        /// Reads the module's current option flags, so the answer reflects whatever the flags hold
        /// at the time of the call.
        /// </summary>
        private double DoMenuState(ushort usUserStateNum)
        {
		
			int nRetSel;

			// Each state maps to 0 or 1, 1 when the state is on. Any other number raises an
			// invalid-argument error naming MENUSTATE.
			switch(usUserStateNum)
			{
				case (ushort)_USER_STATE.STATE_EDIT_SEPARATE_MS_PLOT:
					nRetSel=m_bMsSeparatePlots?1:0;
					break;
				case (ushort)_USER_STATE.STATE_EDIT_LABEL_MASS_PEAKS:
					nRetSel=m_sLabelMassPeaks?1:0;
					break;
				case (ushort)_USER_STATE.STATE_EDIT_AUTO_SCALE_Y_MS:
					nRetSel=m_bMsAutoScaleY?1:0;
					break;
				default: 
					throw new Agilent.MassSpectrometry.CommandProcessorException("ERR_CP_INVALID_FUNC_ARG", string.Format(global::CoreDA.Properties.Resources.ERR_CP_INVALID_FUNC_ARG, "MENUSTATE", usUserStateNum));
			}

            // Returned as a double because script results are wrapped in scalar objects.
            return (double)nRetSel;
        }

		#endregion MENUSTATE

		#region num_CGRAM & num_MS
		/// <summary>
		/// Returns how many chromatograms the argument object holds, as a scalar.
		/// </summary>
		public static void da_function_num_CGRAM(
			Agilent.MassSpectrometry.MSDChem.CCpClient cpClient,
			Agilent.MassSpectrometry.MSDChem.OBJ_BASECLASS[] args,
			out Agilent.MassSpectrometry.MSDChem.OBJ_BASECLASS cpResult)
		{
			// Cast the passed object to a Chromatogram.
			Agilent.MassSpectrometry.MSDChem.OBJ_CHROMATOGRAM objectCGRAM =
				(Agilent.MassSpectrometry.MSDChem.OBJ_BASECLASS.CP_PARAM(args, (ushort) 1) 
				as Agilent.MassSpectrometry.MSDChem.OBJ_CHROMATOGRAM);

			// What is the first chromatogram?
			Agilent.MassSpectrometry.MSDChem.OBJ_SCALAR numCGRAM;
			// The count is converted to double so it can be stored in a scalar result.
			Agilent.MassSpectrometry.MSDChem.OBJ_SCALAR.OBJOP_CREATE((double)objectCGRAM.pChromatograms.Count, out numCGRAM);
			cpResult = numCGRAM;
			return;
		}
		/// <summary>
		/// Returns how many mass spectra the argument object holds, as a scalar.
		/// </summary>
		public static void da_function_num_MS(
			Agilent.MassSpectrometry.MSDChem.CCpClient cpClient,
			Agilent.MassSpectrometry.MSDChem.OBJ_BASECLASS[] args,
			out Agilent.MassSpectrometry.MSDChem.OBJ_BASECLASS cpResult)
		{
			// Cast the passed object to a MS object.
			Agilent.MassSpectrometry.MSDChem.OBJ_MS objectMS = (Agilent.MassSpectrometry.MSDChem.OBJ_BASECLASS.CP_PARAM(args, 
				(ushort) 1) as Agilent.MassSpectrometry.MSDChem.OBJ_MS);

			// What is the first MS?
			Agilent.MassSpectrometry.MSDChem.OBJ_SCALAR numMS;
			Agilent.MassSpectrometry.MSDChem.OBJ_SCALAR.OBJOP_CREATE((double)objectMS.pMassSpectra.Count, out numMS);
			cpResult = numMS;
			return;
		}
		#endregion num_CGRAM & num_MS
		#region winexist
        /// <summary>
        /// Returns 1 when the numbered window has a container with a linked plot form, and 0
        /// otherwise.
        /// </summary>
        public static void da_function_winexist(
			Agilent.MassSpectrometry.MSDChem.CCpClient cpClient,
			Agilent.MassSpectrometry.MSDChem.OBJ_BASECLASS[] args,
			out Agilent.MassSpectrometry.MSDChem.OBJ_BASECLASS cpResult)
		{
            CoreDA ad = cpClient.DORMEREXModule as CoreDA;
            Agilent.MassSpectrometry.CommandProcessor cp = cpClient.CP;

			// Cast the passed number.
			int iWindowId =(int) Math.Round(Agilent.MassSpectrometry.MSDChem.OBJ_SCALAR.CP_SCALARPARAM(args, 
				(ushort) 1));

			// First check to see if the specified window number is valid
			if ((iWindowId < 1) || (iWindowId >= 31))
				throw new Agilent.MassSpectrometry.CommandProcessorException("IDS_APLIC_WINNUM_OUTOFRANGE", global::CoreDA.Properties.Resources.IDS_APLIC_WINNUM_OUTOFRANGE);
			// See if the window is there.
			CONTAINER container = ad.Ctnr_GetContainerById(iWindowId);
			Agilent.MassSpectrometry.MSDChem.OBJ_SCALAR exists;
			// A container can exist before Ctnr_ShowInWindow links a form to it. Both the
			// container and the form must be present for the result to be 1.
			Agilent.MassSpectrometry.MSDChem.OBJ_SCALAR.OBJOP_CREATE((((null != container) && (null != container.formInstrumentDataPlot)) ? 1.0 : 0.0), out exists);
			cpResult = exists;
			return;
		}
		#endregion winexist
		#region winvarnameDollar
		/// <summary>
		/// Returns, as a string, the script variable name of the object displayed in a numbered
		/// window.
		/// </summary>
		public static void da_function_winvarnameDollar(
			Agilent.MassSpectrometry.MSDChem.CCpClient cpClient,
			Agilent.MassSpectrometry.MSDChem.OBJ_BASECLASS[] args,
			out Agilent.MassSpectrometry.MSDChem.OBJ_BASECLASS cpResult)
		{
            CoreDA ad = cpClient.DORMEREXModule as CoreDA;
            Agilent.MassSpectrometry.CommandProcessor cp = cpClient.CP;

			// A missing argument is reported as a null-parameter error for position 1 before any
			// scalar is read.
			if (Agilent.MassSpectrometry.MSDChem.OBJ_BASECLASS.CP_PARAM(args, (ushort)1)==null)
				throw new Agilent.MassSpectrometry.CommandProcessorException("ERR_CP_NULL_PARAM", string.Format(global::CoreDA.Properties.Resources.ERR_CP_NULL_PARAM, 1));

			// Cast the number.
			short iWindowNum = (short)Math.Round(Agilent.MassSpectrometry.MSDChem.OBJ_SCALAR.CP_SCALARPARAM(args, 
				(ushort) 1));

			// What is the Variable name
			string name;
			// The instance overload checks the range, finds the window's object and asks the
			// symbol table for its name.
			ad.da_function_winvarnameDollar(cp, iWindowNum, out name);

			// Provide as an OBJ_STRING
			Agilent.MassSpectrometry.MSDChem.OBJ_STRING varNameDollar;
			Agilent.MassSpectrometry.MSDChem.OBJ_STRING.OBJOP_CREATE(name, out varNameDollar);
			cpResult = varNameDollar;
			return;
		}

        private void da_function_winvarnameDollar(Agilent.MassSpectrometry.CommandProcessor cp, short sWin, out string name)
        {
			// Only windows 1 through 30 are accepted here. vw_GetObjectFromWindow then checks the
			// number again against VW_NUMWIN.
			if ((sWin < 1) || (sWin > 30))
				throw new Agilent.MassSpectrometry.CommandProcessorException("IDS_APLIC_WINNUM_OUTOFRANGE", global::CoreDA.Properties.Resources.IDS_APLIC_WINNUM_OUTOFRANGE);

			// Get the object from window 0
			Agilent.MassSpectrometry.MSDChem.OBJ_BASECLASS winObj;
            // Passes object index 0 and no expansion. The window's whole object comes back, which
            // is the one the symbol table can name.
            vw_GetObjectFromWindow(cp, sWin, 0, out winObj, false);

			// What is the name of the object
			cp.m_SymTable.GetObjectName(winObj, out name);
           
            return;
        }

		#endregion winvarnameDollar

		#endregion commands

        #region vw module private methods

        //BEGIN vw nw methods

        private static void MakeEmptyRect(ref Rectangle rect)
        {
            // The rectangle is passed by ref, so this zeroes the caller's field in place, for
            // example a stored MDI client rectangle.
            rect.Size = new Size(0, 0);
            rect.Location = new Point(0, 0);
        }

        /// <summary>
        /// Resets the stored position of every window slot from 0 to VW_NUMWIN - 1 to its default.
        /// It clears each cached MDI client rectangle and moves any window that is open to its new
        /// default place.
        /// </summary>
        private void nw_InitDefaultPosition(Agilent.MassSpectrometry.CommandProcessor cp)
        {
            CoreDA.WINATTRIBS winAttribsTemp = new CoreDA.WINATTRIBS();

            for (int winId = 0; winId < CoreDA.VW_NUMWIN; winId++)
            {
                // Each slot's attributes are read, edited and written back through SetWinAttribs.
                // The edits reach the stored table only through that write.
                this.GetWinAttribs(winId, ref winAttribsTemp);

                InitWinPosition(winId, ref winAttribsTemp.position);

                MakeEmptyRect(ref winAttribsTemp.m_rectMDIClient);

                this.SetWinAttribs(winId, winAttribsTemp);

                CoreDA.CONTAINER container = this.Ctnr_GetContainerById(winId);
                if (null != container)
                {
                    // vw_movewindow returns without doing anything for a container that has no
                    // form yet, so slots without an open window are only updated in the table.
                    vw_movewindow(cp, container, winAttribsTemp.position);
                }
            }
        }


        /// <summary>
        /// Stores one window's attributes. Ids outside 0 to VW_NUMWIN - 1 are ignored without an
        /// error, and the table is created on first use.
        /// </summary>
        private void SetWinAttribs(int winId, CoreDA.WINATTRIBS winAttribs)
        {
            if (winId < 0 || VW_NUMWIN <= winId)
            {
                return;
            }

            if (null == m_winAttribsCollection)
            {
                InitWinAttributes(ref m_winAttribsCollection);
            }

            if (null != m_winAttribsCollection)
            {
                if (null != m_winAttribsCollection)
                    m_winAttribsCollection[winId] = winAttribs;
            }
        }

        /// <summary>
        /// Saves the new fractional position in the container, then moves and resizes the
        /// container's form to match. It does nothing when no form is linked.
        /// </summary>
        private void vw_movewindow(Agilent.MassSpectrometry.CommandProcessor cp, CoreDA.CONTAINER container, CoreDA.DRECT rect)
        {
            global::CoreDA.FormInstrumentDataPlot formInstrumentDataPlot = container.formInstrumentDataPlot;
            if (null == formInstrumentDataPlot)
            {
                return;
            }

            CONTAINER localContainer = container as CONTAINER;
            localContainer.winAttribs.position = rect;
            Point winSize = new Point();
            // Unlike Ctnr_ShowInWindow, this scales by the main window's client rectangle and
            // applies no one-pixel inset.
            Rectangle clientRect = cp.ClientMainWindow.ClientRectangle;
            winSize.X = clientRect.Right;
            winSize.Y = clientRect.Bottom;

            // Each pixel value is the fraction times the client extent, truncated. With xmin 0.25
            // and a client right edge of 1000, the form's left edge is at x 250.
            int g_iX = Truncate(localContainer.winAttribs.position.xmin * winSize.X);
            int g_iW = Truncate(localContainer.winAttribs.position.xlen * winSize.X);
            int g_iY = Truncate(localContainer.winAttribs.position.ymin * winSize.Y);
            int g_iH = Truncate(localContainer.winAttribs.position.ylen * winSize.Y);

            // The form's bounds are set first. The move and update operations then let the command
            // processor act on the form at its new size.
            formInstrumentDataPlot.UpdateBounds(
                new Rectangle(g_iX, g_iY, g_iW, g_iH));

            cp.CPMDIChildOperation(
                localContainer.formInstrumentDataPlot,
                MSDChem.CPMDIChildOpCodes.CPMDIChildMove);
            cp.CPMDIChildOperation(
                localContainer.formInstrumentDataPlot,
                MSDChem.CPMDIChildOpCodes.CPMDIChildUpdate);
        }

        /// <summary>
        /// Closes and disposes a plot form. When called from another thread, it re-runs itself on
        /// the form's thread through Invoke and returns.
        /// </summary>
        private void DestroyGraphicsWindow(ref global::CoreDA.FormInstrumentDataPlot formInstrumentDataPlot)
        {
            if (formInstrumentDataPlot.InvokeRequired)
            {
                formInstrumentDataPlot.Invoke(
                    new DestroyGraphicsWindowDelegate(DestroyGraphicsWindow),
                    new object[] { 
                        formInstrumentDataPlot});
                return;
            }

            if (null != formInstrumentDataPlot)
            {
                formInstrumentDataPlot.Close();
                formInstrumentDataPlot.Dispose();
                // The parameter is passed by ref, so on the direct path the caller's reference is
                // cleared after the form is disposed.
                formInstrumentDataPlot = null;
            }
        }

        //END vw nw methods

        //BEGIN vw color/pen methods

        private void vw_getnearestcolors()
        {
            // Copies the 17 user colour choices into m_dwColor, reading each stored uint as a
            // 32-bit ARGB value.
            for (int i = 0; i < 17; i++)
            {
                uint theNearestColor = m_dwUserColorChoice[i];
                m_dwColor[i] = System.Drawing.Color.FromArgb((int)theNearestColor);
            }
        }

        private void vw_setcolors()
        {
            // The first pen slot serves as the marker for an existing pen set, so old pens are
            // disposed only when it is non-null.
            if (null != m_hPen[0])
            {
                vw_deletepens();
            }
            // Colours must be refreshed before the pens are made, because vw_makepens builds each
            // pen from m_dwColor.
            vw_getnearestcolors();
            vw_makepens();
        }

        private void vw_makepens()
        {
            for (int i = 0; i < 17; i++)
            {
                // Every one of the 17 slots gets a new pen in the matching colour, replacing
                // whatever the slot held.
                m_hPen[i] = new Pen(m_dwColor[i]); ;
            }
        }


        private void vw_deletepens()
        {
            for (int i = 0; i < 17; i++)
            {
                // Disposing releases each pen's drawing resource, and nulling the slot lets
                // vw_setcolors tell that no pen set exists.
                m_hPen[i].Dispose();
                m_hPen[i] = null;
            }
        }
        //END vw color/pen methods
        private void ClientToDataCoordinates(
            global::CoreDA.FormInstrumentDataPlot formInstrumentDataPlot,
            Rectangle rectClient,
            out CoreDA.I64RECT i64RectResult,
            out CoreDA.CONTAINER containerResult,
            out int i32ObjNResult)
        {
        
            // A fresh attributes value is filled by GetWinAttribs below and is used only to read
            // the snap setting.
            CoreDA.WINATTRIBS winAttribs = new CoreDA.WINATTRIBS();
            // Get I64RECT that specifies the current viewport in logical units for this window.
            int objn = 0;
            // The form maps the client rectangle into a logical rectangle and reports which data
            // item, by index, it falls in.
            formInstrumentDataPlot.vw_getlrect(rectClient, out i64RectResult, out objn);
            i32ObjNResult = objn;
            
            //Fetch the container the graphics window.
            CONTAINER container = this.Ctnr_GetContainerById(formInstrumentDataPlot.WindowNumber);
            // The container is looked up by the form's window number, and that number also selects
            // the attributes read below.
            containerResult = container;
            
            // The result parameter is an out parameter, so this call assigns a new rectangle in
            // place of the one from vw_getlrect.
            vw_GetAutoscaleRect(container, objn, out i64RectResult);

            // Check whether to snap returned logical coordinates to actual data point
            GetWinAttribs(formInstrumentDataPlot.WindowNumber, ref winAttribs);
            // When snapping is on for this window, the rectangle is replaced once more by one
            // built from real data points of item objn.
            if (winAttribs.SnapToActual)
            {
                vw_GetActualDataPoint(container.objBaseClass, objn, out i64RectResult);
            }
        }

        /// <summary>
        /// Builds a rectangle from snapped data points of item objn. The left and top come from the
        /// first snap, and the right and bottom from the second. Each double is rounded to 64 bits.
        /// </summary>
        private void vw_GetActualDataPoint(MSDChem.OBJ_BASECLASS objBaseClassContainer, int objn, out CoreDA.I64RECT i64RectResult)
        {
            MSDChem.OBJ_BASECLASS objNonGeneric = (MSDChem.OBJ_BASECLASS)objBaseClassContainer;
            double dCoord1 = 0.0, dCoord2 = 0.0;
            double dActualCoord1, dActualCoord2;

            i64RectResult = new CoreDA.I64RECT();

            // An object that is neither a mass spectrum nor a chromatogram gets the all-zero
            // rectangle created above.
            if (objNonGeneric is MSDChem.OBJ_MS)
            {

                MSDChem.OBJ_MS objms = (MSDChem.OBJ_MS)objNonGeneric;

                msGetActualDataPoint(objms.pMassSpectra[objn], ref dCoord1, out dActualCoord1);
                i64RectResult.left = Round64(dCoord1);
                i64RectResult.top = Round64(dActualCoord1);

                msGetActualDataPoint(objms.pMassSpectra[objn], ref dCoord2, out dActualCoord2);
                i64RectResult.right = Round64(dCoord2);
                i64RectResult.bottom = Round64(dActualCoord2);

            }
            else if (objNonGeneric is MSDChem.OBJ_CHROMATOGRAM)
            {
                MSDChem.OBJ_CHROMATOGRAM objcgram = (MSDChem.OBJ_CHROMATOGRAM)objNonGeneric;

                ChroGetActualDataPoint(objcgram.pChromatograms[objn], ref dCoord1, out dActualCoord1);
                i64RectResult.left = Round64(dCoord1);
                i64RectResult.top = Round64(dActualCoord1);

                ChroGetActualDataPoint(objcgram.pChromatograms[objn], ref dCoord2, out dActualCoord2);
                i64RectResult.right = Round64(dCoord2);
                i64RectResult.bottom = Round64(dActualCoord2);

            }
        }

        /// <summary>
        /// Finds the data point whose X is nearest to dMass by binary search over ascending X
        /// values. It replaces dMass with that point's X and returns its Y as dAbund.
        /// </summary>
        private static void msGetActualDataPoint(MSDChem.MassSpectrum massSpectrum, ref double dMass, out double dAbund)
        {
            double dMassMin = 0.0, dMassMax = 0.0, dMassToFind = dMass;
            int sLowerMz = 0, sUpperMz = 0;
            int iMassIndex = 0;
            double dGetArgument;

            sLowerMz = 0;
            sUpperMz = massSpectrum.GetSize() - 1;

            massSpectrum.GetXData(sLowerMz, out dGetArgument);
            // A mass below the first X is clamped to the first point, and its abundance is
            // returned at once.
            if (dMass < (dMassMin = dGetArgument))
            {
                dMass = dMassMin;
                massSpectrum.GetYData(sLowerMz, out dGetArgument);
                dAbund = dGetArgument;
                return;
            }

            massSpectrum.GetXData(sUpperMz, out dGetArgument);
            // A mass above the last X is clamped to the last point, and its abundance is returned
            // at once.
            if (dMass > (dMassMin = dGetArgument))
            {
                dMass = dMassMin;
                massSpectrum.GetYData(sUpperMz, out dGetArgument);
                dAbund = dGetArgument;
                return;
            }

            // The search keeps X[lower] <= dMass <= X[upper] and stops when the midpoint equals
            // lower. With X = 100, 101, 102, 103 and dMass 101.7: lower becomes 1 at mid 1, upper
            // becomes 2 at mid 2, and the next mid is 1, which ends the loop with index 1.
            for (int i = 0;
                     (iMassIndex = (sLowerMz + sUpperMz) / 2) != sLowerMz;
                     ++i)
            {
                massSpectrum.GetXData(iMassIndex, out dGetArgument);
                dMassMin = dGetArgument;
                // An exact match ends the search with the index on that point.
                if (dMass == dMassMin)
                {
                    break;
                }
                else if (dMass < dMassMin)
                {
                    sUpperMz = iMassIndex;
                }
                else /* dMass > dMassMin */
                {
                    sLowerMz = iMassIndex;
                }
            }

            if (iMassIndex < massSpectrum.GetSize() - 1)
            {
                massSpectrum.GetXData(iMassIndex, out dGetArgument);
                dMassMin = dGetArgument;
                massSpectrum.GetXData(iMassIndex + 1, out dGetArgument);
                dMassMax = dGetArgument;
                // Chooses the closer of the two neighbours, with ties going to the lower one. In
                // the example, 102 - 101.7 = 0.3 is less than 101.7 - 101 = 0.7, so dMass becomes
                // 102 and the abundance comes from index 2.
                if (dMassMax - dMass < dMass - dMassMin)
                {
                    dMass = dMassMax;
                    massSpectrum.GetYData(iMassIndex + 1, out dGetArgument);
                    dAbund = dGetArgument;
                }
                else
                {
                    dMass = dMassMin;
                    massSpectrum.GetYData(iMassIndex, out dGetArgument);
                    dAbund = dGetArgument;
                }
            }
            else
            {
                // When the index is the last point there is no right neighbour, so that point's X
                // and Y are returned.
                massSpectrum.GetXData(iMassIndex, out dMass);
                massSpectrum.GetYData(iMassIndex, out dAbund);
            }
        }

        /// <summary>
        /// Does the same nearest-point snap as msGetActualDataPoint, but on chromatogram retention
        /// times. It replaces dTime with the chosen time and returns that point's abundance.
        /// </summary>
        private static void ChroGetActualDataPoint(MSDChem.Chromatogram chromatogram, ref double dTime, out double dAbund)
        {
            double dTimeMin = 0.0, dTimeMax = 0.0, dTimeToFind = dTime;
            int sLeftIndex = 0;
            int sRightIndex = (int)chromatogram.GetSize() - 1;
            int iNxtIndex = -1;
            double dGetArgument;

            // Note: all tests assume monotonically increasing time (ascending order).

            chromatogram.GetXData(sLeftIndex, out dGetArgument);
            // Times before the first point or after the last are clamped to that end point.
            if (dTime < (dTimeMin = dGetArgument))
            {
                dTime = dTimeMin;
                chromatogram.GetYData(sLeftIndex, out dGetArgument);
                dAbund = dGetArgument;
                return;
            }

            chromatogram.GetXData(sRightIndex, out dGetArgument);
            if (dTime > (dTimeMin = dGetArgument))
            {
                dTime = dTimeMin;
                chromatogram.GetYData(sRightIndex, out dGetArgument);
                dAbund = dGetArgument;
                return;
            }

            // The loop ends either on an exact time match or when the left and right bounds are
            // adjacent, since the midpoint then equals the left index.
            for (int i = 0; ; ++i)
            {
                iNxtIndex = (sLeftIndex + sRightIndex) / 2;
                if (iNxtIndex == sLeftIndex) break;
                chromatogram.GetXData(iNxtIndex, out dGetArgument);
                dTimeMin = dGetArgument;
                if (dTime == dTimeMin) break;
                else if (dTime < dTimeMin) sRightIndex = iNxtIndex;
                else /* dTime > dTimeMin */ sLeftIndex = iNxtIndex;
            }

            if (iNxtIndex < (int)(chromatogram.GetSize() - 1))
            {

                chromatogram.GetXData(iNxtIndex, out dGetArgument);
                dTimeMin = dGetArgument;
                chromatogram.GetXData(iNxtIndex + 1, out dGetArgument);
                dTimeMax = dGetArgument;

                // Ties go to the earlier point. With times 0.5, 1.0, 1.5 and dTime 1.25, the
                // search stops at index 1; both distances are 0.25, so dTime becomes 1.0.
                if (dTimeMax - dTime < dTime - dTimeMin)
                {
                    dTime = dTimeMax;
                    chromatogram.GetYData(iNxtIndex + 1, out dGetArgument);
                    dAbund = dGetArgument;
                }
                else
                {
                    dTime = dTimeMin;
                    chromatogram.GetYData(iNxtIndex, out dGetArgument);
                    dAbund = dGetArgument;
                }
            }
            else
            {
                chromatogram.GetXData(iNxtIndex, out dTime);
                chromatogram.GetYData(iNxtIndex, out dAbund);
            }
        }

        /// <summary>
        /// Produces an all-zero rectangle unless the container's plot is laid out separately and
        /// holds more than one child. Otherwise it rescales the top and bottom for item objn.
        /// </summary>
        private void vw_GetAutoscaleRect(
            CoreDA.CONTAINER container,
            int objn,
            out CoreDA.I64RECT theLRect)
        {
            double dOrdinateMin, dOrdinateMax, dOrdinateScale;

            theLRect = new CoreDA.I64RECT();

            if (!container.layout.attribs.bSeparated ||
                container.objAttribs.numChildren <= 1)
                return;

            // Each top or bottom value v maps to min + (v - zoom.top) / (zoom.bottom - zoom.top) *
            // (max - min), using the item's own ordinate range. Spectra need m_bMsAutoScaleY set,
            // and chromatograms need m_bCgramAutoScaleY.
            if (container.objBaseClass is MSDChem.OBJ_MS && m_bMsAutoScaleY)
            {
                ((MSDChem.OBJ_MS)container.objBaseClass).pMassSpectra[objn].GetOrdinateRange(out dOrdinateMin, out dOrdinateMax);
                dOrdinateScale = (theLRect.top - container.layout.lrectZoom.top) / (double)(container.layout.lrectZoom.bottom - container.layout.lrectZoom.top);
                theLRect.top = Round64(dOrdinateMin + dOrdinateScale * (dOrdinateMax - dOrdinateMin));
                dOrdinateScale = (theLRect.bottom - container.layout.lrectZoom.top) / (double)(container.layout.lrectZoom.bottom - container.layout.lrectZoom.top);
                theLRect.bottom = Round64(dOrdinateMin + dOrdinateScale * (dOrdinateMax - dOrdinateMin));
            }
            else if (container.objBaseClass is MSDChem.OBJ_CHROMATOGRAM && m_bCgramAutoScaleY)
            {
                ((MSDChem.OBJ_CHROMATOGRAM)container.objBaseClass).pChromatograms[objn].GetOrdinateRange(out dOrdinateMin, out dOrdinateMax);
                dOrdinateScale = (theLRect.top - container.layout.lrectZoom.top) / (double)(container.layout.lrectZoom.bottom - container.layout.lrectZoom.top);
                theLRect.top = Round64(dOrdinateMin + dOrdinateScale * (dOrdinateMax - dOrdinateMin));
                dOrdinateScale = (theLRect.bottom - container.layout.lrectZoom.top) / (double)(container.layout.lrectZoom.bottom - container.layout.lrectZoom.top);
                theLRect.bottom = Round64(dOrdinateMin + dOrdinateScale * (dOrdinateMax - dOrdinateMin));
                return;
            }
        }

        /// <summary>
        /// Checks the window number against 1 to VW_NUMWIN - 1, requires an existing container, and
        /// returns the container's whole object.
        /// </summary>
        private void vw_GetObjectFromWindow(
            Agilent.MassSpectrometry.CommandProcessor cp,
            short winnum,
            short objnum,
            out MSDChem.OBJ_BASECLASS objBaseClassResult,
            bool expand)
        {
            MSDChem.OBJ_BASECLASS winObj = null;
            CONTAINER container = null;

            if ((winnum < 1) ||
                (winnum >= VW_NUMWIN))
            {
                throw new Agilent.MassSpectrometry.CommandProcessorException("IDS_APLIC_WINNUM_OUTOFRANGE", global::CoreDA.Properties.Resources.IDS_APLIC_WINNUM_OUTOFRANGE);
            }

            container = this.Ctnr_GetContainerById(winnum);
            if (null == container)
            {
                // The number is in range, but no container has been made for that window, and the
                // error text includes the number.
                throw new Agilent.MassSpectrometry.CommandProcessorException("IDS_WINDOWDOESNOTEXIST", string.Format(global::CoreDA.Properties.Resources.IDS_WINDOWDOESNOTEXIST, winnum));
            }

            winObj = container.objBaseClass;

            objBaseClassResult = winObj;
            return;
        }


        /// <summary>
        /// Edits a library according to opCode: 2 adds a new entry built from the edit info, and 3
        /// overwrites the entry at entryForEdit. Any other code leaves the library untouched.
        /// </summary>
        internal static void UpdateLibrary(
            global::CoreDA.FormPBMDBEntry.PBM_EDITHEADER_INFO pInfo,
            string libForEdit,
            string pMolFormula,
            short sMolWeight,
            PBMSearch.PbmHeaderWriteRecord pHeader,
            ushort opCode,
            int entryForEdit,
            PBMSearch.PBMSearcher searcher)
        {
            CPbmMsDb pPbmDB = new CPbmMsDb();

            switch (opCode)
            {
                case 2: //ADD_ENTRY
                    CoreDA.HandleUpdateAdd(pInfo, pPbmDB, pMolFormula, sMolWeight,
                        libForEdit, searcher);
                    break;
                case 3: //CHANGE_ENTRY
                    // A change opens the library read-write, writes the header record of the edit
                    // info to the given entry index, and closes the library again.
                    pPbmDB.OpenLibrary(
                        libForEdit, (short)PBM_LIBMODE.PBM_OPEN_READWRITE);
                    pPbmDB.UpdateEntry(pInfo.writeRecord, entryForEdit);
                    pPbmDB.CloseLibrary();

                    break;
            }

            pPbmDB = null;
        }

        /// <summary>
        /// Condenses the spectrum to be added, copies every point of its first mass spectrum into
        /// arrays, and adds the entry with both forms of the spectrum.
        /// </summary>
        private static void HandleUpdateAdd(
            global::CoreDA.FormPBMDBEntry.PBM_EDITHEADER_INFO pInfo,
            CPbmMsDb pPbmDB,
            string pMolFormula,
            short sMolWeight,
            string pLibForEdit,
            PBMSearch.PBMSearcher searcher)
        {
            short numPeaks;
            PBMDF_CONDENSEDSPECTRUM condspec; 
            MSDChem.OBJ_MS objMs = pInfo.objMSToAdd;
            Agilent.MassSpectrometry.CommandProcessor cp = pInfo.cp;

            // Condensing happens before the library is opened, so a failure here never leaves the
            // library open.
            CoreDA.CondenseSpectrum(cp, objMs, pMolFormula, sMolWeight, 
                false, out condspec, out numPeaks, searcher);

            // Now have a condensed spectrum that may be added to library.
            MSDChem.MassSpectrum massSpectrum = objMs.pMassSpectra[0];

            Int32 nPoints = massSpectrum.GetSize();
            int n;
            double[] mass = new double[nPoints];
            double[] abund = new double[nPoints];

            // The open comes before the try, and the finally closes the library even when copying
            // the points or AddEntry throws.
            pPbmDB.OpenLibrary(
            pLibForEdit, (Int16)PBM_LIBMODE.PBM_OPEN_READWRITE);

            try
            {
                for (n = 0; n < nPoints; ++n)
                {
                    // Each point's X and Y are read into the same position n of the two arrays, so
                    // mass[n] and abund[n] always describe one point.
                    massSpectrum.GetXData(n, out mass[n]);
                    massSpectrum.GetYData(n, out abund[n]);
                }

                pPbmDB.AddEntry(
                    pInfo.writeRecord,
                    condspec,
                    numPeaks,
                    mass,
                    abund,
                    DeferSort(cp));
            }
            finally
            {
                pPbmDB.CloseLibrary();

            }

            mass = null;
            abund = null;
        }

        /// <summary>
        /// Returns true when the script scalar PBM_DEFER_SORT is zero or positive. Only a negative
        /// value turns deferred sorting off.
        /// </summary>
        private static bool DeferSort(Agilent.MassSpectrometry.CommandProcessor cp)
        {
            double f = 0.0;
            cp.TryGetScalar("PBM_DEFER_SORT", out f);
            return (0.0 <= f);
        }



        // for lib file commands
        private static void CheckDatabaseNameLengthLimit(Agilent.MassSpectrometry.CommandProcessor cp, string databaseName)
        {
            // The full name is checked first against the path limit, and then its file-name part
            // against the file limit. For example, "C:\lib\a.L" is measured as 10 characters and
            // "a.L" as 3.
            if (databaseName.Length > MAX_DATA_PATH_PRESENTATION_LEN)
            {
                throw new Agilent.MassSpectrometry.CommandProcessorException("ERR_PATH_TOO_LONG", string.Format(global::CoreDA.Properties.Resources.ERR_PATH_TOO_LONG, MAX_DATA_PATH_PRESENTATION_LEN));
            }

            if (System.IO.Path.GetFileName(databaseName).Length > MAX_DATA_FILE_PRESENTATION_LEN)
            {
                throw new Agilent.MassSpectrometry.CommandProcessorException("ERR_FILE_TOO_LONG", string.Format(global::CoreDA.Properties.Resources.ERR_FILE_TOO_LONG, MAX_DATA_FILE_PRESENTATION_LEN));
            }
        }

        #endregion vw module private methods
    }
}
