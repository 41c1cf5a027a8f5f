using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGAboutForm : Form {
		public void ShowDialog(iGrid p0) { throw new NotImplementedException(); }
	}
}
