using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	/// <summary>
	/// Provides utility functions for Peak Results
	/// </summary>
	public class PeakUtilities
	{
		/// <summary>
		/// Get the XY Values for a peak.  The XY Values are contained within
		/// the starting and ending values of the peak.
		/// </summary>
		/// <remarks>
		///	Added because Baseline Corrected XY values need to be used
		///	when Base Line Corrected XIC Data is available.
		/// A port of BinaryChrom::GetPeakXYValues
		/// XY Values are returned as an array of XYPoints
		/// </remarks>
		public static XYPoint[] GetXYValuesForPeak(IFXData fxData, int peakID)
		{
			// The start and end indexes select the part of the shared XY store that belongs to
			// this peak.
			IChromPeak peak = GetPeak(fxData, peakID);

			// Get the XY values
			int startInd = peak.StartIndex;
			int endInd = peak.EndIndex;

			// Zero baseline values
			List<XYPoint> peakXYVals = new List<XYPoint>();
			// Both ends are inclusive, so a peak with StartIndex 10 and EndIndex 14 yields five
			// points.
			for (int i = startInd; i <= endInd; i++)
			{
				double x, y;
				((IXYStore)fxData.XYStore).GetPoint(i, out x, out y);

				// subtract baseline of peak
				y -= peak.BaselineYAtX(x);
				
				// Y is kept relative to the peak's own baseline at that X, so heights and widths
				// are measured above the baseline rather than above zero.
				peakXYVals.Add(new XYPoint(x, y));
			}

			return peakXYVals.ToArray();
		}

		/// <summary>
		/// Wrapper around the fxData.ResultList functions.
		/// </summary>
		/// <param name="fxData"></param>
		/// <param name="peakID"></param>
		/// <returns></returns>
		private static IChromPeak GetPeak(IFXData fxData, int peakID)
		{
			// Get the Peak List
			IPeakList peakRes = fxData.ResultList.ResultOfType(typeof(IPeakList)) as IPeakList;
			// Get Peak
			IChromPeak peak = peakRes[peakRes.IndexFromID(peakID)] as IChromPeak;

			// The list is indexed by position, so the ID is first turned into an index. The cast
			// gives null if the entry is not an IChromPeak.
			return peak;
		}

		/// <summary>
		/// Split the XY Values into separate double arrays for X and Y, ready
		/// for calculations.
		/// </summary>
		/// <param name="xyPoints"></param>
		/// <param name="xArray"></param>
		/// <param name="yArray"></param>
		public static void GetXYValueArrays(XYPoint[] xyPoints, out double[] xArray,
			out double[] yArray)
		{
			// Output arrays always match the input length. An empty input gives two empty arrays.
			xArray = new double[xyPoints.Length];
			yArray = new double[xyPoints.Length];
			
			for (int i = 0; i < xyPoints.Length; i++)
			{
				xArray[i] = xyPoints[i].XValue;
				yArray[i] = xyPoints[i].YValue;
			}
		}

		/// <summary>
		/// Gets the Peak Width from the Tangent Lines of the front and
		/// tail of the peak, at the inflection points.  This is the
		/// target calculation for PLT and EP, USP, DAB and JP
		/// results.
		/// </summary>
		/// <remarks>
		/// This is the decimal width of the peak.  To convert this
		/// to the standard USP units of USP Width*4, this must 
		/// be adjusted by the flow rate (* 60 / flow rate)
		/// </remarks>
		/// <param name="fxData">IFXData Object to pull Peak Results from</param>
		/// <param name="peakID">Peak Number to perform calculation on</param>
		/// <returns></returns>
		public static double GetTangentWidth(IFXData fxData, int peakID)
		{
			// Only CenterX is used from the peak. The widths come from its baseline-corrected
			// points.
			IPeak peak = GetPeak(fxData, peakID);  // peak needed for CenterX

			// get XY values - XScale and YSeries
			double[] xAry, yAry;
			PeakUtilities.GetXYValueArrays(PeakUtilities.GetXYValuesForPeak(fxData, peakID), out xAry, out yAry);

			// Get 1st and 2nd derivatives of peak
			double[] d1y = PeakUtilities.GetDerivative(xAry, yAry);
			// The second derivative is taken of the first using the same X values, so all three
			// arrays have the peak's point count.
			double[] d2y = PeakUtilities.GetDerivative(xAry, d1y);

			// Find inflection points (for width 1e-7 in PLT)
			int centerInd = PeakUtilities.GetIndexOfValue(xAry, peak.CenterX);
			int frontInd, tailInd;
			// The indexes come back clamped to the array range. The slopes below also read
			// frontInd + 1 and tailInd - 1, so they need a neighbour on each side.
			PeakUtilities.GetInflectionPoints(d2y, centerInd, out frontInd, out tailInd);

			// from the inflection points, get the slopes of the lines from
			//	the derivative points on the front and tail of the peak
			// given points xyA(x1, y1), xyB(x2, y2),and xyC(x3, y3)
			// slope = (y3 - y2) / (x3 - x2);
			// y = slope * (x - x3)+ y3
			// inflection points are frontInd and tailInd

			// slope of tangents to inflection points
			double frontTanSlope = PeakUtilities.GetSlope(xAry[frontInd], d2y[frontInd], 
				xAry[frontInd + 1], d2y[frontInd + 1]);
			// The front slope uses the next point and the tail slope the previous one, so each is
			// taken toward the peak centre.
			double tailTanSlope = PeakUtilities.GetSlope(xAry[tailInd], d2y[tailInd],
				xAry[tailInd - 1], d2y[tailInd - 1]);

			// x-intercepts of tangents lines (y = 0 at that point)
			double frontIntcptTanX = xAry[frontInd] - d2y[frontInd] / frontTanSlope;
			// Setting y = 0 in y = slope * (x - xi) + d2y[i] gives x = xi - d2y[i] / slope.
			double tailIntcptTanX = xAry[tailInd] - d2y[tailInd] / tailTanSlope;

			// x-intercepts of points (in y) on tangent lines and baseline
			double frontIntcptBaseX = frontIntcptTanX - yAry[frontInd] / d1y[frontInd];
			// Each point is then moved along its first derivative to where y reaches 0. For
			// example, y of 50 with slope 25 moves 2 X units back.
			double tailIntcptBaseX = tailIntcptTanX - yAry[tailInd] / d1y[tailInd];

			// Calculate Tangent Width
			return tailIntcptBaseX - frontIntcptBaseX;
		}


		/// <summary>
		/// Gets the peak width at a specified percentage of height
		/// </summary>
		/// <param name="fxData">IFXData Object to pull Peak Results from</param>
		/// <param name="peakID">Peak Number to perform calculation on</param>
		/// <param name="heightPct">the percentage of height at which to find the width</param> 
		/// <returns>Width of peak at that precentage of height</returns>
		/// <remarks> Port of PLT XYValueSeries.GetPeakWidthsAtPctHeight, made into two functions</remarks>
		public static double GetPeakWidthsAtPctHeight(IFXData fxData, int peakID, int heightPct)
		{
			// Only the total is wanted here, so the front and tail halves are discarded.
			double dummy1, dummy2;
			return GetPeakWidthsAtPctHeight(fxData, peakID, heightPct, out dummy1, out dummy2);
		}

		/// <summary>
		/// Gets the peak width at a specified percentage of height
		/// </summary>
		/// <param name="fxData">IFXData Object to pull Peak Results from</param>
		/// <param name="peakID">Peak Number to perform calculation on</param>
		/// <param name="heightPct">the percentage of height at which to find the width</param> 
		/// <param name="frontWidth">width of the front of the peak </param>
		/// <param name="tailWidth"> width of the tail of the peak </param>
		/// <returns>Width of peak at that precentage of height</returns>
		/// <remarks> Port of PLT XYValueSeries.GetPeakWidthsAtPctHeight, made into two functions</remarks>
		public static double GetPeakWidthsAtPctHeight(IFXData fxData, int peakID, int heightPct,
			out double frontWidth, out double tailWidth)
		{
			// The peak supplies CenterX to split front from tail, and Height to scale the target
			// height.
			IPeak peak = GetPeak(fxData, peakID);  // peak needed for CenterX and Height

			// get XY values
			double[] xAry, yAry;
			PeakUtilities.GetXYValueArrays(PeakUtilities.GetXYValuesForPeak(fxData, peakID),
				out xAry, out yAry);

			// Get widths
			return GetPeakWidth(heightPct, peak, xAry, yAry, out frontWidth, out tailWidth);
		}

		/// <summary>
		/// Calculates RP SST properties. 
		/// This function calculates the width between 
		/// the two inflection points of the given peak. 
		/// The width is calculated along X between the front inflection 
		/// point and the tail inflection point. 
		/// This function does not return sigma. To get 
		/// sigma, see GetSigma.
		/// </summary>
		/// <param name="fxData">Given IFXData for peak grid</param>
		/// <param name="peakID">PeakID of the peak of interest</param>
		/// <returns>Distance along X between the two inflection points.</returns>
		public static double GetWidthBetweenInflectionPoints(IFXData fxData, int peakID)
		{
			// Only CenterX is used, as the starting point of the inflection search.
			IPeak peak = GetPeak(fxData, peakID);

			// get X/Y Values
			double[] xAry, yAry;
			PeakUtilities.GetXYValueArrays(
				PeakUtilities.GetXYValuesForPeak(fxData, peakID), out xAry, out yAry);

			// Get 1st and 2nd derivatives of peak
			double[] d1y = PeakUtilities.GetDerivative(xAry, yAry);
			double[] d2y = PeakUtilities.GetDerivative(xAry, d1y);

			// Find inflection points
			int centerInd = PeakUtilities.GetIndexOfValue(xAry, peak.CenterX);
			int frontInd, tailInd;
			PeakUtilities.GetInflectionPoints(d2y, centerInd, out frontInd, out tailInd);

			// Get Width
			double xDiff = Math.Abs(xAry[frontInd] - xAry[tailInd]);
			
			return xDiff;
		}

		/// <summary>
		/// Calculates RP SST properties. 
		/// This function calculates sigma based strictly on 
		/// the width of a peak between it's inflection points. 
		/// In order to accomplish this, it calls GetWidthBetweenInflectionPoints. 
		/// </summary>
		/// <param name="fxData">Given IFXData for peak grid</param>
		/// <param name="peakID">PeakID of the peak of interest</param>
		/// <returns>Sigma for the peak of interest based on the peak width</returns>
		public static double GetSigma(IFXData fxData, int peakID)
		{
			// Sigma is half the inflection width. For example, a width of 0.4 gives sigma
			// 0.2.
			double width = GetWidthBetweenInflectionPoints(fxData, peakID);
			// sigma is half the width
			return width / 2;
		}

		/// <summary>
		/// Calculates the derivative of a given plot, represented by
		/// a X and Y array.  The first and last points are special (the
		/// slope of which is determined with the form (y2 - y1)/(x2 - x1)).  
		/// The rest of the points are determined with the form
		/// (y3 - y1)/(x3 - x1).
		/// </summary>
		/// <param name="xArray">Array containing X-axis data</param>
		/// <param name="yArray">Array contaning Y-axis data</param>
		/// <returns>Array containing Y-axis data for the derivative</returns>
		/// <remarks>
		/// no checks of validity of array (x and Y should be same size), 
		/// as this should have been checked in getting the arrays from
		/// XYPoint[]
		/// In XYValuesSeries.Derivative, y is passed by reference, so
		/// that the processing is done within this array
		/// </remarks>
		public static double[] GetDerivative(double[] xArray, double[] yArray)
		{
			// Make sure the array is large enough to have derivative
			if (yArray.Length < 2)
				return yArray;


			// Inputs with fewer than two points come back as the same array instance rather than a
			// new one.
			List<double> retAry = new List<double>();
			
			// first point in a special case
			int ind = 0;
			// The ends use a one-sided difference and inner points a central difference across two
			// intervals. For example, x 1,2,3 and y 0,4,6 give 4, 3, 2.
			retAry.Add(GetSlope(xArray[ind], yArray[ind], xArray[ind+1], yArray[ind+1]));

			// rest of points are more general
			ind = 1;
			// After the loop ind equals Length - 1, which the last-point slope relies on.
			for (; ind < yArray.Length - 1; ind++)
			{
				retAry.Add(GetSlope(xArray[ind - 1], yArray[ind - 1], 
					xArray[ind + 1], yArray[ind + 1]));
			}

			// last point in a special case
			retAry.Add(GetSlope(xArray[ind-1], yArray[ind-1], xArray[ind], yArray[ind]));

			// Result length always equals the input length.
			return retAry.ToArray();
		}

		/// <summary>
		/// Gets the slope of a line drawn between the points
		/// (x1, y1) and (x2, y2)
		/// </summary>
		public static double GetSlope(double x1, double y1, double x2, double y2)
		{
			// Equal X values divide by zero, which yields infinity or NaN rather than an
			// exception.
			return (y2 - y1) / (x2 - x1);
		}



		/** LC SST **/

		
		/// <summary>
		/// Calculates the peak resolution 
		/// </summary>
		public static double CalculatePeakResolution(IFXData fxData, int peakID, Pharmacopoeia pharmacopoeia)
		{
			// The indexer expects a position, so the ID is converted before lookup.
			IPeakList peakList = fxData.ResultList.ResultOfType(typeof(IPeakList)) as IPeakList;
			IPeak peak = peakList[peakList.IndexFromID(peakID)];

			double centerXPrev, centerX, width = 0.0;
			double widthPrev = 0.0, sigmaPrev = 0.0, sigma = 0.0;
			
			// The list position decides which peak counts as previous: the one at index - 1.
			int indOfPeak = peakList.IndexFromID(peakID);

			// Get Center X and Width
			centerX = peak.CenterX;
			// Sigma is computed for every pharmacopoeia. Only Unspecified and None use it.
			sigma = GetSigma(fxData, peakID);
			// USP takes the tangent width. The others take the width at half height.
			if (pharmacopoeia == Pharmacopoeia.USP)
				width = GetTangentWidth(fxData, peakID);
			else
				width = GetPeakWidthsAtPctHeight(fxData, peakID, 50);

			// Get previous Center X and Width
			if (indOfPeak == 0)
			{
				// For the first peak in the list, the previous centre, width and sigma are all 0.
				// Resolution is then measured from X = 0 using only this peak's width.
				centerXPrev = 0.0;
				widthPrev = 0.0;
				sigmaPrev = 0.0;
			}
			else
			{
				IPeak prevPeak = peakList[indOfPeak - 1];
				int prevID = peakList.IDFromIndex(indOfPeak - 1);
				centerXPrev = prevPeak.CenterX;
				sigmaPrev = GetSigma(fxData, prevID);
				if (pharmacopoeia == Pharmacopoeia.USP)
					widthPrev = GetTangentWidth(fxData, prevID);
				else
					widthPrev = GetPeakWidthsAtPctHeight(fxData, prevID, 50);
			}

			// For USP, centres 5.0 and 4.0 with widths 0.3 and 0.2 give 2 * 1.0 / 0.5 = 4.0.
			switch (pharmacopoeia)
			{
				case Pharmacopoeia.Unspecified:
				case Pharmacopoeia.None:
					return ((centerX - centerXPrev) / (2.0 * (sigmaPrev + sigma)));
				case Pharmacopoeia.USP:
					return ((2.0 * (centerX - centerXPrev)) / (widthPrev + width));
				case Pharmacopoeia.BP:
				case Pharmacopoeia.DAB:
				case Pharmacopoeia.EP:
				case Pharmacopoeia.JP:
					// The 1.18 factor pairs with half-height widths. The same peaks give 1.18 *
					// 1.0 / 0.5 = 2.36.
					return ((1.18 * (centerX - centerXPrev)) / (widthPrev + width));
				default:
					// CalculateSystemSuitability catches ArgumentException and leaves Resolution
					// unset for these values.
					throw new ArgumentException(BaseUtilities.GetResourceString( "PeakUtilities_PeakNotCompuForPharmacop", true ) + pharmacopoeia.ToString());
			}
		}

		/// <summary>
		/// Calculates Tailing Factor.  Only Avaialble for USP
		/// </summary>
		public static double CalculateTailingFactor(IFXData fxData, 
			int peakID, Pharmacopoeia pharmacopoeia)
		{
			// ArgumentException lets the system suitability loop skip tailing for other
			// pharmacopoeias.
			if (pharmacopoeia != Pharmacopoeia.USP)
				throw new ArgumentException(BaseUtilities.GetResourceString( "PeakUtilities_AllowedUSP", true ));

			double width, frontWidth, tailWidth;

			// Widths are taken at 5% of height. The front width runs from the front point to the
			// centre.
			width = GetPeakWidthsAtPctHeight(fxData, peakID, 5, 
				out frontWidth, out tailWidth);

			// A total width of 0.5 with front 0.2 gives 0.5 / 0.4 = 1.25. A symmetric peak gives
			// 1.0.
			return (width / (2.0 * frontWidth));
		}

		/// <summary>
		/// Calculates Symmetry on a single peak.  Unavailable for Unspecified
		/// </summary>
		public static double CalculateSymmetry(IFXData fxData, int peakID, 
			Pharmacopoeia pharmacopoeia)
		{
			double width, frontWidth, tailWidth;

			// Widths are measured at 10% of height before the pharmacopoeia is checked, so an
			// unsupported value still runs the width search.
			width = GetPeakWidthsAtPctHeight(fxData, peakID, 10, 
				out frontWidth, out tailWidth);

			switch (pharmacopoeia)
			{
				case Pharmacopoeia.USP:
				case Pharmacopoeia.JP:
				case Pharmacopoeia.EP:
				case Pharmacopoeia.DAB:
					// Tail over front: front 0.1 and tail 0.2 give 2, so values above 1 mean the
					// tail half is wider.
					return (tailWidth / frontWidth);
				default:
					throw new ArgumentException( BaseUtilities.GetResourceString( "PeakUtilities_SymmetryNotCompuForPharmacop", true ) + pharmacopoeia.ToString() );
			}
		}

		/// <summary>
		/// Calculates the capacity factor, k', for a given peak
		/// </summary>
		/// <param name="fxData">Peak Results</param>
		/// <param name="peakID">ID of Peak in the IPeakList of fxData</param>
		/// <param name="T0">Column void time</param>
		/// <returns></returns>
		public static double CalculateCapacityfactor(IFXData fxData, int peakID, 
			double T0)
		{
			// Get Center of Retention
			double centerX = GetPeak(fxData, peakID).CenterX;
			// Calculate K'
			return ((centerX - T0) / T0);
		}

		/// <summary>
		/// Calculates the column plates 
		/// </summary>
		public static int CalculatePlateNumber(IFXData fxData, int peakID, 
			Pharmacopoeia pharmacopoeia)
		{
			double width;
			// Width is found before the switch, so it is computed even for Unspecified, which uses
			// sigma instead.
			if (pharmacopoeia == Pharmacopoeia.USP)
				width = GetTangentWidth(fxData, peakID);
			else
				width = GetPeakWidthsAtPctHeight(fxData, peakID, 50);

			// Get Center of Retention
			double centerX = GetPeak(fxData, peakID).CenterX;

			// Convert.ToInt32 throws OverflowException for counts beyond int range or for NaN and
			// infinity. It is rethrown as ArgumentException so callers treat it like an
			// unsupported pharmacopoeia.
			try
			{
				switch (pharmacopoeia)
				{
					case Pharmacopoeia.Unspecified:
						double sigma = GetSigma(fxData, peakID);
						
						// Centre 10.0 and sigma 0.1 give (100)^2 = 10000 plates.
						return Convert.ToInt32(Math.Pow( centerX / sigma, 2));
					case Pharmacopoeia.USP:
						// Centre 10.0 and tangent width 0.4 give 16 * 625 = 10000 plates.
						return Convert.ToInt32(16.0 * Math.Pow( centerX / width, 2 ));
					case Pharmacopoeia.DAB:
					case Pharmacopoeia.EP:
					case Pharmacopoeia.JP:
						// Centre 10.0 and half-height width 0.2 give 5.54 * 2500 = 13850 plates.
						return Convert.ToInt32(5.54 * Math.Pow( centerX / width, 2 ));
					case Pharmacopoeia.BP:
						// BP uses 5.545, so the same peak gives 13862.5. This becomes 13862
						// because Convert.ToInt32 rounds halves to even.
						return Convert.ToInt32(5.545 * Math.Pow( centerX / width, 2));
					default:
						throw new ArgumentException( BaseUtilities.GetResourceString( "PeakUtilities_PlateNotCompuForPharmacop", true ) + pharmacopoeia.ToString() );
				}
			}
			catch (OverflowException)
			{
				// Possible in case of very high plates
				throw new ArgumentException( BaseUtilities.GetResourceString( "PeakUtilities_PlateNotCompuForPharmacop", true ) + pharmacopoeia.ToString() );
				
			}
		}

		/// <summary>
		/// Calculates plates per meter
		/// </summary>
		public static double CalculatePlatesPerMeter(IFXData fxData, int peakID, 
			Pharmacopoeia pharmacopoeia, double columnLengthInCentimeters)
		{
			double plateNum;
			// The plate count is already rounded to an int before it is scaled.
			plateNum = CalculatePlateNumber(fxData, peakID, pharmacopoeia);

			// Length is in centimetres, so 25 cm divides by 0.25. For example, 10000 plates become
			// 40000 per metre.
			return (plateNum / (columnLengthInCentimeters / 100.0));
		}


		/// <summary>
		/// Fills the suitability figures on every peak. Each figure has its own try, so an
		/// ArgumentException leaves only that property unset and the rest still run.
		/// </summary>
		public static void CalculateSystemSuitability(IFXData fxData, 
			IPeakList peakList , IPSetSystemSuitability psetSystemSuitability)
		{
            // The loop walks list positions and converts each to the ID that the calculation
            // methods expect.
            for (int i = 0; i < peakList.Count; i++)
			{
				int peakID = peakList.IDFromIndex(i);
				// The cast gives null if the entry is not an IChromPeak.
				IChromPeak curPeak = peakList[i] as IChromPeak;

                    // Column Void Time Needed for K'
                try
                {
                    // Capacity factor divides by the void time, so it is set only when that time
                    // is positive.
                    if (psetSystemSuitability.ColumnVoidTime > 0)
                        curPeak.CapacityFactor = CalculateCapacityfactor(fxData, peakID,
                            psetSystemSuitability.ColumnVoidTime);
                }
                catch (ArgumentException)
                {
                }
                // Symmetry
                try
                {
                    curPeak.Symmetry = CalculateSymmetry(fxData, peakID,
                       psetSystemSuitability.PharmacopoeiaType);
                }
                catch (ArgumentException)
                {
                }
                
                // Plates
                try
                {
                    curPeak.Plates = CalculatePlateNumber(fxData, peakID,
                       psetSystemSuitability.PharmacopoeiaType);
                }
                catch (ArgumentException)
                {
                }

                // Tailing Factor
                try
                {
                    curPeak.TailingFactor = CalculateTailingFactor(fxData, peakID,
                        psetSystemSuitability.PharmacopoeiaType);
                }
                catch (ArgumentException)
                {
                            
                }
                    // Plates per Meter
                try
                {
                    // Plates per metre divides by the column length, so it is set only when the
                    // length is positive.
                    if (psetSystemSuitability.ColumnLength > 0)
                        curPeak.PlatesPerMeter = CalculatePlatesPerMeter(fxData, peakID,
                            psetSystemSuitability.PharmacopoeiaType, 
                                psetSystemSuitability.ColumnLength);
                    }
                    catch (ArgumentException)
                    {
                    
                    }
                    
                    // Peak Resolution
                    try
                    {
                        //for USP the first peak has no resolution
                        if (psetSystemSuitability.PharmacopoeiaType == Pharmacopoeia.USP && peakID == 1)
                            continue;

                        // The continue above skips only resolution, since it is the last figure
                        // computed for a peak.
                        curPeak.Resolution = CalculatePeakResolution(fxData, peakID,
                       psetSystemSuitability.PharmacopoeiaType);
                }
                    catch (ArgumentException)
                    {
                            
                    }

			}
		}

		/// <summary>
		/// Get the inflection point of a given peak
		/// </summary>
		/// <param name="fxData">IFXData containing the peak</param>
		/// <param name="peakID">Peak of interest</param>
		/// <param name="front">Front Inflection Point as an XYPoint</param>
		/// <param name="tail">Tail Inflection Point as an XYPoint</param>
		private static void GetInflectionPoints(IFXData fxData, int peakID,
			out XYPoint front, out XYPoint tail)
		{
			// The returned points carry the second-derivative value at each inflection index as Y,
			// not the signal height.
			IPeak peak = GetPeak(fxData, peakID);  // peak needed for CenterX

			// get XY values - XScale and YSeries
			double[] xAry, yAry;
			PeakUtilities.GetXYValueArrays(PeakUtilities.GetXYValuesForPeak(fxData, peakID),
				out xAry, out yAry);

			// Get 1st and 2nd derivatives of peak
			double[] d1y = PeakUtilities.GetDerivative(xAry, yAry);
			double[] d2y = PeakUtilities.GetDerivative(xAry, d1y);

			// Find inflection points (for width 1e-7 in PLT)
			int centerInd = PeakUtilities.GetIndexOfValue(xAry, peak.CenterX);
			int frontInd, tailInd;
			PeakUtilities.GetInflectionPoints(d2y, centerInd, out frontInd, out tailInd);

			// Set and return
			front = new XYPoint(xAry[frontInd], d2y[frontInd]);
			tail = new XYPoint(xAry[tailInd], d2y[tailInd]);

		}

		/// <summary>
		/// Get the index that corresponds to the closest value in the array
		/// </summary>
		/// <param name="valueArray">Array of data</param>
		/// <param name="startIdx">start index of array of interest</param>
		/// <param name="stopIdx">stop index of array of interest</param>
		/// <param name="valueAtIndex">value at which to search array of interest</param>
		/// <returns>Index of closest value in the array</returns>
		private static int GetIndexOfValue(double[] valueArray, int startIdx, int stopIdx, double valueAtIndex)
		{
			// The range must lie inside the array. An empty array fails here through the
			// two-argument overload, because stopIdx is then -1.
			if (startIdx > stopIdx || startIdx >= valueArray.Length || stopIdx >= valueArray.Length)
				throw new ArgumentException(BaseUtilities.GetResourceString( "PeakUtilities_ArgumentValid", true ));

			// Exact matches are sought only within startIdx..stopIdx.
			for (int i = startIdx; i <= stopIdx; i++)
			{
				if (valueArray[i] == valueAtIndex)
					return i;
			}

			int minIdx = 0;
			// The nearest-value fallback scans the whole array and keeps the first index on ties.
			for (int i = 0; i < valueArray.Length; i++)
			{
				double curDiff = Math.Abs(valueArray[i] - valueAtIndex);
				double minDiff = Math.Abs(valueArray[minIdx] - valueAtIndex);

				if (minDiff > curDiff)
					minIdx = i;
			}

			return minIdx;
		}

		/// <summary>
		/// Get the index that corresponds to the closest value in the array
		/// </summary>
		/// <param name="valueArray">Array of data</param>
		/// <param name="valueAtIndex">value at which to search array of interest</param>
		/// <returns>Index of closest value in the array</returns>

		private static int GetIndexOfValue(double[] valueArray, double valueAtIndex)
		{
			return GetIndexOfValue(valueArray, 0, valueArray.Length - 1, valueAtIndex);
		}

		/// <summary>
		/// Get the peak width at a given percentage of height
		/// </summary>
		/// <remarks>
		/// Depends on GetPeakWidthAtTargetHeight, which is also ported
		/// from PLT
		/// </remarks>
		private static double GetPeakWidth(int heightPct, IPeak peak,
			double[] xArray, double[] yArray, out double frontWidth, out double tailWidth)
		{
			// The sample nearest the peak centre splits the points into front and tail.
			int peakCenterX = GetIndexOfValue(xArray, peak.CenterX);

			// A heightPct of 0 measures from the centre out to the first and last points of the
			// peak.
			if (heightPct == 0)		// find peak width at base (0 = base)
			{
				frontWidth = xArray[peakCenterX] - xArray[0];
				tailWidth = xArray[xArray.Length - 1] - xArray[peakCenterX];
			}
			else
			{
				// find target height along height axis (peak.Height)
				double targetHeight = peak.Height * heightPct / 100.0;
				// The target is a fraction of peak.Height. For example, Height 2000 at 5% gives
				// 100.
				GetPeakWidthAtTargetHeight(xArray, yArray, peakCenterX, targetHeight,
					out frontWidth, out tailWidth);
			}
			
			return (frontWidth + tailWidth);
		}

		/// <summary>
		/// Get the peak width at a given absolute height
		/// </summary>
		/// <remarks>
		/// Port of PLT XYValueSeries.GetPeakWidthAtTargetHeight
		/// </remarks>
		private static double GetPeakWidthAtTargetHeight(double[] xArray, double[] yArray,
			int peakCenterX, double targetHeight, out double frontWidth, out double tailWidth)
		{
			// The centre index lies in both search ranges, so a target close to the apex can
			// return the centre and a zero half-width.
			int front = GetIdxAtTargetHeight(xArray, yArray, 0, peakCenterX, targetHeight);
			int tail = GetIdxAtTargetHeight(xArray, yArray, peakCenterX, xArray.Length - 1, targetHeight);

			frontWidth = Math.Abs(xArray[front] - xArray[peakCenterX]);
			tailWidth = Math.Abs(xArray[tail] - xArray[peakCenterX]);

			return (frontWidth + tailWidth);
		}

		/// <summary>
		/// Get the Index that corresponds to the height at which to take an X value
		/// </summary>
		/// <param name="xArray">array of X-axis Data</param>
		/// <param name="yArray">array of Y-axis (height) Data</param>
		/// <param name="startXInd">Starting X Index of interest</param>
		/// <param name="stopXInd">Stoppng X Index of Interest</param>
		/// <param name="targetHeight">Target Height to find in array</param>
		/// <returns>The index that the height is found at</returns>
		/// <remarks>
		/// Port of PLT XYValueSeries.GetIdxAtTargetHeight
		/// </remarks>
		private static int GetIdxAtTargetHeight(double[] xArray, double[] yArray, int startXInd, 
			int stopXInd, double targetHeight)
		{
			// The index range must lie within the array, otherwise ArgumentException is thrown.
			if (startXInd > stopXInd || startXInd >= xArray.Length || stopXInd >= xArray.Length)
				throw new ArgumentException(BaseUtilities.GetResourceString( "PeakUtilities_ArgumentValid", true ));

			// The closest Y wins, and ties go to the later index. The front search therefore ends
			// nearer the centre and the tail search further out.
			int targetHeightInd = startXInd;
			for (int i = startXInd; i <= stopXInd; i++)
			{
				double curDiff = Math.Abs(targetHeight - yArray[i]);
				double minDiff = Math.Abs(targetHeight - yArray[targetHeightInd]);

				if (curDiff <= minDiff)
					targetHeightInd = i;
			}

			return targetHeightInd;
		}

		/// <summary>
		/// Find the X-values where the second derivative is positve - they are the
		/// indices of the front and tail inflection points
		/// </summary>
		/// <param name="ddyArray"></param>
		/// <param name="center"></param>
		/// <param name="front"></param>
		/// <param name="tail"></param>
		private static void GetInflectionPoints(double[] ddyArray, int center, 
			out int front, out int tail)
		{
			// Walks outward from the centre each way to the first point with a positive second
			// derivative. The centre itself is tested first on both sides.
			front = center;
			while(front >= 0)
			{
				if (ddyArray[front] > 0.0)
					break;

				front -= 1;
			}

			tail = center;
			while (tail < ddyArray.Length)
			{
				if (ddyArray[tail] > 0.0)
					break;

				tail += 1;
			}

			// If no positive value is found, the search runs past the end and is clamped to the
			// first or last index.
			if (front < 0)
				front = 0;
			if (tail >= ddyArray.Length)
				tail = ddyArray.Length - 1;
		}
	}

}
