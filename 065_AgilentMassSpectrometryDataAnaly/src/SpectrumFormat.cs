/*
 * Describes how one spectrum's points are stored: an ID, a storage mode, a compression scheme, an
 * x sampling type and one PointValueFormat per value in each point. It is either built from enums
 * in memory or filled by Read from a binary stream, and Write emits the same fields in the same
 * order, so the two must change together. The integer codes are what go to and from the stream;
 * the enum fields are derived from them after reading.
 */
using System.Collections.Generic;
using System.IO;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    class SpectrumFormat
    {
        /// <summary>
        /// Five Int32 header fields at 4 bytes each give 20; the PointValueFormat entries that
        /// follow are not counted.
        /// </summary>
        internal const int SIZE_IN_BYTES = 20;
        
        int          spectrumID;
        int          storageMode;
        int          compression;
        int          samplingType;
        int          numValuesPerPoint;
        List<PointValueFormat> pointValueFormats;

        MSStorageMode     msStorageMode;
        CompressionScheme compressionScheme;
        XSamplingType     xSamplingType;

        /// <summary>
        /// Leaves every field at its default, with no format list, until Read fills it.
        /// </summary>
        internal SpectrumFormat()
        {
        }

        internal SpectrumFormat(int spectrumId,
                                MSStorageMode msStorageMode,
                                CompressionScheme compressionScheme,
                                XSamplingType xSamplingType,
                                List<PointValueFormat> pointValueFormats)
        {
            this.spectrumID          = spectrumId;
            this.msStorageMode       = msStorageMode;
            this.compressionScheme   = compressionScheme;
            this.xSamplingType       = xSamplingType;
            this.storageMode         = (int)msStorageMode;
            this.compression         = (int)compressionScheme;
            this.samplingType        = (int)xSamplingType;
            // In this constructor the value count always equals the list length.
            this.numValuesPerPoint   = pointValueFormats.Count;
            this.pointValueFormats   = pointValueFormats;
        }

        internal int SpectrumID
        {
            get { return spectrumID;      }
        }

        internal int StorageMode
        {
            get { return storageMode;     }
        }

        internal int CompressionCode
        {
            get { return compression;     }
        }

        internal int SamplingCode
        {
            get { return samplingType;    }
        }

        internal int NumValuesPerPoint
        {
            get { return numValuesPerPoint;}
        }

        internal MSStorageMode MSStorageMode
        {
            get { return msStorageMode; }
        }

        internal XSamplingType XSamplingType
        {
            get { return xSamplingType; }
        }

        internal CompressionScheme CompressionScheme
        {
            get { return compressionScheme; }
        }

        internal PointValueFormat[] PointValueFormats
        {
            // ToArray returns a new array on each call, so callers cannot change the stored list
            // through it.
            get { return pointValueFormats.ToArray(); }
        }

        internal bool IsXTimeOfFlight
        {
            // it is assumed the first (0th) component is the X (so is always XValueType)
            get { return pointValueFormats[0].DataValueType == DataValueType.TimeOfFlight; }
        }

        /// <summary>
        /// Reads five Int32 values in the order Write emits them, then that many PointValueFormat
        /// entries; a negative count makes the List constructor throw.
        /// </summary>
        internal void Read(BinaryReader reader)
        {
            this.spectrumID     = reader.ReadInt32();
            this.storageMode    = reader.ReadInt32();
            this.compression    = reader.ReadInt32();
            this.samplingType   = reader.ReadInt32();
            this.numValuesPerPoint = reader.ReadInt32();

            this.pointValueFormats = new List<PointValueFormat>(numValuesPerPoint);
            for (int i = 0; i < numValuesPerPoint; ++i)
            {
                PointValueFormat pvFormat = new PointValueFormat();
                pvFormat.Read(reader);
                pointValueFormats.Add(pvFormat);
            }

            // The enum fields are set only here, so they stay at their defaults if this step is
            // skipped.
            InitDerivedFields();
        }

        internal void Write(BinaryWriter writer)
        {
            writer.Write(this.spectrumID);
            writer.Write(this.storageMode);
            writer.Write(this.compression);
            writer.Write(this.samplingType);
            writer.Write(this.numValuesPerPoint);
            foreach (PointValueFormat pointValueFormat in pointValueFormats)
            {
                pointValueFormat.Write(writer);
            }
        }

        void InitDerivedFields()
        {
            // Enum casts do not check the code, so an unknown integer becomes an enum value with
            // no named member.
            this.msStorageMode   = (MSStorageMode)     this.storageMode;
            this.xSamplingType   = (XSamplingType)     this.samplingType;
            this.compressionScheme = (CompressionScheme)this.compression;
        }
    }
} // Agilent.MassSpectrometry.DataAnalysis.Quantitative
