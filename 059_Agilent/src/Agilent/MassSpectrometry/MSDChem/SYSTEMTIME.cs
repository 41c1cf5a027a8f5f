/*
 * Holds a date and time as eight 16-bit fields, and converts between DateTime and a 16-byte binary
 * form whose Read and Write use one field order.
 */
using System;
using System.IO;

namespace Agilent.MassSpectrometry.MSDChem
{
    #region ChromatogramOperationStructs
    internal class SYSTEMTIME
    {
        internal ushort wYear;
        internal ushort wMonth;
        internal ushort wDayOfWeek;
        internal ushort wDay;
        internal ushort wHour;
        internal ushort wMinute;
        internal ushort wSecond;
        internal ushort wMilliseconds;

        internal SYSTEMTIME()
        {
            // default constructor
        }

        internal SYSTEMTIME(SYSTEMTIME other)
        {
            this.wYear = other.wYear;
            this.wMonth = other.wMonth;
            this.wDayOfWeek = other.wDayOfWeek;
            this.wDay = other.wDay;
            this.wHour = other.wHour;
            this.wMinute = other.wMinute;
            this.wSecond = other.wSecond;
            this.wMilliseconds = other.wMilliseconds;
        }

        internal SYSTEMTIME(DateTime dateTime)
        {
            this.wYear = (ushort)dateTime.Year;
            this.wMonth = (ushort)dateTime.Month;
            // The DayOfWeek cast gives Sunday as 0 through Saturday as 6.
            this.wDayOfWeek = (ushort)dateTime.DayOfWeek;
            this.wDay = (ushort)dateTime.Day;
            this.wHour = (ushort)dateTime.Hour;
            this.wMinute = (ushort)dateTime.Minute;
            this.wSecond = (ushort)dateTime.Second;
            this.wMilliseconds = (ushort)dateTime.Millisecond;
        }

        internal DateTime ToDateTime()
        {
            // Drops milliseconds and day of week; DateTime throws ArgumentOutOfRangeException for
            // out-of-range fields, such as the month 0 of a default-constructed instance.
            return new DateTime(wYear, wMonth, wDay, wHour, wMinute, wSecond);
        }


        internal void Read(BinaryReader br)
        {
            // Reads eight little-endian 16-bit values, 16 bytes in all, in the order Write emits
            // them.
            wYear = br.ReadUInt16();
            wMonth = br.ReadUInt16();
            wDayOfWeek = br.ReadUInt16();
            wDay = br.ReadUInt16();
            wHour = br.ReadUInt16();
            wMinute = br.ReadUInt16();
            wSecond = br.ReadUInt16();
            wMilliseconds = br.ReadUInt16();
        }
        internal void Write(BinaryWriter bw)
        {
            bw.Write(this.wYear);
            bw.Write(this.wMonth);
            bw.Write(this.wDayOfWeek);
            bw.Write(this.wDay);
            bw.Write(this.wHour);
            bw.Write(this.wMinute);
            bw.Write(this.wSecond);
            bw.Write(this.wMilliseconds);
        }
    }
    #endregion
}
