// Stand-in for the CyvaVik framework StringStream: a readable memory stream holding a string as UTF-8.
using System.IO;
using System.Text;

namespace Agilent.CyvaVik.Framework.Common.Utilities
{
	public class StringStream : MemoryStream
	{
		public StringStream(string text)
			: base(Encoding.UTF8.GetBytes(text ?? string.Empty))
		{
		}
	}
}
