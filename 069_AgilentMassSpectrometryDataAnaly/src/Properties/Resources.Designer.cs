// Strongly typed access to Properties/Resources.resx (the designer half was missing).
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties
{
    using System.Globalization;
    using System.Resources;

    internal class Resources
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string CmdLineErr_SwitchNotAcceptParameter { get { return ResourceManager.GetString("CmdLineErr_SwitchNotAcceptParameter", resourceCulture); } }
        internal static string CmdLineErr_SwitchNotAcceptMultiParameters { get { return ResourceManager.GetString("CmdLineErr_SwitchNotAcceptMultiParameters", resourceCulture); } }
        internal static string CmdLineErr_SyntaxError { get { return ResourceManager.GetString("CmdLineErr_SyntaxError", resourceCulture); } }
        internal static string CmdLineErr_UnknownSwitch { get { return ResourceManager.GetString("CmdLineErr_UnknownSwitch", resourceCulture); } }
        internal static string CmdLineErr_UnknownCmdLineParameter { get { return ResourceManager.GetString("CmdLineErr_UnknownCmdLineParameter", resourceCulture); } }
        internal static string CmdLine_ShortForm { get { return ResourceManager.GetString("CmdLine_ShortForm", resourceCulture); } }
        internal static string XMLElementNotFound { get { return ResourceManager.GetString("XMLElementNotFound", resourceCulture); } }
        internal static string XMLAttributeNotFound { get { return ResourceManager.GetString("XMLAttributeNotFound", resourceCulture); } }
    }
}
