/*
 * Declares an internal delegate signature, usable only within this assembly, taking a sender and
 * iGToolTipWindowPaintEventArgs.
 */
using System.Windows.Forms;
using System;

namespace EvteRio.Windows.iGridLib
{
	internal delegate void iGToolTipWindowPaintEventHandler(Object sender, iGToolTipWindowPaintEventArgs e);
}
