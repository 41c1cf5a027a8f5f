using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Summary description for IStepYStore.
    /// </summary>
    public interface IStepYStore : IFXStore
    {
        /// <summary>
        /// A readonly property that returns a reference to the Limits object.
        /// </summary>
        IStepYLimits Limits { get; }

        /// <summary>
        /// Returns the step value for the point at the specified index.
        /// </summary>
        /// <param name="pointIndex">Index of the point.</param>
        int Step(int pointIndex);

        /// <summary>
        /// Returns the data point (index) at the start of the step number.
        /// </summary>
        /// <param name="stepIndex">Step (bin number).</param>
        /// <param name="closeType">One of IMaskData.
        /// <li><b>ClosestType.Smaller<b> - Return the point index whose X matches the 'proposed' or the first one to the left.
        /// <li><b>ClosestType.Larger<b> - Return the point index whose X matches the 'proposed' or the first one to the right.</li>
        /// <li><b>ClosestType.Exact<b> - Points must match X values exactly 
        /// <li><b>ClosestType.Undefined<b> - Code computes one of the above (IMaskData.Smaller or IMaskData.Larger)
        /// based upon which is considered more appropriate for the data class / use.
        /// </li></param>
        int PointIndexAtStep(int stepIndex, ClosestType closeType);

        /// <summary> Copy this FXStore instance to a new one. </summary>
        /// <returns> Duplicate of this fxStore instance.</returns>
        IStepYStore Clone();
    }
}
