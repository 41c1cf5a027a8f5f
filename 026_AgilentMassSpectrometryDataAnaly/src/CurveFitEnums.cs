/*
 * Declares the option sets for a calibration curve fit (fit type, origin handling, weighting and
 * result status), each with explicit integer values and a resource key on every member.
 * CurveFitEnums caches each listed member's name as a string once, when the class is first
 * initialized. Its four Get...String methods map an enum value through a switch to the matching
 * cached string. Any value that has no case in a switch, such as an integer cast to the enum, ends
 * in an ArgumentException instead of a string.
 */
using System;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Each member's resource key is spelled exactly like the member, so renaming a member without
    /// also renaming its key string breaks that one-to-one match.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Quantitative.CurveFitStrings")]
    public enum CurveFitType
    {
        [DisplayTextResourceAttribute("fitLinear")]
        fitLinear = 0,
        [DisplayTextResourceAttribute("fitQuadratic")]
        fitQuadratic = 1,
        [DisplayTextResourceAttribute("fitPower")]
        fitPower = 2,
        [DisplayTextResourceAttribute("fitFirstOrderLog")]
        fitFirstOrderLog = 3,
        [DisplayTextResourceAttribute("fitSecondOrderLog")]
        fitSecondOrderLog = 4,
        [DisplayTextResourceAttribute("fitAverageOfResponseFactors")]
        fitAverageOfResponseFactors = 5,
    }

    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Quantitative.CurveFitStrings")]
    public enum CurveFitOrigin
    {
        /// <summary>
        /// originIgnore is 0, so default(CurveFitOrigin) means the origin is ignored rather than
        /// included or forced.
        /// </summary>
        [DisplayTextResourceAttribute("originIgnore")]
        originIgnore = 0,
        [DisplayTextResourceAttribute("originInclude")]
        originInclude = 1,
        [DisplayTextResourceAttribute("originForce")]
        originForce = 2,
        [DisplayTextResourceAttribute("originBlankOffset")]
        originBlankOffset = 3,
    }

    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Quantitative.CurveFitStrings")]
    public enum CurveFitWeighting
    {
        /// <summary>
        /// weightEqual is 0, so an unset CurveFitWeighting field falls back to equal weighting.
        /// </summary>
        [DisplayTextResourceAttribute("weightEqual")]
        weightEqual = 0,
        [DisplayTextResourceAttribute("weightOneOverX")]
        weightOneOverX = 1,
        [DisplayTextResourceAttribute("weightOneOverXSquared")]
        weightOneOverXSquared = 2,
        [DisplayTextResourceAttribute("weightOneOverY")]
        weightOneOverY = 3,
        [DisplayTextResourceAttribute("weightOneOverYSquared")]
        weightOneOverYSquared = 4,
        [DisplayTextResourceAttribute("weightLog")]
        weightLog = 5,
        [DisplayTextResourceAttribute("weightOneOverSDSquared")]
        weightOneOverSDSquared = 6
    }

    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Quantitative.CurveFitStrings")]
    public enum CurveFitStatus
    {
        /// <summary>
        /// Success is 0, so default(CurveFitStatus) reads as Success even before any fit has run;
        /// callers cannot tell an unset status from a real success by value alone.
        /// </summary>
        [DisplayTextResourceAttribute("Success")]
        Success = 0,
        [DisplayTextResourceAttribute("NotEnoughDataPoints")]
        NotEnoughDataPoints = 1,
        [DisplayTextResourceAttribute("NotConverged")]
        NotConverged = 2,
        [DisplayTextResourceAttribute("ResponseOutOfRange")]
        ResponseOutOfRange = 3,
        [DisplayTextResourceAttribute("UnknownError")]
        UnknownError = 4,
        [DisplayTextResourceAttribute("Overflow")]
        Overflow = 5,
    }

    /// <summary>
    /// Static readonly fields are filled once by the type initializer from Enum.ToString, which
    /// yields the member name; for example CurveFitType.fitPower gives "fitPower" and
    /// CurveFitOrigin.originForce gives "originForce".
    /// </summary>
    public class CurveFitEnums
    {
        // These need to correspond to the enum names above.
        public static readonly string CurveFitType_fitAverageOfResponseFactors = CurveFitType.fitAverageOfResponseFactors.ToString();
        public static readonly string CurveFitType_fitFirstOrderLog = CurveFitType.fitFirstOrderLog.ToString();
        public static readonly string CurveFitType_fitLinear = CurveFitType.fitLinear.ToString();
        public static readonly string CurveFitType_fitPower = CurveFitType.fitPower.ToString();
        public static readonly string CurveFitType_fitQuadratic = CurveFitType.fitQuadratic.ToString();
        public static readonly string CurveFitType_fitSecondOrderLog = CurveFitType.fitSecondOrderLog.ToString();

        public static readonly string CurveFitOrigin_originBlankOffset = CurveFitOrigin.originBlankOffset.ToString();
        public static readonly string CurveFitOrigin_originForce = CurveFitOrigin.originForce.ToString();
        public static readonly string CurveFitOrigin_originIgnore = CurveFitOrigin.originIgnore.ToString();
        public static readonly string CurveFitOrigin_originInclude = CurveFitOrigin.originInclude.ToString();

        public static readonly string CurveFitWeighting_weightEqual = CurveFitWeighting.weightEqual.ToString();
        public static readonly string CurveFitWeighting_weightLog = CurveFitWeighting.weightLog.ToString();
        public static readonly string CurveFitWeighting_weightOneOverSDSquared = CurveFitWeighting.weightOneOverSDSquared.ToString();
        public static readonly string CurveFitWeighting_weightOneOverX = CurveFitWeighting.weightOneOverX.ToString();
        public static readonly string CurveFitWeighting_weightOneOverXSquared = CurveFitWeighting.weightOneOverXSquared.ToString();
        public static readonly string CurveFitWeighting_weightOneOverY = CurveFitWeighting.weightOneOverY.ToString();
        public static readonly string CurveFitWeighting_weightOneOverYSquared = CurveFitWeighting.weightOneOverYSquared.ToString();

        public static readonly string CurveFitStatus_Success = CurveFitStatus.Success.ToString();
        public static readonly string CurveFitStatus_NotConverged = CurveFitStatus.NotConverged.ToString();
        public static readonly string CurveFitStatus_NotEnoughDataPoints = CurveFitStatus.NotEnoughDataPoints.ToString();
        public static readonly string CurveFitStatus_ResponseOutOfRange = CurveFitStatus.ResponseOutOfRange.ToString();
        public static readonly string CurveFitStatus_UnknownError = CurveFitStatus.UnknownError.ToString();

        /// <summary>
        /// Returns a cached string through a switch instead of calling ToString on each request;
        /// for each status with a case, the text equals curveFitStatus.ToString().
        /// </summary>
        public static string GetCurveFitStatusString(CurveFitStatus curveFitStatus)
        {
            switch (curveFitStatus)
            {
                case CurveFitStatus.NotConverged:
                    return CurveFitStatus_NotConverged;
                case CurveFitStatus.NotEnoughDataPoints:
                    return CurveFitStatus_NotEnoughDataPoints;
                case CurveFitStatus.ResponseOutOfRange:
                    return CurveFitStatus_ResponseOutOfRange;
                case CurveFitStatus.Success:
                    return CurveFitStatus_Success;
                case CurveFitStatus.UnknownError:
                    return CurveFitStatus_UnknownError;
                default:
                    // Reached by any status value without a case, for example (CurveFitStatus)99
                    // cast from an integer; the exception is thrown with no message or parameter
                    // name.
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// Maps each of the six fit types to its cached name; for example fitSecondOrderLog returns
        /// "fitSecondOrderLog".
        /// </summary>
        public static string GetCurveFitTypeString(CurveFitType curveFitType)
        {
            switch (curveFitType)
            {
                case CurveFitType.fitAverageOfResponseFactors:
                    return CurveFitType_fitAverageOfResponseFactors;
                case CurveFitType.fitFirstOrderLog:
                    return CurveFitType_fitFirstOrderLog;
                case CurveFitType.fitLinear:
                    return CurveFitType_fitLinear;
                case CurveFitType.fitPower:
                    return CurveFitType_fitPower;
                case CurveFitType.fitQuadratic:
                    return CurveFitType_fitQuadratic;
                case CurveFitType.fitSecondOrderLog:
                    return CurveFitType_fitSecondOrderLog;
                default:
                    // Any undefined fit type, such as (CurveFitType)6, has no case here and throws
                    // rather than returning null or an empty string.
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// Maps each of the four origin modes to its cached name; for example originBlankOffset
        /// returns "originBlankOffset".
        /// </summary>
        public static string GetCurveFitOriginString(CurveFitOrigin curveFitOrigin)
        {
            switch (curveFitOrigin)
            {
                case CurveFitOrigin.originBlankOffset:
                    return CurveFitOrigin_originBlankOffset;
                case CurveFitOrigin.originForce:
                    return CurveFitOrigin_originForce;
                case CurveFitOrigin.originIgnore:
                    return CurveFitOrigin_originIgnore;
                case CurveFitOrigin.originInclude:
                    return CurveFitOrigin_originInclude;
                default:
                    // An out-of-range origin value, such as (CurveFitOrigin)4, falls through to
                    // here and throws.
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// Maps each of the seven weighting schemes to its cached name; for example
        /// weightOneOverSDSquared returns "weightOneOverSDSquared".
        /// </summary>
        public static string GetCurveFitWeightingString(CurveFitWeighting curveFitWeighting)
        {
            switch (curveFitWeighting)
            {
                case CurveFitWeighting.weightEqual:
                    return CurveFitWeighting_weightEqual;
                case CurveFitWeighting.weightLog:
                    return CurveFitWeighting_weightLog;
                case CurveFitWeighting.weightOneOverSDSquared:
                    return CurveFitWeighting_weightOneOverSDSquared;
                case CurveFitWeighting.weightOneOverX:
                    return CurveFitWeighting_weightOneOverX;
                case CurveFitWeighting.weightOneOverXSquared:
                    return CurveFitWeighting_weightOneOverXSquared;
                case CurveFitWeighting.weightOneOverY:
                    return CurveFitWeighting_weightOneOverY;
                case CurveFitWeighting.weightOneOverYSquared:
                    return CurveFitWeighting_weightOneOverYSquared;
                default:
                    // A weighting value outside 0 to 6, such as (CurveFitWeighting)7, has no case
                    // and throws an ArgumentException with no message.
                    throw new ArgumentException();
            }
        }
    }
}
