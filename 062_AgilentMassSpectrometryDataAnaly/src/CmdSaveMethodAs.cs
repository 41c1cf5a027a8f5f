using System;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Analysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// This command encapsulates the execution of the operation of Save Method As in save method context
    /// </summary>
    [CommandClass("QuantSaveMethodAs")]
    public sealed class CmdSaveMethodAs : AppCommandBase
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of a <see cref="CmdSaveMethodAs"/> class.
        /// </summary>
        /// <param name="context">Context in which this command works.</param>
        /// <param name="path">Path of the method.</param>
        [CommandEntry]
        public CmdSaveMethodAs(AppCommandContext context, string path)
            : base(context)
        {
            this.pathName = path;
        }
        #endregion

        #region Implementation of ICommand
        /// <summary>
        /// Return the type of the command
        /// </summary>
        /// <returns>Returns Execute.</returns>
        public override CommandType Type
        {
            get
            {
                return CommandType.Execute;
            }
        }

        /// <summary>
        /// Execute SaveMethod command.
        /// </summary>
        /// <returns>no data.</returns>
        public override Object Do()
        {
            m_isSave = false;
            try
            {
                // Saving to the method's current path counts as a plain save: the revision
                // advances from the loaded method's revision and the log entry is a Save entry.
                m_isSave = pathName == Context.MethodDataSet.GetMethodFilePath();
                string revNumber;
                if (m_isSave)
                {
                    revNumber = Context.MethodDataSet.RevisionNumber;
                    revNumber = Context.Compliance.DataStorage.GetNextRevisionNumber(revNumber);
              }
                else
                {
                    // For a different path the revision continues from the latest revision stored
                    // at that path, or starts at the initial revision if none exists.
                    revNumber = Context.Compliance.BatchFileService.GetLatestMethodRevisionNumber(pathName);
                    revNumber = string.IsNullOrEmpty(revNumber) ? Context.Compliance.DataStorage.InitialRevisionNumber
                      : Context.Compliance.DataStorage.GetNextRevisionNumber(revNumber);

                }

                // Stored before SaveAs so that MethodEntityRevisionNumber returns this value while
                // the save is running.
                m_revNumber = revNumber;
                Context.MethodDataSet.SaveAs(this.pathName, this, revNumber);
            }
            finally
            {
                //no special work needed to cleanup
            }
            return null;
        }

        /// <summary>
        /// Returns the parameters of the command.
        /// </summary>
        /// <returns>The array of objects passed to command constructor.</returns>
        public override Object[] GetParameters()
        {
            return new Object[] { pathName };
        }

        /// <summary>
        /// Builds a human readable command description.
        /// </summary>
        /// <returns>A string containing the command description.</returns>
        public override string GetActionString()
        {
            return string.Format(System.Globalization.CultureInfo.CurrentUICulture,  ActionStrings.CmdSaveMethodAs, pathName);
        }


        /// <summary>
        /// Gets the method entity revision number
        /// </summary>
        public override string MethodEntityRevisionNumber
        {
            get
            {
                return m_revNumber;
            }
        }

        /// <summary>
        /// CmdSaveMethodAs log activity
        /// </summary>
        /// <param name="ex">The exception if the command failed.</param>
        public override void LogActivity(Exception ex)
        {
            if (ex == null)
            {
                // If GetMethodFilePath throws, m_isSave stays false and the failure is logged as a
                // failed SaveAs.
                if (m_isSave)
                {
                    // Log SaveFile activity
                    ActivityLogUtils.LogSaveFile(Context.Compliance, pathName);
                }
                else
                {
                    // Log SaveFileAs activity
                    ActivityLogUtils.LogSaveFileAs(Context.Compliance, pathName);
                    
                }
            }
            else
            {
                if (m_isSave)
                {
                    // Log failed Save activity
                    ActivityLogUtils.LogFailedToSaveFile(Context.Compliance, pathName, ex.Message);
                }
                else
                {
                    // Log failed SaveAs activity
                    ActivityLogUtils.LogFailedToSaveFileAs(Context.Compliance, pathName, ex.Message);
                }
            }
        }
        #endregion

        #region Fields
        private string pathName;
        private bool m_isSave;
        private string m_revNumber;
        #endregion
    }

}
