using System;
using System.Collections.Generic;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Analysis;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Sets the use level enable status of the specified compound and level.
    /// </summary>
    [CommandClass("QuantSetLevelEnable")]
    public sealed class CmdSetLevelEnable : AppCommandBase
    {
        /// <summary>
        /// The context is kept because the child commands are only created later, in Do, not in the
        /// constructor.
        /// </summary>
        private AppCommandContext m_context;
        private Int16 m_batchId;
        private Int16 m_sampleId;
        private Int16 m_compoundId;
        private Int16 m_levelId;
        private bool m_enable;

        /// <summary>
        /// Filled only during Do; before Do it is empty, so GetActionString returns null.
        /// </summary>
        List<CmdSetCalibrationAttribute> m_commands;

        /// <summary>
        /// CmdSetLevelEnable constructor.
        /// </summary>
        /// <param name="context">The context used to execute the command.</param>
        /// <param name="batchId">The id of the batch to which the command applies.</param>
        /// <param name="sampleId">Not used for method. The sample id of the sample that defines 
        /// the level.</param>
        /// <param name="compoundId">The id of the compound to which the command applies.</param>
        /// <param name="levelId">The id of the level to which the command applies.</param>
        /// <param name="enable">true to enable the use level.</param>
        [CommandEntry]
        public CmdSetLevelEnable(AppCommandContext context, Int16 batchId, Int16 sampleId,
            Int16 compoundId, Int16 levelId, bool enable)
            : base(context)
        {
            m_context = context;
            m_batchId = batchId;
            m_sampleId = sampleId;
            m_compoundId = compoundId;
            m_levelId = levelId;
            m_enable = enable;

            m_commands = new List<CmdSetCalibrationAttribute>();
        }

        /// <summary>
        /// Disposes the object.
        /// </summary>
        /// <param name="disposing">true if disposing resources too, false if just doing
        /// garbage collection cleanup.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (null != m_commands)
                {
                    foreach (CmdSetCalibrationAttribute command in m_commands)
                    {
                        command.Dispose();
                    }

                    m_commands.Clear();
                    m_commands = null;
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The type of this command (update).
        /// </summary>
        public override CommandType Type
        {
            get
            {
                return CommandType.UpdateDataSet;
            }
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <returns>Not used.</returns>
        public override object Do()
        {
            // The batch and sample are taken from the active batch analysis context, not from
            // m_batchId.
            Batch batch = BatchAnalysisContext.GetActiveBatch();

            // There's always a sample that contains all the levels of the selected batch
            // but that sample does not provide a shallow clone of its table.
            // So, use the chromatogram sample that provides the common calibration levels
            // for all chromatograms within this batch.
            Sample chromSample = BatchAnalysisContext.GetActiveBatch().GetSample(m_sampleId);
            // Every calibration sample gets the level flag, and then every sample that depends on
            // it.
            CalibrationSample[] calibrationSamples = batch.GetCalibrationSamples(chromSample);
            Sample[] dependentSamples = null;
            if ((null != calibrationSamples) &&
                (0 < calibrationSamples.Length))
            {
                // Only the first calibration sample is used to find the dependent samples.
                dependentSamples = batch.GetDependentSamples(calibrationSamples[0]);
            }
            else
            {
                // Try the communalitites to get all the samples:
                dependentSamples = batch.GetSamples().ToArray();
            }

            // A null array skips this loop, but the dependent-sample loop below still runs.
            if (null != calibrationSamples)
            {
                foreach (Sample calibrationSample in calibrationSamples)
                {
                    CmdSetCalibrationAttribute command = new CmdSetCalibrationAttribute(
                        m_context, m_batchId, calibrationSample.SampleID, m_compoundId,
                        m_levelId, "LevelEnable", m_enable, false);

                    // Each child is added before its Do runs, so a child that throws is still
                    // disposed along with the rest.
                    m_commands.Add(command);

                    command.Do();
                }
            }

            // dependentSamples must not be null here; a sample that is both calibration and
            // dependent is written twice.
            foreach (Sample dependentSample in dependentSamples)
            {
                CmdSetCalibrationAttribute command = new CmdSetCalibrationAttribute(
                    m_context, m_batchId, dependentSample.SampleID, m_compoundId,
                    m_levelId, "LevelEnable", m_enable, false);

                m_commands.Add(command);

                command.Do();
            }

            // Done.
            return null;
        }

        /// <summary>
        /// Gets the parameters for this command.
        /// </summary>
        /// <returns>This command's parameters.</returns>
        public override object[] GetParameters()
        {
            return new object[] { this.m_batchId, this.m_sampleId,
                this.m_compoundId, this.m_levelId, this.m_enable };
        }

        /// <summary>
        /// Tries to determine a user readable representation that should be 
        /// added to the e-signature if this command succeeds
        /// </summary>
        /// <returns>The string.</returns>
        public override string GetActionString()
        {
            if ((null != m_commands) &&
                (0 < m_commands.Count))
            {
                // Only the first child's text is used, so one entry stands for every sample
                // written.
                return m_commands[0].GetActionString();
            }
            return null;
        }
    }
}
