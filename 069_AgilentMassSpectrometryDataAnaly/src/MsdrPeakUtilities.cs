namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
   
    
    ///<summary>
    /// Contains utility functions  used to calcul system suitability parameter values like sigma, resolution.
    ///</summary>
    public static class SystemSuitability
    {
        /// <summary>
        /// Retrieves FX datas of a peak from a peak list
        /// </summary>
        /// <param name="fxData"></param>
        /// <param name="peakList"></param>
        /// <param name="peakIndex"></param>
        /// <returns></returns>
        private static XYPoint[] GetXYValuesForPeak(IFXData fxData, IPeakList peakList, int peakIndex)
        {
            // The slice runs from StartIndex to EndIndex inclusive, so a peak spanning indices
            // 10..14 yields five points.
            IChromPeak peak = GetPeak(peakList, peakIndex);
            int startIndex = peak.StartIndex;
            int endIndex = peak.EndIndex;
            List<XYPoint> points = new List<XYPoint>();

            for (int idx = startIndex; idx <= endIndex; idx++)
            {
                double x;
                double y;
                fxData.XYStore.GetPoint(idx, out x, out y);
                // Heights are measured above the peak's own baseline, so every width, tangent and
                // inflection result below works on baseline-corrected Y values rather than raw
                // detector values.
                y -= peak.BaselineYAtX(x);
                points.Add(new XYPoint(x, y));
            }
            return points.ToArray();
        }

        /// <summary>
        /// Function to get a peak from the peaklist, given the index
        /// </summary>
        /// <param name="peakList">Peaklist to get the peak from</param>
        /// <param name="peakIndex">Index of the peak in the peaklist</param>
        /// <returns></returns>
        private static IChromPeak GetPeak(IPeakList peakList, int peakIndex)
        {
            // The cast yields null when the entry is not an IChromPeak; callers that dereference
            // the result then throw, and most public methods swallow that and return their
            // sentinel value.
            IChromPeak peak = peakList[peakIndex] as IChromPeak;

            return peak;
        }

        /// <summary>
        /// Gets the XYValue of a particular peak, given the index
        /// </summary>
        /// <param name="xyPoints">FX Data of the peak</param>
        /// <param name="xArray">X values of a peak</param>
        /// <param name="yArray">Y values of a peak</param>
        private static void GetXYValueArrays(XYPoint[] xyPoints, out double[] xArray, out double[] yArray)
        {
            // Both arrays keep the same length and order as the point array, so an index found in
            // one is valid for the other.
            xArray = new double[xyPoints.Length];
            yArray = new double[xyPoints.Length];

            for (int i = 0; i < xyPoints.Length; i++)
            {
                xArray[i] = xyPoints[i].XValue;
                yArray[i] = xyPoints[i].YValue;
            }
        }

        /// <summary>
        /// Gets the Width of a peak using Tangent Method
        /// </summary>
        /// <param name="fxData">FX Data of the Peak</param>
        /// <param name="peakList">The Peaklist, which has the peak</param>
        /// <param name="peakIndex">Index of the peak in the peaklist</param>
        /// <returns>Width of the peak using Tangent Method</returns>
        public static double GetTangentWidth(IFXData fxData, IPeakList peakList, int peakIndex)
        {
            try
            {
                IPeak peak = GetPeak(peakList, peakIndex);

                double[] xArray;
                double[] yArray;

                // Derivative is dy/dx of the signal and dyArray is its second derivative; the
                // inflection search runs on the second derivative.
                GetXYValueArrays(GetXYValuesForPeak(fxData, peakList, peakIndex), out xArray, out yArray);

                double[] Derivative = GetDerivative(xArray, yArray);

                double[] dyArray = GetDerivative(xArray, Derivative);

                // When CenterX is not exactly a sample X, the index of the nearest sample is used.
                int centerIndex = GetIndexOfValue(xArray, peak.CenterX);

                int fPtIdx;
                int tPtIdx;

                // The returned indices are clamped to the array range, but the front index is also
                // read at fPtIdx + 1 and the tail at tPtIdx - 1, so the checks below are still
                // needed.
                GetInflectionPoints(dyArray, centerIndex, out fPtIdx, out tPtIdx);

                // Sanity check on the indices.
                if (fPtIdx < 0
                    || fPtIdx > (xArray.Length - 1)
                    || fPtIdx > (dyArray.Length - 1)
                    || fPtIdx + 1 > (xArray.Length - 1)
                    || fPtIdx + 1 > (dyArray.Length - 1)
                    || tPtIdx < 0
                    || tPtIdx - 1 < 0
                    || tPtIdx > (dyArray.Length - 1)
                    || fPtIdx > yArray.Length - 1
                    || fPtIdx > Derivative.Length - 1
                    || tPtIdx > yArray.Length - 1
                    || tPtIdx > Derivative.Length - 1
                    )
                {
                    // Zero signals that no tangent width could be formed, for example on a peak
                    // with too few points.
                    return 0.0;
                }

                // Front Point calculation
                double fPtSlope = GetSlope(xArray[fPtIdx], dyArray[fPtIdx], xArray[fPtIdx + 1], dyArray[fPtIdx + 1]);
                // This projects the second derivative linearly to its zero crossing, giving a
                // refined inflection X between samples; for a point at x = 2 with value 4 and
                // slope -8, the crossing is at 2 - 4 / -8 = 2.5.
                double fBase2LinePtValue = xArray[fPtIdx] - dyArray[fPtIdx] / fPtSlope;

                // Tail Point Calculation
                double tPtSlope = GetSlope(xArray[tPtIdx], dyArray[tPtIdx], xArray[tPtIdx - 1], dyArray[tPtIdx - 1]);
                double tBase2LinePtValue = xArray[tPtIdx] - dyArray[tPtIdx] / tPtSlope;

                // Each tangent line through the inflection point is extended down to Y = 0, the
                // baseline, to find where it meets it; for y = 6 and slope 3 at x = 2.5, the
                // intercept is at 2.5 - 6 / 3 = 0.5.
                double frontIntercept = fBase2LinePtValue - yArray[fPtIdx] / Derivative[fPtIdx];
                double tailIntercept = tBase2LinePtValue - yArray[tPtIdx] / Derivative[tPtIdx];

                // The tangent width is the distance between the two baseline intercepts.
                return tailIntercept - frontIntercept;
            }
            catch (Exception)
            {
                // Any failure, including a division that leaves no usable result, is reported as a
                // width of zero rather than thrown.
                return 0.0;
            }
        }

        /// <summary>
        /// Gets the width of a peak at a percentage height. 
        /// </summary>
        /// <param name="fxData">FX Data of the Peak</param>
        /// <param name="peakList">The Peaklist, which has the peak</param>
        /// <param name="peakIndex">Index of the peak in the peaklist</param>
        /// <param name="heightPct">height at which width is calculated</param>
        /// <returns>Width of the peak at the percentage height</returns>
        public static double GetPeakWidthsAtPctHeight(IFXData fxData, IPeakList peakList, int peakIndex,
                int heightPct)
        {
            double frontWidth;
            double tailWidth;

            // Performance optimization
            if (heightPct == 50)
            {
                IChromPeak peak = GetPeak(peakList, peakIndex);
                if (peak != null && peak.FullWidthAtHalfMaximum != 0.0)
                {
                    return peak.FullWidthAtHalfMaximum;
                }
            }
            return GetPeakWidthsAtPctHeight(fxData, peakList, peakIndex, heightPct, out frontWidth, out tailWidth);
        }

        /// <summary>
        /// Gets the width of a peak at a percentage height. 
        /// </summary>
        /// <param name="fxData">FX Data of the Peak</param>
        /// <param name="peakList">The Peaklist, which has the peak</param>
        /// <param name="peakIndex">Index of the peak in the peaklist</param>
        /// <param name="heightPct">height at which width is calculated</param>
        /// <param name="frontWidth">the front width of the peak</param>
        /// <param name="tailWidth">the tail width of the peak</param>
        /// <returns>the width of the peak</returns>
        public static double GetPeakWidthsAtPctHeight(IFXData fxData, IPeakList peakList, int peakIndex,
            int heightPct, out double frontWidth, out double tailWidth)
        {
            IPeak peak = GetPeak(peakList, peakIndex);
            double[] xArray;
            double[] yArray;

            GetXYValueArrays(GetXYValuesForPeak(fxData, peakList, peakIndex), out xArray, out yArray);

            // A height of 0 percent returns the full extent of the peak's data range, split at the
            // center point.
            return GetPeakWidth(heightPct, peak, xArray, yArray, out frontWidth, out tailWidth);
        }

        /// <summary>
        /// Calculates the distance between inflecion points
        /// </summary>
        /// <param name="fxData">FX Data of the Peak</param>
        /// <param name="peakList">The Peaklist, which has the peak</param>
        /// <param name="peakIndex">Index of the peak in the peaklist</param>
        /// <returns>the distance between the inflection points</returns>
        public static double GetWidthBetweenInflectionPoints(IFXData fxData, IPeakList peakList, int peakIndex)
        {
            IPeak peak = GetPeak(peakList, peakIndex);
            double[] xArray;
            double[] yArray;

            GetXYValueArrays(GetXYValuesForPeak(fxData, peakList, peakIndex), out xArray, out yArray);

            double[] dyArray = GetDerivative(xArray, yArray);
            double[] ddyArray = GetDerivative(xArray, dyArray);

            int centerIndex = GetIndexOfValue(xArray, peak.CenterX);
            int fPtIdx;
            int tPtIdx;

            // Unlike GetTangentWidth there is no range check here, so an out-of-range index throws
            // to the caller.
            GetInflectionPoints(ddyArray, centerIndex, out fPtIdx, out tPtIdx);

            // This is the distance along X between the two inflection points, so the result is a
            // width in X units whatever the heights of the two points.
            double deltaX = Math.Abs(xArray[fPtIdx] - xArray[tPtIdx]);

            return deltaX;
        }

        /// <summary>
        /// Sigma, the standard deviation, describes the broadness of a distribution. Sigma can be 
        /// determined by measuring the half-width of a Gaussian peak. The standard deviation is a 
        /// measure of the difference of the data from what would be expected for its theoretically 
        /// ideal distribution. [Ref: A Dictionary of Chemistry. Oxford University Press Inc. (1990)]
        /// </summary>
        /// <param name="fxData">FX Data of the Peak</param>
        /// <param name="peakList">The Peaklist, which has the peak</param>
        /// <param name="peakIndex">Index of the peak in the peaklist</param>
        /// <returns>the standard deviation</returns>
        public static double GetSigma(IFXData fxData, IPeakList peakList, int peakIndex)
        {
            /* The Generalized Derivative-Based Peak Integration Method helps in quantitation of data from mass spectrometry,
             * delivers a very high degree of accuracy and precision and requires the identification of the first and second 
             * inflection points (information obtained from the first and second derivative). The graph of a peak's first 
             * derivative will have a maximum at each of the peak's inflection points, and its second derivative will have a 
             * minimum at each extreme of the inflection points. [Ref: Generalized Derivative-Based Peak Integration Method
             * Thomas P. Layloff and Kenneth W. Jackson (May 2008)]
             */
            double widthBetweenInflexionPts = GetWidthBetweenInflectionPoints(fxData, peakList, peakIndex);
            // Half the inflection-point separation is taken as sigma, which matches the Gaussian
            // case where the inflection points lie at plus and minus one sigma from the center.
            return widthBetweenInflexionPts / 2.0;
        }

        /// <summary>
        /// Gets the derivative of a peak
        /// </summary>
        /// <param name="xArray">X values of the peak</param>
        /// <param name="yArray">Y value of the peak</param>
        /// <returns>the first derivatives for a given peak</returns>
        public static double[] GetDerivative(double[] xArray, double[] yArray)
        {
            //If the peak data has only one point? In this case dy/dx is undefined.
            if (yArray.Length < 2)
            {
                // With fewer than two points no slope exists, so the input array itself is
                // returned; the result is then the same array object, not a derivative.
                return yArray;
            }

            // The result always has the same length as the input, so derivative indices line up
            // with the X indices.
            List<double> derivatives = new List<double>();

            //Performs forward difference for the first point.
            int index = 0;
            derivatives.Add(GetSlope(xArray[index], yArray[index], xArray[index + 1], yArray[index + 1]));

            //Performs center difference for the rest of the points except the last point.
            index = 1;
            // A central difference spans two intervals, so for x = 1, 2, 3 and y = 1, 4, 9 the
            // middle slope is (9 - 1) / (3 - 1) = 4.
            while (index < yArray.Length - 1)
            {
                derivatives.Add(GetSlope(xArray[index - 1], yArray[index - 1], xArray[index + 1], yArray[index + 1]));
                index += 1;
            }

            //Performs backward difference for the last point.
            derivatives.Add(GetSlope(xArray[index - 1], yArray[index - 1], xArray[index], yArray[index]));

            return derivatives.ToArray();
        }

        /// <summary>
        /// Gets the slope of a peak
        /// </summary>
        /// <param name="x1">x value of point 1 </param>
        /// <param name="y1">y value of point 1 </param>
        /// <param name="x2">x value of point 2 </param>
        /// <param name="y2">y value of point 2 </param>
        /// <returns>The Slope of the peak</returns>
        public static double GetSlope(double x1, double y1, double x2, double y2)
        {
            // Equal X values give an infinite or NaN slope rather than an exception.
            return (y2 - y1) / (x2 - x1);
        }

        /// <summary>
        /// Resolution = 1.18(t2 - t1) / (w1 + w2), where:
        /// 
        /// t1 = the retention time of peak 1
        /// t2 = the retention time of peak 2
        /// 
        /// w1 and w2 are measured as W0.5
        /// 
        /// </summary>
        /// <param name="fxData">FX Data of the PeakList</param>
        /// <param name="peakList">The Peaklist, which has the peak</param>
        /// <param name="peakIndex">Index of the peak in the peaklist</param>
        /// <param name="pharmacopoeia">Pharmacopceia Standard being used</param>
        /// <returns>the resolution</returns>
        public static double CalculatePeakResolution(IFXData fxData, IPeakList peakList, int peakIndex, Pharmacopoeia pharmacopoeia)
        {
            // Double.MinValue marks a resolution that could not be calculated, either because of
            // an exception or a pharmacopoeia with no case below.
            double resolution = Double.MinValue;
            try
            {
                // Reading peakList[peakIndex] here throws for an out-of-range index, which the
                // empty catch turns into the MinValue result.
                if (peakList != null && peakList[peakIndex] != null)
                {
                    IPeak peak1 = peakList[peakIndex];
                    double crtRT, crtwidth, nxtRT, nxtwidth, crtSigma, preSigma;
                    int nextPeakIndex = peakIndex;

                    crtRT = peak1.CenterX;
                    crtSigma = GetSigma(fxData, peakList, peakIndex);
                    // USP uses the tangent width; every other pharmacopoeia uses the width at half
                    // height.
                    crtwidth = (pharmacopoeia == Pharmacopoeia.UnitedStatesPharmacopoeia) ? GetTangentWidth(fxData, peakList, peakIndex) : GetPeakWidthsAtPctHeight(fxData, peakList, peakIndex, 50);

                    // The first peak has no neighbour, so it is compared against time zero with
                    // zero width and zero sigma.
                    if (nextPeakIndex == 0)
                    {
                        nxtRT = 0.0;
                        nxtwidth = 0.0;
                        preSigma = 0.0;
                    }
                    else
                    {
                        // The neighbour compared against is the preceding peak in the list,
                        // despite the "next" naming; the peaks are assumed to be in retention-time
                        // order.
                        IPeak nextPeak = peakList[nextPeakIndex - 1];
                        nextPeakIndex -= 1;
                        nxtRT = nextPeak.CenterX;
                        preSigma = GetSigma(fxData, peakList, nextPeakIndex);
                        nxtwidth = (pharmacopoeia == Pharmacopoeia.UnitedStatesPharmacopoeia) ? GetTangentWidth(fxData, peakList, nextPeakIndex) : GetPeakWidthsAtPctHeight(fxData, peakList, nextPeakIndex, 50);
                    }

                    switch (pharmacopoeia)
                    {
                        case Pharmacopoeia.MicromolarUS:
                        case Pharmacopoeia.EPFR:
                            resolution = (crtRT - nxtRT) / (2.0 * (preSigma + crtSigma));
                            break;
                        case Pharmacopoeia.UnitedStatesPharmacopoeia:
                            // For peaks at 5.0 and 4.0 minutes with tangent widths 0.2 and 0.3,
                            // the USP result is 2 * 1.0 / 0.5 = 4.0.
                            resolution = 2.0 * (crtRT - nxtRT) / (nxtwidth + crtwidth);
                            break;
                        case Pharmacopoeia.GermanDIN:
                        case Pharmacopoeia.BritishPharmacopoeia:
                        case Pharmacopoeia.EuropeanPharmacopoeia:
                        case Pharmacopoeia.JapanMOH:
                            // With half-height widths 0.2 and 0.3 and the same retention times,
                            // this gives 1.18 * 1.0 / 0.5 = 2.36.
                            resolution = 1.18 * (crtRT - nxtRT) / (nxtwidth + crtwidth);
                            break;
                    }
                }
            }
            catch
            {
            }
            return resolution;
        }

        /// <summary>
        /// Tailing Factor for a peak = Width at 5 percent height / (2 * front peakwidth
        /// </summary>
        /// <param name="fxData">FX Data of the PeakList</param>
        /// <param name="peakList">The Peaklist, which has the peak</param>
        /// <param name="peakIndex">Index of the peak in the peaklist</param>
        /// <param name="pharmacopoeia">Pharmacopceia Standard being used</param>
        /// <returns>the tailing factor</returns>
        public static double CalculateTailingFactor(IFXData fxData, IPeakList peakList, int peakIndex, Pharmacopoeia pharmacopoeia)
        {
            // The result stays at Double.MinValue when the front width is zero or the calculation
            // throws.
            double tailingFactor = Double.MinValue;
            try
            {
                double width;
                double frontWidth;
                double tailWidth;
                // The width is measured at 5 percent of the peak height.
                width = GetPeakWidthsAtPctHeight(fxData, peakList, peakIndex, 5, out frontWidth, out tailWidth);
                if (frontWidth != 0)
                {
                    // For a total width of 0.5 and a front width of 0.2, the factor is 0.5 / 0.4 =
                    // 1.25; a symmetric peak gives 1.0.
                    tailingFactor = width / (2.0 * frontWidth);
                }
            }
            catch
            {
            }
            return tailingFactor;
        }

        /// <summary>
        /// Gets the symmetry, which is defined by the relation (Band Width in Tail)/(Band Width in Front) 
        /// X 100% where the band width is measured at 1/10th the peak height.
        /// </summary>
        /// <param name="fxData">FX Data of the PeakList</param>
        /// <param name="peakList">The Peaklist, which has the peak</param>
        /// <param name="peakIndex">Index of the peak in the peaklist</param>
        /// <param name="pharmacopoeia">Pharmacopceia Standard being used</param>
        /// <returns>the symmetry of the peak</returns>
        public static double CalculateSymmetry(IFXData fxData, IPeakList peakList, int peakIndex, Pharmacopoeia pharmacopoeia)
        {
            double frontWidth, tailWidth;

            // The width is measured at 10 percent of the peak height, and the returned value
            // divides the tail width by the front width.
            GetPeakWidthsAtPctHeight(fxData, peakList, peakIndex, 10, out frontWidth, out tailWidth);
            if ((pharmacopoeia == Pharmacopoeia.UnitedStatesPharmacopoeia) || (pharmacopoeia == Pharmacopoeia.BritishPharmacopoeia) || (pharmacopoeia == Pharmacopoeia.EuropeanPharmacopoeia) || (pharmacopoeia == Pharmacopoeia.JapanMOH))
            {
                // A zero front width gives infinity or NaN rather than an exception.
                return tailWidth / frontWidth;
            }
            else
            {
                // Pharmacopoeia values outside the four listed are rejected with an exception
                // instead of returning a sentinel.
                throw new ArgumentException(BaseUtilities.GetResourceString("PeakUtilities_SymmetryNotCompuForPharmacop", true) + pharmacopoeia.ToString());
            }
        }

        /// <summary>
        /// CF = (Tr - t0) / t0 where
        /// 
        /// CF = Capacity Factor
        /// Tr = time of analyte on column reported in time units
        /// t0 = void time of column
        /// 
        /// When both CF and the void time of the column is known, then the retention time of the analyte can be written as
        /// Tr = t0 (1 + CF) 
        /// </summary>
        /// <param name="peakList">The Peaklist, which has the peak</param>
        /// <param name="peakIndex">Index of the peak in the peaklist</param>
        /// <param name="columnVoidTime">column void time</param>
        /// <returns>the capacity factor</returns>
        public static double CalculateCapacityFactor(IPeakList peakList, int peakIndex, double columnVoidTime)
        {
            double capacityFactor = Double.MinValue;
            try
            {
                // A void time of zero or less leaves the result at Double.MinValue, which avoids a
                // division by zero.
                if (columnVoidTime > 0.0)
                {
                    double analyteTime = GetPeak(peakList, peakIndex).CenterX;

                    // For a peak at 6.0 minutes and a void time of 1.5, the capacity factor is
                    // (6.0 - 1.5) / 1.5 = 3.0.
                    capacityFactor = ((double)(analyteTime - columnVoidTime)) / (double)columnVoidTime;
                }
            }
            catch
            {
            }
            return capacityFactor;
        }

        /// <summary>
        /// The fundamentals for plate number calculations have been defined in Chapter 2.2.46 of the 
        /// European Pharmacopoeia, Ph.(Helv.)VIII, VIII/10/,  D-402 and in several other monographs 
        /// of the British (BP.), USP, DAB 10, and DIN 55350 T22 pharmacopoeias
        /// </summary>
        /// <param name="fxData">FX Data of the PeakList</param>
        /// <param name="peakList">The Peaklist, which has the peak</param>
        /// <param name="peakIndex">Index of the peak in the peaklist</param>
        /// <param name="pharmacopoeia">Pharmacopceia Standard being used</param>
        /// <returns>plate number</returns>
        public static int CalculatePlateNumber(IFXData fxData, IPeakList peakList, int peakIndex, Pharmacopoeia pharmacopoeia)
        {
            double width;
            return CalculatePlateNumber(fxData, peakList, peakIndex, pharmacopoeia, out width);
        }

        /// <summary>
        /// The fundamentals for plate number calculations have been defined in Chapter 2.2.46 of the 
        /// European Pharmacopoeia, Ph.(Helv.)VIII, VIII/10/,  D-402 and in several other monographs 
        /// of the British (BP.), USP, DAB 10, and DIN 55350 T22 pharmacopoeias
        /// </summary>
        /// <param name="fxData">FX Data of the PeakList</param>
        /// <param name="peakList">The Peaklist, which has the peak</param>
        /// <param name="peakIndex">Index of the peak in the peaklist</param>
        /// <param name="pharmacopoeia">Pharmacopceia Standard being used</param>
        /// <param name="width">Width of Peak at half height</param>
        /// <returns>plate number</returns>
        public static int CalculatePlateNumber(IFXData fxData, IPeakList peakList, int peakIndex, Pharmacopoeia pharmacopoeia, out double width)
        {
            // Int32.MinValue is the sentinel for a plate number that could not be calculated; EPFR
            // has no case and always returns it.
            int plateNumber = Int32.MinValue;
            width = Double.MinValue;
            try
            {
                width = GetPeakWidthsAtPctHeight(fxData, peakList, peakIndex, 50);
                double t = GetPeak(peakList, peakIndex).CenterX;
                switch (pharmacopoeia)
                {
                    case Pharmacopoeia.MicromolarUS:
                        double sigma = GetSigma(fxData, peakList, peakIndex);
                        // For t = 5.0 and sigma 0.05 this gives (5.0 / 0.05)^2 = 10000, truncated
                        // to an int.
                        plateNumber = (int)Math.Pow(t / sigma, 2);
                        break;
                    case Pharmacopoeia.UnitedStatesPharmacopoeia:
                    case Pharmacopoeia.BritishPharmacopoeia:
                    case Pharmacopoeia.EuropeanPharmacopoeia:
                    case Pharmacopoeia.JapanMOH:
                        if (width > 0.0)
                        {// peaks can have width 0. if sigma was less than 1 / data rate = 0.1s / 60 = 1/600 of a minute
                            // For t = 5.0 and a half-height width of 0.1 this gives 5.54 * 2500 =
                            // 13850.
                            plateNumber = (int)(5.54 * (Math.Pow(t / width, 2)));
                        }
                        break;
                    case Pharmacopoeia.GermanDIN:
                        if (width > 0.0)
                        {
                            // This is the same formula with a slightly different constant, so the
                            // German DIN result differs from the others only in that constant.
                            plateNumber = (int)(5.545 * (Math.Pow(t / width, 2)));
                        }
                        break;
                }
            }
            catch (Exception)
            {
            }
            return plateNumber;
        }

        /// <summary>
        /// Calculates Plates/ Meter
        /// </summary>
        /// <param name="fxData">FX Data of the PeakList</param>
        /// <param name="peakList">The Peaklist, which has the peak</param>
        /// <param name="peakIndex">Index of the peak in the peaklist</param>
        /// <param name="pharmacopoeia">Pharmacopceia Standard being used</param>
        /// <param name="columnLengthInCentimeters">Column length in Meters</param>
        /// <returns>Plates per meter</returns>
        public static double CalculatePlatesPerMeter(IFXData fxData, IPeakList peakList, int peakIndex, Pharmacopoeia pharmacopoeia, double columnLengthInCentimeters)
        {
            double plates = CalculatePlateNumber(fxData, peakList, peakIndex, pharmacopoeia);
            // Dividing by the length in meters converts the plate count to plates per meter; 10000
            // plates on a 25 cm column gives 10000 / 0.25 = 40000. A failed plate count passes
            // through as a large negative number.
            return plates / (columnLengthInCentimeters / 100.0);
        }


        /// <summary>
        /// Calculates System Suitability
        /// </summary>
        /// <param name="fxData">FX Data of the PeakList</param>
        /// <param name="peakList">The Peaklist, which has the peak</param>
        /// <param name="psetSystemSuitability">PeakList PSet</param>
        public static void CalculateSystemSuitability(IFXData fxData, IPeakList peakList, IPSetSystemSuitability psetSystemSuitability)
        {
            for (int i = 0; i < peakList.Count; i++)
            {
                // A non-IChromPeak entry makes crtPeak null, and the next line then throws out of
                // the whole loop.
                IChromPeak crtPeak = peakList[i] as IChromPeak;

                crtPeak.CapacityFactor = CalculateCapacityFactor(peakList, i, psetSystemSuitability.ColumnVoidTime);
                crtPeak.Resolution = CalculatePeakResolution(fxData, peakList, i, psetSystemSuitability.PharmacopoeiaType);
                crtPeak.Plates = CalculatePlateNumber(fxData, peakList, i, psetSystemSuitability.PharmacopoeiaType);
                double columnLength = psetSystemSuitability.ColumnLength;
                // Plates per meter is written only for a positive column length and a valid plate
                // count; otherwise the peak keeps whatever value it held before.
                if ((columnLength > 0.0)
                    && (crtPeak.Plates != Int32.MinValue))
                {
                    crtPeak.PlatesPerMeter = crtPeak.Plates / (columnLength / 100.0);
                }
                crtPeak.TailingFactor = CalculateTailingFactor(fxData, peakList, i, psetSystemSuitability.PharmacopoeiaType);
            }
        }

        public static void CalculateSymetryFactor(IFXData fxData, IPeakList peakList, Pharmacopoeia pharmacopoeiaType)
        {
            for (int peakInx = 0; peakInx < peakList.Count; peakInx++)
            {
                IChromPeak peak = peakList[peakInx] as IChromPeak;
                if (peak != null)
                {
                    // Symmetry is filled from the tailing-factor calculation, not from
                    // CalculateSymmetry.
                    peak.Symmetry = CalculateTailingFactor(fxData, peakList, peakInx, pharmacopoeiaType);
                }
            }
        }

        /// <summary>
        /// Gets the Infection points
        /// </summary>
        /// <param name="fxData">FX Data of a PeakList</param>
        /// <param name="peakList">Peaklist which has the peak </param>
        /// <param name="peakIndex">Index of the peak in the peak list</param>
        /// <param name="front">a point representing the Peak Front</param>
        /// <param name="tail">a point representing the Peak Tail</param>
        private static void GetInflectionPoints(IFXData fxData, IPeakList peakList, int peakIndex, out XYPoint front, out XYPoint tail)
        {
            IPeak peak = GetPeak(peakList, peakIndex);
            double[] xArray;
            double[] yArray;

            GetXYValueArrays(GetXYValuesForPeak(fxData, peakList, peakIndex), out xArray, out yArray);

            double[] dyArray = GetDerivative(xArray, yArray);
            double[] ddyArray = GetDerivative(xArray, dyArray);

            int centerIndex = GetIndexOfValue(xArray, peak.CenterX);
            int fIdx;
            int tIdx;

            GetInflectionPoints(ddyArray, centerIndex, out fIdx, out tIdx);

            front = new XYPoint(xArray[fIdx], ddyArray[fIdx]);
            tail = new XYPoint(xArray[tIdx], ddyArray[tIdx]);
        }

        /// <summary>
        /// This searches for x value between specified indices in the valueArray. If the value is found,
        /// it is returned. If it is not found between the indices, but exists somewhere in the valueArray,
        /// that index is found.
        /// </summary>
        private static int GetIndexOfValue(double[] valueArray, int startIdx, int stopIdx, double valueAtIndex)
        {
            // The bounds checks come first, so an empty array throws ArgumentException.
            if (startIdx > stopIdx
                    || startIdx >= valueArray.Length || stopIdx >= valueArray.Length)
            {
                throw new ArgumentException(BaseUtilities.GetResourceString("PeakUtilities_ArgumentValid", true));
            }

            for (int i = startIdx; i <= stopIdx; i++)
            {
                if (valueArray[i] == valueAtIndex)
                {
                    return i;
                }
            }

            // When no sample matches exactly, the nearest value across the whole array is used; on
            // a tie the earliest index is kept because the comparison is strict.
            int minInd = 0;
            for (int i = 0; i < valueArray.Length; i++)
            {
                double a = Math.Abs(valueArray[i] - valueAtIndex);
                double b = Math.Abs(valueArray[minInd] - valueAtIndex);
                if (b > a)
                {
                    minInd = i;
                }
            }
            return minInd;
        }

        private static int GetIndexOfValue(double[] valueArray, double valueAtIndex)
        {
            return GetIndexOfValue(valueArray, 0, valueArray.Length - 1, valueAtIndex);
        }

        /// <summary>
        /// gets the peak width, given the height of the peak
        /// </summary>
        private static double GetPeakWidth(int heightPct, IPeak peak, double[] xArray, double[] yArray,
            out double frontWidth, out double tailWidth)
        {
            int centerIndex = GetIndexOfValue(xArray, peak.CenterX);

            if (heightPct == 0)
            {
                frontWidth = xArray[centerIndex] - xArray[0];
                tailWidth = xArray[xArray.Length - 1] - xArray[centerIndex];
            }
            else
            {
                // The target height is taken from the peak's stored Height, not from the maximum
                // of the baseline-corrected data.
                double tagetHeight = peak.Height * heightPct / 100.0;
                GetPeakWidthAtTargetHeight(xArray, yArray, centerIndex, tagetHeight, out frontWidth, out tailWidth);
            }
            return frontWidth + tailWidth;
        }

        /// <summary>
        /// Gets peak width at a targeted height
        /// </summary>
        private static double GetPeakWidthAtTargetHeight(double[] xArray, double[] yArray, int peakCenterX, double targetHeight,
            out double frontWidth, out double tailWidth)
        {
            int startXPositionAtTargetHeight = 0;
            int stopXPositionAtTargetHeight = xArray.Length - 1;
            // If a crossing is not found, the edge X of the data range stands in for it, so the
            // width runs to the end of the range on that side.
            double startXValueAtTargetHeight = xArray[0];
            double stopXValueAtTargetHeight = xArray[xArray.Length - 1];

            // Search starts from the first point in the xArray until the peakCenterX. 
            // The closest points which are on the either side of the X axis are obtained. 
            for (int counter = 0; counter <= peakCenterX; counter++)
            {
                // This reads counter + 1, so a center at the last index overruns the array when no
                // earlier crossing is found.
                if ((yArray[counter] <= targetHeight) && (yArray[counter + 1] > targetHeight))
                {
                    // This interpolates linearly between the two samples that straddle the target;
                    // for y = 2 and 6 at x = 1 and 2 with a target of 4, the result is x = 1.5.
                    startXValueAtTargetHeight = xArray[counter] + (((targetHeight - yArray[counter]) * (xArray[counter + 1] - xArray[counter])) / (yArray[counter + 1] - yArray[counter]));
                    startXPositionAtTargetHeight = counter;
                    break;
                }
            }

            // Search starts from the the next point in the xArray after peakCenterX until the last point in the xArray. 
            // The closest points which are on the either side of the X axis are obtained. 
            for (int counter = peakCenterX; counter < xArray.Length - 1; counter++)
            {
                if ((yArray[counter] > targetHeight) && (yArray[counter + 1] <= targetHeight))
                {
                    stopXValueAtTargetHeight = xArray[counter] + (((targetHeight - yArray[counter]) * (xArray[counter + 1] - xArray[counter])) / (yArray[counter + 1] - yArray[counter]));
                    stopXPositionAtTargetHeight = counter + 1;
                    break;
                }
            }

            frontWidth = xArray[peakCenterX] - startXValueAtTargetHeight;
            tailWidth = stopXValueAtTargetHeight - xArray[peakCenterX];

            return stopXValueAtTargetHeight - startXValueAtTargetHeight;
        }

        private static int GetIdxAtTargetHeight(double[] xArray, double[] yArray, int startXInd, int stopXInd, double targetHeight)
        {
            if ((startXInd > stopXInd)
                    || startXInd >= xArray.Length || stopXInd >= xArray.Length)
            {
                throw new ArgumentException(BaseUtilities.GetResourceString("PeakUtilities_ArgumentValid", true));
            }
            // On equal distances the later index wins, because the comparison uses <=.
            int idxAtTargetHeight = startXInd;

            for (int jj = startXInd; jj <= stopXInd; jj++)
            {
                double delYabs = Math.Abs(targetHeight - yArray[jj]);
                double delYabs2 = Math.Abs(targetHeight - yArray[idxAtTargetHeight]);
                if (delYabs <= delYabs2)
                {
                    idxAtTargetHeight = jj;
                }
            }
            return idxAtTargetHeight;
        }

        /// <summary>
        /// Gets a inflection point (v. imp for peak width calculations)
        /// </summary>
        private static void GetInflectionPoints(double[] ddyArray, int center, out int front, out int tail)
        {
            front = center;

            // The search walks outward from the center while the second derivative is zero or
            // negative, and stops at the first strictly positive value on each side.
            while (front >= 0)
            {
                if (ddyArray[front] > 0.0)
                {
                    break;
                }

                front -= 1;
            }

            tail = center;

            while (tail < ddyArray.Length)
            {
                if (ddyArray[tail] > 0.0)
                {
                    break;
                }

                tail += 1;
            }

            // If a search index < 0 or >length-1, define the index to be within range.
            if (front < 0)
            {
                front = 0;
            }
            if (tail >= ddyArray.Length)
            {
                tail = ddyArray.Length - 1;
            }
        }

        /// <summary>
        /// Help us to compare the symmetry types across quant and quan
        /// </summary>
        /// <param name="symmetryCalculationType"></param>
        /// <returns> The equivalent pharmacopoeia type </returns>
        public static Pharmacopoeia GetPharmacopoeiaType(SymmetryCalculationType symmetryCalculationType)
        {
            Pharmacopoeia pharmacopoeia;

            switch (symmetryCalculationType)
            {
                case SymmetryCalculationType.EuropeanPharmacopoeia:
                    pharmacopoeia = Pharmacopoeia.EuropeanPharmacopoeia;
                    break;
                case SymmetryCalculationType.JapanesePharmacopoeia:
                    pharmacopoeia = Pharmacopoeia.JapanMOH;
                    break;
                case SymmetryCalculationType.UnitedStatesPharmacopoeia:
                    pharmacopoeia = Pharmacopoeia.UnitedStatesPharmacopoeia;
                    break;
                // Any type without its own case, including new enum members, maps to EPFR.
                default:
                    pharmacopoeia = Pharmacopoeia.EPFR;
                    break;
            }
            return pharmacopoeia;
        }

        /// <summary>
        /// Help us to compare the plate types across quant and quan
        /// </summary>
        /// <param name="platesCalculationType"></param>
        /// <returns> The equivalent pharmacopoeia type </returns>
        public static Pharmacopoeia GetPharmacopoeiaType(PlatesCalculationType platesCalculationType)
        {
            Pharmacopoeia pharmacopoeia;

            switch (platesCalculationType)
            {
                case PlatesCalculationType.EuropeanPharmacopoeia:
                    pharmacopoeia = Pharmacopoeia.EuropeanPharmacopoeia;
                    break;
                case PlatesCalculationType.JapanesePharmacopoeia:
                    pharmacopoeia = Pharmacopoeia.JapanMOH;
                    break;
                case PlatesCalculationType.UnitedStatesPharmacopoeia:
                    pharmacopoeia = Pharmacopoeia.UnitedStatesPharmacopoeia;
                    break;
                // Any type without its own case maps to EPFR, which CalculatePlateNumber does not
                // handle and which therefore yields Int32.MinValue.
                default:
                    pharmacopoeia = Pharmacopoeia.EPFR;
                    break;
            }
            return pharmacopoeia;
        }
    }

    // 'ts' stands for trace switch. Make it private to the DLL.
    class ts
    {
        private const string TraceSwitchName = "QuantUtils";
        private ts() { }

        /// <summary>
        /// The switch levels are read once into static fields, so changes made to the switch after
        /// type initialization are not seen.
        /// </summary>
        private static TraceSwitch traceSwitch =
                                new TraceSwitch(TraceSwitchName, "QuantUtils trace switch");

        // Use like this: Trace.WriteLineIf(ts.TraceError, "error message");

        private static bool traceError = traceSwitch.TraceError;
        internal static bool TraceError { get { return traceError; } }

        private static bool traceWarning = traceSwitch.TraceWarning;
        internal static bool TraceWarning { get { return traceWarning; } }

        private static bool traceInfo = traceSwitch.TraceInfo;
        internal static bool TraceInfo { get { return traceInfo; } }

        private static bool traceVerbose = traceSwitch.TraceVerbose;
        internal static bool TraceVerbose { get { return traceVerbose; } }
    }
}
