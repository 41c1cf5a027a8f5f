/*
 * Adapts BinaryReader to IQuantBinaryReader, adding a read into a caller's array and a FileOffset
 * that maps directly to the base stream's Position.
 */
using System;
using System.IO;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public class QuantBinaryReader : BinaryReader, IQuantBinaryReader
    {
        public QuantBinaryReader(Stream s)
            :base(s)
        { }

        public void Dispose()
        {
            GC.SuppressFinalize(this);
            Dispose(true);
        }

        /// <summary>
        /// Close on the BinaryReader also closes the underlying stream.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            if (disposing)
                base.Close();
        }

        public void ReadBytes(byte[] byteArray)
        {
            base.Read(byteArray, 0, byteArray.Length);
        }

        public long FileOffset
        {
            get { return base.BaseStream.Position; }
            set { base.BaseStream.Position = value; }
        }
    }
}
