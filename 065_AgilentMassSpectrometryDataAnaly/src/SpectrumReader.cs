/*
 * Lets callers fill whole typed arrays from a byte buffer held in a MemoryStream, by copying raw
 * bytes rather than reading values one at a time. FileOffset is the stream position, so setting it
 * seeks within the buffer before the next Read.
 */
using System;
using System.IO;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// This class provides a method for reading a typed array from a memory stream.
    /// </summary>
    internal class SpectrumReader : BinaryReader, ISpectrumReader
    {
        internal SpectrumReader(byte[] buf)
            : base(new MemoryStream(buf))
        {
        }

        public void Read(byte[] array)
        {
            int length = array.Length;
            Buffer.BlockCopy(ReadBytes(length), 0, array, 0, length);
        }
        public void Read(int[] array)
        {
            // Four bytes per int, so a 10-element array takes 40 bytes. If fewer bytes remain,
            // ReadBytes returns a shorter array and BlockCopy throws.
            int length = array.Length << 2;
            Buffer.BlockCopy(ReadBytes(length), 0, array, 0, length);
        }
        public void Read(float[] array)
        {
            int length = array.Length << 2;
            Buffer.BlockCopy(ReadBytes(length), 0, array, 0, length);
        }
        public void Read(double[] array)
        {
            int length = array.Length << 3;
            Buffer.BlockCopy(ReadBytes(length), 0, array, 0, length);
        }

        #region ISpectrumReader Members

        public long FileOffset
        {
            get
            {
                return BaseStream.Position;
            }
            set
            {
                BaseStream.Position = value;
            }
        }

        public Int32 CompressedByteCount
        {
            // The assigned value is discarded; nothing is stored or used.
            set { }
        }

        #endregion
    }
}
