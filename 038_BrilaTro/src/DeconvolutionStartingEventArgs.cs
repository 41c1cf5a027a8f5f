/*
 * Event data holding a total step count.
 */
using System;

namespace BrilaTro
{
    public class DeconvolutionStartingEventArgs : EventArgs
    {
        public int NumSteps;

        public DeconvolutionStartingEventArgs(int numSteps)
        {
            // Stores five more than given; for example 20 steps become 25.
            this.NumSteps = numSteps + 5;
        }
    }
}
