/*
 * Event payloads carrying one Sample or an array of Samples, set at construction and read-only
 * afterwards.
 */
#region

using System;

#endregion

namespace BrilaTro
{
    public class SampleEventArgs : EventArgs
    {
        public SampleEventArgs(Sample sample)
        {
            Sample = sample;
        }

        public Sample Sample { get; }
    }

    public class SamplesEventArgs : EventArgs
    {
        public SamplesEventArgs(Sample[] samples)
        {
            Samples = samples;
        }

        public Sample[] Samples { get; }
    }
}
