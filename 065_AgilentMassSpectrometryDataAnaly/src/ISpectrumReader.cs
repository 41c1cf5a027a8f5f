/*
 * Defines a disposable reader of spectrum bytes with a settable file offset, typed scalar and
 * array reads, and a write-only compressed byte count.
 */
using System;
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public interface ISpectrumReader : IDisposable
	{
		int ReadInt32();
        float ReadSingle();
        double ReadDouble();
        byte[] ReadBytes(int count);
        void Read(byte[] array);
        void Read(int[] array);
        void Read(float[] array);
        void Read(double[] array);
        long FileOffset { get; set; }
        int CompressedByteCount { set; }
	}
}
