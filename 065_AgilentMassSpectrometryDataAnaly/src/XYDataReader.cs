using System;
using System.Diagnostics;
using System.IO;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    internal static class XYDataReader
    {
        // Read the X array.
        // The "br" BinaryReader must already be positioned at the beginning of the
        // data array.
        internal static double[] ReadXArray(BinaryReader br, int numDataPoints, SignalPointValueFormat pointValueFormat)
        {
            double[] xArray = new double[numDataPoints];

            switch (pointValueFormat.StorageScheme)
            {
                case PointValueStorageScheme.PSS_XStartXPerPoint:
                {
                    // Each X value is not stored in the data file.
                    // Instead, the first X value is stored.  Then each subsequent
                    // X value is added to the difference between two successive X values.
                    double xStart, xPerPoint, xValue;
                    switch (pointValueFormat.DataType)
                    {
                        case DataFileValueDataType.DFVT_SINGLE:
                            xStart = br.ReadSingle();
                            xPerPoint = br.ReadSingle();
                            break;
                        case DataFileValueDataType.DFVT_DOUBLE:
                            xStart = br.ReadDouble();
                            xPerPoint = br.ReadDouble();
                            break;
                        default:
                            throw new ApplicationException("Unsupported x data type: " + pointValueFormat.DataType);
                    }
                    xValue = xStart;
                    for (int i = 0; i < numDataPoints; ++i)
                    {
                        xArray[i] = xValue;
                        xValue += xPerPoint;
                    }
                    break;
                }
                case PointValueStorageScheme.PSS_ArrayOfXyValues:
                {
                    int numBytesToRead = 0;
                    switch (pointValueFormat.DataType)
                    {
                        case DataFileValueDataType.DFVT_SINGLE:
                        {
                            float[] singleArray = new float[numDataPoints];
                            ReadArrayAsFloat32(singleArray, br);
                            for (int i = 0; i < numDataPoints; ++i)
                            {
                                xArray[i] = singleArray[i];
                            }
                            break;
                        }
                        case DataFileValueDataType.DFVT_DOUBLE:
                            numBytesToRead = numDataPoints * 8;
                            ReadArrayBytes(xArray, numBytesToRead, br);
                            break;
                        default:
                            throw new ApplicationException("Unsupported X data type: " + pointValueFormat.DataType);
                    }
                    break;
                }
                default:
                    throw new ApplicationException("Unsupported X point value storage scheme: " + pointValueFormat.StorageScheme);
            }

            ApplyScaleFactor(pointValueFormat.ScaleFactor, xArray);
            return xArray;
        }

        // Read the Y array and convert it to floats.
        // The "br" BinaryReader must already be positioned at the beginning of the
        // data array.
        internal static float[] ReadYArray(BinaryReader br, int numDataPoints, SignalPointValueFormat pointValueFormat)
        {
            float[] yArray = new float[numDataPoints];
            if (pointValueFormat.StorageScheme != PointValueStorageScheme.PSS_ArrayOfXyValues)
            {
                throw new ApplicationException("Unsupported Y point value storage scheme: " + pointValueFormat.StorageScheme);
            }
            switch (pointValueFormat.DataType)
            {
                case DataFileValueDataType.DFVT_INT16:
                    ReadArrayAsInt16(yArray, br);
                    break;
                case DataFileValueDataType.DFVT_INT32:
                    ReadArrayAsInt32(yArray, br);
                    break;
                case DataFileValueDataType.DFVT_INT64:
                    ReadArrayAsInt64(yArray, br);
                    break;
                case DataFileValueDataType.DFVT_SINGLE:
                    ReadArrayAsFloat32(yArray, br);
                    break;
                case DataFileValueDataType.DFVT_DOUBLE:
                    ReadArrayAsFloat64(yArray, br);
                    break;
                default:
                    throw new ApplicationException("Unsupported Y data type: " + pointValueFormat.DataType);
            }
            ApplyScaleFactor((float)(pointValueFormat.ScaleFactor), yArray);
            return yArray;
        }

        private static void ReadArrayAsInt16(float[] array, BinaryReader br)
        {
            int numDataPoints = array.Length;
            int numBytes = numDataPoints * 2;
            Int16[] temp = new Int16[numDataPoints];
            ReadArrayBytes(temp, numBytes, br);
            for (int i = 0; i < numDataPoints; ++i)
            {
                array[i] = temp[i];
            }
        }

        private static void ReadArrayAsInt32(float[] array, BinaryReader br)
        {
            int numDataPoints = array.Length;
            int numBytes = numDataPoints * 4;
            Int32[] temp = new Int32[numDataPoints];
            ReadArrayBytes(temp, numBytes, br);
            for (int i = 0; i < numDataPoints; ++i)
            {
                array[i] = temp[i];
            }
        }

        private static void ReadArrayAsInt64(float[] array, BinaryReader br)
        {
#if DEBUG
            Debug.Assert(sizeof(Int64) == 8);
#endif
            int numDataPoints = array.Length;
            int numBytes = numDataPoints * 8;
            Int64[] temp = new Int64[numDataPoints];
            ReadArrayBytes(temp, numBytes, br);
            for (int i = 0; i < numDataPoints; ++i)
            {
                array[i] = temp[i];
            }
        }

        private static void ReadArrayAsFloat32(float[] array, BinaryReader br)
        {
#if DEBUG
            Debug.Assert(sizeof(float) == 4);
#endif
            int numBytes = array.Length * 4;
            ReadArrayBytes(array, numBytes, br);
        }

        private static void ReadArrayAsFloat64(float[] array, BinaryReader br)
        {
            int numDataPoints = array.Length;
            int numBytes = numDataPoints * 8;
            double[] temp = new double[numDataPoints];
            ReadArrayBytes(temp, numBytes, br);
            for (int i = 0; i < numDataPoints; ++i)
            {
                array[i] = (float)temp[i];
            }
        }

        // Read an array of the appropriate numBytes from 
        // the BinaryReader's current position.
        private static void ReadArrayBytes(Array temp, int numBytes, BinaryReader br)
        {
            byte[] bytes = new byte[numBytes];
            br.Read(bytes, 0, numBytes);
            Buffer.BlockCopy(bytes, 0, temp, 0, numBytes);
        }

        private static void ApplyScaleFactor(float scaleFactor, float[] array)
        {
            if (scaleFactor != 1.0)
            {
                for (int i = 0; i < array.Length; ++i)
                {
                    array[i] *= scaleFactor;
                }
            }
        }

        private static void ApplyScaleFactor(double scaleFactor, double[] array)
        {
            if (scaleFactor != 1.0)
            {
                for (int i = 0; i < array.Length; ++i)
                {
                    array[i] *= scaleFactor;
                }
            }
        }

    }
}
