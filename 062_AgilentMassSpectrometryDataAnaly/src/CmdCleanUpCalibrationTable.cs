/*
 * Defines two data-modification commands that each store a compound id, delegate their work in Do
 * to the method setup session for the command's context, return that id from GetParameters and
 * build a localized action description. The first combines calibration replicates for one
 * compound. The second creates dynamic quant targets without passing any compound to the session,
 * so its id only shapes the action text. Both fall back to showing the raw id when looking up the
 * compound name throws.
 */
using System;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.PeakGroups;
using Agilent.MassSpectrometry.DataAnalysis.Quantitation;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    #region MS Cmds

    [CommandClass("QuantCleanUpCalibrationTable")]
    public sealed class CmdCleanUpCalibrationTable
        : AppCommandBase
    {
        /// <summary>
        /// Set once by the constructor and used by Do, GetParameters and GetActionString.
        /// </summary>
        private short compoundId;

        [CommandEntry]
        public CmdCleanUpCalibrationTable(AppCommandContext context, short compoundId)
            : base(context)
        {
            this.compoundId = compoundId;
        }

        #region Overrides of AppCommandBase

        public override CommandType Type
        {
            get { return CommandType.DataModification; }
        }

        public override object Do()
        {
            // The session is looked up from the command's context on each call, and Do returns
            // null, so callers get no result object.
            MethodSetupSession.GetInstance(Context).CombineCalibrationReplicates(this.compoundId);

            return null;
        }

        public override object[] GetParameters()
        {
            // Reports the one constructor argument besides the context.
            return new object[] { this.compoundId };
        }

        public override string GetActionString()
        {
            string result = null;

            // Get the compound name, if we can.
            try
            {
                // Any exception from the row lookup or the name call is caught below, and the raw
                // id is shown instead of the name.
                string compoundName = Context.MethodDataSet.GetCompoundRow(-1, -1, this.compoundId).GetCompoundName();

                result = string.Format(System.Globalization.CultureInfo.CurrentUICulture,
                    ActionStrings.CmdCleanUpCalibrationTable, compoundName);
            }
            catch (Exception)
            {
                result = string.Format(System.Globalization.CultureInfo.CurrentUICulture,
                    ActionStrings.CmdCleanUpCalibrationTableUnknown, compoundId);
            }

            return result;
        }

        #endregion
    }

    [CommandClass("QuantCreateDynamicQuantTargets")]
    public sealed class CmdCreateDynamicQuantTargets
        : AppCommandBase
    {
        private short compoundId;

        [CommandEntry]
        public CmdCreateDynamicQuantTargets(AppCommandContext context, short compoundId)
            : base(context)
        {
            this.compoundId = compoundId;
        }

        #region Overrides of AppCommandBase

        public override CommandType Type
        {
            get { return CommandType.DataModification; }
        }

        public override object Do()
        {
            // The session call takes no compound, so the stored id has no effect on what is
            // created.
            MethodSetupSession.GetInstance(Context).CreateDynamicQuantTargets();

            return null;
        }

        public override object[] GetParameters()
        {
            return new object[] { this.compoundId };
        }

        public override string GetActionString()
        {
            string result = null;

            // A negative id, for example -1, selects the generic text with no compound lookup; 0
            // or above tries to name the compound.
            if (this.compoundId < 0)
            {
                result = string.Format(System.Globalization.CultureInfo.CurrentUICulture,
                    ActionStrings.CmdCreateDynamicQuantTargets);
            }
            else
            {
                // Get the compound name, if we can.
                try
                {
                    string compoundName = Context.MethodDataSet.GetCompoundRow(-1, -1, this.compoundId).GetCompoundName();

                    result = string.Format(System.Globalization.CultureInfo.CurrentUICulture,
                        ActionStrings.CmdCreateDynamicQuantTargetsForCompound, compoundName);
                }
                catch (Exception)
                {
                    // Used when the name lookup throws, so the description still identifies the
                    // compound by its id.
                    result = string.Format(System.Globalization.CultureInfo.CurrentUICulture,
                        ActionStrings.CmdCreateDynamicQuantTargetsUnknown, compoundId);
                }
            }

            return result;
        }

        #endregion
    }

    #endregion
}
