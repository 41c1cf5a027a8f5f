/*
 * Opens a binary signal file, reads its headers, then decodes the packed point stream into
 * parallel lists of times in minutes and values, exposed by the indexer, GetNumPoints and
 * GetYArray. OpenRead drives everything. It fills m_FH and uses the file number to pick either the
 * extended layout (Unicode strings, signal header at 4096, data at 6144) or the conventional one
 * (signal header at 512, data at 1024), then seeks to the data. Each fGetNextPoint call reads one
 * record into a state object holding the running value and its running difference, which OpenRead
 * turns into a time and a sample. The text properties return Unicode strings only for the extended
 * layout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Agilent.MassSpectrometry.MSDChem;


namespace Agilent.MassSpectrometry.MSDChem
{
    /// <summary>
    /// MSD HP Ver A.03.00 or later has the same structure as the 7890's.  
    /// </summary>
    public class GC6890DataFile : IChemStationDataFile
    {
        #region member variables
        protected string m_strFileName;

        /// <summary>
        /// OpenRead opens this stream, and the stream closes when the BinaryReader wrapped around
        /// it is disposed at the end of OpenRead, so no stream stays open afterwards.
        /// </summary>
        private System.IO.FileStream m_fileStream;
        private DataFileHeader6890U m_FH;//contains the data header.
        private SignalHeader6890U m_SH;
        /// <summary>
        /// Set to true when the file number is "181" and never reset, so reusing one instance for a
        /// second file keeps the Unicode properties selected.
        /// </summary>
        private bool m_bUsesExtendedHeader = false;
        /// <summary>
        /// Parallel lists filled by OpenRead: listX holds times in minutes and listY the value at
        /// the same index. They are null until OpenRead reaches the decoding loop.
        /// </summary>
        List<double> listX;
        List<double> listY;

        #endregion

        #region methods
        /// <summary>
        /// Returns false when opening the stream throws IOException, which includes a missing file
        /// or directory, or when the header times are invalid. Other exceptions, such as
        /// UnauthorizedAccessException, propagate. Returns true once decoding stops at the end time
        /// or end of file, even if no point was stored.
        /// </summary>
        public bool OpenRead(string filename)
        {
            System.Byte[] bTemp = new System.Byte[256];

            try
            {
                m_fileStream = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read);
            }
            catch (System.IO.IOException)
            {
                return false;
            }
            m_strFileName = filename;

            // Disposing the reader also closes m_fileStream, including on the early false return
            // below.
            using (System.IO.BinaryReader binreader = new System.IO.BinaryReader(m_fileStream))
            {
                #region read header

                // The first four bytes in the 6890 .d file are "181" ("179" for 7890)
                bTemp = binreader.ReadBytes(4);
                m_FH.FileNumStr = ByteDanceUtils.PascalToCString(bTemp);

                bTemp = binreader.ReadBytes(20);// 512-4 file string
                m_FH.FileStr = ByteDanceUtils.PascalToCString(bTemp);	// Specified name of the data file

                //SampleName is used to label the sample.  Possible to store an alias here.
                bTemp = binreader.ReadBytes(62);
                m_FH.SampleName = ByteDanceUtils.PascalToCString(bTemp);

                // The barcode is a unique identifier, possibly embedded by a
                // barcode reader on the auto sampler.  Usually blank.
                bTemp = binreader.ReadBytes(62);
                m_FH.Barcode = ByteDanceUtils.PascalToCString(bTemp);

                // The OperatorName isn't filled in.  But the name of the person logged into the instrument is
                // filled in.
                bTemp = binreader.ReadBytes(30);
                m_FH.Operator = ByteDanceUtils.PascalToCString(bTemp);

                bTemp = binreader.ReadBytes(30);
                m_FH.DateTime = ByteDanceUtils.PascalToCString(bTemp);

                // 6890 or 7890, etc.
                bTemp = binreader.ReadBytes(10);
                m_FH.InstModel = ByteDanceUtils.PascalToCString(bTemp);

                bTemp = binreader.ReadBytes(10);
                m_FH.Inlet = ByteDanceUtils.PascalToCString(bTemp);

                bTemp = binreader.ReadBytes(20);
                m_FH.MethodFile = ByteDanceUtils.PascalToCString(bTemp);

                m_FH.FileType = ByteDanceUtils.Swab32(binreader.ReadUInt32());

                // These are supposed be 16bit ints even on a 32-bit system
                m_FH.SeqIndex = ByteDanceUtils.Swab16(binreader.ReadUInt16());   // 1-based sequence index
                m_FH.AlsBottle = ByteDanceUtils.Swab16(binreader.ReadUInt16());
                m_FH.Replicate = ByteDanceUtils.Swab16(binreader.ReadUInt16());
                m_FH.DirEntType = ByteDanceUtils.Swab16(binreader.ReadUInt16());
                m_FH.DirOffset = ByteDanceUtils.Swab32(binreader.ReadUInt32());   // byte file offset
                m_FH.DataOffset = ByteDanceUtils.Swab32(binreader.ReadUInt32());   // byte file offset
                m_FH.RunTableOffset = ByteDanceUtils.Swab32(binreader.ReadUInt32());   // byte file offset
                m_FH.NormOffset = ByteDanceUtils.Swab32(binreader.ReadUInt32());   // byte file offset
                m_FH.ExtraRecords = ByteDanceUtils.Swab16(binreader.ReadUInt16());
                m_FH.NumRecords = ByteDanceUtils.Swab32(binreader.ReadUInt32());
                // The start and end times are read as four raw bytes and converted by SwabSingle,
                // so they can serve directly as the numeric time window.
                bTemp = binreader.ReadBytes(4);
                m_FH.StartTime = ByteDanceUtils.SwabSingle(bTemp);
                bTemp = binreader.ReadBytes(4);
                m_FH.EndTime = ByteDanceUtils.SwabSingle(bTemp);
                m_FH.MaxSignal = ByteDanceUtils.Swab32(binreader.ReadUInt32());
                m_FH.MinSignal = ByteDanceUtils.Swab32(binreader.ReadUInt32());
                m_FH.MaxY = ByteDanceUtils.Swab32(binreader.ReadUInt32());
                m_FH.MinY = ByteDanceUtils.Swab32(binreader.ReadUInt32()); // 32bit swapped integer
                m_FH.MaxZ = ByteDanceUtils.Swab32(binreader.ReadUInt32());
                m_FH.MinZ = ByteDanceUtils.Swab32(binreader.ReadUInt32());
                m_FH.Mode = ByteDanceUtils.Swab32(binreader.ReadUInt32());      // 1 for profiled


                m_FH.HeaderSize = ByteDanceUtils.Swab32(binreader.ReadUInt32());
                m_FH.HeaderVersion = ByteDanceUtils.Swab32(binreader.ReadUInt32());


                // A file number of "181" marks a file with the extended Unicode header;
                // its data starts at 6144, otherwise at 1024.
                if (m_FH.FileNumStr.CompareTo("181") == 0)
                {
                    m_bUsesExtendedHeader = true;
                }

                if (m_bUsesExtendedHeader)
                {
                    // ReadExtendedHeader continues from the current position, just after
                    // HeaderVersion, and seeks to 4096 itself for the signal header.
                    ReadExtendedHeader(binreader);
                    // seek to new data offset
                    binreader.BaseStream.Seek(6144, System.IO.SeekOrigin.Begin); // iDataOffsetPos = 0x1800
                }
                else
                {
                    // The conventional signal header reader seeks to 512 itself, so the position
                    // left by the header reads does not matter here.
                    ReadConventionalSignalHeader(binreader);
                    binreader.BaseStream.Seek(1024, System.IO.SeekOrigin.Begin);
                }
                #endregion

                #region read signal
                // The window [start, end] is in the same time units as GetTimeDelta's result.
                double[] gTimePt = new double[2];

                gTimePt[0] = m_FH.StartTime;
                gTimePt[1] = m_FH.EndTime;

                double dScale = 1.0;

                fUNPACK_6890_STATE State = new fUNPACK_6890_STATE();         // This is part of code to make sure data is properly unpacked as it loops through points.

                State.dXold = 0.0;
                State.dDXold = 0.0;
                State.dScale = dScale;
                State.fGap = false;
                // An InitTest of 0 switches off the first-points check in fGetNextPoint.
                State.InitTest = 0;


                // An end time below zero, or a start after the end, returns false before any point
                // is read; the point lists are created only after this check.
                if (gTimePt[1] < 0 || (gTimePt[0] > gTimePt[1]))
                {
                    return false;
                }

                // Only signal 0 of the signal header supplies the spacing and the starting value.
                double lTimeDelta = GetTimeDelta();

                // Seeding dXold with the Zero value makes the first difference record add onto
                // that value rather than onto 0.
                State.dXold = GetInitialPoint();

                listX = new List<double>(2048);
                listY = new List<double>(2048);

                // Walk the packed points from the start retention time (rt) taken from the header,
                // advancing by the time delta per point and skipping holes,
                // until the end rt or the end of the file is reached.
                double rt = gTimePt[0];// start rt
                while (true)
                {
                    try
                    {
                        // BinaryReader throws EndOfStreamException when a read inside
                        // fGetNextPoint finds too few bytes, even partway through a record; this
                        // ends decoding and keeps the points already stored.
                        fGetNextPoint(binreader, State);
                    }
                    catch (EndOfStreamException)
                    {
                        break;
                    }



                    bool gap = State.fGap;

                    // On a hole record, rt is set one delta before the hole's end and nothing is
                    // stored; the next normal record then takes that time. For example, with hole
                    // end 5000 and delta 50, rt becomes 4950.
                    if (gap)
                    {
                        //This adjusts for chunks of time losses internal to the data, time steps when using level 1 mode where data may have breaks for calibration routines.
                        rt = State.lHoleEndTime - lTimeDelta;// skips the hole.
                        State.fGap = false;

                    }
                    // Because rt starts at the start time, this branch is reached only after a
                    // hole moves rt back before it. Such points are consumed and advance rt
                    // without being stored.
                    if (rt < gTimePt[0])
                    {
                        if (!gap)
                        {
                            rt += lTimeDelta;
                        }
                        continue;
                    }
                    if (rt > gTimePt[1])
                    {
                        break;
                    }

                    // Normal records are stored with the time in minutes, rt / 60000, so 90000
                    // becomes 1.5; rt then advances by one delta.
                    if (!gap)
                    {
                        if (rt >= gTimePt[0] && rt <= gTimePt[1])
                        {
                            listX.Add(rt/ 60000);
                            listY.Add((double)State.dX);
                        }

                        rt += lTimeDelta;
                    }

                }

                #endregion

            }
            return true;
        }
        
       
        /// <summary>
        /// Derives the point spacing from BunchPower as 1000 times the high word divided by the low
        /// word, keeping fractional milliseconds. For example, 0x00010014 gives 1000*1/20 = 50 ms. A zero
        /// low word falls back to 1 ms.
        /// </summary>
        double GetTimeDelta()
        {
            ushort usLo;
            ushort usHi;

            usLo = LOWORD(m_SH.m_signal[0].BunchPower);
            usHi = HIWORD(m_SH.m_signal[0].BunchPower);

            double uiTimeDelta = 1;
            if (usLo != 0)
            {
                uiTimeDelta = (1000.0 * usHi) / usLo;
            }

            return uiTimeDelta;
        }
        /// <summary>
        /// Returns the upper 16 bits, so 0xABCD1234 gives 0xABCD; LOWORD gives the lower 16 bits,
        /// 0x1234 for the same value.
        /// </summary>
        ushort HIWORD(uint u32)
        {
            return (ushort)((u32 & 0xFFFF0000) >> 16);
        }
        ushort LOWORD(uint u32)
        {
            return (ushort)((u32 & 0xFFFF));
        }

    /// <summary>
    /// Reads a signal header (SH) for the GC6890.  Assumes .D directory is read for .MS file that doesn't use an extended header (size 6144).
    /// Reads bytes 512-1024.
    /// </summary>
        void ReadConventionalSignalHeader(System.IO.BinaryReader binaryReader)
        {
            binaryReader.BaseStream.Seek(512, System.IO.SeekOrigin.Begin);
            // Each entry takes 1+1+2+2+4+4+4+4+8+4 = 34 bytes, read in this fixed order.
            for (int i = 0; i < m_SH.m_signal.Length; i++)
            {
                m_SH.m_signal[i].Present = binaryReader.ReadByte();
                m_SH.m_signal[i].WordAlign = binaryReader.ReadByte();
                m_SH.m_signal[i].Detector = ByteDanceUtils.Swab16(binaryReader.ReadUInt16());
                m_SH.m_signal[i].Method = ByteDanceUtils.Swab16(binaryReader.ReadUInt16());
                // Here Zero is the swapped 32-bit integer converted numerically to float, whereas
                // ReadExtendedHeader reinterprets the four bytes as a float through SwabSingle.
                m_SH.m_signal[i].Zero = (float)ByteDanceUtils.Swab32(binaryReader.ReadUInt32());
                m_SH.m_signal[i].Min = ByteDanceUtils.Swab32(binaryReader.ReadUInt32());
                m_SH.m_signal[i].Max = ByteDanceUtils.Swab32(binaryReader.ReadUInt32());
                m_SH.m_signal[i].BunchPower = ByteDanceUtils.Swab32(binaryReader.ReadUInt32());
                m_SH.m_signal[i].PeakWidth = binaryReader.ReadDouble();
                m_SH.m_signal[i].Version = ByteDanceUtils.Swab32(binaryReader.ReadUInt32());
            }

        }
        double GetInitialPoint()
        {
            return m_SH.m_signal[0].Zero;
        }
        int HIBYTE(ushort Temp)
        {
            return (int)((Temp & 0x0000FF00) >> 8);
        }
        byte LOBYTE(ushort Temp)
        {
            return (byte)(Temp & 0x00FF);
        }

        /// <summary>
        /// Decodes one record into pState. A normal record is a big-endian 16-bit second
        /// difference: it is added to the previous first difference, and that sum is added to the
        /// previous value. For example, dXold 1000, dDXold 5 and D2X −2 give dDX 3 and dX 1003. The
        /// value 32767 escapes to an absolute-value record or a hole record.
        /// </summary>
        void fGetNextPoint(System.IO.BinaryReader binaryReader, fUNPACK_6890_STATE pState)
        {
            pState.D2X = ReadSwappedInt16(binaryReader);

            // The escape word is followed by a signed 16-bit high part and a 32-bit low part. A
            // high part of 0x7FFF with a low part of 0 marks a hole, followed by two 32-bit start
            // and end times; otherwise the pair forms an absolute value.
            if (pState.D2X == 32767)
            {
                int iTemp;

                // Clearing the running difference makes the next normal record start from the
                // absolute value with no slope carried over.
                pState.dDX = 0;

                short i1 = ByteDanceUtils.Swab16(binaryReader.ReadInt16());
                iTemp = binaryReader.ReadInt32();
                uint u1 = (uint)ByteDanceUtils.Swab32(iTemp);

                if (((ushort)i1 == 0x00007FFF) && u1 == 0)
                {
                    iTemp = binaryReader.ReadInt32();

                    pState.lHoleStartTime = ByteDanceUtils.Swab32(iTemp);
                    iTemp = binaryReader.ReadInt32();

                    pState.lHoleEndTime = ByteDanceUtils.Swab32(iTemp);
                    pState.fGap = true;
                }
                else if (((ushort)i1 == 0x0000FFFF) && (Int32)u1 < 0)//this branch is to handle small rt values that are negative
                {
                    // A high part of −1 (0xFFFF) with a negative low part takes the low part as a
                    // signed 32-bit value, so low 0xFFFFFF9C gives −100.
                    pState.dX = (Int32)u1;
                    pState.dX *= pState.dScale;
                }
                else
                {
                    // The literal 0x100000000 is a long, so the 48-bit sum is computed in 64 bits:
                    // high 1 and low 5 give 4294967301.
                    pState.dX = ((i1 * 0x100000000) + u1) * pState.dScale;
                }

            }
            else
            {
                // Runs only while InitTest is positive and acts on its last step. If the previous
                // difference exceeds ten times this record's magnitude, that difference is removed
                // from dX and the sum restarts from there. OpenRead starts InitTest at 0, so the
                // check is skipped there.
                if (pState.InitTest > 0)
                {
                    if (pState.InitTest == 1)
                    {
                        int iDiff = (pState.D2X > 0) ? pState.D2X : -pState.D2X;

                        if (((pState.dDX > 0.0) ? pState.dDX : -pState.dDX) > 10 * iDiff * pState.dScale)
                        {
                            pState.dDX = 0;

                            pState.dX -= pState.dDXold;
                            pState.dDXold = 0.0;
                            pState.dXold = pState.dX;
                        }


                    }
                    pState.InitTest--;
                }
                    pState.dDX = pState.D2X * pState.dScale + pState.dDXold;
                    pState.dX = pState.dDX + pState.dXold;
                   
            }



            // Both values are saved after every record, including escapes and holes, and carried
            // into the next call; a hole leaves dX unchanged and zeroes the difference.
            pState.dXold = pState.dX;
            pState.dDXold = pState.dDX;

        }
        /// <summary>
        /// Reads a big-endian signed 16 bit integer by swapping the two bytes of the buffer.
        /// Throws EndOfStreamException when fewer than two bytes remain.
        /// </summary>
        short ReadSwappedInt16(System.IO.BinaryReader binaryReader)
        {
            byte[] buffer2 = binaryReader.ReadBytes(2);
            if(buffer2.Length < 2)
            {
                throw new EndOfStreamException();
            }
            // BitConverter reads in host order, so the swap gives big-endian decoding on
            // little-endian hosts: file bytes 01 02 give 258.
            byte buffer_temp = buffer2[0];
            buffer2[0] = (byte)buffer2[1];
            buffer2[1] = buffer_temp;
            return BitConverter.ToInt16(buffer2, 0);
        }

        /// <summary>
        /// Read an extended header of size 6144 bytes.  
        /// </summary>

        void ReadExtendedHeader(System.IO.BinaryReader binaryReader)
        {
            int i;
            System.Byte[] bInBuffer = new System.Byte[1024];

            #region Read part1

            // The Unicode slots are 21, 511, 511, 511, 511, 101, 41, 41 and 511 bytes wide and
            // start right after HeaderVersion with no seek.
            bInBuffer = binaryReader.ReadBytes(21);
            m_FH.FileNumUStr = ByteDanceUtils.PascalUToCString(bInBuffer);

            bInBuffer = binaryReader.ReadBytes(511);
            m_FH.FileUStr = ByteDanceUtils.PascalUToCString(bInBuffer);

            bInBuffer = binaryReader.ReadBytes(511);
            m_FH.SampleNameUStr = ByteDanceUtils.PascalUToCString(bInBuffer);
            bInBuffer = binaryReader.ReadBytes(511);
            m_FH.BarcodeUStr = ByteDanceUtils.PascalUToCString(bInBuffer);

            bInBuffer = binaryReader.ReadBytes(511); 
            m_FH.OperatorUStr = ByteDanceUtils.PascalUToCString(bInBuffer);
            bInBuffer = binaryReader.ReadBytes(101);

            m_FH.DateTimeUStr = ByteDanceUtils.PascalUToCString(bInBuffer);

            bInBuffer = binaryReader.ReadBytes(41); 
            m_FH.InstModelUStr = ByteDanceUtils.PascalUToCString(bInBuffer);

            bInBuffer = binaryReader.ReadBytes(41);
            m_FH.InletUStr = ByteDanceUtils.PascalUToCString(bInBuffer);

            bInBuffer = binaryReader.ReadBytes(511);
            m_FH.MethodFileUStr = ByteDanceUtils.PascalUToCString(bInBuffer);

            #endregion

            // The rest of the first 4096 bytes is skipped; the signal header follows at 4096.

            binaryReader.BaseStream.Seek(4096, System.IO.SeekOrigin.Begin);

            // The signal header at 4096 begins with its own size and version words, then the
            // per-signal entries in the same 34-byte form as the conventional header, except for
            // how Zero is decoded.
            m_SH.HeaderSize = ByteDanceUtils.Swab32(binaryReader.ReadUInt32());
            m_SH.HeaderVersion = ByteDanceUtils.Swab32(binaryReader.ReadUInt32());

            for (i = 0; i < m_SH.m_signal.Length; i++)
            {
                m_SH.m_signal[i].Present = binaryReader.ReadByte();
                m_SH.m_signal[i].WordAlign = binaryReader.ReadByte();
                m_SH.m_signal[i].Detector = ByteDanceUtils.Swab16(binaryReader.ReadUInt16());
                m_SH.m_signal[i].Method = ByteDanceUtils.Swab16(binaryReader.ReadUInt16());

                //single-precision signal which needs to be Swapped first
                bInBuffer = binaryReader.ReadBytes(4);
                m_SH.m_signal[i].Zero = ByteDanceUtils.SwabSingle(bInBuffer);

                m_SH.m_signal[i].Min = ByteDanceUtils.Swab32(binaryReader.ReadUInt32());
                m_SH.m_signal[i].Max = ByteDanceUtils.Swab32(binaryReader.ReadUInt32());
                m_SH.m_signal[i].BunchPower = ByteDanceUtils.Swab32(binaryReader.ReadUInt32());
                m_SH.m_signal[i].PeakWidth = binaryReader.ReadDouble();
                m_SH.m_signal[i].Version = ByteDanceUtils.Swab32(binaryReader.ReadUInt32());
            }

            // After the entries come a 41-byte units slot and a 511-byte description slot, then
            // the intercept and slope as two byte-swapped 8-byte doubles.
            bInBuffer = binaryReader.ReadBytes(41);
            m_SH.m_signalU.UnitsUStr = ByteDanceUtils.PascalUToCString(bInBuffer);
            bInBuffer = binaryReader.ReadBytes(511);
            m_SH.m_signalU.SigDescrUStr = ByteDanceUtils.PascalUToCString(bInBuffer);
            bInBuffer = binaryReader.ReadBytes(8);
            m_SH.m_signalU.Intercept = ByteDanceUtils.SwabDouble(bInBuffer);

            bInBuffer = binaryReader.ReadBytes(8);
            m_SH.m_signalU.Slope = ByteDanceUtils.SwabDouble(bInBuffer);
            // Each check entry is a 41-byte extension slot followed by 8 checksum bytes, kept raw
            // without conversion.
            for (i = 0; i < m_SH.m_check.Length; i++)
            {
                bInBuffer = binaryReader.ReadBytes(41);
                m_SH.m_check[i].FileExtensionUStr = ByteDanceUtils.PascalUToCString(bInBuffer);
                m_SH.m_check[i].CheckSum = binaryReader.ReadBytes(8);
            }
        }
        /// <summary>
        /// Creates both header holders that OpenRead fills field by field; as the only constructor,
        /// it makes sure m_FH and m_SH are set before any read.
        /// </summary>
        public GC6890DataFile()
        {
            m_FH = new DataFileHeader6890U();
            m_SH = new SignalHeader6890U();
        }

        #region IChemStationDataFile Members
        public int GetNumPoints()
        {
            return listY.Count;
        }

        /// <summary>
        /// A first index of 0 returns the time in minutes and 1 returns the value. Any other first
        /// index, or a point index outside 0..Count−1, throws IndexOutOfRangeException. The bound
        /// check uses listY alone because both lists grow together.
        /// </summary>
        public double this[int iTimeOrAbundance, int jPointNumber]
        {
            get
            {
                if ((iTimeOrAbundance != 0) && iTimeOrAbundance != 1)
                {
                    throw new IndexOutOfRangeException();
                }

                if ((0 > jPointNumber) || (listY.Count <= jPointNumber))
                {
                    throw new IndexOutOfRangeException();
                }

                if (iTimeOrAbundance == 0)
                {
                    return listX[jPointNumber];
                }

                return listY[jPointNumber];
            }
        }

        /// <summary>
        /// ToArray returns a new array, so changes to it do not reach listY.
        /// </summary>
        public double[] GetYArray()
        {
            return listY.ToArray();
        }

        public string SampleName
        {
            get
            {
                // If we are using extended header, return the unicode versions
                if (!m_bUsesExtendedHeader)
                {
                    return m_FH.SampleName;
                }
                else
                {
                    return m_FH.SampleNameUStr;
                }
            }
        }



        /// <summary>
        /// Same rule as SampleName: the single-byte field for the conventional layout, the Unicode
        /// one for the extended layout.
        /// </summary>
        public string ActualBarcode
        {
            get
            {
                if (!m_bUsesExtendedHeader)
                {
                    return m_FH.Barcode;
                }
                else
                {
                    return m_FH.BarcodeUStr;
                }
            }
        }

        public string Operator
        {
            get
            {
                if (!m_bUsesExtendedHeader)
                {
                    return m_FH.Operator;
                }
                else
                {
                    return m_FH.OperatorUStr;
                }
            }
        }

        public string DateTime
        {
            get
            {
                if (!m_bUsesExtendedHeader)
                {
                    return m_FH.DateTime;
                }
                else
                {
                    return m_FH.DateTimeUStr;
                }
            }
        }


        public string MethodFile
        {
            get
            {
                if (!m_bUsesExtendedHeader)
                {
                    return m_FH.MethodFile;
                }
                else
                {
                    return m_FH.MethodFileUStr;
                }
            }
        }

    

        /// <summary>
        /// AlsBottle comes from the common header block in both layouts, so no layout check is
        /// needed; it is returned as decimal text.
        /// </summary>
        public string Vial
        {
            get
            {
                return m_FH.AlsBottle.ToString();
            }
        }

        public string InstrumentName
        {
            get
            {
                if (!m_bUsesExtendedHeader)
                {
                    return m_FH.InstModel;
                }
                else
                {
                    return m_FH.InstModelUStr;
                }
            }
        }

        #endregion
        #endregion
    }
   
}
