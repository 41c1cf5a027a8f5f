/*
 * Declares a disposable reader of binary primitives, strings and byte blocks whose position is
 * exposed as a settable file offset.
 */
using System;
using Agilent.MassSpectrometry.DataAnalysis;


namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public interface IQuantBinaryReader : IDisposable
    {
        byte ReadByte();
        short ReadInt16();
        int ReadInt32();
        long ReadInt64();
        Single ReadSingle();
        Double ReadDouble();
        Boolean ReadBoolean();
        string ReadString();
        byte[] ReadBytes(int count);
        void ReadBytes(byte[] byteArray);

        long FileOffset { get; set; }
    }
}
