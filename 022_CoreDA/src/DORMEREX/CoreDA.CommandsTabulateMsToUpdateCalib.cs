/*
 * Implements command-processor commands that tabulate mass spectra and chromatograms as text, add
 * threshold and tanskim timed integration events, set up TIC signals, daisy-chain a data transform
 * and update calibration settings in the quantitation database. Static entry points unpack the
 * OBJ_BASECLASS arguments and hand them to helpers or to instance overloads on the CoreDA module.
 * For tabulation, da_command__tab_MS picks a range and threshold for each spectrum, appends text
 * through a StreamWriter and passes the file to DirectOutput. The data tabulators find an
 * inclusive index range, count lines per page and fill each line with four column-major value
 * pairs, repeating the headers every LINESPERPAGE lines. The module fields m_dTabRangeLow,
 * m_dTabRangeHigh, m_MassSpectrumToTabulate, m_sTabOpCode and m_RecalibParms hold state across
 * these calls.
 */
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.MSDChem;
using Agilent.MassSpectrometry.MSDChem.QDB;
using Agilent.MassSpectrometry.PBMSearch;
using System;
using System.Collections.Generic;
using System.IO;
using CoreDA.Properties;

namespace DORMEREX
{
    /// <summary>
    /// The Command Processor commands.
    /// </summary>
    public partial class CoreDA
    {
        #region Tabulate

        /// <summary>
        /// Tabulates the chromatogram object data.
        /// </summary>
        /// <param name="chromatogram">The chromatogram.</param>
        /// <param name="low">The low-mass boundary.</param>
        /// <param name="high">The high-mass boundary.</param>
        /// <param name="streamWriter">The stream writer to output to.</param>
        private static void TabChromatogramObjData(Chromatogram chromatogram, double low, double high, StreamWriter streamWriter)
        {
            // The two scans below each stop at the first point past their bound, so they assume
            // the X data (time) rises with index.
            int size = (int)chromatogram.GetSize();
            double double_time;
            int start_point, end_point;
            // Linear scan: start_point becomes the first index whose time is at least low, or size
            // when every time is below low.
            for (start_point = 0; start_point < size; start_point++)
            {
                chromatogram.GetXData(start_point, out double_time);
                if (double_time >= low)
                    break;
            }
            // Continues from start_point, so end_point is the first index whose time exceeds high,
            // or size. end_point is therefore exclusive, and the '< tab_end_point' check in
            // GetChromatogramLine matches that.
            for (end_point = start_point; end_point < size; end_point++)
            {
                chromatogram.GetXData(end_point, out double_time);
                if (double_time > high)
                    break;
            }
            short numlines = (short)((end_point - start_point + 1 + 4 - 1) / 4);
            short numpoints = (short)(end_point - start_point + 1);
            // Each page holds LINESPERPAGE lines of four points, so pages counts the full pages of
            // 4 × LINESPERPAGE points, using integer division.
            short pages = (short)(numpoints / LINESPERPAGE / 4);
            // Total lines are the lines of the full pages plus the points left after subtracting
            // 44 per full page, capped at LINESPERPAGE. The cap applies because a partial page
            // still spreads its points across four columns.
            numlines = (short)(pages * LINESPERPAGE + Math.Min(numpoints - 44 * pages, LINESPERPAGE));

            // Lines are numbered from 1. GetChromatogramLine subtracts one before working out
            // which points belong on the line.
            for (short line = 1; line <= numlines; line++)
            {
                string strDataLineBuf = string.Empty;
                if (((line - 1) % LINESPERPAGE) == 0)   // Time for column headers
                {
                    string strBuf;
                    chromatogram.GetContents(out strBuf);
                    tabul_OutputLine(streamWriter, strBuf);
                    chromatogram.GetOrigin(out strBuf);
                    tabul_OutputLine(streamWriter, strBuf);

                    chromatogram.GetChromatogramModifiers(out strDataLineBuf);
                    tabul_OutputLine(streamWriter, strDataLineBuf);
                    tabulate_2byn_colheader(Resources.IDS_TAB_TIME, Resources.IDS_TAB_COUNTS, out strDataLineBuf);
                    tabul_OutputLine(streamWriter, strDataLineBuf);
                }
                // Builds the row for this line from up to four points spaced LINESPERPAGE apart.
                GetChromatogramLine(line, start_point, end_point, chromatogram, out strDataLineBuf);
                tabul_OutputLine(streamWriter, strDataLineBuf);
            }
        }

        /// <summary>
        /// Tabulates the 2byn column headers.
        /// </summary>
        /// <param name="c1_id">The first column id.</param>
        /// <param name="c2_id">The second column id.</param>
        /// <param name="rColHdrBuf">The stream to output to.</param>
        private static void tabulate_2byn_colheader(string c1_id, string c2_id, out string rColHdrBuf)
        {
            string strColumnPair;
            string strColumn1 = c1_id;
            string strColumn2 = c2_id;

            rColHdrBuf = string.Empty;

            // One label pair is formatted with the same g_TabMassSpecDataFormat used for
            // mass-spectrum data cells, so the heading widths line up with the values beneath.
            strColumnPair = string.Format(g_TabMassSpecDataFormat, strColumn1, strColumn2);
            // Four repeats match the four data columns that each tabulated line carries.
            for (int index = 0; index < 4; ++index)
            {
                rColHdrBuf = rColHdrBuf + strColumnPair;
            }
        }

        /// <summary>
        /// Gets the chromatogram line.
        /// </summary>
        /// <param name="line_num">The line number.</param>
        /// <param name="tab_start_point">The tab start point.</param>
        /// <param name="tab_end_point">The tab end point.</param>
        /// <param name="chromatogram">The chromatogram in question.</param>
        /// <param name="strDataLineBuf">The stream to output to.</param>
        private static void GetChromatogramLine(int line_num,
                                            int tab_start_point,
                                            int tab_end_point,
                                            Chromatogram chromatogram,
                                            out string strDataLineBuf)
        {
            Chromatogram chrom1 = chromatogram;
            double xin, yin;
            string linebuffer;
            int j, point, point_incr;

            // A zero-based line number lets the division and the remainder split it into a page
            // index and a row within that page.
            line_num--; /* adjust so first = 0 */
            // Each page p starts 4 × LINESPERPAGE points in, and the row offset is added to that.
            // For zero-based line LINESPERPAGE + 2 (when LINESPERPAGE exceeds 2), the result is 4
            // × LINESPERPAGE + 2, which is the third row of the second page.
            point_incr = line_num / LINESPERPAGE * 4 * LINESPERPAGE + line_num % LINESPERPAGE;
            /* points on this line = point_incr+0,LINESPERPAGE,2*LINESPERPAGE .. */
            point = tab_start_point + point_incr;
            linebuffer = string.Empty;

            // Column j holds point + j × LINESPERPAGE. A page therefore reads down the first
            // column and then continues at the top of the next (column-major).
            for (j = 0; j < 4; j++)
            {
                int dataptnum = j * LINESPERPAGE + point;
                // Points at or past the exclusive end are skipped, so the last line of a short
                // page can carry fewer than four pairs.
                if (dataptnum >= tab_start_point && dataptnum < tab_end_point) /* range checking */
                {
                    chrom1.GetXData(dataptnum, out xin);
                    chrom1.GetYData(dataptnum, out yin);
                    // Time is right-aligned in nine characters with three decimals, followed by a
                    // space and the counts right-aligned in nine.
                    string strPoint = string.Format("{0,9:F3} {1,9}", xin, yin);

                    linebuffer = linebuffer + strPoint;
                }
            }

            strDataLineBuf = linebuffer;
        }

        /// <summary>
        /// Implements the TAB MS command.
        /// </summary>
        /// <param name="cpClient">The cp client.</param>
        /// <param name="args">The TAB MS command args.</param>
        /// <exception cref="CommandProcessorException">IDS_APLIC_BAD_TAB_OPTION</exception>
        public static void da_command__tab_MS(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CommandProcessor cp = cpClient.CP;
            // Before each spectrum is written, the range, the spectrum and the op code are stored
            // on this module instance.
            CoreDA com = cpClient.DORMEREXModule as CoreDA;
            short options;
            // With no first parameter the command tabulates raw data (options 5). An explicit
            // keyword is accepted only when GetOptionKeyword maps it to 3, and any other keyword
            // throws.
            if (OBJ_BASECLASS.CP_PARAM(args, (ushort)1) == null)    //Default is all.
            {
                options = (short)5;
            }
            else
            {
                GetOptionKeyword(OBJ_STRING.CP_STRINGPARAM(args, (ushort)1), out options);
                if (options != 3)
                {
                    throw new CommandProcessorException("IDS_APLIC_BAD_TAB_OPTION", Resources.IDS_APLIC_BAD_TAB_OPTION);
                }
            }
            DataFileUtilities.GetMZResolutionInAMU(cp);

            double low = 0d;
            double high = 0d;
            string destination = string.Empty;
            // Parameter 2 names the destination. GetTabDest turns it into destinationType, which
            // later chooses both the temp-file path and how DirectOutput handles the file.
            destination = OBJ_STRING.CP_STRINGPARAMDEFAULT(args, (ushort)2, destination);
            short destinationType;
            GetTabDest(destination, out destinationType);

            // Parameter 3 is the spectrum object, and each spectrum in its pMassSpectra list is
            // tabulated in order.
            OBJ_MS mass_spec = OBJ_BASECLASS.CP_PARAM(args, (ushort)3) as OBJ_MS;
            // The null flags are read alongside the DEFAULT getters so that an omitted parameter
            // can be told apart from one given as 0.
            bool lo_hi_mass_opt = (OBJ_BASECLASS.CP_PARAM(args, (ushort)4) == null);
            double lo_mass = global::CommandProcessorEx.OBJ_RANGE.CP_LORANGEPARAMDEFAULT(args, (ushort)4, 0d);
            double hi_mass = global::CommandProcessorEx.OBJ_RANGE.CP_HIRANGEPARAMDEFAULT(args, (ushort)4, 0d);

            bool threshold_opt = (OBJ_BASECLASS.CP_PARAM(args, (ushort)5) == null);
            double threshold = OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, (ushort)5, 0d);
            int abundance;
            // For destination types 0 and 1, output goes to g_TabTempFileName under the _EXEPATH$
            // directory. The file is deleted first because each spectrum below is appended to it,
            // so text left by an earlier command would otherwise come before this one.
            if (destinationType == 1 || destinationType == 0)
            {
                string exePath;
                cp.GetString("_EXEPATH$", out exePath);
                destination = exePath;
                destination += g_TabTempFileName;

                File.Delete(destination);
            }

            abundance = 0;
            // Each spectrum gets its own append, write and close cycle followed by DirectOutput,
            // so the output for spectrum k is delivered before spectrum k+1 is written.
            for (int k = 0; k < mass_spec.pMassSpectra.Count; ++k)
            {
                MassSpectrum oneSpectrum = mass_spec.pMassSpectra[k];
                // The range is reset for each spectrum, so with options 3 low and high stay at 0.
                low = 0.0;
                high = 0.0;
                StreamWriter streamWriter;
                if (options == (short)5)
                {
                    // Without a range parameter, the spectrum's own m/z range is widened by one on
                    // each side so its first and last points fall inside the bounds. For example,
                    // a range of 50 to 550 becomes 49 to 551.
                    if (lo_hi_mass_opt)
                    {
                        oneSpectrum.GetMzRange(out low, out high);
                        low--;
                        high++;
                    }
                    else
                    {
                        low = lo_mass;
                        high = hi_mass;
                        BoundHugeVal(ref low);
                        BoundHugeVal(ref high);
                    }

                    // The resolved range is stored on the module for the spectrum currently being
                    // tabulated.
                    com.m_dTabRangeLow = low;
                    com.m_dTabRangeHigh = high;

                    // An abundance of 0 means no threshold and selects TabMsObjData, while any
                    // positive value selects TabMsThreshData.
                    if (threshold_opt)
                    {
                        abundance = 0;
                    }
                    else
                    {
                        double threshold_double = threshold;
                        if (threshold_double <= 0.0)
                        {
                            abundance = 0;
                        }
                        else
                        {
                            double yMin, yMax;
                            oneSpectrum.GetOrdinateRange(out yMin, out yMax);

                            // A threshold below 1 is a fraction of the spectrum's largest
                            // abundance: 0.05 with a yMax of 20000 gives 1000. A threshold of 1 or
                            // more is used as an absolute abundance.
                            if (threshold_double < 1.0)
                            {
                                abundance = (int)Truncate(threshold_double * yMax);
                            }
                            else
                            {
                                abundance = (int)Truncate(threshold_double);
                            }
                        }
                    }
                }
                // Stored on the module before writing, so it refers to the spectrum being
                // tabulated.
                com.m_MassSpectrumToTabulate = oneSpectrum;
                // AppendFile opens the writer. It is closed after this spectrum's text, so
                // DirectOutput receives the finished file.
                AppendFile(destination, out streamWriter);
                if ((short)options == (short)3)
                {
                    com.m_sTabOpCode = (short)2;
                    bool pbmSearched = oneSpectrum.HasBeenLibrarySearched;
                    bool integrated = oneSpectrum.HasBeenIntegrated;
                    // A spectrum that was library searched but has zero integration peaks is
                    // treated as not integrated, so only its search results are written.
                    if (integrated)
                    {
                        ushort u32NumPeaks = (ushort)oneSpectrum.GetNumIntegrationPeaks();
                        if (pbmSearched && u32NumPeaks == (ushort)0U)
                        {
                            integrated = false;
                        }
                    }
                    // With neither result set, the block is the header, the origin, a blank line,
                    // the no-results message and two blanks, the same trailing spacing that
                    // TabPBMResults uses.
                    if (!integrated && !pbmSearched)
                    {
                        string strBuf;
                        oneSpectrum.GetContents(out strBuf);
                        tabul_OutputLine(streamWriter, strBuf);
                        tabul_OutputLine(streamWriter, oneSpectrum.GetOrigin());
                        strBuf = string.Empty;
                        tabul_OutputLine(streamWriter, strBuf);
                        strBuf = Resources.IDS_RSTAB_NO_RESULTS;
                        tabul_OutputLine(streamWriter, strBuf);
                        strBuf = string.Empty;
                        tabul_OutputLine(streamWriter, strBuf);
                        tabul_OutputLine(streamWriter, strBuf);
                    }
                    else
                    {
                        string scanHdr;
                        oneSpectrum.GetContents(out scanHdr);
                        // Both sections can be written for one spectrum, with the search results
                        // first and the integration results after.
                        if (pbmSearched)
                        {
                            TabPBMResults(streamWriter, oneSpectrum, scanHdr, oneSpectrum.GetOrigin());
                        }
                        if (integrated)
                        {
                            TabIntResults(streamWriter, scanHdr, oneSpectrum.GetOrigin(),
                                            oneSpectrum.DataModifications, Resources.IDS_TAB_MSRESULTS_HEADER, oneSpectrum);
                        }
                    }
                }
                else
                {
                    // Decimal places are read from the command processor settings for each
                    // spectrum, and only the m/z count is passed on.
                    com.m_sTabOpCode = 4;
                    uint u32MzDecimalPlaces;
                    uint u32QuantitationDecimalPlaces;
                    uint u32ResponseDecimalPlaces;
                    DataFileUtilities.RetrieveMassResolutionSettings(cp,
                                                                        out u32MzDecimalPlaces,
                                                                        out u32QuantitationDecimalPlaces,
                                                                        out u32ResponseDecimalPlaces);

                    if (abundance == 0)
                    {
                        TabMsObjData(oneSpectrum, low, high, streamWriter, u32MzDecimalPlaces);
                    }
                    else
                    {
                        TabMsThreshData(cp, oneSpectrum, low, high, abundance, streamWriter, u32MzDecimalPlaces);
                    }
                }
                // Closing flushes the text to the file before DirectOutput sends it to the
                // destination.
                streamWriter.Close();
                com.DirectOutput(cp, destinationType, destination);
            }
        }

        /// <summary>
        /// Tabulates the ms object data.
        /// </summary>
        /// <param name="ms">The ms to tabulate.</param>
        /// <param name="low">The low mass boundary.</param>
        /// <param name="high">The high mass boundary.</param>
        /// <param name="streamWriter">The stream to output to.</param>
        private static void TabMsObjData(MassSpectrum ms, double low, double high, StreamWriter streamWriter, uint u32MzDecimalPlaces)
        {
            int i32NumPoints = ms.GetSize();
            string strBuf = string.Empty;

            // An empty spectrum still gets its header lines. The endpoint reads below need at
            // least one point.
            if (i32NumPoints == 0)
            {
                TabulateMsHeader(streamWriter, ms, strBuf);
                return;
            }
            // The first and last m/z values bound the search, which assumes the X data ascends
            // with index.
            double startFileX;
            ms.GetXData(0, out startFileX);
            double endFileX;
            ms.GetXData(i32NumPoints - 1, out endFileX);

            int end, start;
            double highMz = high;
            // end is inclusive. A high bound below the first m/z sets both indices to 0, and one
            // at or above the last m/z takes the last index. Otherwise ms_BinarySearch returns the
            // matching index or its upper neighbour, and a result of -1 falls back to the last
            // index.
            if (highMz < startFileX)
            {
                start = end = 0;
            }
            else if (highMz >= endFileX)
            {
                end = i32NumPoints - 1;
            }
            else
            {
                ms_BinarySearch(ms, 0, i32NumPoints - 1, highMz, out end);
                if (end == -1)
                    end = i32NumPoints - 1;
            }
            double lowMz = low;
            // start mirrors end. A low bound past the last m/z sets both to the last index, and
            // one at or below the first m/z gives 0. Otherwise the search runs only over 0..end,
            // so start cannot pass end.
            if (lowMz > endFileX)
            {
                start = end = i32NumPoints - 1;
            }
            else if (lowMz <= startFileX)
            {
                start = 0;
            }
            else
            {
                ms_BinarySearch(ms, 0, end, lowMz, out start);
                if (start == -1)
                    start = 0;
            }

            // Both ends are inclusive here, hence the +1: start 3 and end 10 give 8 points.
            int numpoints = end - start + 1;
            short pages = (short)(numpoints / LINESPERPAGE / 4);
            // Uses the same page and line formula as the chromatogram path, applied to the
            // inclusive count.
            short numlines = (short)(pages * LINESPERPAGE + Math.Min((short)numpoints - 44 * pages, LINESPERPAGE));

            for (short line = 1; line <= numlines; line++)
            {
                if (((line - 1) % LINESPERPAGE) == 0)   // Time for column headers
                {
                    // The header block repeats every LINESPERPAGE lines. strBuf is then reused for
                    // the column heading and the data rows.
                    TabulateMsHeader(streamWriter, ms, strBuf);
                    tabulate_2byn_colheader(Resources.IDS_TAB_M_OVER_Z, Resources.IDS_TAB_ABUND, out strBuf);
                    tabul_OutputLine(streamWriter, strBuf);
                }
                GetMassSpecLineForTabulation(line, start, end, ms, out strBuf, u32MzDecimalPlaces);
                tabul_OutputLine(streamWriter, strBuf);
            }
        }

        /// <summary>
        /// Tabulates the ms header.
        /// </summary>
        /// <param name="streamWriter">The stream to output to.</param>
        /// <param name="ms">The ms to tabulate.</param>
        /// <param name="strModBuf">The modules buffer.</param>
        private static void TabulateMsHeader(StreamWriter streamWriter, MassSpectrum ms, string strModBuf)
        {
            // Writes three lines: contents, origin and spectrum modifiers. strModBuf is
            // overwritten by GetSpectrumModifiers, so the value passed in is not printed.
            string strBuf;
            ms.GetContents(out strBuf);
            tabul_OutputLine(streamWriter, strBuf);
            tabul_OutputLine(streamWriter, ms.GetOrigin());
            ms.GetSpectrumModifiers(out strModBuf);
            tabul_OutputLine(streamWriter, strModBuf);
        }

        /// <summary>
        /// Gets the ms line for tabulation.
        /// </summary>
        /// <param name="line_num">The line number.</param>
        /// <param name="tab_start_point">The tab start point.</param>
        /// <param name="tab_end_point">The tab end point.</param>
        /// <param name="ms">The ms to tabulate.</param>
        /// <param name="strDataLineBuf">The stream to output to.</param>
        private static void GetMassSpecLineForTabulation(int line_num,
                                            int tab_start_point,
                                            int tab_end_point,
                                            MassSpectrum ms,
                                            out string strDataLineBuf, uint u32MzDecimalPlaces)
        {
            line_num--; /* adjust so first = 0 */
            // Uses the same page and row arithmetic as GetChromatogramLine, so the first point on
            // a line sits at tab_start_point + point_incr.
            int point_incr = line_num / LINESPERPAGE * 4 * LINESPERPAGE + line_num % LINESPERPAGE;
            /* points on this line = point_incr+0,LINESPERPAGE,2*LINESPERPAGE .. */
            int point = tab_start_point + point_incr;
            strDataLineBuf = string.Empty;

            // A count of 3 builds the format "F3", so 123.4567 prints as 123.457.
            string numberFormatSpecifier = string.Format("F{0}", u32MzDecimalPlaces);
            for (short j = 0; j < 4; j++)
            {
                int dataptnum = j * LINESPERPAGE + point;
                // tab_end_point is inclusive here (<=), unlike in the chromatogram path.
                if (dataptnum >= tab_start_point && dataptnum <= tab_end_point) /* range checking */
                {
                    double xin;
                    ms.GetXData(dataptnum, out xin);

                    double yin;
                    ms.GetYData(dataptnum, out yin);

                    // The m/z value goes in as preformatted text and the abundance as the raw
                    // double, and g_TabMassSpecDataFormat lays out both.
                    string strPoint = string.Format(g_TabMassSpecDataFormat, xin.ToString(numberFormatSpecifier), yin);

                    strDataLineBuf = strDataLineBuf + strPoint;
                }
            }
        }

        /// <summary>
        /// Mses the binary search.
        /// </summary>
        /// <param name="ms">The ms.</param>
        /// <param name="start">The start.</param>
        /// <param name="end">The end.</param>
        /// <param name="search_mass">The search mass.</param>
        private static void ms_BinarySearch(MassSpectrum ms, int start, int end, double search_mass, out int i32Index)
        {
            // Searches the X data from start to end, which must ascend. i32Index is -1 when
            // search_mass lies below the X value at start or above the X value at end.
            int left = start;
            int right = end;
            int mid = -1;

            double startFileMz;
            ms.GetXData(left, out startFileMz);
            double endFileMz;
            ms.GetXData(right, out endFileMz);

            if (search_mass < startFileMz || search_mass > endFileMz)
            {
                i32Index = -1;
                return;
            }
            int numloops = 0;

            // The interval [left, right] is halved on each pass. An X value within 1e-6 of the
            // target ends the search at mid. Otherwise, once left and right are adjacent, mid
            // equals left and left + 1, the upper neighbour, is returned.
            while (true)
            {
                // Example with X = 100, 101, 102, 103 and target 101.5. Mid 1 (101) moves left to
                // 1, and mid 2 (102) moves right to 2. The next mid is 1, which equals left, so
                // index 2 (102) is returned.
                mid = (left + right) / 2;
                if (mid == left)
                {
                    ++mid;
                    break;
                }
                double midMz;
                ms.GetXData(mid, out midMz);
                // Uses a 1e-6 tolerance rather than exact equality, so values that differ only by
                // floating-point rounding still match.
                if (Math.Abs(search_mass - midMz) < 1e-6)
                    break;
                if (search_mass < midMz)
                    right = mid;
                else
                    left = mid;
                numloops++;
            }
            i32Index = mid;
        }

        /// <summary>
        /// Tabulates the ms threshold data.
        /// </summary>
        /// <param name="cp">The cp.</param>
        /// <param name="ms">The ms.</param>
        /// <param name="low">The low.</param>
        /// <param name="high">The high.</param>
        /// <param name="abundance">The abundance.</param>
        /// <param name="streamWriter">The stream writer.</param>
        private static void TabMsThreshData(CommandProcessor cp, MassSpectrum ms, double low, double high, int abundance, StreamWriter streamWriter, uint u32MzDecimalPlaces)
        {
            // The resolution converts between m/z and the X units used on this path. Bounds are
            // divided by it here, and tabulated X values are multiplied by it in GetMsThreshLine,
            // so X is treated as m/z divided by the resolution.
            double dMZResolutionInAMU = DataFileUtilities.GetMZResolutionInAMU(cp);
            // Math.Round uses banker's rounding by default. With a resolution of 0.1, low 50.04
            // becomes 500.4, which rounds to index 500.
            double lowIndex = Math.Round(low / dMZResolutionInAMU);
            double highIndex = Math.Round(high / dMZResolutionInAMU);
            int i32NumDataPoints = ms.GetSize();
            string strDataLineBuf = string.Empty;
            if (i32NumDataPoints == 0)
            {
                TabulateMsHeader(streamWriter, ms, strDataLineBuf);
                return;
            }
            double startFileIndex;
            ms.GetXData(0, out startFileIndex);
            double endFileIndex;
            ms.GetXData(i32NumDataPoints - 1, out endFileIndex);
            int end, start;
            double highIndexD = highIndex;

            // The bound selection repeats the logic of TabMsThreshData's sibling TabMsObjData, but
            // works in index units instead of m/z.
            if (highIndexD < startFileIndex)
            {
                start = end = 0;
            }
            else if (highIndexD >= endFileIndex)
            {
                end = i32NumDataPoints - 1;
            }
            else
            {
                ms_BinarySearch(ms, 0, i32NumDataPoints - 1, highIndexD, out end);
                if (end == -1)
                    end = i32NumDataPoints - 1;
            }
            double lowIndexD = lowIndex;
            if (lowIndexD > endFileIndex)
            {
                start = end = i32NumDataPoints - 1;
            }
            else if (lowIndexD <= startFileIndex)
            {
                start = 0;
            }
            else
            {
                ms_BinarySearch(ms, 0, end, lowIndexD, out start);
                if (start == -1)
                    start = 0;
            }
            List<double> xdata = new List<double>();
            List<double> ydata = new List<double>();
            int numpoints;
            // Only points in start..end (inclusive) whose abundance reaches the threshold are
            // copied out. numpoints counts those points, so the page layout below is sized by the
            // points kept, not by the range.
            tabul_GetMsThreshData(ms, start, end, abundance, xdata, ydata, out numpoints);

            // Uses the same page and line formula as the other tabulators, applied to the filtered
            // count.
            short pages = (short)(numpoints / LINESPERPAGE / 4);
            short numlines = (short)(pages * LINESPERPAGE + Math.Min((short)numpoints - 44 * pages, LINESPERPAGE));
            for (short line = 1; line <= numlines; line++)
            {
                if (((line - 1) % LINESPERPAGE) == 0)
                {
                    TabulateMsHeader(streamWriter, ms, strDataLineBuf);
                    tabulate_2byn_colheader(Resources.IDS_TAB_M_OVER_Z, Resources.IDS_TAB_ABUND, out strDataLineBuf);
                    tabul_OutputLine(streamWriter, strDataLineBuf);
                }
                // Lines index the filtered lists from 0, so the start and end indices are no
                // longer needed.
                GetMsThreshLine(line, numpoints, xdata, ydata, out strDataLineBuf, u32MzDecimalPlaces, dMZResolutionInAMU);
                tabul_OutputLine(streamWriter, strDataLineBuf);
            }
        }

        /// <summary>
        /// Gets the ms threshold data.
        /// </summary>
        /// <param name="ms">The ms.</param>
        /// <param name="start_point">The start point.</param>
        /// <param name="end_point">The end point.</param>
        /// <param name="threshold">The threshold.</param>
        /// <param name="x">The X data.</param>
        /// <param name="y">The Y data.</param>
        /// <param name="i32NumPoints">The output number of points.</param>
        private static void tabul_GetMsThreshData(MassSpectrum ms, int start_point, int end_point,
                                                    int threshold,
                                                    List<double> x, List<double> y,
                                                    out int i32NumPoints)
        {
            // Capacity only preallocates, and Add still grows the lists if more points pass the
            // threshold. The lists must arrive empty, because setting Capacity below Count throws.
            int u32Max = PBMDF_PBMSPECTRUMARRAYSIZE;
            x.Capacity = u32Max;
            y.Capacity = u32Max;
            int count = 0;
            for (int i = start_point; i <= end_point; i++)
            {
                double ydata;
                ms.GetYData(i, out ydata);
                // The comparison is >=, so a point exactly at the threshold is kept: a threshold
                // of 1000 keeps an abundance of 1000 but drops 999.
                if (ydata >= threshold)
                {
                    double xdata;
                    ms.GetXData(i, out xdata);
                    x.Add(xdata);
                    y.Add(ydata);
                    ++count;
                }
            }
            i32NumPoints = count;
        }

        /// <summary>
        /// Gets the ms threshold line.
        /// </summary>
        /// <param name="line_num">The line number.</param>
        /// <param name="numpoints">The numpoints.</param>
        /// <param name="xdata">The xdata.</param>
        /// <param name="ydata">The ydata.</param>
        /// <param name="rDataLineBuf">The r data line buf.</param>
        private static void GetMsThreshLine(int line_num, int numpoints,
                                            List<double> xdata, List<double> ydata,
                                            out string rDataLineBuf, uint u32MzDecimalPlaces, double dMZResolutionInAMU)
        {
            line_num--; /* adjust so first = 0 */
            // Uses the same column-major arithmetic, but pointnum counts from the start of the
            // filtered lists.
            int pointnum = line_num / LINESPERPAGE * 4 * LINESPERPAGE + line_num % LINESPERPAGE;
            /* points on this line = pointnum+0,LINESPERPAGE,2*LINESPERPAGE .. */
            rDataLineBuf = string.Empty;

            string numberFormatSpecifier = string.Format("F{0}", u32MzDecimalPlaces);
            for (short j = 0; j < 4; j++)
            {
                int dataptnum = j * LINESPERPAGE + pointnum;
                // Indices at or past numpoints are skipped, which also keeps the list reads within
                // bounds.
                if (dataptnum >= 0 && dataptnum < numpoints)  /* range checking */
                {
                    double xin = xdata[dataptnum];
                    double yin = ydata[dataptnum];

                    // The stored X is scaled back by the resolution before formatting: X 500 with
                    // a resolution of 0.1 and 2 decimals prints as 50.00.
                    string strPoint = string.Format(g_TabMassSpecDataFormat, (xin * dMZResolutionInAMU).ToString(numberFormatSpecifier), yin);

                    rDataLineBuf += strPoint;
                }
            }
        }

        /// <summary>
        /// HIWORDs the specified u32.
        /// </summary>
        /// <param name="u32">The u32.</param>
        /// <returns>The high-order word.</returns>
        private static ushort HIWORD(uint u32)
        {
            // Masks and shifts out the upper 16 bits: 0x00030005 gives 3.
            return ((ushort)((u32 & 0xffff0000) >> 16));
        }

        /// <summary>
        /// Tabulates the PBM results.
        /// </summary>
        /// <param name="streamWriter">The stream writer.</param>
        /// <param name="ms">The ms.</param>
        /// <param name="scanHdr">The scan HDR.</param>
        /// <param name="scanMisc">The scan misc.</param>
        private static void TabPBMResults(StreamWriter streamWriter, MassSpectrum ms, string scanHdr, string scanMisc)
        {
            // Starts with the scan header, the origin and a blank line, the same lead-in written
            // by the no-results branch of da_command__tab_MS.
            tabul_OutputLine(streamWriter, scanHdr);
            tabul_OutputLine(streamWriter, scanMisc);
            tabul_OutputLine(streamWriter, string.Empty);

            UInt16 u16NumSearchHits = (UInt16)ms.m_PbmSearchResults.Count;
            string strDataLineBuf;
            // With no hits, writes the no-hits message and two blank lines, then returns without
            // writing either table.
            if (u16NumSearchHits == 0)
            {
                strDataLineBuf = Resources.IDS_RSTAB_NO_HITS;
                tabul_OutputLine(streamWriter, strDataLineBuf);
                strDataLineBuf = string.Empty;
                tabul_OutputLine(streamWriter, strDataLineBuf);
                tabul_OutputLine(streamWriter, strDataLineBuf);
                return;
            }
            strDataLineBuf = Resources.IDS_RSTAB_TAB_RES_HDR;
            // IDS_RSTAB_TAB_RES_HDR is a format string whose {0} receives the library database
            // name.
            strDataLineBuf = string.Format(strDataLineBuf, ms.m_PbmSearchResults.m_MSDatabaseName);
            tabul_OutputLine(streamWriter, strDataLineBuf);

            strDataLineBuf = Resources.IDS_RSTAB_CPOUND_HDR;
            tabul_OutputLine(streamWriter, strDataLineBuf);

            // First table columns: the 1-based hit number, name (width 41), molecular weight
            // (width 4), formula (width 21) and quality (width 2). Alignment widths pad but never
            // truncate, so a long name pushes the later columns to the right.
            for (UInt16 j = 0; j < u16NumSearchHits; ++j)
            {
                DAPBM_ONEPBMHIT moleculeHit = ms.m_PbmSearchResults[j];
                strDataLineBuf = string.Format("{0,2:D}. {1,41:G}{2,4:D} {3,21:G}{4,2:D}", j + 1,
                                    moleculeHit.genericPart.Name,
                                    moleculeHit.pbmPart.MW,
                                    moleculeHit.pbmPart.formula,
                                    moleculeHit.genericPart.Quality);
                tabul_OutputLine(streamWriter, strDataLineBuf);
            }

            strDataLineBuf = string.Empty;
            tabul_OutputLine(streamWriter, strDataLineBuf);

            strDataLineBuf = Resources.IDS_RSTAB_REFMS_HDR;
            tabul_OutputLine(streamWriter, strDataLineBuf);

            // The second table lists the same hits in the same order, so its row numbers match the
            // first table.
            for (UInt16 j = 0; j < u16NumSearchHits; ++j)
            {
                DAPBM_ONEPBMHIT moleculeHit = ms.m_PbmSearchResults[j];
                int u32;
                short u16, u8;
                // The CAS number is split into three integer parts, which are then reassembled
                // through g_CasFormat.
                ExplodeCASNumber(moleculeHit.genericPart.CASNo, out u32, out u16, out u8);

                string strCasNumber = string.Format(g_CasFormat, u32, u16, u8);

                // A '*' marks hits where MI_Used is set. The last column is the upper 16 bits of
                // xcf, taken through HIWORD.
                strDataLineBuf =
                string.Format("{0,2:D}.{1}{2,2:D}{3,12:G}{4,8:D}{5,4:D}{6,4:D}{7,5:D}{8,4:D}{9,4:D}{10,4:D}{11,5:D}{12,5:D}   {13,5:D}"
                                    , j + 1,
                                    moleculeHit.pbmPart.MI_Used ? '*' : ' ',
                                    moleculeHit.pbmPart.Class4,
                                    strCasNumber,
                                    moleculeHit.genericPart.EntryNo,
                                    moleculeHit.pbmPart.KValue,
                                    moleculeHit.pbmPart.DeltaK,
                                    moleculeHit.pbmPart.NumFlag,
                                    moleculeHit.pbmPart.MinRho,
                                    moleculeHit.pbmPart.Contam,
                                    moleculeHit.pbmPart.Class1, /* Red Flags */
                                    moleculeHit.pbmPart.preTiltRel,
                                    moleculeHit.pbmPart.postTiltRel,
                                    HIWORD((uint)moleculeHit.pbmPart.xcf));
                tabul_OutputLine(streamWriter, strDataLineBuf);
            }

            // Two trailing blank lines separate this block from whatever follows it in the file.
            strDataLineBuf = string.Empty;
            tabul_OutputLine(streamWriter, strDataLineBuf);
            tabul_OutputLine(streamWriter, strDataLineBuf);
        }

        #endregion Tabulate

        #region Command Processor Timed Event Commands

        /// <summary>
        /// Places the Tanskim object reference time for an acquisition run at the specified time.
        /// Syntax: TANSKIM time
        /// </summary>
        /// <param name="cpClient">The cp client.</param>
        /// <param name="args">The arguments.</param>
        /// <exception cref="CommandProcessorException">IDS_APLIC_EXP_A_NUM</exception>
        private static void da_command_tanskim(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CommandProcessor cp = cpClient.CP;
            CoreDA modObj = cpClient.DORMEREXModule as CoreDA;

            // check if the minimum number of arguments were passed.
            if (OBJ_BASECLASS.CP_PARAM(args, (ushort)1) == null)
            {
                throw new CommandProcessorException("IDS_APLIC_EXP_A_NUM", Resources.IDS_APLIC_EXP_A_NUM);
            }

            // Get Command Arguments.
            double eventTime = OBJ_SCALAR.CP_SCALARPARAM(args, (ushort)1);

            // Validation, event insertion and the confirmation message are handled by the instance
            // overload.
            modObj.da_command_tanskim(cp, eventTime);
        }

        /// <summary>
        /// Places the Tanskim object reference time for an acquisition run at the specified time.
        /// Syntax: TANSKIM time
        /// </summary>
        /// <param name="cp">The cp.</param>
        /// <param name="time">The time.</param>
        private void da_command_tanskim(CommandProcessor cp, double time)
        {
            // time is passed by ref to ChkEventTime, so the event and the message use whatever
            // value it leaves there.
            string strOption = string.Empty;

            // Check the time value.
            ChkEventTime(ref time, true);

            // Add a Tanskim event at specified time.
            this.AddTimedEvent(time, GenieIntegrator.TimedEventCode.GIEVT_TANSKIM_TIME, 0.0);

            // A negative time takes IDS_GENIE_DELETE as the option text, and the message shows
            // only the magnitude of the time through Math.Abs.
            if (time < 0.0)
            {
                strOption = Resources.IDS_GENIE_DELETE;
            }

            string strMessage = string.Format(Resources.IDS_GENIE_TANSKIM, strOption, Math.Abs(time));

            cp.PutMsg(CPMessageType.MsgGeneralInfo, strMessage);
        }

        /// <summary>
        /// Places the threshold level value for an acquisition run at the specified time
        /// </summary>
        /// <param name="cpClient">The cp client.</param>
        /// <param name="args">The arguments.</param>
        /// <exception cref="CommandProcessorException">IDS_APLIC_EXP_A_NUM</exception>
        private static void da_command_threshold(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CommandProcessor cp = cpClient.CP;
            CoreDA modObj = cpClient.DORMEREXModule as CoreDA;
            // Both the value (parameter 1) and the time (parameter 2) are required. If either is
            // missing, the same expects-a-number error is thrown.
            if (OBJ_BASECLASS.CP_PARAM(args, (ushort)1) == null ||
                OBJ_BASECLASS.CP_PARAM(args, (ushort)2) == null)
            {
                throw new CommandProcessorException("IDS_APLIC_EXP_A_NUM", Resources.IDS_APLIC_EXP_A_NUM);
            }

            // Get Command Arguments.
            double eventValue = OBJ_SCALAR.CP_SCALARPARAM(args, (ushort)1);
            double eventTime = OBJ_SCALAR.CP_SCALARPARAM(args, (ushort)2);
            modObj.da_command_threshold(cp, eventValue, eventTime);
        }

        /// <summary>
        /// Places the threshold level value for an acquisition run at the specified time
        /// </summary>
        /// <param name="cp">The cp.</param>
        /// <param name="value">The value.</param>
        /// <param name="time">The time.</param>
        /// <exception cref="CommandProcessorException">
        /// IDS_GENIE_THRESH_OUTOFRANGE
        /// </exception>
        private void da_command_threshold(CommandProcessor cp, double value, double time)
        {
            string strOption = string.Empty;

            // Check the time value.
            ChkEventTime(ref time, true);

            // The range check runs after ChkEventTime and before rounding. The bounds are
            // inclusive, so -12 and 25 are accepted while 25.01 is rejected.
            if ((value < -12.0) || (value > 25.0))
            {
                throw new CommandProcessorException("IDS_GENIE_THRESH_OUTOFRANGE", Resources.IDS_GENIE_THRESH_OUTOFRANGE);
            }

            // Round the threshold value.
            gievt_Round(ref value, 1);

            // Add a threshold event at specified time.
            this.AddTimedEvent(time, GenieIntegrator.TimedEventCode.GIEVT_THRESHOLD, value);

            // Negative times are reported in the same way as for tanskim: delete option text and
            // the magnitude of the time.
            if (time < 0.0)
            {
                strOption = Resources.IDS_GENIE_DELETE;
            }

            // The message carries the rounded value, the same one that was stored in the timed
            // event.
            string strMessage = string.Format(Resources.IDS_GENIE_THRESHOLD, strOption, value, Math.Abs(time));

            cp.PutMsg(CPMessageType.MsgGeneralInfo, strMessage);
        }
        #endregion Command Processor Timed Event Commands

        #region Quicksilver commands

        /// <summary>
        /// Sets up the parameters for TIC signal type and, if wanted, associates the TIC with objects in the CP.
        /// </summary>
        /// <param name="cpClient">The cp client.</param>
        /// <param name="args">The arguments.</param>
        public static void da_command_tic_quicksilver(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            // All argument handling, including the optional association with command-processor
            // objects, is left to GenericTICCommand, which receives the raw args.
            DataFileUtilities.GenericTICCommand(cpClient.CP, args);
        }

        #endregion Quicksilver commands

        #region Quant commands

        /// <summary>
        /// Initiates data transformation.
        /// </summary>
        /// <param name="cpClient">The cp client.</param>
        /// <param name="strCommandLine">The string command line.</param>
        public static void da_command_transform(CCpClient cpClient,
                                                   string strCommandLine)
        {
            CommandProcessor cp = cpClient.CP;

            // This command parses the raw command line rather than pre-parsed argument objects.
            Parse parser = new Parse(cpClient);

            parser.SetInputLine(strCommandLine);
            // GetToken and Advance consume the command word, so GetInputLine returns only the
            // parameter text.
            parser.GetToken();
            parser.Advance();

            List<string> Temp;
            // Temp receives the parameter list that SeparateInput builds from the remaining text.
            MSDChemUtil.SeparateInput(/* Skip over _XFM */ parser.GetInputLine(), out Temp);
            /* Make sure that at least 4 parameters are present. */
            
            for (int i = Temp.Count; i < 4; ++i)
            {
                // Padding with empty strings lets Temp[0] through Temp[3] be read without range
                // checks when fewer than four parameters were given.
                Temp.Add(string.Empty);
            }

            // Check target variable for validity.
            parser.SetInputLine(Temp[2]);    // reuse this even though it is a different object
            // The parser is reused on Temp[2] alone, only to classify the target's token type.
            parser.GetToken();
            string strTarget;
            if (parser.CurrTokenType() == Lextokentype.TOK_VARIABLE)
            {
                // Found the possibility of a variable name
                strTarget = Temp[2].Trim();
            }
            else if (parser.CurrTokenType() == Lextokentype.TOK_LITERAL)
            {
                // A literal target uses the token's string value rather than the raw parameter
                // text.
                strTarget = parser.CurrTokStringValue();
            }
            else
            {
                // The 3 passed to the message is the 1-based position of the target among the
                // parameters.
                throw new CommandProcessorException("ERR_CP_EXP_VARNAME",
                                        string.Format(Resources.ERR_CP_EXP_VARNAME, (short)3));
            }

            // The target must already exist in the command processor. The returned object is
            // discarded because only its existence is checked.
            if (!cp.GetObject(strTarget, out _))
            {
                throw new CommandProcessorException("ERR_CP_UNDEFINED_SYMBOL",
                                            string.Format(Resources.ERR_CP_UNDEFINED_SYMBOL, strTarget));
            } // End if(!GetObject(...)

            // The target fills both the third and the fifth slots of g_XfmCommand. The built
            // command is handed to DaisyChainCommand rather than run here.
            string strCommand = string.Format(g_XfmCommand,
                                              Temp[0], Temp[1], strTarget, Temp[3], strTarget);

            // daisy chain the command
            cp.DaisyChainCommand(strCommand);

        }


        /// <summary>
        ///  update calibration parameters
        /// </summary>
        /// <params>
        /// Optional:
        ///          P1 = level_id
        ///          P2 = Standards file (based in Report Template folder)
        ///          P4 = response averaging replicates
        ///          P6 = retention time averaging replicates
        ///          P7 = flag to replace relative response with qualifier ion information     
        /// </params>
        /// <example>
        /// "_UPDATE_CALIB [<i>[level_to_update_to]</i>] [<i>,[std_file_name]</i>] [<i>OPTIONS=?[response]=nn</i>] [<i>OPTIONS=?[rettime]=nn</i>] [<i>OPTIONS=?[quallion]=nn</i>]"
        /// </example>
        /// <returns>None.</returns>
        public static void da_command_updatecalib(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CommandProcessor cp = cpClient.CP;
            CoreDA modObj = cpClient.DORMEREXModule as CoreDA;

            // Only parameters 1, 2, 4, 6 and 7 are read. Each null flag records whether the
            // parameter was given, since the DEFAULT getters return the same empty string or 0 in
            // either case.
            bool p1Null = OBJ_BASECLASS.CP_PARAM(args, (ushort)1) == null;
            string p1 = OBJ_STRING.CP_STRINGPARAMDEFAULT(args, (ushort)1, string.Empty);
            bool p2Null = OBJ_BASECLASS.CP_PARAM(args, (ushort)2) == null;
            string p2 = OBJ_STRING.CP_STRINGPARAMDEFAULT(args, (ushort)2, string.Empty);
            bool p4Null = (OBJ_BASECLASS.CP_PARAM(args, (ushort)4) == null);
            double p4 = OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, (ushort)4, 0d);
            bool p6Null = (OBJ_BASECLASS.CP_PARAM(args, (ushort)6) == null);
            double p6 = OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, (ushort)6, 0d);
            bool p7Null = (OBJ_BASECLASS.CP_PARAM(args, (ushort)7) == null);           //QualifierIon
            double p7 = OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, (ushort)7, 0d);

            // Defaulting to the stored settings and all validation take place in the instance
            // overload.
            modObj.da_command_updatecalib(cp, p1Null, p1, p2Null, p2, p4Null, p4, p6Null, p6, p7Null, p7);
        }

        private void da_command_updatecalib(CommandProcessor cp, bool bP1Null, string p1,
                                                                bool bP2Null, string p2,
                                                                bool bP4Null, double p4,
                                                                bool bP6Null, double p6,
                                                                bool bP7Null, double p7)
        {
            // An empty quantitation database stops the command before any parameter is examined.
            QUANT_QDB_MEMMAP qdb = m_Qdb.GetQuantDB;
            if ((Int16)qdb.GetSizeInEntries() == 0)
            {
                throw new CommandProcessorException("IDS_QUANT_EMPTY_DB", Resources.IDS_QUANT_EMPTY_DB);
            }

            string level_id;
            // bInteractive stays true only when none of parameters 1, 2, 4, 6 and 7 was given.
            // Giving any one of them switches to the non-interactive path.
            bool bInteractive = true;
            if (bP1Null)
                level_id = string.Empty;
            else
            {
                level_id = p1;
                bInteractive = false;
            }
            string std_file;
            if (bP2Null)
                std_file = string.Empty;
            else
            {
                std_file = p2;
                bInteractive = false;
            }
            QUANT_UI_RECALIBPARMS ui = new QUANT_UI_RECALIBPARMS();

            // Omitted options fall back to the values already in m_RecalibParms, so they are
            // written back unchanged below.
            if (bP4Null)
            {
                ui.ui_resp_avg_repl = m_RecalibParms.resp_avg_repl;
            }
            else
            {
                // The cast truncates toward zero, so 3.7 replicates becomes 3.
                ui.ui_resp_avg_repl = (Int16)p4;
                bInteractive = false;
            }
            if (bP6Null)
            {
                ui.ui_rt_avg_repl = m_RecalibParms.rt_avg_repl;
            }
            else
            {
                ui.ui_rt_avg_repl = (Int16)p6;
                bInteractive = false;
            }
            if (bP7Null)
            {
                ui.ui_repl_qual_ion_rel_resp = m_RecalibParms.repl_qual_ion_rel_resp;
            }
            else
            {
                // Any nonzero p7 turns on the qualifier-ion replacement, and 0 turns it off.
                ui.ui_repl_qual_ion_rel_resp = (0.0 != p7) ? true : false;
                bInteractive = false;
            }

            // With no parameters, the recalibration screen is shown only while a macro is running.
            // Otherwise the method returns with nothing changed.
            if (bInteractive) //If no args, then pop up the Recal Dlg.
            {
                if (cp.IsMacroRunning())
                {
                    DisplayRecalibScrn(cp);
                    return;
                }
            }
            else
            {
                // level_id is read again from p1, which is the empty string when parameter 1 was
                // omitted but some other parameter was given.
                level_id = p1;
                bool LevelExist;
                Int16 CalLevelNum;
                // ChkLevelExistence reports whether level_id names an existing calibration level
                // and, if it does, that level's number, which becomes the level to modify.
                ChkLevelExistence(qdb, level_id, out CalLevelNum, out LevelExist);

                if (!LevelExist)
                {
                    // Cannot recalibrate a non-existent level
                    throw new CommandProcessorException("IDS_QUANT_NO_SUCH_LEVEL", Resources.IDS_QUANT_NO_SUCH_LEVEL);
                }

                // A standards file is required on this path. Giving only replicate counts without
                // a file throws here, after the level check.
                if (bP2Null)
                {
                    throw new CommandProcessorException("ERR_CP_MUST_GIVE_FILENAME", Resources.ERR_CP_MUST_GIVE_FILENAME);
                }
                string basename = Path.GetFileName(std_file);
                string CalStdfile = qdb.env.calStdFileName[(int)CalLevelNum];

                // The command processor state is set before the recalibration globals are copied
                // and SetRecalibVars publishes them.
                quant_SetCPStateVars(cp, 4);

                // The add-or-recalibrate code, the level id and the level number are put on ui
                // first, so that SetRecalibGlobals copies a complete set.
                ui.ui_addOrRecal = 1;
                ui.ui_level_id = level_id;
                ui.ui_level_to_modify = CalLevelNum;
                // Overwrites m_RecalibParms from ui, so options given on this command become the
                // defaults that later omitted options fall back to.
                SetRecalibGlobals(m_RecalibParms, ui);
                SetRecalibVars(cp, m_RecalibParms);
            }
        }

        private static void SetRecalibGlobals(QUANT_RECALIB_PARMS recalibrationParameters, QUANT_UI_RECALIBPARMS uiVals)
        {
            // Copies all six ui fields into the shared parameters. addOrRecal, level_id and
            // level_to_modify must be set on uiVals beforehand, or whatever values it already
            // holds are copied instead.
            recalibrationParameters.addOrRecal = uiVals.ui_addOrRecal;
            recalibrationParameters.resp_avg_repl = uiVals.ui_resp_avg_repl;
            recalibrationParameters.rt_avg_repl = uiVals.ui_rt_avg_repl;
            recalibrationParameters.repl_qual_ion_rel_resp = uiVals.ui_repl_qual_ion_rel_resp;
            recalibrationParameters.level_id = uiVals.ui_level_id;
            recalibrationParameters.level_to_modify = uiVals.ui_level_to_modify;
        }
        #endregion Quant commands
    }
}
