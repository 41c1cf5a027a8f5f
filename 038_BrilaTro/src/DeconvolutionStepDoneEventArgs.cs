/*
 * Event data holding a step number and an m/z value.
 */
using System;

namespace BrilaTro
{
    public class DeconvolutionStepDoneEventArgs : EventArgs
    {
        public int Step;
        public double Mz;

        public DeconvolutionStepDoneEventArgs(int step, double mz)
        {
            // Shifted by the same five that DeconvolutionStartingEventArgs adds to its count; step
            // 0 becomes 5.
            Step = step + 5;
            Mz = mz;
        }
    }
}
