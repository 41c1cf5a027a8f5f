/*
 * Validates a compound row's smoothing settings and applies them to a chromatogram.
 * SmoothChromatogramIfNeeded does nothing when smoothing is null or None, and otherwise runs
 * CheckSmoothing. Any error is turned into a localized message by GetSmoothingErrorMessage, traced
 * with the compound name and thrown as ApplicationException. Valid settings smooth QuantXYData in
 * place through XYSmooth, while other chromatogram types go through ObjMath2D with a shared static
 * parameter set. The width constants bound the function width and are also inserted into the error
 * messages.
 */
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.CoreDataTypes;
using System;
using System.Diagnostics;
using System.Globalization;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public static class Smoothing
    {
        #region Constants
        public const double MAX_FUNCTION_WIDTH = 300.0;
        public const double MIN_WIDTH_SAVITZKY_GOLAY_QUADRATIC_CUBIC = 4.0;
        public const double MIN_WIDTH_SAVITZKY_GOLAY_QUARTIC_QUINTIC = 6.0;
        #endregion

        /// <summary>
        /// One static instance is reused: its function, function width and Gaussian width are
        /// overwritten on every call that takes the ObjMath2D path, so concurrent calls share the
        /// same object.
        /// </summary>
        private static IPSetSmoothing paramSet = new PSetSmoothing();
        #region public methods
        public static void SmoothChromatogramIfNeeded(ITargetCompoundRow compoundRow, IChromatogram chrom)
        {
            if (compoundRow.IsSmoothingNull())
            {
                return;
            }
            // This parse runs before CheckSmoothing and has no guard, so an exception from an
            // unparseable value propagates from here instead of being reported as
            // InvalidSmoothingType.
            SmoothingType smoothingType = Enums.ParseSmoothingType(compoundRow.Smoothing);
            if (SmoothingType.None != smoothingType)
            {
                SmoothingFunctionType smoothingFunction = Enums.ToSmoothingFunctionType(smoothingType);
                SmoothingParameterError smoothingError = CheckSmoothing(compoundRow);

                if (SmoothingParameterError.None == smoothingError)
                {
                    try
                    {
                        QuantXYData xyData = chrom as QuantXYData;
                        if (xyData != null)
                        {
                            // The data is smoothed in place, and the peak list is then set to null
                            // so that no peaks found on the unsmoothed values stay attached.
                            QuantSmooth(xyData, smoothingFunction, compoundRow.SmoothingFunctionWidth, compoundRow.SmoothingGaussianWidth);
                            (chrom as IFXData).PeakList = null;
                        }
                        else
                        {
                            paramSet.SmoothingFunction = smoothingFunction;
                            paramSet.FunctionWidth = compoundRow.SmoothingFunctionWidth;
                            paramSet.GaussianWidth = compoundRow.SmoothingGaussianWidth;
                            IObjectMath2D objectMath = new ObjMath2D();
                            objectMath.Smooth(chrom, paramSet);
                        }
                    }
                    catch (ApplicationException apEx)
                    {
                        string compoundName = compoundRow.GetCompoundName();
                        Trace.WriteLineIf(ts.TraceError, "Smoothing error for " + compoundName + ": " + apEx.Message);
                        throw;
                    }
                }
                else
                {
                    string errMessage = GetSmoothingErrorMessage(smoothingError, compoundRow);
                    string compoundName = compoundRow.GetCompoundName();
                    Trace.WriteLineIf(ts.TraceError, "Smoothing error for " + compoundName + ": " + errMessage);
                    throw new ApplicationException(errMessage);
                }
            }
        }

        /// <summary>
        /// Checks run in order and the first failure is returned. A null smoothing column is an
        /// error here, although SmoothChromatogramIfNeeded treats it as nothing to do, while the
        /// literal None string passes without any width checks.
        /// </summary>
        public static SmoothingParameterError CheckSmoothing(ITargetCompoundRow compoundRow)
        {
            if (compoundRow.IsSmoothingNull())
            {
                return SmoothingParameterError.SmoothingNull;
            }
            if (Enums.SmoothingType_None == compoundRow.Smoothing)
            {
                return SmoothingParameterError.None;
            }
            SmoothingType smoothingType = SmoothingType.None;
            try
            {
                smoothingType = Enums.ParseSmoothingType(compoundRow.Smoothing);
            }
            catch (Exception)
            {
                return SmoothingParameterError.InvalidSmoothingType;
            }

            SmoothingParameterError smoothingError = SmoothingParameterError.None;
            if (compoundRow.IsSmoothingFunctionWidthNull())
            {
                smoothingError = SmoothingParameterError.SmoothingFunctionWidthNull;
            }
            else
            {
                // For every type, the function width must satisfy 0 < width <= 300 before the
                // type-specific checks, so 0 or 301 fails here.
                if (compoundRow.SmoothingFunctionWidth > MAX_FUNCTION_WIDTH || compoundRow.SmoothingFunctionWidth <= 0)
                {
                    smoothingError = SmoothingParameterError.SmoothingFunctionWidthOutOfRange;
                }
                else
                {
                    SmoothingFunctionType smoothingFunction = Enums.ToSmoothingFunctionType(smoothingType);
                    switch (smoothingFunction)
                    {
                        case SmoothingFunctionType.Gaussian:
                            // The Gaussian width must be positive and no wider than the function
                            // width. With a function width of 15, a Gaussian width of 20 fails and
                            // 10 passes.
                            if (compoundRow.IsSmoothingGaussianWidthNull())
                            {
                                smoothingError = SmoothingParameterError.GaussianSmoothingWidthNull;
                            }
                            else if (compoundRow.SmoothingGaussianWidth <= 0 || compoundRow.SmoothingGaussianWidth > compoundRow.SmoothingFunctionWidth)
                            {
                                smoothingError = SmoothingParameterError.GaussianSmoothingWidthOutOfRange;
                            }
                            break;
                        // A width of 5 passes this quadratic/cubic minimum of 4 but would fail the
                        // quartic/quintic minimum of 6 below.
                        case SmoothingFunctionType.Sav_Gol_Quadratic_Cubic:
                            if (compoundRow.SmoothingFunctionWidth < MIN_WIDTH_SAVITZKY_GOLAY_QUADRATIC_CUBIC)
                            {
                                smoothingError = SmoothingParameterError.SG23SmoothingWidthOutOfRange;
                            }
                            break;
                        case SmoothingFunctionType.Sav_Gol_Quartic_Quintic:
                            if (compoundRow.SmoothingFunctionWidth < MIN_WIDTH_SAVITZKY_GOLAY_QUARTIC_QUINTIC)
                            {
                                smoothingError = SmoothingParameterError.SG45SmoothingWidthOutOfRange;
                            }
                            break;
                        // Other function types need no check beyond the general width range.
                        default:
                            break;
                    }
                }
            }
            return smoothingError;
        }

        public static string GetSmoothingErrorMessage(SmoothingParameterError smoothingError,
            ITargetCompoundRow compoundRow)
        {
            // Returns null for None and for any value without a case below. Messages about a limit
            // embed the matching constant, and the invalid-type message embeds the raw smoothing
            // text.
            string errMessage = null;
            switch (smoothingError)
            {
                case SmoothingParameterError.SmoothingNull:
                    errMessage = Resources.SmoothingNull;
                    break;
                case SmoothingParameterError.InvalidSmoothingType:
                    {
                        string smoothingStr = compoundRow.IsSmoothingNull() ? null : compoundRow.Smoothing;
                        errMessage = string.Format(CultureInfo.CurrentUICulture, Resources.InvalidSmoothingType, smoothingStr);
                    }
                    break;
                case SmoothingParameterError.SmoothingFunctionWidthNull:
                    errMessage = Resources.SmoothingFunctionWidthNull;
                    break;
                case SmoothingParameterError.SmoothingFunctionWidthOutOfRange:
                    errMessage = string.Format(CultureInfo.CurrentUICulture, Resources.SmoothingFunctionWidthOutOfRange, MAX_FUNCTION_WIDTH);
                    break;
                case SmoothingParameterError.GaussianSmoothingWidthNull:
                    errMessage = Resources.GaussianSmoothingWidthNull;
                    break;
                case SmoothingParameterError.GaussianSmoothingWidthOutOfRange:
                    errMessage = Resources.GaussianSmoothingWidthOutOfRange;
                    break;
                case SmoothingParameterError.SG23SmoothingWidthOutOfRange:
                    errMessage = string.Format(CultureInfo.CurrentUICulture, Resources.SG23SmoothingWidthOutOfRange, MIN_WIDTH_SAVITZKY_GOLAY_QUADRATIC_CUBIC);
                    break;
                case SmoothingParameterError.SG45SmoothingWidthOutOfRange:
                    errMessage = string.Format(CultureInfo.CurrentUICulture, Resources.SG45SmoothingWidthOutOfRange, MIN_WIDTH_SAVITZKY_GOLAY_QUARTIC_QUINTIC);
                    break;
            }
            return errMessage;
        }
        #endregion

        private static void QuantSmooth(QuantXYData xyData, SmoothingFunctionType smoothingFunction,
            int smoothingFunctionWidth, double smoothingGaussianWidth)
        {
            // When the data has no more points than the function width, smoothing is skipped
            // without error: 10 points with a width of 15 are left unchanged.
            if (xyData.Count > smoothingFunctionWidth)  // let adapter handle this instead of showing error message dialog
            {
                double[] xValues = xyData.GetXArray();
                float[] yValues = xyData.GetYArray();
                IXYSmooth quantSmooth = new XYSmooth();
                int unused = 0;
                float[] qualSmoothedYArray = null;
                switch (smoothingFunction)
                {
                    case SmoothingFunctionType.Gaussian:
                        quantSmooth.GaussianSmooth(yValues, smoothingFunctionWidth, smoothingGaussianWidth, ref qualSmoothedYArray);
                        break;
                    case SmoothingFunctionType.Sav_Gol_Quadratic_Cubic:
                        // Quadratic/cubic smoothing uses the cubic SGOrd order, and
                        // quartic/quintic uses the quintic one.
                        quantSmooth.SGSmooth(xValues, yValues, smoothingFunctionWidth, (int)SGOrd.Cub, unused, ref qualSmoothedYArray);
                        break;
                    case SmoothingFunctionType.Sav_Gol_Quartic_Quintic:
                        quantSmooth.SGSmooth(xValues, yValues, smoothingFunctionWidth, (int)SGOrd.Quint, unused, ref qualSmoothedYArray);
                        break;
                    default:
                        break;
                }
                // The smoothed values are copied element by element back into the array returned
                // by GetYArray.
                Array.Copy(qualSmoothedYArray, yValues, yValues.Length);
            }
        }
    }
}
