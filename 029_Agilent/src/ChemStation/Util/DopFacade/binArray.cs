namespace Agilent.ChemStation.Util.DopFacade
{
	using System;
	///<summary>A class to represent binary data internally
	///that is compatible with DOP's representation of binary data
	///</summary>
	public class binArray : MarshalByRefObject
	{
		private  byte [] m_barray;

		///<summary>Data buffer's max size (65485).
		///</summary>
		public static ushort MaxSize { get {return 65485; } }

		///<summary> Gets the size of the binary data</summary>
		public ushort Size { get {return (ushort)m_barray.Length; } }

		///<summary>Array of the underlying bitstream
		///</summary>
		public byte[] Data { get {return m_barray;} }

		///<summary>Default constructor of an empty binary buffer.</summary>
		public binArray()
		{
			m_barray = new byte[0];
		}

		///<summary> Alternative constructor for allocating different size</summary>
		public binArray (ushort size)
		{
			m_barray = new byte [size];
		}

		///<summary> Alternative constructor for converting a ready baked byte array</summary>
		public binArray (byte [] barray)
		{
			Fill(barray);
		}

		///<summary> Alternative constructor for converting a hexadecimal representation</summary>
		public binArray (string sHexData)
		{
			Fill (sHexData);
		}

		///<summary> A printable representation of the binary hex data.</summary>
		///<returns>string of 32 bytes per line in Hex notation
		///</returns>
		public override string ToString()
		{

			long i=0L;
			string s="";

			// A CRLF starts every block of 32 bytes, so output starts with a line break, and 33
			// bytes give two lines of 32 and 1. An empty buffer gives "".
			for (i=0; i<m_barray.Length; i++) {
				if (i%32 == 0)
					s+="\r\n";
				string v=string.Format("{0:X2} ",m_barray[i]);
				s+=v;
			}
			return s;
		}


		///<summary> Converts the hexadecimal string representation
		/// to its binary form (white spaces and 'newline' are simply omitted
		///for convenience.
		///</summary>
		public void Fill(string sBin)
		{
			string hex;
			char ch, ch2;
			int i,j;
			byte a;
			// The input length is an upper bound on the byte count, since each byte takes two hex
			// characters.
			byte[] b = new byte [sBin.Length];

			i=0;
			j=0;
			while (j<sBin.Length && i<sBin.Length)
			{
				ch = sBin[i];

				// Only space, CR and LF are skipped. Any other character must start a two-digit
				// hex pair.
				if (ch == '\n' || ch == '\r' || ch == ' ') // its o.k. to have whitespaces..
				{
					i++;
					continue; // skip from 'hex' string
				}

				// The two characters are taken as one byte, so "0A FF" yields bytes 0x0A and 0xFF.
				ch2 = sBin[++i];
				hex = ch.ToString() + ch2.ToString();
				// A non-hex pair makes Convert.ToByte throw, and m_barray keeps its previous
				// contents.
				a = System.Convert.ToByte (hex, 16);

				// The limit is checked before each store, so at most MaxSize bytes are kept and
				// the next byte throws code 408.
				if (j >= binArray.MaxSize)
				{
					string msg = string.Format ("error filling array (size limit exceeded)");
					DopFacadeException e = new DopFacadeException (msg, 408);
					e.Source = "Bin";                         
					throw e;
				}

				b[j++] = a;
				i++;
			}

			// now copy only the valid bytes into our member array
			m_barray = new byte [j];

			for (i=0; i<j; i++)
				m_barray[i] = b[i];
		}

		///<summary> Copy a completely baked byte array into our internal storage</summary>
		public void Fill (byte [] barray)
		{
			// An array of exactly MaxSize bytes is still accepted. The data is copied, so later
			// changes to the caller's array do not reach this buffer.
			if (barray.Length <= binArray.MaxSize)
			{
				m_barray = new byte [barray.Length];
				barray.CopyTo (m_barray, 0);
			}
			else
			{				
				string msg = string.Format ("error filling array (size limit exceeded)");
				DopFacadeException e = new DopFacadeException (msg, 408);
				e.Source = "Bin";                         
				throw e;
			}
		}
		
	}
}
