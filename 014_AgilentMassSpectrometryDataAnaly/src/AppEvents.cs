/*
 * Defines the delegates and argument classes for analysis progress, batch, method and apply-method
 * events. The four change handlers carry a plain EventArgs with no data.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    using System;
    using System.Collections.Generic;

    // Event argument and handler types that AppCommandContext, BatchDataSet and BatchAttributes raise.

    public delegate void AnalysisEventHandler(object sender, AnalysisEventArgs e);
    public delegate void BatchEventHandler(object sender, BatchEventArgs e);
    public delegate void MethodEventHandler(object sender, MethodEventArgs e);
    public delegate void ApplyMethodEventHandler(object sender, ApplyMethodEventArgs e);
    public delegate void StandardAdditionChangedEventHandler(object sender, EventArgs e);
    public delegate void BackgroundSubtractionChangedEventHandler(object sender, EventArgs e);
    public delegate void FeatureDetectionChangedEventHandler(object sender, EventArgs e);
    public delegate void UseProfileDataChangedEventHandler(object sender, EventArgs e);

    /// <summary>
    /// Progress of an analysis step: the sample being worked on, its position and the total.
    /// </summary>
    public class AnalysisEventArgs : EventArgs
    {
        public AnalysisEventArgs(int batchId, int sampleId, int step, int count)
        {
            BatchId = batchId;
            SampleId = sampleId;
            Step = step;
            Count = count;
        }

        /// <summary>
        /// Set only by the constructor; all four values pass through unchanged, with no range
        /// checks, so Step and Count mean whatever the raiser sends.
        /// </summary>
        public int BatchId { get; private set; }
        public int SampleId { get; private set; }
        public int Step { get; private set; }
        public int Count { get; private set; }
    }

    /// <summary>
    /// A batch was created, opened, saved or closed; -1 when no batch is meant.
    /// </summary>
    public class BatchEventArgs : EventArgs
    {
        public BatchEventArgs(int batchId)
        {
            BatchId = batchId;
        }

        public int BatchId { get; private set; }
    }

    public class MethodEventArgs : EventArgs
    {
        public MethodEventArgs(MethodDataSet methodDataSet)
        {
            MethodDataSet = methodDataSet;
        }

        public MethodDataSet MethodDataSet { get; private set; }
    }

    public class ApplyMethodEventArgs : EventArgs
    {
        public ApplyMethodEventArgs(MethodDataSet methodDataSet, IEnumerable<SampleRowId> samples)
        {
            MethodDataSet = methodDataSet;
            // The samples are copied into a new list, so later changes to the caller's sequence do
            // not show here; a null sequence becomes an empty list.
            Samples = samples == null ? new List<SampleRowId>() : new List<SampleRowId>(samples);
        }

        /// <summary>
        /// Wraps the one sample in an array and reuses the sequence constructor, so the list always
        /// has exactly one entry.
        /// </summary>
        public ApplyMethodEventArgs(MethodDataSet methodDataSet, SampleRowId sample)
            : this(methodDataSet, new SampleRowId[] { sample })
        {
        }

        public MethodDataSet MethodDataSet { get; private set; }
        /// <summary>
        /// Never null, because both constructors end by assigning a list.
        /// </summary>
        public IList<SampleRowId> Samples { get; private set; }
    }
}
