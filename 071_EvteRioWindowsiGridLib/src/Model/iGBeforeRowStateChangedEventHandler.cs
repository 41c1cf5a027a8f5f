/*
 * Handler signature for the before row state changed event, taking sender and arguments.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public delegate void iGBeforeRowStateChangedEventHandler(object sender, iGBeforeRowStateChangedEventArgs e);
}
