using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGFooterCellData {
		internal iGStyleBase Style;
		internal object Value;
		internal object AuxValue;
		internal int ImageIndex;
	}
}
