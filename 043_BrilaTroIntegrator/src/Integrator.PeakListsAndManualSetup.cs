using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace BrilaTro.Integrator
{
    using BrilaTro.Baseline;
    using BrilaTro.Types;

    public partial class Integrator
    {
        // =========================
        // CONSTANTS
        // =========================
        const int  PEAK_I       = 1;
        const int  HUMP         = 2;
        const int  POS_CURVE_II = 3;
        const int  POS_CURVE_III= 4;
        const int  FITTING      = 5;
        const int  EXP_SKEW     = 6;
        const int  NEG_CURVE    = 7;
        const int  BACK_SLOPE   = 8;
        const int  CLUSTER      = 9;
        const int  DROP_PERP    = 10;
        const int  NEG_PEAK     = 11;

        const int	episDistorted	= 5;

        /// <summary>
        /// Stop forming any extension of the baseline that was being formed at the 
        /// start of the current shoulder.
        /// </summary>
        /// <param name="PeakId">Pointer to the previous peak.</param>
        private void PeakDestroyShoulders( DO_PEAK PeakId )
        {
            if ( null != PeakId )
            {
                if ( null != PeakId.FrontShId )
                {
                    PeakId.FrontShId = null;
                }
                if ( null != PeakId.RearShId  )
                {
                    PeakId.RearShId = null;
                }
                // The counts are reset together with the lists, so PeakAddShoulder starts again at
                // shoulder 1 on both sides.
                PeakId.NrFrontShoulders = 0;
                PeakId.NrRearShoulders  = 0;
            }
        }


        /// <summary>
        /// Record a shoulder on the specified side of a previous peak.  The routine
        /// uses the NrFront/Rear member, ShoulderNo to build the baseline ascent/
        /// descent data structure, bBaseline.  As such, it expects the user to begin
        /// with ShoulderNo equal to 1 for the start of a new shoulder and increment
        /// the value for every subsequent shoulder.
        /// </summary>
        /// <param name="PeakId">Pointer to the previous peak.</param>
        /// <param name="bFront">TRUE if we are concerned with the front shoulders,
        ///                         FALSE otherwise.</param>
        /// <param name="ShoulderNo">The number of this shoulder.  1 for the first
        ///                         shoulder on the front or rear of the peak.  2
        ///                         for the second shoulder on that side of the peak,
        ///                         and so forth.</param>
        /// <param name="time">Time of this shoulder's end point.</param>
        /// <param name="height">Height of this shoulder's end point.</param>
        /// <returns>TRUE if an error has occured, FALSE if ok.</returns>
        private bool PeakAddShoulder(
            DO_PEAK PeakId, bool bFront, int ShoulderNo,
            double time, double height )
        {
            List<DO_SHOULD> bBaseline = null;
            if( null != PeakId )
            {
                // Start a new list if this is the first shoulder on this side.
                if ( 1 == ShoulderNo )
                {
                    bBaseline = new List<DO_SHOULD>( 2 );
                    if ( null == bBaseline )
                    {
                        return false;
                    }
                }
                List<DO_SHOULD> bBaselineList;

                if ( bFront )
                {
                    // If first front, pass the baseline list address to main record
                    // structure.
                    if ( null == PeakId.FrontShId )
                    {
                        PeakId.FrontShId = bBaseline;
                    }
                    ++PeakId.NrFrontShoulders;
                    bBaselineList = PeakId.FrontShId;
                }
                else
                {
                    // If first rear, pass the list address to main structure.
                    if ( null == PeakId.RearShId )
                    {
                        PeakId.RearShId = bBaseline;
                    }
                    ++PeakId.NrRearShoulders;
                    bBaselineList = PeakId.RearShId;
                }
                // Now that the data has been set up okay, add the shoulder end point data.
                bBaselineList.Add(
                    new DO_SHOULD()
                        {
                            time = time,
                            height = height
                        } );
                // This method returns false on success and true when PeakId is null. PeakSetHeader
                // uses the opposite convention.
                return false;
            }
            return true;
        }


        /// <summary>
        /// Update Peak info by setting events.
        /// </summary>
        private bool PeakSetEvent(
            DO_PEAK PeakId, int PeakType, int FlagPeak,
            double Time, double Event, double Value)
        {
            if ( null != PeakId )
            {
                // This replaces any pk_info already on the peak, so setting an event drops earlier
                // header or peak data.
                TGAPeakInfo pkinfo = new TGAPeakInfo();
                PeakId.pk_info = pkinfo;
                pkinfo.peak_type = PeakType;
                pkinfo.flag_peak = FlagPeak;
                pkinfo.setTime( Time );
                pkinfo.setCode( Event );
                pkinfo.setValue( Value );

                return false;
            }
            return true;
        }


        /// <summary>
        /// Set values in header field of specified peak.
        /// </summary>
        /// <returns>true if okay, false if error.</returns>
        private bool PeakSetHeader(
            DO_PEAK PeakId, int PeakType, int FlagPeak,
            int NrRecords, double RunTime,
            int Errors, int Number )
        {
            if ( null != PeakId )
            {
                // This replaces any existing pk_info, so PeakSetPeak must run after this to add
                // peak values to the same record.
                TGAPeakInfo pkinfo = new TGAPeakInfo();
                PeakId.pk_info = pkinfo;
                pkinfo.peak_type = PeakType;
                pkinfo.flag_peak = FlagPeak;
                pkinfo.setNo_records( NrRecords );
                pkinfo.setRun_time( RunTime );
                pkinfo.setErrors( Errors );
                pkinfo.setNumber( Number );

                // Returns true on success, which is the reverse of PeakSetEvent and PeakSetPeak.
                return true;
            }
            return false;
        }


        /// <summary>
        /// Update Peak info by setting peak.
        /// </summary>
        private bool PeakSetPeak(
            DO_PEAK PeakId, int PeakType, int FlagPeak,
            double RetentionTime, double Area, double Height, double Width,
            double Symmetry, double Baseline,
            double TimeStart, double LevelStart, double BaselineStart,
            double TimeEnd, double LevelEnd, double BaselineEnd )
        {
            if ( null != PeakId )
            {
                // This writes into the existing pk_info. It fails if neither PeakSetHeader nor
                // PeakSetEvent made one first.
                TGAPeakInfo pkinfo = PeakId.pk_info;
                pkinfo.peak_type = PeakType;
                pkinfo.flag_peak = FlagPeak;
                pkinfo.T_PEAK.setRetention_time( RetentionTime );
                pkinfo.T_PEAK.setArea( Area );
                pkinfo.T_PEAK.setHeight( Height );
                pkinfo.T_PEAK.setWidth( Width );
                pkinfo.T_PEAK.setSymmetry( Symmetry );
                pkinfo.T_PEAK.setBaseline( Baseline );
                pkinfo.T_PEAK.setTime_start( TimeStart );
                pkinfo.T_PEAK.setLevel_start( LevelStart );
                pkinfo.T_PEAK.setBaseline_start( BaselineStart );
                pkinfo.T_PEAK.setTime_end( TimeEnd );
                pkinfo.T_PEAK.setLevel_end( LevelEnd );
                pkinfo.T_PEAK.setBaseline_end( BaselineEnd );

                return false;
            }
            return true;
        }


        private void PListTimeInsertPeak( ArrayList PListId, DO_PEAK NewPeak )
        {
            // ArrayList.Sort uses DO_PEAK's IComparable, so the list order comes from that
            // comparison.
            PListId.Add( NewPeak );
            PListId.Sort();
        }

        /// <summary>
        /// Delete all peaks which lie between two specified times.
        /// </summary>
        /// <param name="PListId">Pointer to the integration list.</param>
        /// <param name="timestart">Start time in minutes.</param>
        /// <param name="timeend">End time in minutes.</param>
        /// <param name="p">ignored in this implementation.</param>
        /// <param name="lpdSolvId">Solvent Peak record.  May be NULL if no
        /// solvent peak has yet been found.</param>
        /// <returns>Pointer to the (possibly new) solvent peak record.
        /// </returns>
        private DO_PEAK DelPeaks( ArrayList PListId, double timestart, double timeend, bool p,
                             DO_PEAK lpdSolvId )
        {
            if ( 0.0 == timestart )
            {
                return null;
            }
            return null;
        }


        /// <summary>
        /// Delete all peaks which lie between two specified times.
        /// </summary>
        /// <param name="PListId">Pointer to the integration list.</param>
        /// <param name="timestart">Start time in minutes.</param>
        /// <param name="timeend">End time in minutes.</param>
        /// <param name="lpdSolvId">Solvent Peak record.  May be NULL if no
        /// solvent peak has yet been found.</param>
        /// <returns>Pointer to the (possibly new) solvent peak record.
        /// </returns>
        private DO_PEAK TanDelPeaks( ArrayList PListId,
                                    double timestart, double timeend, DO_PEAK lpdSolvId )
        {
            if ( 0.0 == timestart )
            {
                return null;
            }
            return null;
        }

        /// <summary>
        /// Scan the list of peaks and copy each peak found, with its shoulders,
        /// into the peak list.
        /// </summary>
        /// <param name="idPList">pointer to the list of peaks.  The first record
        /// in this list should be the header block.</param>
        /// <param name="peaklist">the list that receives the peaks.</param>
        /// <returns>the number of records in the list that are not events.</returns>
        private int ExtractPkInfo( ArrayList idPList, List<Peak> peaklist )
        {
            int bc_num = 0;
            peaklist.Clear();
            int count = idPList.Count;
            for( int n = 0; n < count; ++n )
            {
                // Every entry is cast to DO_PEAK, so the list may hold nothing else.
                DO_PEAK pdata = ( DO_PEAK ) idPList[ n ];

                Peak peak = new Peak();

                int peakType = pdata.pk_info.peak_type;

                switch ( peakType )
                {
                    case (int)DO_PEAK.PeakTypeInt.HEADER_NORM:
                        continue;

                    case (int)DO_PEAK.PeakTypeInt.BC_POINT:
                        continue;                     // ignoring these for now

                    case (int)DO_PEAK.PeakTypeInt.TANGENT:
                        continue;

                    case (int)DO_PEAK.PeakTypeInt.VALLEY_PEAK:
                        continue;

                    case (int)DO_PEAK.PeakTypeInt.REJECT_AREA:
                        continue;
                    case (int)DO_PEAK.PeakTypeInt.E_EVENT:
                    {
                        TGAPeakInfo pk = pdata.pk_info;
                        double value = pk.T_EVENT.getValue();
                        double time = pk.T_EVENT.getTime();
                        // Only event records are counted, so the result is the number of non-event
                        // records, headers included.
                        bc_num++;
                        continue;
                    }

                    case (int)DO_PEAK.PeakTypeInt.PEAK_1:
                    case (int)DO_PEAK.PeakTypeInt.PEAK_2:
                    case (int)DO_PEAK.PeakTypeInt.EXPSKEW:
                    {
                        TGAPeakInfo pk = pdata.pk_info;

                        // fill peak for baseline correction
                        peak.Area = pk.T_PEAK.getArea();
                        peak.Height = pk.T_PEAK.getHeight();
                        peak.CenterX = pk.T_PEAK.getRetention_time();
                        peak.Width = pk.T_PEAK.getWidth();
                        peak.InitialWidthInMinutes = pk.T_PEAK.getWidth();
                        peak.Symmetry = pk.T_PEAK.getSymmetry();
                        peak.StartX = pk.T_PEAK.getTime_start();
                        peak.EndX = pk.T_PEAK.getTime_end();
                        peak.StartIntY = pk.T_PEAK.getBaseline_start();
                        peak.EndIntY = pk.T_PEAK.getBaseline_end();
                        // The baseline under the peak is a straight line from its start value,
                        // with the slope over the peak's duration. The quadratic term is always 0.
                        double tHeight = pk.T_PEAK.getBaseline_end() - pk.T_PEAK.getBaseline_start();
                        double tWidth = pk.T_PEAK.getTime_end() - pk.T_PEAK.getTime_start();
                        double tSlope = 0 == tWidth ? 0.0 : tHeight / tWidth;

                        peak.BaselineCoefficients = new double[ 3 ];
                        peak.BaselineCoefficients[ 0 ] = pk.T_PEAK
                                                           .getBaseline_start ();
                        peak.BaselineCoefficients[ 1 ] = tSlope;
                        peak.BaselineCoefficients[ 2 ] = 0;

                        peaklist.Add( peak );

                        // Shoulder points follow their peak directly in the list, front side first
                        // and then rear.
                        if ( pdata.FrontShId != null )
                            {
                            ReportShoulders( peaklist, pdata.FrontShId );
                        }
                        if ( pdata.RearShId != null )
                            {
                            ReportShoulders( peaklist, pdata.RearShId );
                        }

                    break;
                }

                    case (int)DO_PEAK.PeakTypeInt.NEG_PEAK:
                    {
                        TGAPeakInfo pk = pdata.pk_info;
                        int number = pk.T_HEAD.getNumber();
                        double runtime = pk.T_HEAD.getRun_time();
                    break;
                }

                    default:
                    continue;
                }
            }
            return count - bc_num;
        }

        /// <summary>
        /// For each point in the specified shoulder, report this shoulder.
        /// </summary>
        /// <param name="peaklist">the list that receives the shoulder points.</param>
        /// <param name="shoulderList">the shoulder points of one side of a peak.</param>
        private void ReportShoulders( List<Peak> peaklist, List<DO_SHOULD> shoulderList )
        {
            // Each shoulder point becomes a zero-area entry. Its time is placed in StartX, EndX
            // and CenterX, and its height in Height.
            for( int n = 0; n < shoulderList.Count; n++ )
            {
                Peak peak = new Peak();

                //Assign y to height analog and x to peak end time analog
                peak.Height = shoulderList[n].height;
                peak.StartX = shoulderList[n].time;  // text results print code uses start
                peak.EndX = shoulderList[n].time; // text results print code uses starty
                peak.CenterX = shoulderList[n].time;  // Analysis1 uses this for retention time

                // Dont care about the rest
                peak.Area = 0.0;
                peak.Width = 0.0;
                peak.BaselineCoefficients = new double[ 3 ];

                peak.BaselineCoefficients[ 0 ] = 0.0;
                peak.BaselineCoefficients[ 1 ] = 0.0;
                peak.BaselineCoefficients[ 2 ] = 0.0;

                peaklist.Add( peak );
            }
        }

        /// <summary>
        /// Perform the CGRAM algorithm integration on all or one time channel.
        ///
        /// </summary>
        /// <param name="signals">The signals to integrate.</param>
        /// <param name="p2"> Start and end times for the integration.</param>
        /// <param name="lWhichSignal">1-based number of the signal to integrate,
        /// 0 for all signals.</param>
        /// <returns></returns>
        private List<List<Peak>> da_command_integrate_CGRAM(
            Signal[] signals, Range p2, int lWhichSignal)
        {
            List<List<Peak>> peaklists = null;

            if ( null == signals || signals.Length == 0)
            {
                return peaklists;
            }

            peaklists = new List<List<Peak>>();

            double dTimeResolutionInMinutes = GetTimeResolutionInMinutes();

            // Only numbers that are too large are checked here. A negative lWhichSignal leads to a
            // negative index in the loop.
            if ( lWhichSignal > signals.Length )
            {
                throw new InvalidDataException(
                    "index out of range for chromatogram integration" );
            }

            // Do all or one of the channels.
            int i, signalEnd;
            if ( 0 == lWhichSignal )         {
                i = 0;    signalEnd = signals.Length-1;
            }
            else  {
                signalEnd = i = lWhichSignal-1;
            }

            // Null placeholders put a single integrated signal's list at its own 0-based index in
            // the result.
            for( int n = 0; n < i; ++n)
            {
                peaklists.Add( null );
            }

            for ( int n = i;n <= signalEnd;++n)
            {
                Signal signal = signals[ n ];

                // X in minutes.
                double xMinTime = signal.XMin;
                double xMaxTime = signal.XMax;

                // A range bound of exactly 0.0 means no bound, so the signal's own limit is used.
                // A true start time of 0 therefore cannot be asked for.
                double integRangeStartTime = 0.0 != p2.Start ?
                                                    p2.Start : xMinTime;
                double integRangeEndTime   = 0.0 != p2.End ? p2.End : xMaxTime;

                if ( xMaxTime < integRangeStartTime ||
                    xMinTime > integRangeEndTime )
                {
                    // Whuh oh.  the tij is outside the range of time in the
                    // signal
                    throw new InvalidDataException (
                        "bad integration time range" );
                }

                // call integration routine here.  When we return we have the peak info.
                // For now this integration won't have a back tangent correction.
                set_solvent_slope( (double) int.MaxValue );
                set_split_solvent_v( (double) int.MaxValue );
                // Times are passed to the engine as counts of GetTimeResolutionInMinutes steps.
                // For example 1 minute / (0.25/15000) = 60000.
                IntegrateChromatogram( integRangeStartTime / dTimeResolutionInMinutes,
                    integRangeEndTime / dTimeResolutionInMinutes, signal );

                // Make a peaklist for this chromatogram.
                // This is to be a clone of the peaks list in CGRAM
                ArrayList PListId = new ArrayList();

                bool fAllocError = gen_baseline_allocator( PListId );
                List<Peak> peaklist = new List<Peak>();
                int res2 = ExtractPkInfo( PListId, peaklist );
                peaklists.Add ( peaklist );
                PListId = null;

                // The peak list is added before this check, so the exception is thrown after
                // results were already collected.
                if ( fAllocError )
                {
                    throw new InvalidDataException(
                        "No room on volume for integration results." );
                }
            }

            return peaklists;
        }

        private static double GetTimeResolutionInMinutes()
        {
            // one millisecond, in minutes
            return 0.25 / 15000.0;
        }

        /// <summary>
        /// Perform an automatic integration on all or one time channel, deriving
        /// the integration parameters from a first pass around the highest point.
        ///
        /// </summary>
        /// <param name="signals">The signals to integrate.</param>
        /// <param name="p2"> Start and end times for the integration.</param>
        /// <param name="lWhichSignal">1-based number of the signal to integrate,
        /// 0 for all signals.</param>
        /// <param name="pct">Area rejection in percent of the largest peak area.</param>
        /// <returns></returns>
        private List<List<Peak>> da_command_autoint(
            Signal[] signals, Range p2, int lWhichSignal, double pct)
        {
            List<List<Peak>> bigList = null;
            List<List<Peak>> results = new List<List<Peak>>();

            MSDA_EXTREMA_RECORD gs = new MSDA_EXTREMA_RECORD();
            int nPeaks = 0; // total number of peaks detected and
            // integrated with current parameters settings.

            if ( null == signals || signals.Length == 0 )
            {
                return null;
            }

            if ( lWhichSignal > signals.Length )
            {
                throw new InvalidDataException(
                    "index out of range for chromatogram integration" );
            }

            int i, endSig;
            // Do all or one of the channels.
            if ( 0 == lWhichSignal )         {
                i = 0;    endSig = signals.Length-1;
            }
            else  {
                endSig = i = lWhichSignal-1;
            }

            for( ; i <= endSig; ++i)
            {

                // a "best shot" effort to set other parameters
                Signal signal = signals[ i ];
                SetDefaultParams();
                double integrationHalfWindow = 0.5;

                double peakThreshold= 0;

                gs.xlow = signal.XMin;
                gs.xhigh = signal.XMax;
                gs.ylow = signal.YMin;
                gs.yhigh = signal.YMax;

                // get the signal values min and max within the time window.

                ChromatogramGetExtrema( gs, signal, gs.xlow, gs.xhigh, false );

                double height_diff;
                // A flat signal leaves the threshold at 0, since the span gives nothing to derive
                // it from.
                if ( gs.yhigh != gs.ylow )
                {
                    height_diff = gs.yhigh - gs.ylow;

                    // set peak threshold in counts #
                    // use the formula peakThreshold = -1.26304 + 3.32193*log(10)(height_diff)
                    if ( height_diff > 0 )
                    {
                        // 3.32193 is 1/log10(2), so the threshold grows by one for each doubling
                        // of the signal's height span. For example a span of 1000 gives -1.26 +
                        // 3.32*3 ≈ 8.7, inside the clamp of -6 to 25.
                        peakThreshold = -1.26304 + 3.32193 * Math.Log10 ( height_diff );
                    }

                    //lower bounds restricted to -6, maximum to 25 within log
                    if ( peakThreshold < -6 )
                    {
                        peakThreshold = -6;
                    }
                    if ( peakThreshold > 25 )
                    {
                        peakThreshold = 25;
                    }
                }

                Parameters.detect_threshold = peakThreshold;
                Parameters.exp_pk_width = 0.04;
                Parameters.area_reject = 0.0;


                double loTimeInMinutes = signal.XMin;
                double hiTimeInMinutes = signal.XMax;

                // use xmax of highest point, with a window integrationHalfWindow to each
                // side, try again.
                double dWidthInMinutes = 0.0;
                double dMaxPeakHeight = 0.0;
                double dMaxPeakArea = 0.0;
                double dEndTime = 0.0;

                double start2start = 0.0;
                // The first pass covers only 0.5 minutes on each side of the highest point, and
                // that pass sets the parameters for the full-range pass.
                double dStart2Integ = gs.xmax - integrationHalfWindow;
                double dEnd2Integ = gs.xmax + integrationHalfWindow;

                if ( hiTimeInMinutes < dStart2Integ ||
                    loTimeInMinutes > dEnd2Integ )
                {
                    // Whuh oh.  The given region for integration is outside the range of
                    // time in the signal!!!

                    throw new InvalidDataException(
                        "bad integration time range" );
                }

                bigList = ChromatogramIntegrationPass( signal, dStart2Integ,
                                                            dEnd2Integ );
                List<Peak> pklist = bigList[ 0 ];


                int npks = pklist == null ? 0 : pklist.Count;
                    // don't throw exception if 0 pks--this is not a fatal error

                for ( int j = 1; j <= npks; ++j )
                {
                    Peak peak = pklist[ j-1 ];
                    if ( null == peak )
                    {
                        continue;
                    }

                    if ( dMaxPeakArea < peak.Area )
                        dMaxPeakArea = peak.Area;
                    if ( dMaxPeakHeight < peak.Height )
                    {
                        dMaxPeakHeight = peak.Height;
                        start2start = peak.StartX;
                        dEndTime    = peak.EndX;
                        dWidthInMinutes = peak.Width;
                        }
                }

                if ( npks > 0 )
                {

                    // update parameters from the responses just obtained
                    // adapting the algorithm to the peak slope
                    if ( dEndTime == start2start )
                    {
                        peakThreshold = 25;
                    }
                    else
                    {
                        // The slope is taken as the tallest peak's height over its full
                        // start-to-end duration. For example 1000 over 1 minute gives 3.2 +
                        // 2.016*3 ≈ 9.2.
                        double heightPerMinute = dMaxPeakHeight / ( dEndTime-start2start );
                        if ( heightPerMinute > 0 )
                            peakThreshold = 3.2 + 2.01641 * Math.Log10( heightPerMinute );
                    }

                    //lower bounds restricted to -6, maximum to 25 within log
                    if ( peakThreshold < -6 )
                        peakThreshold = -6;
                    if ( peakThreshold > 25 )
                        peakThreshold = 25;

                    Parameters.detect_threshold = peakThreshold;
                    Parameters.exp_pk_width = dWidthInMinutes;
                    // pct is a percentage of the largest area found in the first pass. For example
                    // 5 with a largest area of 200 rejects areas under 10.
                    Parameters.area_reject = pct * dMaxPeakArea/100.0;
                }

                bigList = ChromatogramIntegrationPass( signal, loTimeInMinutes,
                                                            hiTimeInMinutes );
                pklist = bigList[ 0 ];
                results.Add( pklist );

                npks = pklist == null ? 0 : pklist.Count;

                nPeaks += npks;
            }

            // One list is returned for each integrated signal, in signal order.
            return results;
        }

        void SetDefaultParams()
        {
            // Clears the timed events and resets width, threshold and area rejection, with
            // shoulders off, so each signal starts from the same parameters.
            TimedEventList.Clear();
            Parameters.exp_pk_width = 0.04;     // default value
            Parameters.detect_threshold = 18.0;       // default value
            Parameters.area_reject = 0.0;           // default value

            Parameters.shoulders_enabled = false;
        }

        /// <summary>
        /// Get the peak min and max values within the specified search bounds.
        /// </summary>
        /// <param name="gs">Receives the extrema.</param>
        /// <param name="signal">The signal to search.</param>
        /// <param name="loSearchBound">Lowest time to search.</param>
        /// <param name="hiSearchBound">Highest time to search.</param>
        /// <param name="getAllValsInRange">Also report the time range and the
        /// minimum value.</param>
        private void ChromatogramGetExtrema( MSDA_EXTREMA_RECORD gs, Signal signal,
                                             double loSearchBound, double hiSearchBound,
                                             bool getAllValsInRange )
        {
            int n;
            bool foundAPeak = false;

            double timeMax = 0.0;
            // Sentinels outside any real value range, so the first point inside the bounds always
            // sets them.
            double ymax = -1e300;
            double ymin = 1e300;
            double xmin = 1e300;
            double xmax = -1e300;

            double incr = 1.0;

            int m = signal.Count;
            for ( n = 0 ; n < m ; ++n )
            {
                double thisTime = signal.X[n];
                if ( thisTime >= loSearchBound && thisTime <= hiSearchBound )
                {
                    double thisVal = signal.Y[n];

                    if ( thisVal > ymax )
                    {
                        foundAPeak = true;
                        timeMax = thisTime;
                        ymax = thisVal;
                    }
                    if ( getAllValsInRange )
                    {
                        if ( thisVal< ymin ) ymin = thisVal;
                        if ( thisTime > xmax ) xmax = thisTime;
                        if ( thisTime< xmin) xmin = thisTime;
                    }
                }
            }

            // When no point lies in the bounds, every reported extreme is 0.0 rather than a
            // sentinel.
            if ( !foundAPeak )	{
                double zero = 0.0;
                xmin = zero;	xmax = zero;	ymin = zero;	timeMax = zero;	ymax = zero;
            }

            gs.xmax = timeMax;
            gs.y = ymax;

            if ( getAllValsInRange )
            {
                // xmin and xmax are seen only when getAllValsInRange is set. Otherwise the
                // caller's xlow, xhigh, ylow and yhigh stay as they were.
                gs.xlow = xmin * incr;
                gs.xhigh = xmax * incr;
                gs.ylow = ymin;
                gs.yhigh = ymax;
            }
        }

        /// <summary>
        /// Call the Integration Engine.
        /// </summary>
        /// <param name="signal"></param>
        /// <param name="time0"></param>
        /// <param name="time1"></param>
        /// <returns></returns>
        internal List<List<Peak>> ChromatogramIntegrationPass( Signal signal, double time0, double time1 )
        {
            double dTimeInMinutes = GetTimeResolutionInMinutes();



            // integrate the data
            // call integration routine here.  When we return we have the peak info.
            // For now this integration doesn't have a back tangent correction.
             set_solvent_slope( (double) int.MaxValue );
             set_split_solvent_v( (double) int.MaxValue );
            IntegrateChromatogram( time0 / dTimeInMinutes, time1 / dTimeInMinutes, signal );

            // Make a peaklist for this chromatogram.
            // This is to be a clone of the peaks list in CGRAM
            ArrayList PListId = new ArrayList();

            bool fAllocError = gen_baseline_allocator( PListId );
            List<Peak> peaklist = new List<Peak>();

            List<List<Peak>> lists = new List<List<Peak>>();
            lists.Add( peaklist );

            int res2 = ExtractPkInfo( PListId, peaklist );
            PListId = null;

            if ( fAllocError )
            {
                throw new InvalidDataException(
                    "No room on volume for integration results." );
            }

            return lists;
        }

        public void ManualIntegrateChromatogram(
            Signal signal, double loTimeMinutes, double dStartLevel, double hiTimeMinutes,
            double dEndLevel, bool bDropAllValleys )
        {
            double LARGE_ND_SCALE = 10;

            int size = signal.Count;

            ManVarRecord env = new ManVarRecord();

             set_solvent_slope( (double) int.MaxValue );
             set_split_solvent_v( (double) int.MaxValue );
             // Baseline levels and data values are scaled by the same factor of 10, so they stay
             // comparable inside the integrator.
             set_data_scale_factor( LARGE_ND_SCALE );
             set_data_rate( 1 );
            double timeOffset = loTimeMinutes / SEC_TO_MILLISEC;
            set_time_offset( timeOffset );
            set_prebunch( 1 );
            set_area_scale_factor( 1.0 );

            int actionType = 1;

            // this sets some integration parameters
            man_initialize( Parameters, env, loTimeMinutes,
                            dStartLevel * LARGE_ND_SCALE,
                            hiTimeMinutes,
                            dEndLevel * LARGE_ND_SCALE,
                            false, actionType, bDropAllValleys );

            // For each point, do we need to update the integrator
            int n;
            double lastT = 0, lastVal = 0;
            bool sawInitBC = false;
            bool keepGoing = true;
            for ( n = 0; n < size && keepGoing; ++n )
            {
                // Values are rounded to whole numbers before integration; times are kept as
                // given, so fractional minutes stay apart.
                double t = signal.X[ n ];
                int val = ( int ) Math.Round( signal.Y[ n ] );

                // Points before the start time are kept only as the last one seen. That point is
                // fed in just before the first point past the start, so integration begins with a
                // full interval.
                if ( t < loTimeMinutes )
                {
                    sawInitBC = true;
                    lastT = t;
                    lastVal = val;
                }
                else
                {
                    // More on main integration of the point

                    if ( sawInitBC )
                    {
                        // seems to be the trick	to get the first point right...
                        if ( t > loTimeMinutes )
                        {
                            man_integrate( env, (double)lastVal * LARGE_ND_SCALE, lastT );
                        }

                        sawInitBC = false;
                    }
                    man_integrate( env, (double)val * LARGE_ND_SCALE, t );
                }

                // The point that reaches hiTimeMinutes is still integrated, and the loop stops
                // after it.
                if ( t >= hiTimeMinutes )
                {
                    // stop looping, we're done
                    keepGoing = false;
                }
            }

            man_terminate( env );
        }


                 private bool man_initialize( GetAndSet pGetAndSet, ManVarRecord env,
            double timestart, double pointstart, double timeend, double pointend,
            bool integrated_data, int action_type, bool drop )
                 {
                     // Initialize some things
                     env.starttime = timestart;
                     env.endtime = timeend;
                     env.startbl = pointstart;
                     env.endbl = pointend;

                     env.integrated_data = integrated_data;
                     env.action_type = action_type;
                     env.split = drop;

                     initialize( pGetAndSet, env);

                     env.ready_for_event = true;

                     return init_cp_data();

        }

        /// <summary>                 Set everything to a stable startup
        ///
        /// </summary>
        /// <param name="pGetAndSet"></param>
        /// <param name="env_ptr"></param>
        private static void initialize( GetAndSet pGetAndSet, ManVarRecord env_ptr )
        {
            // Read in the parameters into the parameter block -- this calls passback
            read_man_integrator_parameters( pGetAndSet, env_ptr.parameters );

            env_ptr.run_parameters.peak_width = env_ptr.parameters.i_peak_width *
                                                env_ptr.parameters.i_initial_data_rate;
            env_ptr.run_parameters.set_peak_width = true;

            env_ptr.bunchvalue = 1;

            // For integrated data, bunchvalue doubles while a peak width still holds at least 12
            // bunches of prebunched points. It is capped by 0x4000, and the final halving undoes
            // the last doubling that broke the condition.
            if ( env_ptr.integrated_data	)
            {
                do
                {
                    env_ptr.bunchvalue += env_ptr.bunchvalue;
                }
                while( env_ptr.run_parameters.peak_width /
                          ( 12.0 * env_ptr.parameters.i_prebunch ) >= env_ptr.bunchvalue &&
                      env_ptr.bunchvalue < (int) 0x4000 );
                env_ptr.bunchvalue /= 2;
            }

            env_ptr.dp_time = env_ptr.bunchvalue * env_ptr.parameters.i_prebunch;

            env_ptr.run_parameters.peak_width = env_ptr.run_parameters.peak_width / env_ptr.dp_time;
            env_ptr.run_parameters.dead_volume_time = env_ptr.parameters.i_dead_volume_time
                                                       * env_ptr.parameters.i_initial_data_rate;

            env_ptr.run_parameters.delayed_start_time = env_ptr.parameters.i_delayed_start_time
                                                         * env_ptr.parameters.i_initial_data_rate;

            env_ptr.run_parameters.time_offset = env_ptr.parameters.i_time_offset
                                                  * env_ptr.parameters.i_initial_data_rate;

            env_ptr.run_parameters.extended_peaks = env_ptr.parameters.i_extended_peaks;

            // Each step of i_threshold roughly doubles the threshold (e^0.693 ≈ 2). For example
            // i_threshold = 1 with dp_time = 1, area scale 1 and data rate 1 gives 1 + 1 = 2.
            env_ptr.run_parameters.threshold =
                Math.Exp( .6930 * ( env_ptr.parameters.i_threshold - 1.0 ) ) * env_ptr.dp_time
                 / ( env_ptr.parameters.i_area_scale_factor * env_ptr.parameters.i_initial_data_rate ) +
                 1.0;

            // th1 keeps one sixteenth of the threshold's excess over 1. For example a threshold of
            // 17 gives th1 = 2.
            env_ptr.run_parameters.th1 = ( env_ptr.run_parameters.threshold - 1.0 ) / 16.0 + 1.0;

            env_ptr.averaging = false;

            env_ptr.pointm1 = env_ptr.parameters.i_distorted;

            env_ptr.current_time = env_ptr.starttime;

            env_ptr.data_acc = 0.0;
            env_ptr.point_acc = 0.0;
            env_ptr.dp_baseline = 0.0;

            env_ptr.shoulder_found = false;
            env_ptr.integ_status.peak_extension_time = false;
            env_ptr.integ_status.positive_curvature = false;
            env_ptr.integ_status.shoulder_detect = false;
            env_ptr.integ_status.negative_peak = false;

            reset_counters( env_ptr );

            env_ptr.min_max.min_value = double.MaxValue;
            env_ptr.min_max.max_value = -1.0E38;

            env_ptr.dn1 = 0.0;
            env_ptr.dp = 0.0;
            env_ptr.dp1 = 0.0;
            env_ptr.dv1 = 0.0;
            // This overwrites the pointm1 value assigned from i_distorted above, so pointm1 starts
            // every run at zero.
            env_ptr.pointm1 = 0.0;
            env_ptr.timem1 = 0.0;
            env_ptr.t = 0.0;
            env_ptr.p = 0.0;
            env_ptr.dv = 0.0;
            env_ptr.dvn1 = 0.0;
            env_ptr.timenew = 0.0;
            env_ptr.time = 0.0;
            env_ptr.timeold = 0.0;
            env_ptr.timeolder = 0.0;
            env_ptr.s1n = 0.0;
            env_ptr.s1n1 = 0.0;
            env_ptr.c1n = 0.0;
            env_ptr.c1n1 = 0.0;
            env_ptr.bp1 = 0.0;
            env_ptr.bp = 0.0;
            env_ptr.bn1 = 0.0;
            env_ptr.bv1 = env_ptr.startbl;
            env_ptr.bv = 0.0;
            env_ptr.bvn1 = 0.0;

            // An empty or reversed manual range leaves the baseline flat at startbl instead of
            // dividing by zero or a negative span.
            if ( env_ptr.endtime <= env_ptr.starttime )
            {
                env_ptr.bl_slope = 0.0;
            }
            else
            {
                env_ptr.bl_slope = ( env_ptr.endbl - env_ptr.startbl ) /
                                    ( env_ptr.endtime - env_ptr.starttime );
            }

            env_ptr.filter_wait = 4;
            env_ptr.bunchno = env_ptr.bunchvalue;

            env_ptr.h_errors = 0;
            env_ptr.extended_peak.peak_type = (int)DO_PEAK.PeakTypeInt.NONE;
            reset_extended_peak( env_ptr );

            env_ptr.baseline_peak.peak_type = (int)DO_PEAK.PeakTypeInt.BC_POINT;
            env_ptr.baseline_peak.flag_peak = 0;
            env_ptr.non_peak.flag_peak = 0;
            env_ptr.non_peak.peak_type = OFF;

            reset_partial_peak( env_ptr );
            env_ptr.partial_peak.PEAK.setFront_height( 0.0 );

            // STARTUP replaces the PEAK_I state that reset_counters set just above.
            env_ptr.integrator_state = STARTUP;

            env_ptr.run_parameters.tangent_skim = false;
            env_ptr.run_parameters.rflag = 0;

            if ( env_ptr.parameters.i_shoulders )
            {
                // Bit 0 of rflag marks that shoulder detection is on.
                env_ptr.run_parameters.rflag = SET_ON( env_ptr.run_parameters.rflag , 0);
            }

            env_ptr.run_parameters.hold_baseline = false;
            env_ptr.run_parameters.auto_peak_width_disable = false;
            env_ptr.cp_record_no = 1;

            // Range checking is needed only when a distorted, overrange or underrange limit
            // differs from the int extreme that stands for no limit.
            env_ptr.run_parameters.need_int_ranging = ( env_ptr.parameters.i_distorted < int.MaxValue &&
                                                       env_ptr.parameters.i_distorted > int.MinValue ) ||
                                                       env_ptr.parameters.i_overrange < int.MaxValue ||
                                                       env_ptr.parameters.i_underrange > int.MinValue;
        }

        private static void reset_partial_peak( ManVarRecord env_ptr )
        {
            env_ptr.partial_peak.flag_peak = 0;
            env_ptr.partial_peak.PEAK.setHeight( 0.0 );
        }

        // does not handle arima, or auto_peak_width
        private static void read_man_integrator_parameters( GetAndSet pGetAndSet,
            IntegratorParameters parameters )
        {
            // The expected peak width is converted from minutes to TIME_UNIT before initialize
            // multiplies it by the data rate.
            parameters.i_peak_width = pGetAndSet.exp_pk_width * TIME_UNIT;
            parameters.i_plates = pGetAndSet.theo_plates;
            parameters.i_dead_volume_time = pGetAndSet.dead_volume_time;
            parameters.i_delayed_start_time = pGetAndSet.delayed_start_time;
            parameters.i_solvent_slope = pGetAndSet.solvent_slope;
            parameters.i_split_solvent = pGetAndSet.split_solvent_v;
            parameters.i_threshold = pGetAndSet.detect_threshold;
            parameters.i_area_reject = pGetAndSet.area_reject;
            parameters.i_shoulders = pGetAndSet.shoulders_enabled;
            parameters.i_initial_data_rate = pGetAndSet.data_rate;
            parameters.i_time_offset = pGetAndSet.time_offset;
            parameters.i_external_baseline = false;
            parameters.i_external_baseline_v = 0.0;
            parameters.i_multipass = false;
            parameters.i_extended_peaks = true;
            parameters.i_double_extended = true;
            parameters.i_area_scale_factor = pGetAndSet.area_scale_factor;
            parameters.i_overrange = pGetAndSet.overrange;
            parameters.i_underrange = pGetAndSet.underrange;
            parameters.i_distorted = pGetAndSet.distorted;
            parameters.i_prebunch = pGetAndSet.prebunch;
            parameters.i_variwidth = false;
        }

        private static void reset_counters( ManVarRecord env_ptr )
        {
            env_ptr.peak_area_acc = 0.0;
            env_ptr.peak_time = 0.0;
            env_ptr.upslope_counter = 0;
            env_ptr.downslope_counter = 0;
            // Resetting the counters also puts the integrator back into the PEAK_I state and
            // clears shoulder tracking.
            env_ptr.integrator_state = PEAK_I;
            env_ptr.cluster = false;
            shoulder_reset( env_ptr );
        }

        private static void shoulder_reset( ManVarRecord env_ptr )
        {
            env_ptr.shoulder_count = 0;
            env_ptr.pos_curv = 0;
            env_ptr.neg_curv = 0;
            env_ptr.integ_status.shoulder_detect = false;
        }

        private static void reset_extended_peak( ManVarRecord env_ptr )
        {
            env_ptr.extended_peak.flag_peak = 0;
            env_ptr.extended_peak.EXT.setFront_area_bfore_infl( 0.0 );
            env_ptr.extended_peak.EXT.setFront_area_after_infl( 0.0 );
            env_ptr.extended_peak.EXT.setRear_area_bfore_infl( 0.0 );
            env_ptr.extended_peak.EXT.setFront_inflxion_height( 0.0 );
            env_ptr.extended_peak.EXT.setRear_inflxion_height( 0.0 );
            env_ptr.extended_peak.EXT.setFront_inflxion_time( 0 );
            env_ptr.extended_peak.EXT.setRear_inflxion_time( 0 );
        }

        private void man_terminate( ManVarRecord env )
        {
            env.non_peak.HEAD.setStop_bl_value( env.baseline_last );
            env.non_peak.HEAD.setStart_right( true );
            env.non_peak.HEAD.setErrors( env.h_errors );

            // A run that ends anywhere but in the PEAK_I state marks the header as distorted.
            if ( env.integrator_state != PEAK_I )
            {
                int errorHead = env.non_peak.HEAD.getErrors();
                errorHead = SET_ON( errorHead, distorted );
                env.non_peak.HEAD.setErrors( errorHead );
            }

            reset_baseline_absolute( env );

            env.non_peak.flag_peak = 0;
            env.non_peak.peak_type = REAR_SLOPE;
            // The header's record count includes this closing header record on top of the records
            // counted so far.
            env.non_peak.HEAD.setNo_records( env.cp_record_no + 1 );
            env.non_peak.HEAD.setMax_value( env.min_max.max_value );
            env.non_peak.HEAD.setMin_value( env.min_max.min_value );
            env.non_peak.HEAD.setStart_bl_value( env.startbl );
            env.non_peak.HEAD.setRun_time( env.current_time );

            write_non_peak( env );
        }

        private void write_non_peak( ManVarRecord env_ptr )
        {
            // After one write failure, NEXT_RECORD_ERROR stays set in h_errors and every later
            // record write is skipped.
            if ( !SET_IN( (int)DO_PEAK.CPERROR.NEXT_RECORD_ERROR, env_ptr.h_errors ) )
            {
                env_ptr.cp_status = write_cp( env_ptr.non_peak );
            }

            CP_ERROR_CHECK( env_ptr );
        }

        private static void CP_ERROR_CHECK( ManVarRecord env_ptr )
        {
            if ( !env_ptr.cp_status )
            {
                env_ptr.h_errors = SET_ON( env_ptr.h_errors, (int)DO_PEAK.CPERROR.NEXT_RECORD_ERROR );
            }
        }

        private void reset_baseline_absolute( ManVarRecord env_ptr )
        {
            // The state is clamped to 1..15 before the switch, so out-of-range states are handled
            // as PEAK_I or as 15.
            if ( env_ptr.integrator_state < 1 )
            {
                env_ptr.integrator_state = 1;
            }

            if ( env_ptr.integrator_state > 15 )
            {
                env_ptr.integrator_state = 15;
            }

            switch ( env_ptr.integrator_state )
            {
                case PEAK_I:
                case POS_CURVE_III:
                case FITTING:
                case CLUSTER:
                case DROP_PERP:
                case NEG_PEAK:
                    break;

                // Peaks cut off on the front or during a hump are closed as a tangent skim for
                // action type 2, or else as a dropped perpendicular, and are marked distorted.
                case HUMP:
                case POS_CURVE_II:
                case FRONT_SLOPE:
                case REAR_SLOPE:
                    if ( env_ptr.action_type == 2 )
                    {
                        env_ptr.partial_peak.peak_type = (int)DO_PEAK.PeakTypeInt.TANGENT;
                    }
                    else
                    {
                        env_ptr.partial_peak.peak_type = (int)DO_PEAK.PeakTypeInt.DROP_PERP;
                    }
                    env_ptr.partial_peak.flag_peak = SET_STOP_CODE( env_ptr.partial_peak.flag_peak, episDistorted );
                    abort_peak( env_ptr );
                    store_to_baseline( env_ptr );
                    reset_baseline( env_ptr );
                    break;

                // BACK_SLOPE skips abort_peak, so its accumulated area is written as it stands.
                case EXP_SKEW:
                case NEG_CURVE:
                case BACK_SLOPE:
                    if ( env_ptr.integrator_state != BACK_SLOPE )
                    {
                        abort_peak( env_ptr );
                    }
                    if ( env_ptr.action_type == 3 )
                    {
                        env_ptr.partial_peak.peak_type = (int)DO_PEAK.PeakTypeInt.REJECT_AREA;
                    }
                    else
                    {
                        env_ptr.partial_peak.peak_type = (int)DO_PEAK.PeakTypeInt.VALLEY_PEAK;
                    }

                    env_ptr.partial_peak.flag_peak = SET_STOP_CODE( env_ptr.partial_peak.flag_peak, episDistorted );
                    write_peak( env_ptr );
                    break;

                default:
                    break;
            }
        }

        private static void abort_peak( ManVarRecord env_ptr )
        {
            double newbv1 = env_ptr.bv1;
            double newbp1 = env_ptr.bp1;
            double newdv1 = env_ptr.dv1;
            double newdp1 = env_ptr.dp1;
            double dbp1 = 0.0;
            double dmul = 0.0;

            if ( env_ptr.endtime < env_ptr.t )
            {
                // Fraction of the last sample interval that lies past endtime. For example t = 10,
                // endtime = 8 and timem1 = 6 give 0.5, so the data value is taken halfway back
                // from p toward pointm1.
                double slope = ( env_ptr.t - env_ptr.endtime ) / ( env_ptr.t - env_ptr.timem1 );
                newdv1 = env_ptr.p - ( env_ptr.p - env_ptr.pointm1 ) * slope;
                // The baseline value at endtime is carried along bl_slope from the value at the
                // current point time.
                newbv1 = env_ptr.bv + env_ptr.bl_slope * ( env_ptr.endtime - env_ptr.time );

                if ( env_ptr.integrated_data )
                {
                    if ( env_ptr.bunchvalue == env_ptr.bunchno )
                    {
                        newdp1 = ( env_ptr.dv1 + newdv1 ) * 0.5 * slope;
                        // When the bunch is only partly filled, the data term takes off what is
                        // already held in data_acc, and the baseline term is negated and scaled by
                        // the points still missing from the bunch.
                        newbp1 = ( env_ptr.bv1 + newbv1 ) * 0.5 * slope;
                    }
                    else
                    {
                        newdp1 = ( ( env_ptr.p + newdv1 ) * 0.5 * slope - env_ptr.data_acc );
                        newbp1 = -( env_ptr.bv1 + newbv1 ) * 0.5 * ( env_ptr.bunchvalue - env_ptr.bunchno - slope );
                    }
                }
                else
                {
                    newdp1 = ( env_ptr.dv1 + newdv1 ) * 0.5 * ( env_ptr.endtime - env_ptr.time );
                    newbp1 = ( env_ptr.bv1 + newbv1 ) * 0.5 * ( env_ptr.endtime - env_ptr.time );
                }

                // Moves the current point back to endtime, so the peak's duration and retention
                // time below stop at the end of the manual range.
                env_ptr.timem1 = env_ptr.timenew = env_ptr.endtime;
                env_ptr.dp_time = env_ptr.timenew - env_ptr.time;
                env_ptr.t = env_ptr.endtime;
            }

            if ( env_ptr.bunchvalue == env_ptr.bunchno )
            {
                // Both the old and new trapezoids lie on the same side of the baseline, so the
                // whole difference counts as area.
                if ( ( newdp1 >= newbp1 && env_ptr.dp1 >= env_ptr.bp1 ) || ( newdp1 <= newbp1 && env_ptr.dp1 <= env_ptr.bp1 ) )
                {
                    dbp1 = env_ptr.dp1 - env_ptr.bp1 - newdp1 + newbp1;
                }
                else if ( newdp1 < newbp1 && env_ptr.dp1 > env_ptr.bp1 )
                {
                    dbp1 = env_ptr.dp1 - env_ptr.bp1;
                }
                else if ( newdp1 > newbp1 && env_ptr.dp1 < env_ptr.bp1 )
                {
                    if ( newdv1 - newbv1 - env_ptr.dv1 + env_ptr.bv1 > 0.0 )
                    {
                        // dmul is the share of the slice on the new side of the crossing. Squaring
                        // it scales the triangle that lies past the crossing point.
                        dmul = ( newdv1 - newbv1 ) / ( newdv1 - newbv1 - env_ptr.dv1 + env_ptr.bv1 );
                    }
                    else
                    {
                        dmul = 0.0;
                    }
                    dbp1 = ( dmul * dmul ) * ( newdp1 - newbp1 );
                }
            }
            else if ( ( newdp1 <= newbp1 && env_ptr.dp1 >= env_ptr.bp1 ) || ( newdp1 >= newbp1 && env_ptr.dp1 <= env_ptr.bp1 ) )
            {
                dbp1 = env_ptr.dp1 - env_ptr.bp1 - newdp1 + newbp1;
            }
            else if ( ( newdp1 > newbp1 ) && ( env_ptr.dp1 > env_ptr.bp1 ) )
            {
                dbp1 = env_ptr.dp1 - env_ptr.bp1;
            }
            else if ( ( newdp1 < newbp1 ) && ( env_ptr.dp1 < env_ptr.bp1 ) )
            {
                if ( newdv1 - newbv1 - env_ptr.dv1 + env_ptr.bv1 < 0.0 )
                {
                    dmul = ( newdv1 - newbv1 ) / ( newdv1 - newbv1 - env_ptr.dv1 + env_ptr.bv1 );
                }
                else
                {
                    dmul = 0.0;
                }
                dbp1 = ( dmul * dmul ) * ( newdp1 - newbp1 );
            }

            // Action type 1, the only one ManualIntegrateChromatogram passes, adds only a positive
            // correction. The other action types add the full signed difference.
            if ( env_ptr.action_type != 1 )
            {
                env_ptr.peak_area_acc += env_ptr.dp1 - env_ptr.bp1 - newdp1 + newbp1;
            }
            else if ( dbp1 > 0.0 )
            {
                env_ptr.peak_area_acc += dbp1;
            }

            env_ptr.partial_peak.PEAK.setArea( env_ptr.peak_area_acc );
            env_ptr.partial_peak.PEAK.setDuration( env_ptr.t - env_ptr.partial_peak.PEAK.getFront_time() );
            env_ptr.partial_peak.PEAK.setRear_height( newdv1 - newbv1 );

            // A peak that was aborted before its apex was recorded takes the end point as its
            // height and retention time.
            if ( env_ptr.partial_peak.PEAK.getHeight() == 0.0 )
            {
                env_ptr.partial_peak.PEAK.setHeight( newdv1 - newbv1 );
                env_ptr.partial_peak.PEAK.setRetention_time( env_ptr.t );
            }
        }

        private void store_to_baseline( ManVarRecord env_ptr )
        {
            write_peak( env_ptr );
            reset_counters( env_ptr );
        }

        private void write_peak( ManVarRecord env_ptr )
        {
            // The area is scaled into output units only while the record is written. It is then
            // divided back, so the accumulators keep raw units if write_peak runs again.
            double scaleFactor = env_ptr.parameters.i_initial_data_rate / ( env_ptr.parameters.i_prebunch * SEC_TO_MILLISEC );

            if ( !env_ptr.integrated_data )
            {
                env_ptr.partial_peak.PEAK.setArea(
                    env_ptr.partial_peak.PEAK.getArea() *
                            scaleFactor);
            }

            if ( !SET_IN( (int)DO_PEAK.CPERROR.NEXT_RECORD_ERROR, env_ptr.h_errors ) )
            {
                env_ptr.cp_status = write_cp( env_ptr.partial_peak );
            }

            CP_ERROR_CHECK( env_ptr );

            if ( !env_ptr.integrated_data )
            {
                env_ptr.partial_peak.PEAK.setArea( env_ptr.partial_peak.PEAK.getArea() / scaleFactor );
            }

            reset_partial_peak( env_ptr );

            // reset_partial_peak clears only the flag and the height, so the peak type tested here
            // is still the one that was just written.
            if ( env_ptr.partial_peak.peak_type != (int)DO_PEAK.PeakTypeInt.EXPSKEW)
            {
                stor_ext_pk( env_ptr );
            }
        }
    }
}
