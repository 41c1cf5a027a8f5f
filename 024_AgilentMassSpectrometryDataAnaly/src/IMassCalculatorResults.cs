/*
 * A list of calculated masses that is also a calculator result, a convertible value container and
 * a delay-time adjuster; Clone returns this type.
 */
using Agilent.CyvaVik.Framework.Common;
using Agilent.CyvaVik.Framework.Message;


namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IMassCalculatorResults : ICoreList<ICalculatedMass>, ICalculatorResults, IConvertibleValueContainer, IAdjustDelayTime
    {
        new IMassCalculatorResults Clone();
    }
}
