/*
 * Implements command-processor handlers that copy values into spectrum and chromatogram objects,
 * subtract one stored object from another, and write tabulations of integration events,
 * chromatogram ranges or integration results, and data file headers. Tabulated text is appended
 * through a Unicode StreamWriter to a named file, or for screen and printer to a temp file under
 * the _EXEPATH$ directory. DirectOutput then routes it by destination code: 0 for screen, 1 for
 * printer, 2 for file. Before DirectOutput runs, the handlers set instance fields such as the
 * tabulate op code, the chromatogram and range, or the data file, so the output step can read what
 * to show. da_command_tabulate parses its raw command line and either daisy-chains a follow-up
 * command or writes the events table itself.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing.Printing;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.MSDChem;
using GenieIntegrator;
using CommandProcessorEx;
using CoreDA.Properties;

using System.Drawing;


namespace DORMEREX
{
	public partial class CoreDA
		{
			#region Command Handlers
		/// <summary>
		/// Parameter 1 is taken as an OBJ_MS. Parameter 2 must be present, and its string value is
		/// handed to that object's OBJOP_MEMDUMP.
		/// </summary>
		public static void da_command_store_MS(CCpClient cpClient, params OBJ_BASECLASS[] args)
			{
			OBJ_MS msToStore = OBJ_BASECLASS.CP_PARAM(args, 1) as OBJ_MS;
			// Parameter 2 is checked for null before its string is read, so a missing source gives
			// the null-parameter error naming position 2.
			if (OBJ_BASECLASS.CP_PARAM(args, 2) == null)
				{
				throw new CommandProcessorException("ERR_CP_NULL_PARAM", string.Format(Resources.ERR_CP_NULL_PARAM, 2));
				}

			string strObjSource = OBJ_STRING.CP_STRINGPARAM(args, 2);
			// push the member variables into the OBJ_MS
			msToStore.OBJOP_MEMDUMP(strObjSource);
			}

		/// <summary>
		/// Same flow as the MS store, but parameter 1 is taken as an OBJ_CHROMATOGRAM.
		/// </summary>
		public static void da_command_store_CHROMATOGRAM(CCpClient cpClient, params OBJ_BASECLASS[] args)
			{
			OBJ_CHROMATOGRAM chromatogramToStore = OBJ_BASECLASS.CP_PARAM(args, 1) as OBJ_CHROMATOGRAM;
			if (OBJ_BASECLASS.CP_PARAM(args, 2) == null)
				{
				throw new CommandProcessorException("ERR_CP_NULL_PARAM", string.Format(Resources.ERR_CP_NULL_PARAM, 2));
				}

			string strObjSource = OBJ_STRING.CP_STRINGPARAM(args, 2);
			// push the member variables into the OBJ_CHROMATOGRAM
			chromatogramToStore.OBJOP_MEMDUMP(strObjSource);
			}

		/// <summary>
		/// Works on the fixed command-processor variables X and Y, not on its arguments. The result
		/// replaces X, Y is deleted, and then the Y, Z and T names are swapped. Parameter 1 only
		/// chooses the suppress mode for spectra and defaults to "T" when absent.
		/// </summary>
		public static void da_command_subtract(CCpClient cpClient, params OBJ_BASECLASS[] args)
			{
			const string IDS_X_TEMPVAR_NAME = "X";
			const string IDS_Y_TEMPVAR_NAME = "Y";
			const string IDS_Z_TEMPVAR_NAME = "Z";
			const string IDS_OBJECT_NAME = "T";

			CommandProcessor rCP = cpClient.CP;
			CoreDA pHct = cpClient.DORMEREXModule as CoreDA;

			string strYSource;
			if (OBJ_BASECLASS.CP_PARAM(args, 1) == null)
				{
				strYSource = IDS_OBJECT_NAME;
				}
			else
				{
				strYSource = OBJ_STRING.CP_STRINGPARAM(args, 1);
				}
			// y source object
			OBJ_BASECLASS ySprimitive;
			/* is this the y source variable? */
			if (!rCP.GetObject(IDS_Y_TEMPVAR_NAME, out ySprimitive))
				{
				throw new CommandProcessorException("ERR_CP_UNDEFINED_SYMBOL", string.Format(Resources.ERR_CP_UNDEFINED_SYMBOL, IDS_Y_TEMPVAR_NAME));
				}
			// x source object
			OBJ_BASECLASS xSprimitive;
			/* is this the x source variable? */
			if (!rCP.GetObject(IDS_X_TEMPVAR_NAME, out xSprimitive))
				{
				throw new CommandProcessorException("ERR_CP_UNDEFINED_SYMBOL", string.Format(Resources.ERR_CP_UNDEFINED_SYMBOL, IDS_X_TEMPVAR_NAME));
				}

			OBJ_BASECLASS zprimitive;
			// Both operands must be of the same kind, both chromatograms or both spectra. A mixed
			// pair or any other types throws the invalid-operation error before any variable is
			// changed.
			if (xSprimitive is OBJ_CHROMATOGRAM && ySprimitive is OBJ_CHROMATOGRAM)
				{
				OBJ_CHROMATOGRAM pDataFile;
				ChromatogramAddSubtract(rCP, xSprimitive as OBJ_CHROMATOGRAM, ySprimitive as OBJ_CHROMATOGRAM, true, out pDataFile);
				zprimitive = pDataFile;
				}
			else if (xSprimitive is OBJ_MS && ySprimitive is OBJ_MS)
				{
				OBJ_MS pDataFile;
				const string IDS_SUPPRESS = g_Suppress; // For <SUPPRESS>
				// The suppress flag is 2 when IsLeftSubstring matches the source string against
				// g_Suppress, and 1 otherwise.
				short suppress = (short)(IsLeftSubstring(strYSource, IDS_SUPPRESS) ? 2 : 1);
				// Spectra are passed Y first and X second. The chromatogram call above passes X
				// first and Y second.
				pHct.ms_AddSubtract(rCP, (OBJ_MS)ySprimitive, (OBJ_MS)xSprimitive, suppress, out pDataFile);
				zprimitive = pDataFile;
				}
			else
				{
				throw new CommandProcessorException("ERR_CP_INVALID_OP_USAGE", Resources.ERR_CP_INVALID_OP_USAGE);
				}
			// X is overwritten with the result before Y is deleted, so a failure in the
			// add/subtract call leaves both X and Y untouched.
			rCP.SetObject(IDS_X_TEMPVAR_NAME, zprimitive);

			/* We are done with the Y object, so delete it */
			rCP.DelVariable(IDS_Y_TEMPVAR_NAME);

			// These swaps run only after Y is deleted, first Y with Z and then Z with T, so their
			// order decides which object ends up under each name.
			DataFileUtilities.SwapObjectNames(rCP, IDS_Y_TEMPVAR_NAME, IDS_Z_TEMPVAR_NAME);
			DataFileUtilities.SwapObjectNames(rCP, IDS_Z_TEMPVAR_NAME, IDS_OBJECT_NAME);
			}

		/// <summary>
		/// Receives the raw command line rather than parsed objects. The first token is consumed
		/// and skipped, and the rest is split into arguments. The next token picks the option
		/// keyword, or RANGE when that token is not a string.
		/// </summary>
		public static void da_command_tabulate(CCpClient cpClient, string cmdLine)
			{
			CommandProcessor rCP = cpClient.CP;
			CoreDA pHct = cpClient.DORMEREXModule as CoreDA;
			Parse parse = new Parse(cpClient);

			parse.SetInputLine(cmdLine);
			parse.GetToken();
			parse.Advance();
			List<string> newArguments;
			MSDChemUtil.SeparateInput(parse.GetInputLine(), out newArguments);
			// Pads the list to four entries so that indexes 0 to 2 below never go out of range.
			// For example, two given arguments gain two empty strings.
			PadWithNullStringsToFourLength(newArguments);
			parse.GetToken();

			string candidate = string.Empty;
			short theOption;
			// A string token is matched as a keyword prefix. If it is not recognised, the option
			// stays -1 and the candidate is cleared. If it is recognised, argument 0 is blanked,
			// since it held the keyword itself.
			if (parse.CurrTokenType() == (short)Lex.Type.STRING)
				{
				candidate = parse.CurrTokStringValue();
				GetOptionKeyword(candidate, out theOption);
				if (theOption == -1)
					{
					candidate = string.Empty;
					}
				else
					{
					newArguments[0] = string.Empty; // option
					}
				}
			else
				{
				theOption = (short)OptionKeyword.RANGE;
				}

			String commandLine;
			// Option -1 and every keyword other than 1 and DATAFILE build a follow-up command.
			// Option 1 falls to the final branch, which writes the events table directly.
			if (theOption != 1 && theOption != (short)OptionKeyword.DATAFILE)
				{
				// An empty low-range argument defaults to "X".
				if (newArguments[2] == String.Empty)
					{
					string defLoRange = "X";
					newArguments[2] = defLoRange;
					}
				// PCT uses the percent format with arguments 1 and 2 only. Other options pass the
				// keyword, arguments 1 and 2, and argument 0.
				if (theOption == (short)OptionKeyword.PCT)
					{
					commandLine = string.Format(g_TabPercentCommandFormat, newArguments[1], newArguments[2]);
					}
				else
					{
					commandLine = string.Format(g_TabCommandFormat, candidate, newArguments[1],
								newArguments[2], newArguments[0]);
					}
				rCP.DaisyChainCommand(commandLine);
				}
			else if (theOption == (short)OptionKeyword.DATAFILE)
				{
				// DATAFILE forwards only argument 1, the destination, to the header command
				// format.
				commandLine = string.Format(g_TabHeaderCommandFormat, newArguments[1]);
				rCP.DaisyChainCommand(commandLine);
				}
			else
				{
				string destString = String.Empty;
				StreamWriter sw;
				short destination;
				// Argument 1 is re-parsed as the destination. A CONSOLE token leaves destString
				// empty, which means screen. PRINTER maps to the literal "PRINTER". Any other
				// token is evaluated as a string expression, usually a file name.
				parse.SetInputLine(newArguments[1]);
				parse.GetToken();
				if ((parse.CurrTokenType() != (short)Lex.Type.CONSOLE) &&
					(parse.CurrTokenType() != (short)Lex.Type.PRINTER))
					{
					parse.StringExprAnalyze(out destString);
					}
				else if (parse.CurrTokenType() == (short)Lex.Type.PRINTER)
					{
					destString = "PRINTER";
					}
				GetTabDest(destString, out destination);

				// Screen and printer output goes through a temp file that is deleted first, so it
				// holds only this tabulation. A file destination is appended to instead.
				if ((destination == 0) || (destination == 1))
					{
					rCP.GetString("_EXEPATH$", out destString);
					destString = destString + g_TabTempFileName;
					File.Delete(destString);
					}
				// get a write file stream
				AppendFile(destString, out sw);

				// dump the events table to the output
				pHct.TabulateEvents(sw);

				// The writer is closed before output because the printer path reopens the same
				// file with FileMode.Open. The op code is set to 1 so the output step knows which
				// kind of tabulation it is showing.
				sw.Close();
				pHct.SetTabulateParameters(1, null);

				pHct.DirectOutput(rCP, destination, destString);
				}
			}

		private static void PadWithNullStringsToFourLength(List<string> newArguments)
			{
			for (int i = newArguments.Count; i < 4; i++)
				{
				newArguments.Add(string.Empty);
				}
			}

		/// <summary>
		/// Parameter 2 is the destination, defaulting to empty (screen). Parameter 3 must name an
		/// existing variable, or an error is thrown. A variable that is not an
		/// IChromatographicDataFile ends the command silently with no output.
		/// </summary>
		public static void da_command__tabh(CCpClient cpClient, params OBJ_BASECLASS[] args)
			{
			CommandProcessor rCP = cpClient.CP;
			CoreDA pHct = cpClient.DORMEREXModule as CoreDA;
			string destString = OBJ_STRING.CP_STRINGPARAMDEFAULT(args, 2, string.Empty);

			if (OBJ_BASECLASS.CP_PARAM(args, 3) == null)
				{
				throw new CommandProcessorException("ERR_CP_NULL_PARAM", string.Format(Resources.ERR_CP_NULL_PARAM, 3));
				}
			OBJ_BASECLASS objecttoTab;
			string candidate = OBJ_STRING.CP_STRINGPARAM(args, 3);
			if (rCP.GetObject(candidate, out objecttoTab) == false)
				throw new CommandProcessorException("ERR_CP_UNDEFINED_SYMBOL", string.Format(Resources.ERR_CP_UNDEFINED_SYMBOL, candidate));

			if (!(objecttoTab is IChromatographicDataFile))
				return;

			IChromatographicDataFile pDataFileInfo = (IChromatographicDataFile) objecttoTab;

			pHct.TabDataFileHeader(rCP, destString, pDataFileInfo);
			}

		// This implements the subfunction of tabulate CHROMATOGRAM
		public static void da_command__tab_CGRAM(CCpClient cpClient, params OBJ_BASECLASS[] args)
			{
			// Tabulates every chromatogram held in parameter 3, either as a time range of data or
			// as integration results.
			CommandProcessor rCP = cpClient.CP;
			CoreDA pHct = cpClient.DORMEREXModule as CoreDA;

			string candidate;
			short theOption;
			// Without parameter 1 the option is RANGE. When parameter 1 is given, only keyword
			// index 3 is accepted, and anything else throws the bad-option error.
			if (OBJ_BASECLASS.CP_PARAM(args, 1) == null)
				{
				theOption = (short)OptionKeyword.RANGE;
				}
			else
				{
				candidate = OBJ_STRING.CP_STRINGPARAM(args, 1);
				GetOptionKeyword(candidate, out theOption);
				if ((theOption != 3))
					{
					throw new CommandProcessorException("IDS_APLIC_BAD_TAB_OPTION", Resources.IDS_APLIC_BAD_TAB_OPTION);
					}
				}

			string string_def = "";
			candidate = OBJ_STRING.CP_STRINGPARAMDEFAULT(args, 2, string_def);

			short destination;
			GetTabDest(candidate, out destination);

			OBJ_CHROMATOGRAM pChromatogramInfo = OBJ_BASECLASS.CP_PARAM(args, 3) as OBJ_CHROMATOGRAM;

			// Parameter 4 is an optional range. When it is absent, each chromatogram's own time
			// range is used, and the 0 defaults below are ignored.
			bool use_defaults = (OBJ_BASECLASS.CP_PARAM(args, 4) == null);
			double range_total = OBJ_RANGE.CP_LORANGEPARAMDEFAULT(args, 4, 0);
			double time_interval = OBJ_RANGE.CP_HIRANGEPARAMDEFAULT(args, 4, 0);

			// For screen and printer, candidate is replaced by the temp-file path. For a file
			// destination it stays the name given in parameter 2.
			if (destination == 1 || destination == 0)
				{
				rCP.GetString("_EXEPATH$", out candidate);
				candidate = candidate + g_TabTempFileName;
				File.Delete(candidate);
				}
			for (int i = 0; i < pChromatogramInfo.pChromatograms.Count; i++)
				{
				StreamWriter sw;
				Chromatogram pChromatogram = pChromatogramInfo.pChromatograms[i];
				double dLowEnd;
				double dHighEnd;
				// only grab the next section if we're not doing integration results.
				if (theOption == (int)OptionKeyword.RANGE)
					{
					// Default ranges are widened by one unit on each side, so a chromatogram
					// spanning 2.0 to 10.0 is tabulated from 1.0 to 11.0. An explicit range is
					// clamped by BoundHugeVal instead.
					if (use_defaults)
						{
						pChromatogram.GetTimeRange(out dLowEnd, out dHighEnd);
						dLowEnd--;
						dHighEnd++;
						}
					else
						{
						dLowEnd = range_total;
						dHighEnd = time_interval;
						BoundHugeVal(ref dLowEnd);
						BoundHugeVal(ref dHighEnd);
						}
					}
				else // doing intresults, don't need something this complex
					{
					dLowEnd = 0;
					dHighEnd = 0;
					}

				// These fields are overwritten for each chromatogram, so during each DirectOutput
				// call they describe the current one.
				pHct.m_ChromatogramToTabulate = pChromatogram;
				pHct.m_sTabOpCode = (theOption == (int)OptionKeyword.INTRESULTS) ? (int)OptionKeyword.INTRESULTS : (int)OptionKeyword.RANGE;
				pHct.m_dTabRangeLow = dLowEnd;
				pHct.m_dTabRangeHigh = dHighEnd;

				// For the screen, each chromatogram is shown directly from the fields above and
				// nothing is written to the file.
				if (destination == 0)
					{
					pHct.DirectOutput(rCP, destination, null);
					continue;
					}

				// For printer and file, every chromatogram is appended to the same file in turn.
				// That file is printed or given its footer once, after the loop.
				AppendFile(candidate, out sw);
				if (theOption == (int)OptionKeyword.INTRESULTS)
					{
					string contents;
					pChromatogram.GetContents(out contents);
					string origin;
					pChromatogram.GetOrigin(out origin);
					TabIntResults(sw, contents, origin, pChromatogram.DataModifications, Resources.IDS_TAB_CHRORESULTS_HEADER, pChromatogram);
					}
				else
					{
					TabChromatogramObjData(pChromatogram, dLowEnd, dHighEnd, sw);
					}

				sw.Close();
				}

			if (destination != 0)
				{
				pHct.DirectOutput(rCP, destination, candidate);
				}
			}

		/// <summary>
		/// Writes the header block, then either a status message or one row per integrated peak,
		/// always ending with two blank lines. Peaks are read with indexes 1 to count, and the row
		/// number n runs in step with them.
		/// </summary>
		private static void TabIntResults(StreamWriter streamWriter, string contents, string origin, ushort modifications, string header, Chromatogram chromatogram )
			{
			WriteIntHeader(streamWriter, contents, origin, modifications, chromatogram, header);
			string outputbuffer;
			// When the data is not integrated, the message says so. When it is integrated but has
			// no peaks, the no-peaks message is used.
			if (chromatogram.HasBeenIntegrated == false || chromatogram.GetNumIntegrationPeaks() == 0)
				{
				outputbuffer = chromatogram.HasBeenIntegrated
					? Resources.IDS_TAB_NO_PEAKS
					: Resources.IDS_TAB_DATA_NOT_INTEG_YET;
				tabul_OutputLine(streamWriter, outputbuffer);
				outputbuffer = string.Empty;
				tabul_OutputLine(streamWriter, outputbuffer);
				tabul_OutputLine(streamWriter, outputbuffer);
				return;
				}

			int n = 1;
			string RSho = g_RSho;
			string Rtpstr = Resources.IDS_TAB_REAR_SHOULDER;
			string FSho = g_FSho;
			string Ftpstr = Resources.IDS_TAB_FRONT_SHOULDER;
			short numberOfIntegPeaks = (short)chromatogram.GetNumIntegrationPeaks();
			for (short i = 1; i <= numberOfIntegPeaks; i++)
				{
				INTEGRATED_PEAK peakInfo;
				chromatogram.GetIntegrationPeak(out peakInfo, i);
				// Each row starts with the peak number in width 4 and the retention time in width
				// 11 with three decimals. For example, peak 1 at 5.2 gives "   1      5.200".
				outputbuffer = string.Format("{0,4:D}{1,11:F3}", n, peakInfo.retent_time);
				// Shoulder peaks are matched case-insensitively against g_RSho and g_FSho. They
				// get a shoulder label in place of the kind, width, area and time columns.
				if (String.Compare(RSho, peakInfo.peak_kind, true) == 0)
					{
					outputbuffer += Rtpstr;
					}
				else if (String.Compare(FSho, peakInfo.peak_kind, true) == 0)
					{
					outputbuffer += Ftpstr;
					}
				else
					{
					string tempbuffer = string.Format("   {0,4}{1,8:F3}", peakInfo.peak_kind, peakInfo.width);
					outputbuffer += tempbuffer;

					// Both area formats take 16 characters, so the columns after them stay
					// aligned. For example, an area of 1234.56 prints as "1235" right-aligned in
					// 13 plus three spaces, and 12.3 prints as "12.30" right-aligned in 16.
					if (Math.Abs(peakInfo.area) > 1000)
						{
						tempbuffer = string.Format("{0,13:F0}   {1,13:F3}{2,12:F3}", peakInfo.area, peakInfo.peak_starting_time, peakInfo.peak_ending_time);
						}
					else
						{
						tempbuffer = string.Format("{0,16:F2}{1,13:F3}{2,12:F3}", peakInfo.area, peakInfo.peak_starting_time, peakInfo.peak_ending_time);
						}
					outputbuffer += tempbuffer;
					}
				tabul_OutputLine(streamWriter, outputbuffer);
				n++;
				}

			outputbuffer = string.Empty;
			tabul_OutputLine(streamWriter, outputbuffer);
			tabul_OutputLine(streamWriter, outputbuffer);
			}

		/// <summary>
		/// The mass-spectrum overload produces the same layout and messages as the chromatogram
		/// version, using the spectrum's peaks and modifiers.
		/// </summary>
		private static void TabIntResults(StreamWriter streamWriter, string contents, string origin, ushort modifications, string header, MassSpectrum massSpectrum)
			{
			WriteIntHeader(streamWriter, contents, origin, modifications, massSpectrum, header);
			string outputbuffer;
			if (massSpectrum.HasBeenIntegrated == false || massSpectrum.GetNumIntegrationPeaks() == 0)
				{
				outputbuffer = massSpectrum.HasBeenIntegrated
					? Resources.IDS_TAB_NO_PEAKS
					: Resources.IDS_TAB_DATA_NOT_INTEG_YET;
				tabul_OutputLine(streamWriter, outputbuffer);
				outputbuffer = string.Empty;
				tabul_OutputLine(streamWriter, outputbuffer);
				tabul_OutputLine(streamWriter, outputbuffer);
				return;
				}

			int n = 1;
			string RSho = g_RSho;
			string Rtpstr = Resources.IDS_TAB_REAR_SHOULDER;
			string FSho = g_FSho;
			string Ftpstr = Resources.IDS_TAB_FRONT_SHOULDER;
			short numberOfIntegPeaks = (short)massSpectrum.GetNumIntegrationPeaks();
			for (short i = 1; i <= numberOfIntegPeaks; i++)
				{
				INTEGRATED_PEAK peakInfo;
				massSpectrum.GetIntegrationPeak(out peakInfo, i);
				outputbuffer = string.Format("{0,4:D}{1,11:F3}", n, peakInfo.retent_time);
				if (String.Compare(RSho, peakInfo.peak_kind, true) == 0)
					{
					outputbuffer += Rtpstr;
					}
				else if (String.Compare(FSho, peakInfo.peak_kind, true) == 0)
					{
					outputbuffer += Ftpstr;
					}
				else
					{
					string tempbuffer = string.Format("   {0,4}{1,8:F3}", peakInfo.peak_kind, peakInfo.width);
					outputbuffer += tempbuffer;

					if (Math.Abs(peakInfo.area) > 1000)
						{
						tempbuffer = string.Format("{0,13:F0}   {1,13:F3}{2,12:F3}", peakInfo.area, peakInfo.peak_starting_time, peakInfo.peak_ending_time);
						}
					else
						{
						tempbuffer = string.Format("{0,16:F2}{1,13:F3}{2,12:F3}", peakInfo.area, peakInfo.peak_starting_time, peakInfo.peak_ending_time);
						}
					outputbuffer += tempbuffer;
					}
				tabul_OutputLine(streamWriter, outputbuffer);
				n++;
				}

			outputbuffer = string.Empty;
			tabul_OutputLine(streamWriter, outputbuffer);
			tabul_OutputLine(streamWriter, outputbuffer);
			}

		/// <summary>
		/// Writes the contents, origin and modifier lines. The column header line is written only
		/// when the data has been integrated, so a not-integrated message appears without one.
		/// </summary>
		private static void WriteIntHeader(StreamWriter streamWriter, string contents, string origin, ushort modifications, Chromatogram chromatogram, string ids)
			{
			tabul_OutputLine(streamWriter, contents);
			tabul_OutputLine(streamWriter, origin);
			string modifiers;
			chromatogram.GetChromatogramModifiers(out modifiers);
			tabul_OutputLine(streamWriter, modifiers);
			if (chromatogram.HasBeenIntegrated)
				{
				tabul_OutputLine(streamWriter, ids);
				}
			}

		/// <summary>
		/// The spectrum variant reads the modifier text through GetSpectrumModifiers but otherwise
		/// writes the same lines.
		/// </summary>
		private static void WriteIntHeader(StreamWriter streamWriter, string contents, string origin, ushort modifications, MassSpectrum massSpectrum, string ids)
			{
			tabul_OutputLine(streamWriter, contents);
			tabul_OutputLine(streamWriter, origin);
			string modifiers;

			massSpectrum.GetSpectrumModifiers(out modifiers);
			tabul_OutputLine(streamWriter, modifiers);
			if (massSpectrum.HasBeenIntegrated)
				{
				tabul_OutputLine(streamWriter, ids);
				}
			}



		/// <summary>
		/// Clamps the value into the range from -TAB_HUGE_VAL to TAB_HUGE_VAL, leaving values
		/// already inside it unchanged.
		/// </summary>
		private static void BoundHugeVal(ref double dVal)
			{
			if (dVal > TAB_HUGE_VAL)
				dVal = TAB_HUGE_VAL;
			if (dVal < -(TAB_HUGE_VAL))
				dVal = -(TAB_HUGE_VAL);
			}


		/// <summary>
		/// Scans g_TabKeywords from index 0 through INTRESULTS, and the first entry that
		/// IsLeftSubstring accepts wins, so table order matters. The result is that entry's index,
		/// or -1 when none match.
		/// </summary>
		private static void GetOptionKeyword(string candidate, out short i16Option)
			{
			i16Option = -1; // unrecognized option

			for (short i = 0; i <= (short)OptionKeyword.INTRESULTS; i++)
				{
				if (IsLeftSubstring(candidate, g_TabKeywords[i]))
					{
					i16Option = i;
					break; // out of the for loop
					}
				}
			}

		/// <summary>
		/// Sets the op code and parameter that DirectOutput's consumers read for the next
		/// tabulation.
		/// </summary>
		void SetTabulateParameters(int opcode, object param)
			{
			m_sTabOpCode = opcode;
			m_oTabParam = param;
			}

		// Figure out where the tabulate command wants to send the output:
		// 0 for the screen (no name, CRT or CONSOLE), 1 for the printer and
		// 2 for a file.

		static void GetTabDest(string rDestString, out short destination)
			{
			// Null or empty text means screen. The names are compared case-insensitively, and any
			// other text is taken as a file name.
			destination = 0; // screen
			if (String.IsNullOrEmpty(rDestString))
				return;

			if (String.Compare(rDestString, "CRT", true) == 0 ||
				String.Compare(rDestString, "CONSOLE", true) == 0)
			{
				return; // they asked for the default anyway
			}

			if (String.Compare(rDestString, "PRINTER", true) == 0) // we're going direct to the printer
			{
				destination = 1; // printer
				return;
			}
			destination = 2; // its a write to a file scenario
			}
		#endregion Command Handlers

		/// <summary>
		/// Builds two header lines from the data file's string and integer header fields. The first
		/// uses only the directory part of one header string. The lines go to the destination's
		/// file, or to the temp file for screen and printer.
		/// </summary>
		void TabDataFileHeader(CommandProcessor cp, string destFileSpec, IChromatographicDataFile dataFileInfo)
			{
			short destination;
			GetTabDest(destFileSpec, out destination);

			string destString;
			StreamWriter sw;

			if ((destination == 1) || (destination == 0)) // the destination is the printer or screen, write to the temp file and afterwards print or direct output.
				{
				cp.GetString("_EXEPATH$", out destString);
				destString = destString + g_TabTempFileName;
				File.Delete(destString);
				}
			else
				{
				destString = destFileSpec;
				}

			AppendFile(destString, out sw);

			string headerString;
			dataFileInfo.GetHeaderString((HeaderStringCodes)9, out headerString);
			string path = Path.GetDirectoryName(headerString);
			string part1;
			dataFileInfo.GetHeaderString((HeaderStringCodes)6, out part1);
			string part2;
			dataFileInfo.GetHeaderString((HeaderStringCodes)7, out part2);
			string part3;
			dataFileInfo.GetHeaderString((HeaderStringCodes)4, out part3);
			headerString = string.Format(Resources.IDS_TAB_TABHEADER1, path, part1, part2, part3);
			tabul_OutputLine(sw, headerString);

			string methodPath;
			dataFileInfo.GetHeaderString((HeaderStringCodes)8, out methodPath);
			string methodFile;
			dataFileInfo.GetHeaderString((HeaderStringCodes)1, out methodFile);
			string vialNumber;
			dataFileInfo.GetHeaderString((HeaderStringCodes)3, out vialNumber);
			int replicate;
			dataFileInfo.GetHeaderInteger((HeaderIntegerCodes)1, out replicate);

			headerString = string.Format(Resources.IDS_TAB_TABHEADER2, methodPath, methodFile, vialNumber, replicate);
			tabul_OutputLine(sw, headerString);

			sw.Close();

			// m_FileToTabulate is set only for the duration of DirectOutput and cleared right
			// after, so later output does not see this data file.
			m_sTabOpCode = (int)OptionKeyword.DATAFILE;

			m_FileToTabulate = dataFileInfo; // set this so the draw message knows what to tab
			DirectOutput(cp, destination, destString);
			m_FileToTabulate = null; // clear this
			}

		// opens the file for appending, creating it if necessary
		private static void AppendFile(string fname, out StreamWriter sw)
			{
			try
				{
				// OpenOrCreate followed by a seek to the end gives append behaviour. The Unicode
				// encoding must match the StreamReader in DirectOutput's printer path. Only an
				// IOException is turned into the open-failed command error.
				FileStream fileStream = new FileStream(fname, FileMode.OpenOrCreate);
				sw = new StreamWriter(fileStream, Encoding.Unicode);
				sw.BaseStream.Seek(0, SeekOrigin.End);
				}
			catch (IOException)
				{
				throw new CommandProcessorException("SYSERR_OPENFILE_FAILED", string.Format(Resources.SYSERR_OPENFILE_FAILED, fname));
				}
			}

		// sends the tabulated output to the printer, a file or the screen
		private void DirectOutput(CommandProcessor cp, short destination, string fileName)
			{
			// The footer comes from TABFOOTER$ and the page number from PAGENUM, rounded to an int
			// by Math.Round. For example, 2.6 becomes 3.
			double pageNumber = 0;
			string footer = null;
			cp.TryGetString("TABFOOTER$", out footer);
			string footerString = footer;
			cp.TryGetScalar("PAGENUM", out pageNumber);
			int page = (int)Math.Round(pageNumber);

			switch (destination)
				{
			case 1:
				// The printer path reads the file back in Courier New 10 pt. When the footer is
				// not the empty string, the page number is written back to PAGENUM afterwards.
				using (Font font = new Font("Courier New", 10f))
					{
					using (FileStream fileStream = new FileStream(fileName, FileMode.Open))
						{
						using (StreamReader reader = new StreamReader(fileStream, Encoding.Unicode))
							{
							StreamPrintDocument document = new StreamPrintDocument(reader);
							new TextLineCollectionPrinter(font, footerString, page).DirectOutputToPrinter(document);
							}
						}
					}
				if (string.Empty != footerString)
					{
					cp.SetScalar("PAGENUM", page);
					}
				break;
			case 2:
				DirectOutputToFile(footerString, fileName);
				break;
			// The screen path scrolls the tabulation under the tabulate title and does not use
			// fileName.
			case 0:
				avotb_ScrollFile(cp, Resources.IDS_TAB_TABULATE, null);
				break;
				}
			}

		// appends the footer line, at most 75 characters, to the output file
		private static void DirectOutputToFile(string FooterString, string fileName)
			{
			if (string.IsNullOrEmpty(FooterString))
				return;

			// Only the first 75 characters are kept, so a 90-character footer loses its last 15.
			string footerLine = FooterString.Substring(0, Math.Min(FooterString.Length, 75));
			StreamWriter sw;
			AppendFile(fileName, out sw);
			tabul_OutputLine(sw, footerLine);
			sw.Close();
			}

		private static void tabul_OutputLine(StreamWriter streamWriter, string text_line)
			{
			streamWriter.WriteLine(text_line);
			}


		/// <summary>
		/// Writes one summary line of the integrator's threshold, peak width, area reject and
		/// shoulder setting. It then writes one line per timed event, in list order.
		/// </summary>
		void TabulateEvents(StreamWriter streamWriter)
			{
			string tempbuffer;
			string h = genie.m_pGenieGetAndSet.shoulders_enabled
				? Resources.IDS_DACOR_ON
				: Resources.IDS_DACOR_OFF;
			string outputbuffer = string.Format(Resources.IDS_TAB_TABEVENTS,
				genie.m_pGenieGetAndSet.detect_threshold,
				genie.m_pGenieGetAndSet.exp_pk_width, genie.m_pGenieGetAndSet.area_reject, h);

			tabul_OutputLine(streamWriter, outputbuffer);

			for (int i = 0; i < genie.m_TimedEventList.Count; i++)
			{
				XlateEventType(genie.m_TimedEventList[i], out tempbuffer);
				tabul_OutputLine(streamWriter, tempbuffer);
			}
		}

		/// <summary>
		/// Each event code maps to a resource format string filled with the event time, and some
		/// also use the value. Codes not listed produce IDS_NEWTAB2_0.
		/// </summary>
		private void XlateEventType(TimedEvent currEvent, out string str)
			{
			switch (currEvent.event_code)
				{
			case TimedEventCode.TABSTARTSUM:
				str = string.Format(Resources.IDS_TAB_AREA_SUM_ON, currEvent.time);
				break;
			case TimedEventCode.TABENDSUM:
				str = string.Format(Resources.IDS_TAB_AREA_SUM_OFF, currEvent.time);
				break;
			case TimedEventCode.TABSKIM:
				str = string.Format(Resources.IDS_TAB_BLINE_NEXT_VALLEY, currEvent.time);
				break;
			case TimedEventCode.TABSKIMON:
				str = string.Format(Resources.IDS_TAB_BLINE_ALL_VALON, currEvent.time);
				break;
			case TimedEventCode.TABSKIMOFF:
				str = string.Format(Resources.IDS_TAB_BLINE_ALL_VALOFF, currEvent.time);
				break;
			case TimedEventCode.TABTANSKIM:
				str = string.Format(Resources.IDS_TAB_TANSKIM, currEvent.time);
				break;
			case TimedEventCode.TABSHOULDERSON:
				str = string.Format(Resources.IDS_TAB_SHOULDERS_ON, currEvent.time);
				break;
			case TimedEventCode.TABSHOULDERSOFF:
				str = string.Format(Resources.IDS_TAB_SHOULDERS_OFF, currEvent.time);
				break;
			case TimedEventCode.TABBASELINEBACK:
				str = string.Format(Resources.IDS_TAB_BLINE_BACK, currEvent.time);
				break;
			case TimedEventCode.TABINTEGRATION:
				str = string.Format(Resources.IDS_TAB_INTEG_ON, currEvent.time);
				break;
			case TimedEventCode.TABENDINTEGRATION:
				str = string.Format(Resources.IDS_TAB_INTEG_OFF, currEvent.time);
				break;
			case TimedEventCode.TABBASELINEHOLD:
				str = string.Format(Resources.IDS_TAB_BLINE_HOLDON, currEvent.time);
				break;
			case TimedEventCode.TABBASELINERELEASE:
				str = string.Format(Resources.IDS_TAB_BLINE_HOLDOFF, currEvent.time);
				break;
			case TimedEventCode.TABREADRTIMES:
				str = string.Format(Resources.IDS_TAB_SOLPEAK_ON, currEvent.time);
				break;
			case TimedEventCode.TABREADENDRTIMES:
				str = string.Format(Resources.IDS_TAB_SOLPEAK_OFF, currEvent.time);
				break;
			case TimedEventCode.TABMANUAL:
				str = string.Format(Resources.IDS_TAB_FRONT_SKIM, currEvent.time);
				break;
			case TimedEventCode.TABPOSPEAK:
				str = string.Format(Resources.IDS_TAB_NEGPEAK_ON, currEvent.time);
				break;
			case TimedEventCode.TABENDPOSPEAK:
				str = string.Format(Resources.IDS_TAB_NEGPEAK_OFF, currEvent.time);
				break;
			case TimedEventCode.TABBCHANGE:
				// A zero value selects the baseline-now text. Any other value is printed as the
				// baseline value.
				if (0.0 != currEvent.value)
				{
					str = string.Format(Resources.IDS_TAB_BLINE_VAL, currEvent.time, currEvent.value);
				}
				else
				{
					str = string.Format(Resources.IDS_TAB_BLINE_NOW, currEvent.time);
				}
				break;
			case TimedEventCode.TABPKWIDTH:
				// The stored value is divided by 60 for display, so 30 is shown as 0.5.
				str = string.Format(Resources.IDS_TAB_PEAKWIDTH, currEvent.time, currEvent.value / 60.0);
				break;
			case TimedEventCode.TABSENSCHANGE:
				str = string.Format(Resources.IDS_TAB_THRESHOLD, currEvent.time, currEvent.value);
				break;
			case TimedEventCode.TABAREAREJECT:
				str = string.Format(Resources.IDS_TAB_AREA_REJECT, currEvent.time, currEvent.value);
				break;
			default:
				str = Resources.IDS_NEWTAB2_0;
				break;
				}
			}

		/// <summary>
		/// Returns the object stored under "_" when it exists and is an IChromatographicDataFile.
		/// In every other case it returns null.
		/// </summary>
		static IChromatographicDataFile GetCurrentDataFile(CommandProcessor cp)
			{
			OBJ_BASECLASS primitive;
			if (!cp.GetObject("_", out primitive))
				return null;
			if (!(primitive is IChromatographicDataFile))
				return null;

			return (IChromatographicDataFile)primitive;
			}
		}


	}
