// Stands in for the quantitative compliance assembly's provider contract, written from its local implementer (ComplianceLocal): identity, logon and connection of the provider, its services and command hooks.
using System;
using System.Globalization;
using System.Security;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance
{
    public interface ICompliance : IDisposable
    {
        IDataStorage DataStorage { get; }
        IBatchFileService BatchFileService { get; }
        IUnknownsFileService UnknownsFileService { get; }
        IReportFileService ReportFileService { get; }
        ILibraryFileService LibraryFileService { get; }
        IQualAnalysisFileService QualAnalysisFileService { get; }
        ICommandPermission CommandPermission { get; }
        IImpersonationContext Impersonate();
        void CommandStart(IComplianceCommand command);
        void CommandEnd(IComplianceCommand command);
        string Name { get; }
        string DisplayName { get; }
        string Version { get; }
        bool IsConnected { get; }
        bool IsActive { get; }
        string UserName { get; }
        string UserFullName { get; }
        string ClientHostName { get; }
        string LogonInfo { get; }
        string ApplicationName { get; set; }
        string Server { get; }
        CultureInfo ServerCulture { get; }
        bool LogonRequired { get; }
        void LogonXml(string xml);
        void ValidateUser(string username, SecureString password);
        void Logon(string user, string domain, SecureString password);
        T GetUI<T>() where T : class;
        T GetService<T>() where T : class;
        void CheckConnection();
        string GetToken();
        void Connect(string token);
    }
}
