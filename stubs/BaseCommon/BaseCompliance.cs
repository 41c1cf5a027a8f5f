// Stands in for the data-system base compliance client (shared BaseCommon assembly). The compliance server is not
// rebuilt: this client keeps a local project root and names the current session user; its folders lie under the root.
using System;
using System.IO;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public class BaseCompliance : IBaseCompliance
    {
        private readonly string m_rootPath;

        public BaseCompliance(string rootPath)
        {
            m_rootPath = rootPath;
        }

        public string RootPath
        {
            get { return m_rootPath; }
        }

        public char DirectorySeparatorChar
        {
            get { return Path.DirectorySeparatorChar; }
        }

        public string ProjectDataFilePath
        {
            get { return Path.Combine(m_rootPath, "Data"); }
        }

        public string ProjectMethodPath
        {
            get { return Path.Combine(m_rootPath, "Methods"); }
        }

        public string ProjectMethodPathBase
        {
            get { return m_rootPath; }
        }

        public string ProjectDataBasesPath
        {
            get { return Path.Combine(m_rootPath, "Databases"); }
        }

        public string ProjectProteinSequencesPath
        {
            get { return Path.Combine(m_rootPath, "ProteinSequences"); }
        }

        public string ProjectReportTemplatesPath
        {
            get { return Path.Combine(m_rootPath, "ReportTemplates"); }
        }

        public void CurrentUser(out string userName, out string domain, out string fullName, out string location)
        {
            userName = Environment.UserName;
            domain = Environment.UserDomainName;
            fullName = domain + @"\" + userName;
            location = Environment.MachineName;
        }
    }
}
