using System;
using System.Diagnostics;
using System.Text;
using System.Security;

using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.DataStorageLocal
{
   /// <summary>
   /// <para>
   /// <see cref="CommandPermission"/> class implements <see cref="ICommandPermission"/>
   /// and deals with demands, reason, user name and user validation that are involved with
   /// application commands.
   /// The following diagram shows an example of possible flow of <see cref="ICommandPermission"/>
   /// interface calls.
   /// </para>
   /// <image xlink:href="PermissionReasonDemand/BatchTutorial.bmp" />
   /// </summary>
   public class CommandPermission : ICommandPermission, IReportCompliance, IDisposable
   {
      /// <summary>
      /// Occurs when command group started.
      /// </summary>
      public event EventHandler CommandGroupStarted;

      /// <summary>
      /// Occurs when command group ended.
      /// </summary>
      public event EventHandler CommandGroupEnded;

      #region Private Data
      private const string CatWarning = "[WARNING] CommandPermission";
      private const string CatError = "[ERROR] CommandPermission";

      private ComplianceLocal m_compliance;
      private CommandPermissionMap m_permissionMap;
      /// <summary>
      /// Three states: null means validation has not started, false means it started or failed, and
      /// true means the user validated. It is cleared by CommandEnd outside a group and by
      /// EndCommandGroup.
      /// </summary>
      private bool? m_userValidated;
      private string m_reason;
      /// <summary>
      /// While true, CommandEnd keeps the reason and validation, so one login and one reason cover
      /// every command in the group.
      /// </summary>
      private Boolean m_inCommandGroup;

      //[2016-10-07 JIRA: MSDCHEM-1069]
      private Exception m_initError = null;
      #endregion

      internal CommandPermission(ComplianceLocal compliance)
      {
         m_compliance = compliance;
         m_permissionMap = new CommandPermissionMap();
      }

      //Finalizer
      ~CommandPermission()
      {
         Dispose(false);
      }

      #region IDisposable Members
      /// <summary>
      /// Performs application-defined tasks associated with releasing, releasing, or resetting
      /// unmanaged resources.
      /// </summary>
      public void Dispose()
      {
         Dispose(true);
         GC.SuppressFinalize(this);
      }

      /// <summary>
      /// Releases unmanaged resources and optionally releases managed resources
      /// </summary>
      /// <param name="disposing">To release both managed and unmanaged resources, set to  true.
      /// Invoked from IDisposable.Dispose. To release only unmanaged resources, set to false. Invoked from the Finalizer.</param>
      protected virtual void Dispose(bool disposing)
      {
         if (disposing)
         {
            //Dispose managed resources
            if (m_permissionMap != null)
            {
               m_permissionMap.Dispose();
               m_permissionMap = null;
            }
         }
      }
      #endregion
         
      /// <summary>
      /// [2016-10-07 JIRA: MSDCHEM-1069] Invokes Initialize method after Compliance Local
      /// object was created/loaded during Application Server initialization.
      /// </summary>
      internal void Initialize()
      {
         try
         {
            m_permissionMap.Initialize();
         }
         catch (Exception ex)
         {
            Trace.WriteLineIf(TraceLevels.TraceError, ex, CatError);
            // Stored before rethrowing so that every later DemandPermission fails with this same
            // error instead of consulting a map that did not load.
            m_initError = ex;
            throw;
         }
      }

      internal Exception InitializeError
      {
         get
         {
            return m_initError;
         }
      }

      #region Internal members
      internal CommandPermissionMap PermissionMap
      {
         get
         {
            return m_permissionMap;
         }
      }

      /// <summary>
      /// Outside a group each command needs its own validation and reason. Inside a group they last
      /// until EndCommandGroup.
      /// </summary>
      internal void CommandEnd()
      {
         if (!m_inCommandGroup)
         {
            m_userValidated = null;
            m_reason = null;
         }
      }

      /// <summary>
      /// An audit-trail entry has taken the reason; outside a group it is not reused by the next entry.
      /// </summary>
      internal void AuditTrailEntryAdded()
      {
         if (!m_inCommandGroup)
         {
            m_reason = null;
         }
      }
      #endregion
         
      #region ICommandPermission Members

      /// <summary>
      /// Begins a group of commands
      /// </summary>
      public void BeginCommandGroup()
      {
         m_inCommandGroup = true;

         if (null != CommandGroupStarted)
         {
            CommandGroupStarted(this, EventArgs.Empty);
         }
      }

      /// <summary>
      /// Gets a value indicating if currently in a command group or not.
      /// </summary>
      public bool IsInCommandGroup
      {
         get
         {
            return m_inCommandGroup;
         }
      }

      /// <summary>
      /// Gets or sets the command reason.
      /// </summary>
      public string CommandReason
      {
         get
         {
            return m_reason;
         }
         set
         {
            m_reason = value;
         }
      }

      /// <summary>
      /// Determines whether command reason is required by running the specified command.
      /// </summary>
      /// <param name="commandName">Command name</param>
      /// <returns>True if the command requires reason, otherwise false</returns>
      /// <remarks>Uses the data in <see cref="CommandPermissionMap"/></remarks>
      public bool CommandReasonRequired(string commandName)
      {
         // CommandReason required is false when compliance mode is off
         if (!m_compliance.IsActive)
         {
            return false;
         }

         // A reason is required only when the map flags the command and one more condition holds.
         // Either the open batch is audit trailing, or the command is CmdNewBatchTable or
         // CmdOpenBatchTable. Commands missing from the map never need one.
         bool required = false;
         CommandPermissionInfo info = m_permissionMap.Contains(commandName) ? m_permissionMap[commandName] : null;

         if (info != null)
         {
            required = info.RequireReason;
         }

         //Reason is not required anyway so straight return
         if (!required)
         {
            return false;
         }

         //[2013-10-17] After discussion full Audit Trail compliance requirement is enforced only after the file is created
         //             i.e. during CmdOpenBatchTable and CmdNewBatchTable operations reason can be omitted.
         if (m_compliance._BatchFileService.AuditTrailing
            || typeof(CmdNewBatchTable).Name == commandName
            || typeof(CmdOpenBatchTable).Name == commandName)
         {
            return required;
         }
         return false;
      }

      /// <summary>
      /// Command Reason is required for audited command.
      /// </summary>
      /// <param name="commandName"></param>
      /// <returns></returns>
      public bool CommandReasonRequiredCore(string commandName)
      {
         // CommandReason required is false when compliance mode is off
         if (!m_compliance.IsActive)
         {
            return false;
         }

         // Reads the map flag only; unlike CommandReasonRequired, this ignores whether the batch
         // is audit trailing.
         CommandPermissionInfo info = m_permissionMap.Contains(commandName) ? m_permissionMap[commandName] : null;

         if (info == null)
         {
            return false;
         }

         return info.RequireReason;
      }

      /// <summary>
      /// Throws UnauthorizedAccessException if the user does not have any of the roles
      /// required to execute the command.
      /// </summary>
      /// <param name="commandName"></param>
      public void DemandPermission(string commandName)
      {
         //[2016-10-07 JIRA: MSDCHEM-1069] If event log contained "Source or query is not valid"
         //preventing Compliance Local initialization, return such error here for user to handle
         //and address through config update.
         if (m_initError != null)
         {
            // Checked before compliance mode, so a failed initialization blocks every command even
            // when compliance is off.
            throw new CommandPermissionException(m_initError.Message, m_initError);
         }
         // With compliance off, HasPermission always returns true, so only an initialization error
         // can make this method throw.
         if (!this.HasPermission(commandName))
         {
            StringBuilder roles = new StringBuilder();

            if (m_permissionMap.Contains(commandName))
            {
               CommandPermissionInfo info = m_permissionMap[commandName];

               if (null != info.Roles)
               {
                  // Roles are joined for the message, e.g. {"Analyst", "Reviewer"} gives "Analyst,
                  // Reviewer". The list stays empty when the command is not in the map.
                  for (var i = 0; i < info.Roles.Length; i++)
                  {
                     //Roles string: "Role1,Role2,..." build from info.Roles
                     if (0 < roles.Length)
                     {
                        roles.Append(", ");
                     }
                     roles.Append(info.Roles[i]);
                  }
               }
            }

            var buildErrorString = new System.Text.StringBuilder();
            buildErrorString.AppendFormat(Properties.Resources.Exp_Permission, commandName, roles.ToString());
            throw new CommandPermissionException(buildErrorString.ToString());
         }
      }

      public void DemandPermission(IComplianceCommand command)
      {
         this.DemandPermission(command.Name);
      }

      /// <summary>
      /// Ends a group of commands, resets command reason and user validation.
      /// </summary>
      public void EndCommandGroup()
      {
         m_inCommandGroup = false;
         m_reason = null;
         m_userValidated = null;

         if (null != CommandGroupEnded)
         {
            CommandGroupEnded(this, EventArgs.Empty);
         }
      }

      public bool HasPermission(string commandName)
      {
         // all commands have permission when compliance is off
         if (!m_compliance.IsActive)
         {
            // this method is only called in 
            // class CommandBase in ExecuteBase method
            // if (!ButtonModeMap.ButtonEnabled(name))
            // and class CommandBase in GetEnabled method
            // if (!m_complianceService.CommandPermission.DemandPermission(Name))
            // neither of these properties seem to be effecting the UI greyout for the "batch|inject" etc commands
            return true;
         }

         // Deny by default: with compliance on, a command missing from the map is refused and a
         // warning is traced.
         if (!m_permissionMap.Contains(commandName))
         {
            if (m_compliance.IsActive)
            {
               Trace.WriteLineIf(TraceLevels.TraceWarning, "Command Permission Map does not contain: " + commandName, CatWarning);
            }
            return false;
         }

         String[] roles = m_permissionMap[commandName].Roles;

         // A null or empty role list lets any user run the command.
         if (roles == null || roles.Length == 0)
         {
            return true;
         }

         // One matching role is enough, and empty role names are ignored.
         for (Int32 i = 0; i < roles.Length; i++)
         {
            String role = roles[i];

            if (!String.IsNullOrEmpty(role) && m_compliance.Principal.IsInRole(role))
            {
               return true;
            }
         }
         return false;
      }

      /// <summary>
      /// HasPermission returns true if compliance is off, otherwise
      /// checks if the command is in the command permissions map
      /// and if the user has any of the roles required. Returns false
      /// if the user does not have the necessary roles
      /// </summary>
      /// <param name="command"></param>
      /// <returns></returns>
      public bool HasPermission(IComplianceCommand command)
      {
         return this.HasPermission(command.Name);
      }

      /// <summary>
      /// Gets a value indicating whether the user has validated or not
      /// </summary>
      public bool UserValidated
      {
         get
         {
            // Both "not started" and "failed" read as false.
            return !m_userValidated.HasValue ? false : m_userValidated.Value;
         }
      }

      /// <summary>
      /// Gets or sets a value indicating whether User Validation execution (not the user validation 
      /// itself) is started. This property is used by cmdprovider to indicate that user validation
      /// is requested and started by cmdprovider and its result is not known yet, so that other
      /// validation steps such as CommandReason can silently wait for user validation to end.
      /// </summary>
      /// <remarks>UserValidate call sets this property to false; it is set true before calling
      /// async user name validation.</remarks>
      public bool UserValidationExecuted
      {
         get
         {
            return m_userValidated.HasValue;
         }
         // Setting true marks validation as started but never overwrites an existing result.
         // Setting false clears any result back to not started.
         set
         {
            // Set flag if not false
            if (value)
            {
               if (!m_userValidated.HasValue)
               {
                  m_userValidated = false;
               }
            }
            else // Reset flag
            {
               m_userValidated = null;
            }
         }
      }

      /// <summary>
      /// Determines whether user validation is required by running the specified command.
      /// </summary>
      /// <param name="commandName">Command name</param>
      /// <returns>True if the command requires user validation, otherwise false.</returns>
      /// <remarks>Uses the data in <see cref="CommandPermissionMap"/></remarks>
      public bool UserValidationRequiredCore(string commandName)
      {
         // UserValidation required is false when compliance mode is off
         if (!m_compliance.IsActive)
         {
            return false;
         }

         CommandPermissionInfo info = m_permissionMap.Contains(commandName) ? m_permissionMap[commandName] : null;

         if (info == null)
         {
            return false;
         }

         return info.RequireUserValidation;
      }

      /// <summary>
      /// Determines whether user validation is required by running the specified command.
      /// </summary>
      /// <param name="commandName">Command name</param>
      /// <returns>True if the command requires user validation, otherwise false.</returns>
      /// <remarks>Uses the data in <see cref="CommandPermissionMap"/></remarks>
      public bool UserValidationRequired(string commandName)
      {
         // U* required is false when compliance mode is off
         if (!m_compliance.IsActive)
         {
            return false;
         }

         // Same rule as CommandReasonRequired, applied to RequireUserValidation.
         bool required = false;
         CommandPermissionInfo info = m_permissionMap.Contains(commandName) ? m_permissionMap[commandName] : null;

         if (info != null)
         {
            required = info.RequireUserValidation;
         }

         //Validation is not required anyway so straight return
         if (!required)
         {
            return false;
         }

         //[2013-10-17] After discussion full Audit Trail compliance requirement is enforced only after the file is created
         //             i.e. during CmdOpenBatchTable and CmdNewBatchTable operations validation can be omitted.
         if (m_compliance._BatchFileService.AuditTrailing
            || typeof(CmdNewBatchTable).Name == commandName
            || typeof(CmdOpenBatchTable).Name == commandName)
         {
            return required;
         }
         return false;
      }

      /// <summary>
      /// Validates the user. Throws exception on failure.
      /// There is another overload method that works with UI.
      /// </summary>
      /// <param name="user">User name</param>
      /// <param name="password">Password</param>
      public void ValidateUser(string user, SecureString password)
      {
         try
         {
            m_compliance.Principal.Validate(user, password);
            // True is recorded only after Validate returns. Any exception records false and is
            // rethrown.
            m_userValidated = true;
         }
         catch (Exception)
         {
            m_userValidated = false;
            // throw again: UI has Exception filter and will not catch (inform user) exception
            // if not rethrown here
            throw;
         }
      }

      /// <summary>
      /// Performs the required actions that need to happen before running any command.
      /// Throws an exception if the user doesn't have the necessary roles, if a user
      /// validation is required and the user has not validated or when a reason is
      /// required and the reason is empty or null.
      /// </summary>
      /// <param name="command"></param>
      public void CheckPreCommandCondition(IComplianceCommand command)
      {
         this.CheckPreCommandCondition(command.Name);
      }

      /// <summary>
      /// Performs the required actions that need to happen before running any command.
      /// Throws an exception if the user doesn't have the necessary roles, if a user
      /// validation is required and the user has not validated or when a reason is
      /// required and the reason is empty or null.
      /// </summary>
      /// <param name="commandName"></param>
      public void CheckPreCommandCondition(string commandName)
      {
         if (!m_compliance.IsActive)
         {
            return;
         }
         // Order matters: missing roles are reported before missing validation, and missing
         // validation before a missing reason.
         DemandPermission(commandName);

         // While reporting, only the role check applies; validation and reason are not demanded.
         if (!this.Reporting)
         {
            if (m_compliance.CommandPermission.UserValidationRequired(commandName))
            {
               if (!m_compliance.CommandPermission.UserValidated)
               {
                  throw new CommandPermissionException(Properties.Resources.Exp_ValidUserNameAndPasswordRequired);
               }
            }

            if (m_compliance.CommandPermission.CommandReasonRequired(commandName))
            {
               if (string.IsNullOrEmpty(m_compliance.CommandPermission.CommandReason))
               {
                  throw new CommandPermissionException(Properties.Resources.Exp_ReasonRequired);
               }
            }
         }
      }
      #endregion

      #region IReportCompliance Members

      /// <summary>
      /// Gets or sets a value indicating whether this instance enforces report compliance or not.
      /// </summary>
      public bool Reporting
      {
         // Defaults to false.
         get;
         set;
      }
      #endregion
   }
}
