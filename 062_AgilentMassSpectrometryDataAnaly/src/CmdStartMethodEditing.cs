using System;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;
using System.Diagnostics;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;
using System.Diagnostics.CodeAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
#pragma warning disable 1591
    // for historical reasons name does not follow naming rules 
    // so we don not need to improve the documentation
    /// <summary>
    /// Lets you load a method.
    /// </summary>
    [CommandClass("QuantStartMethodEditing")]
    public sealed class CmdStartMethodEditing : AppCommandBase
#pragma warning restore 1591
    {
        /// <summary>
        /// Trace category used for errors swallowed while reading the audit trail settings.
        /// </summary>
        private const string CatError = "[ERROR] CmdStartMethodEditing";
        private bool m_auditTrail; // indicates whether the audit trail should be enabled 

        /// <summary>
        /// CmdStartMethodEditing constructor.
        /// <param name="context"></param>
        /// <param name="auditTrail">Indicates whether audit trail should be enabled
        /// for the setup, which allows us to override the default setting.</param>
        /// </summary>
        [CommandEntry] // note - no Reversible attribute defaults to false
        public CmdStartMethodEditing(AppCommandContext context, Boolean auditTrail)
            : base(context)
        {
            // The explicit flag is used as given, with no check of the always-enabled compliance
            // setting.
            m_auditTrail = auditTrail;
        }

        /// <summary>
        /// CmdStartMethodEditing constructor.
        /// </summary>
        public CmdStartMethodEditing(AppCommandContext context)
            : this(context, false)
        {
            // set up based on what the user sets in the GUI
            try
            {
                // get whether or not audit trail is always enabled
                IAuditTrailSettings settings = Context.Compliance.GetService<IAuditTrailSettings>();
                // A missing settings service, or an exception from it, leaves the audit trail off.
                if (settings != null && settings.IsAlwaysEnabled(AuditTrailTarget.Method))
                {
                    m_auditTrail = true;
                }
            }
            catch (Exception ex)
            {
                // best effort
                Trace.WriteLine(ex, CatError);
            }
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
        public override Object Do()
        {
            // Starts a method setup that is not loaded from a batch.
            MethodSetupSession.StartMethodSetup(this.Context,
                false, // Loaded from a batch flag
                m_auditTrail); // Audit trail flag
            return null;
        }

        /// <summary>
        /// Gets the parameters for this command.
        /// </summary>
        /// <returns>This command's parameters.</returns>
        public override object[] GetParameters()
        {
            // we need this in the log material
            return new object[] { m_auditTrail };
        }

        /// <summary>
        /// Tries to determine a user readable representation that should be 
        /// added to the e-signature if this command succeeds
        /// </summary>
        /// <returns>The string.</returns>
        public override string GetActionString()
        {
            return ActionStrings.CmdStartMethodEditing;
        }
    }
}
