/*
 * Defines an equality comparer for ushort values, read-only event-argument wrappers that each
 * carry a hit, a peak, a peak array or a data range, and a batch-bound sample list that creates
 * and appends its samples.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using MoreLinq;
using EvteRio.Windows.iGridLib;
using System.Windows.Forms;

using AppSettings;
using DataTypes;
using EventArgs = System.EventArgs;

namespace BrilaTro
{
    public class MassComparer : IEqualityComparer<ushort>
    {
        /// <summary>
        /// The subtraction is done in int, so it cannot wrap around, and whole-number differences
        /// fall below 0.5 only when they are zero: 100 and 101 differ by 1 and compare unequal.
        /// </summary>
        public bool Equals(ushort x, ushort y)
        {
            return Math.Abs(x - y) < .5;
        }

        public int GetHashCode(ushort obj)
        {
            return obj.GetHashCode();
        }
    }

    public class HitEventArgs : EventArgs
    {
        public HitEventArgs(Hit hit)
        {
            Hit = hit;
        }

        public Hit Hit { get; }
    }

    public class PeakEventArgs : EventArgs
    {
        public PeakEventArgs(Peak peak)
        {
            Peak = peak;
        }

        public Peak Peak { get; }
    }

    public class PeaksEventArgs : EventArgs
    {
        public PeaksEventArgs(Peak[] peaks)
        {
            Peaks = peaks;
        }

        public Peak[] Peaks { get; }
    }

    public class XRangeEventArgs : EventArgs
    {
        public XRangeEventArgs(DataRange xRange)
        {
            XRange = xRange;
        }

        public DataRange XRange { get; }
    }

    #region Item List

    public class SampleList : ItemList<Sample>
    {
        public SampleList(Batch batch) : base(batch)
        {
        }

        /// <summary>
        /// The sample is constructed with a reference to this list before it is added, then
        /// returned to the caller.
        /// </summary>
        public Sample NewSample()
        {
            var sample = new Sample(this);
            Add(sample);

            return sample;
        }
    }
    #endregion
}
