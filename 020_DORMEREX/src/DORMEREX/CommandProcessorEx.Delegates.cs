using System.Windows.Forms;
using Agilent.MassSpectrometry;

namespace DORMEREX
{
    // The delegates the module uses to re-run a window call on the window's own thread.
    public partial class CommandProcessorEx
    {
        private delegate string RetrieveCaptionBarTextDelegate(Form formParent);
        private delegate void ShowWindowDelegate(CommandProcessor cp, int iNextAppWnd, short option);
        private delegate void MDITileDelegate(Form form, short type);
    }
}
