using System;
using System.Collections.Generic;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Remove samples from batch.
    /// </summary>
    [CommandClass("QuantRemoveSamples")]
    public class CmdRemoveSamples : CmdCompositeBase<CmdRemoveSample>
    {
        /// <summary>
        /// Cached on the first GetActionString call and never cleared here, so samples added
        /// afterwards do not change the text.
        /// </summary>
        private string m_actionString = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="CmdRemoveSamples"/> class.
        /// </summary>
        /// <param name="context">The command context.</param>
        public CmdRemoveSamples(AppCommandContext context)
            : this(context, (SampleRowId[])null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CmdRemoveSamples"/> class.
        /// </summary>
        /// <param name="context">The command context.</param>
        /// <param name="sampleRowIds">The rows of the samples to remove.</param>
        [CommandEntry]
        public CmdRemoveSamples(AppCommandContext context, SampleRowId[] sampleRowIds)
            : base(context, CommandType.Mutable)
        {
            // A null array, as passed by the context-only constructor, leaves the composite empty;
            // samples can still be added through RemoveSample.
            if (sampleRowIds != null)
            {
                foreach (SampleRowId rowId in sampleRowIds)
                {
                    RemoveSample(rowId.BatchId, rowId.SampleId);
                }
            }
        }

        public void RemoveSample(short batchId, short sampleId)
        {
            Add(new CmdRemoveSample(Context, batchId, sampleId));
        }

        /// <summary>
        /// Contructs the command parameter array for this command instance.
        /// </summary>
        /// <returns>
        /// An array of objects representing the method command parameters.
        /// </returns>
        public override object[] GetParameters()
        {
            // Rebuilt from the child commands, so the parameters list the rows in the order they
            // were added.
            var rowIds = new List<SampleRowId>();
            foreach (CmdRemoveSample command in Commands)
            {
                rowIds.Add(new SampleRowId(command.RowId.BatchId, command.RowId.SampleId));
            }
            return new object[] {
                new SampleRowIdsParameter(rowIds)
            };
        }

        public override string GetActionString()
        {
            if (m_actionString == null)
            {
                System.Text.StringBuilder value = new System.Text.StringBuilder(256);
                // The header shows the number of child commands.
                value.Append(string.Format(System.Globalization.CultureInfo.CurrentUICulture, ActionStrings.CmdRemoveSamples, Commands.Count));
                // If a child throws, the text built so far is kept, the generic text is appended,
                // and that result is cached.
                try
                {
                    foreach (var command in Commands)
                    {
                        value.Append(((CmdRemoveSample)command).GetActionString());
                        // The separator follows every entry, including the last one.
                        value.Append(ActionStrings.SampleListSeparator);
                    }
                }
                catch (Exception)
                {
                    // In case there is any problem getting action string for the composite command,
                    // we still make sure we have valid action string for composite command. This may
                    // happen where action string is inquired without batch data.
                    value.Append(ActionStrings.CmdRemoveSamplesUnknown);
                }
                m_actionString = value.ToString();
                return m_actionString;
            }

            return m_actionString;
        }
    }
}
