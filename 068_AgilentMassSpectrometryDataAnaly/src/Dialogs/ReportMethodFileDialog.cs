/*
 * Configures a shell file dialog for report methods. Its filters use the method folder extension
 * and a report-method XML suffix that depends on isUnknowns.
 */
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils.Properties;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs
{
    public class ReportMethodFileDialog : ShellFileDialogBase
    {
        bool m_isUnknowns;

        public ReportMethodFileDialog(ShellFileDialogType type, bool isUnknowns) : base(type)
        {
            m_isUnknowns = isUnknowns;

            if (ShellFileDialogType.Open == type)
            {
                // Open gets one filter entry holding both patterns, so folders and XML files are
                // listed together. For example, isUnknowns true adds ".unknownsreportmethod.xml".
                AddFilter(Resources.FileType_Methods, 
                    new ShellFileDialogFilter(new string[] { "."+ FileUtilities.MethodFolderExtension }, true),
                    new ShellFileDialogFilter(new string[] { "." + (isUnknowns ? "unknownsreportmethod.xml" : "quantreportmethod.xml" ) }, false));
            }
            else if (ShellFileDialogType.SaveAs == type)
            {
                // SaveAs splits the patterns into two separate filters. Any other dialog type gets
                // no filters.
                AddFilter(Resources.FileType_Methods, new ShellFileDialogFilter(new string[] { "." + FileUtilities.MethodFolderExtension }, true));
                AddFilter(Resources.FileType_MethodFiles, new ShellFileDialogFilter(new string[] { "." + (isUnknowns ? "unknownsreportmethod.xml" : "quantreportmethod.xml") }, false));
            }
        }
    }
}
