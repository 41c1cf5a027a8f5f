/*
 * Declares the public delegate signature for handlers that take a sender and
 * iGTextBoxTextChangedEventArgs.
 */
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Security.Permissions;

namespace EvteRio.Windows.iGridLib
{
    public delegate void iGTextBoxTextChangedEventHandler(object sender, iGTextBoxTextChangedEventArgs e);
}
