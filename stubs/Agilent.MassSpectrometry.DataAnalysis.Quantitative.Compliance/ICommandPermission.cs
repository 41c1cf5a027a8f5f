// Stands in for the quantitative compliance assembly's ICommandPermission contract, written from its local implementer (066 CommandPermission) and its callers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance
{
    /// <summary>Role checks for application commands.</summary>
    public interface ICommandPermission
    {
        event EventHandler CommandGroupStarted;
        event EventHandler CommandGroupEnded;
        bool IsInCommandGroup { get; }
        string CommandReason { get; set; }
        bool CommandReasonRequired(string commandName);
        bool CommandReasonRequiredCore(string commandName);
        void DemandPermission(string commandName);
        void EndCommandGroup();
        bool HasPermission(string commandName);
        bool UserValidated { get; }
        bool UserValidationExecuted { get; set; }
        bool UserValidationRequiredCore(string commandName);
        bool UserValidationRequired(string commandName);
        void ValidateUser(string user, SecureString password);
        void CheckPreCommandCondition(IComplianceCommand command);
    }
}
