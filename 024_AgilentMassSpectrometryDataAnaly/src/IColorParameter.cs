/*
 * Declares a parameter whose value and default are System.Drawing colors, with typed equality and
 * cloning.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    using System.Drawing;

    #region IColorParameter

    public interface IColorParameter : IParameter
    {
        Color Value { get; set; }
        Color DefaultValue { get; set; }
        bool Equals(IColorParameter other);
        IColorParameter Clone();

        /// <summary>
        /// Exposes each of the A, R, G and B channels as its own read-only long parameter.
        /// </summary>
        ILongParameter AValue { get; }
        ILongParameter RValue { get; }
        ILongParameter GValue { get; }
        ILongParameter BValue { get; }
    }
    #endregion
}
