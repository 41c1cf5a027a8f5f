/*
 * Static helpers for translating instrument data files: they decode length-prefixed byte strings,
 * reverse the byte order of integers and floating-point values, unpack packed abundance values,
 * and turn month names, sample types and plate positions into numbers or display strings. Device
 * lookup turns a model number into a DeviceType, a StoredDataType and a device name, either by
 * scanning a Devices list in an XmlDocument or by a fixed switch. The XML-taking
 * GetSpecifiedDeviceFromModelNumber tries the XML path first and falls back to the switch on any
 * exception. The per-category model-number lists are static shared state, filled once by
 * FillModelNumbers on the first call of either GetSpecifiedDeviceFromModelNumber overload and only
 * read afterwards.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

using System.Globalization;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using System.Xml;
using System.IO;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.DataAnalysis;
namespace Agilent.MassSpectrometry.DataAnalysis
{
    // Translation-specific Utilities
    internal class CTranslateUtilities
    {
        /// <summary>
        /// Given a byte stream, convert it to a C-Type string
        /// </summary>
        /// <param name="strIn">Byte array of string data</param>
        /// <returns>.NET string that was encoded within byte array</returns>
        public static string PascalToCString(byte[] strIn)
        {
            // first byte contains length

            StringBuilder strBuilder = new StringBuilder();

            // Reads strIn[0] characters starting at index 1 and stops early at a zero byte, so {3,
            // 'A', 'B', 'C'} gives "ABC" and {3, 'A', 0, 'C'} gives "A". A length byte of 0 gives
            // an empty string. An empty array throws IndexOutOfRangeException on strIn[0], and so
            // does a length byte that runs past the end of the array.
            for (int i = 0; i < strIn[0]; i++)
            {
                // Convert.ToChar(byte) yields the char with the same code 0–255, so each byte
                // becomes one character with no encoding step.
                char ch = Convert.ToChar(strIn[i + 1]);
                if (ch == 0)
                    break;
                strBuilder.Append(ch);
            }

            return strBuilder.ToString();
        }

        /// <summary>
        /// Given a byte stream, convert it to a C-Type string
        /// </summary>
        /// <param name="strIn">Byte array of string data</param>
        /// <returns>.NET string that was encoded within byte array</returns>

        public static string PascalUToCString(byte[] strIn)
        {
            // first byte contains length

            StringBuilder strBuilder = new StringBuilder();

            // Here the length byte counts 16-bit characters rather than bytes, and character i is
            // read from bytes 2i+1 and 2i+2, so the array needs 2*strIn[0]+1 bytes unless a zero
            // character ends the loop sooner.
            for (int i = 0; i < strIn[0]; i++)
            {
                // BitConverter reads the pair in the machine's byte order, so on a little-endian
                // machine {2, 0x41, 0x00, 0x42, 0x00} gives "AB".
                char ch = Convert.ToChar(System.BitConverter.ToUInt16(strIn, i * 2 + 1));
                if (ch == 0)
                    break;
                strBuilder.Append(ch);
            }

            return strBuilder.ToString();
        }

        /// <summary>
        /// Exchanges the two bytes, so 0x1234 becomes 0x3412. The mask after the right shift drops
        /// the sign bits that &gt;&gt; copies in for negative values: (short)0x80FF yields 0xFF80.
        /// </summary>
        public static Int16 Swap16(Int16 i)
        {
            int sec = (i << 8) & 0xFF00;
            int first = (i >> 8) & 0x00FF;
            return (short)(sec | first);
        }

        /// <summary>
        /// Same exchange for unsigned values, where no sign bits need masking; 0xABCD becomes
        /// 0xCDAB.
        /// </summary>
        public static UInt16 Swap16(UInt16 u)
        {
            return (UInt16)(((u & 0xFF) << 8) | ((u >> 8) & 0xFF));
        }

        /// <summary>
        /// Reverses all four bytes, so 0x11223344 becomes 0x44332211. Each byte is isolated and
        /// cast to byte before being shifted into its mirrored position.
        /// </summary>
        public static Int32 Swap32(Int32 s)
        {
            return (((byte)(s & 0xff)) << 24) |
                (((byte)((s & 0xff00) >> 8)) << 16) |
                (((byte)((s & 0xff0000) >> 16)) << 8) |
                (byte)((s & 0xff000000) >> 24);
        }

        public static UInt32 Swap32(UInt32 u)
        {
            // Casting each isolated byte to uint before the shift keeps the whole expression in
            // unsigned arithmetic, so a high byte of 0x80 or more does not become a negative int.
            return (((uint)(byte)(u & 0xff)) << 24) |
                (((uint)(byte)((u & 0xff00) >> 8)) << 16) |
                (((uint)(byte)((u & 0xff0000) >> 16)) << 8) |
                (byte)((u & 0xff000000) >> 24);
        }

        public static double SwapDouble(byte[] bytes)
        {
            // Reverses the first eight bytes before BitConverter reads them in the machine's
            // order, so on a little-endian machine the input is read as a big-endian double; bytes
            // past index 7 are ignored.
            return System.BitConverter.ToDouble(new byte[] { bytes[7], bytes[6], bytes[5], bytes[4], bytes[3], bytes[2], bytes[1], bytes[0] }, 0);
        }

        public static float SwapSingle(byte[] bytes)
        {
            // Same reversal for a four-byte single; bytes past index 3 are ignored.
            return System.BitConverter.ToSingle(new byte[] { bytes[3], bytes[2], bytes[1], bytes[0] }, 0);
        }

        /// <summary>
        /// Convert 16 bit value stored in DevStats.ADCOffset to a 
        /// 32-bit integer.  The lower 14 bits gets shifted left
        /// 0 - 3 times depending on whatever the upper 2 bits are
        /// equal to.
        /// 
        /// 11 - shift left 3 times
        /// 10 - shift left 2 times
        /// 01 - shift left 1 time
        /// 00 - Leave as is
        /// 
        /// </summary>
        /// <param name="packed">16-bit int stored in DevStats</param>
        /// <returns>Converted value</returns>

        static UInt16 MSFHG_EXPINC = 0x4000;

        /// <summary>
        /// MSFHG_EXPINC (0x4000) is one step of the two-bit field in bits 14–15, so subtracting it
        /// in the loop counts that field down to zero.
        /// </summary>
        public static uint UnpackAbundance(Int16 packed)
        {
            // Extract bits 16 and 15- 
            // basically this determines if the (uint) of bits 14-1-
            // should be shifted left 3 units.  
            int exponent = packed & 0xC000;
            // The low 14 bits are the mantissa. Promoting a negative Int16 to int sign-extends it,
            // but the 0xC000 mask above keeps only bits 14–15, so exponent is always 0, 0x4000,
            // 0x8000 or 0xC000.
            int value = packed & 0x3FFF;

            // Shift - While exponent != 0 bits left 3
            while (exponent != 0)
            {
                // Each pass shifts by three bits, so the loop runs 0–3 times for a total shift of
                // 0, 3, 6 or 9 bits. For example, 0x4001 gives 8 and 0x8001 gives 64, and the
                // largest input, field 11 with mantissa 0x3FFF, gives 0x3FFF << 9 = 0x7FFE00,
                // which still fits in an int.
                value <<= 3;
                exponent -= MSFHG_EXPINC;
            }

            return (uint)value;
        }

        public static int GetNumberOfMonth(string month)
        {
            // Matches three-letter or full English month names regardless of case. Anything else,
            // including "SEPT", falls through to -1, and a null month throws
            // NullReferenceException.
            switch (month.ToUpper(CultureInfo.InvariantCulture))
            {
                case "JAN":
                case "JANUARY":
                    return 1;
                case "FEB":
                case "FEBRUARY":
                    return 2;
                case "MAR":
                case "MARCH":
                    return 3;
                case "APR":
                case "APRIL":
                    return 4;
                case "MAY":
                    return 5;
                case "JUN":
                case "JUNE":
                    return 6;
                case "JUL":
                case "JULY":
                    return 7;
                case "AUG":
                case "AUGUST":
                    return 8;
                case "SEP":
                case "SEPTEMBER":
                    return 9;
                case "OCT":
                case "OCTOBER":
                    return 10;
                case "NOV":
                case "NOVEMBER":
                    return 11;
                case "DEC":
                case "DECEMBER":
                    return 12;
            }

            return -1;
        }

        /// <summary>
        /// Looks the model number up in the Devices element of the given XML. The first Devices
        /// child whose ModelNumber matches supplies the device type and stored type, and the device
        /// name then comes from the device configuration information.
        /// </summary>
        public static void GetDeviceNameDeviceTypeAndStoredDataType(ref XmlDocument instrumentType,
            string DeviceModelNumber, out string deviceName, out DeviceType deviceType, out StoredDataType storedType)
        {
            deviceName = string.Empty;
            deviceType = DeviceType.Empty;
            storedType = StoredDataType.None;
            char[] charsToTrim = { '\"', ' ', '\'' };
            // Strips quotes, apostrophes and spaces from both ends and uppercases the input so it
            // can match the uppercased XML value. This runs before the try, so a null model number
            // throws without the trace message.
            DeviceModelNumber = DeviceModelNumber.ToUpper().Trim(charsToTrim);

            try
            {
                DeviceModelNumber.Trim().ToUpper(System.Globalization.CultureInfo.InvariantCulture);

                // Walks every direct child of Devices under the document element and casts each
                // one to XmlElement.
                for (XmlNode child = instrumentType.DocumentElement.SelectSingleNode("Devices").FirstChild; child != null; child = child.NextSibling)
                {
                    XmlElement device = (XmlElement)child;
                    string sModelNumber = device.SelectSingleNode("ModelNumber").InnerText;

                        // Both sides are uppercased, so the model-number match ignores case.
                        if (DeviceModelNumber == sModelNumber.ToUpper(CultureInfo.InvariantCulture))
                        {
                            // DeviceType text is matched exactly, including case. Text not listed
                            // here leaves deviceType as Empty.
                            switch (device.SelectSingleNode("DeviceType").InnerText)
                            {
                                case "TandemQuadrupole":
                                    deviceType = DeviceType.GCMSTqMassSpec;
                                    break;
                                case "MSTOF":
                                    deviceType = DeviceType.GCMSTOFMassSpec;
                                    break;
                                case "Quadrupole":
                                    deviceType = DeviceType.GCMSqMassSpec;
                                    break;
                                case "MSQTOF":
                                    deviceType = DeviceType.GCMSQTOFMassSpec;
                                    break;
                                case "IsoPump":
                                    deviceType = DeviceType.IsocraticPump;
                                    break;
                                case "QuatPump":
                                    deviceType = DeviceType.QuaternalPump;
                                    break;
                                case "BinaryPump":
                                    deviceType = DeviceType.GradientPump;
                                    break;
                                case "ALS":
                                    deviceType = DeviceType.Sampler;
                                    break;
                                case "VariableWavelengthDetector":
                                    deviceType = DeviceType.VarWaveLengthDetector;
                                    break;
                                case "MultiWavelengthDetector":
                                    deviceType = DeviceType.MultiWaveLengthDetector;
                                    break;
                                case "DiodeArrayDetector":
                                    deviceType = DeviceType.DiodeArrayDetector;
                                    break;
                                case "ThermostattedColumnCompartment":
                                    deviceType = DeviceType.ThermostattedColumnCompartment;
                                    break;
                                case "WellPlateSampler":
                                    deviceType = DeviceType.WellPlateSampler;
                                    break;
                                case "MicroWellPlateSampler":
                                    deviceType = DeviceType.sMicroWellPlateSampler;
                                    break;
                                case "ChipCube":
                                    deviceType = DeviceType.ChipCubeAutoSampler;
                                    break;
                                case "AnalogDigitalConverter":
                                    deviceType = DeviceType.AnalogDigitalConverter;
                                    break;
                                case "RefractiveIndexDetector":
                                    deviceType = DeviceType.RefractiveIndexDetector;
                                    break;
                                case "FluorescenceDetector":
                                    deviceType = DeviceType.FluorescenceDetector;
                                    break;
                                case "CapillaryPump":
                                    deviceType = DeviceType.CapillaryPump;
                                    break;
                                case "NanoPump":
                                    deviceType = DeviceType.NanoPump;
                                    break;
                                case "CANValves":
                                    deviceType = DeviceType.CanController;
                                    break;
                                case "CTCPAL":
                                    deviceType = DeviceType.CTCPAL;
                                    break;
                                case "EvaporativeLightScatteringDetector":
                                    deviceType = DeviceType.ELSD;
                                    break;
                            }

                            // A matched device with an unrecognised DeviceType ends the search at
                            // once, and the check after the loop then throws ArgumentException.
                            if (deviceType == DeviceType.Empty)
                                break;

                            // StoredType text not listed here leaves storedType as None without
                            // raising an error.
                            switch (device.SelectSingleNode("StoredType").InnerText)
                            {
                                case "Spectra":
                                    storedType = StoredDataType.Spectra;
                                    break;
                                case "Chromatograms":
                                    storedType = StoredDataType.Spectra;
                                    break;
                                case "InstrumentCurves":
                                    storedType = StoredDataType.InstrumentCurves;
                                    break;
                                case "MassSpectra":
                                    storedType = StoredDataType.MassSpectra;
                                    break;
                                case "All":
                                    storedType = StoredDataType.Export;
                                    break;
                            }
                            // Stops at the first matching device, so later entries with the same
                            // model number are never read.
                            break;
                        }
                }

                // Reached both when no device matches and when the match had an unknown type;
                // either way the caller gets ArgumentException after the trace line below.
                if (deviceType == DeviceType.Empty)
                    throw new ArgumentException("Unknown device type specified");

                IBDAFileInformation fileInformation = DeviceConfigInfo.GetDeviceConfigInformation();
                // The name is resolved from the device type alone, so two model numbers with the
                // same type get the same name.
                deviceName = fileInformation.GetDeviceName(deviceType);
            }
            catch (Exception exc)
            {
                // Logs the model number and message, then rethrows with the original stack trace,
                // so the caller still sees the failure.
                Trace.WriteLine("Error occured during obtaining device name from model number " + DeviceModelNumber.ToString() + " : Message - " + exc.Message);
                throw;
            }
        }

        /// <summary>
        /// Fixed-table version of the lookup that needs no XML. It sets all three out values for
        /// the model numbers it knows and throws ArgumentException for any other.
        /// </summary>
        public static void GetDeviceNameDeviceTypeAndStoredDataType(string DeviceModelNumber, out string deviceName, out DeviceType deviceType, out StoredDataType storedType)
        {
            deviceName = string.Empty;
            deviceType = DeviceType.Empty;
            storedType = StoredDataType.None;

            try
            {
                // Only whitespace is trimmed here, not quotes, and uppercasing uses the invariant
                // culture, so "g1946a " matches "G1946A" but "'G1946A'" does not.
                switch (DeviceModelNumber.Trim().ToUpper(System.Globalization.CultureInfo.InvariantCulture))
                {
                    #region MSDs
                    case "G1946A": //G1946 specific 
                        deviceType = DeviceType.GCMSqMassSpec;
                        storedType = StoredDataType.MassSpectra;
                        break;

                    case "G6210A":
                    case "G6220A":
                        deviceType = DeviceType.GCMSTOFMassSpec;
                        storedType = StoredDataType.MassSpectra;
                        break;

                    case "G6410A":
                        deviceType = DeviceType.GCMSTqMassSpec;
                        storedType = StoredDataType.MassSpectra;
                        break;

                    case "G6510A":
                    case "G6520A":
                        deviceType = DeviceType.GCMSQTOFMassSpec;
                        storedType = StoredDataType.MassSpectra;
                        break;
                    #endregion

                    #region Pump
                    case "G1310A":
                    case "G1310B":
                        deviceType = DeviceType.IsocraticPump;
                        storedType = StoredDataType.InstrumentCurves;
                        break;

                    case "G1311A":
                    case "G1311B":
                    case "G1311C":
                    case "G4204A":
                    case "G5611A":	// was returning G1311As... issue in Data system
                        deviceType = DeviceType.QuaternalPump;
                        storedType = StoredDataType.InstrumentCurves;
                        break;

                    case "G1312A":
                    case "G1312B":
                    case "G4220A":
                    case "G1312C":
                    case "G4220B":
                    case "G4302A":
                        deviceType = DeviceType.GradientPump;
                        storedType = StoredDataType.InstrumentCurves;
                        break;
                    #endregion

                    #region ALS
                    case "G1313A": // G1313
                    case "G1329A": // _ for G1330A Therm ALS
                    case "G1329B": 
                    case "G4303A":
                        deviceType = DeviceType.Sampler;
                        storedType = StoredDataType.InstrumentCurves;
                        break;

                    #endregion

                    #region Detectors
                    case "G1314A":
                    case "G1314B":
                    case "G1314C":
                    case "G1314D":
                    case "G1314E":
                    case "G1314F":
                        deviceType = DeviceType.VarWaveLengthDetector;
                        storedType = StoredDataType.Spectra;
                        break;

                    case "G1365A":
                    case "G1365B":
                    case "G1365C":
                    case "G1365D":
                        deviceType = DeviceType.MultiWaveLengthDetector;
                        storedType = StoredDataType.Run;
                        break;

                    case "G1315A":
                    case "G1315B":
                    case "G1315C":
                    case "G1315D":
                    case "HP 1040A":
                    case "DAD":
                    case "1050DAD": // For Test
                    case "G4212A":
                    case "G4212B":
                        deviceType = DeviceType.DiodeArrayDetector;
                        storedType = StoredDataType.Spectra;
                        break;


                    case "G1316A":
                    case "G1316B":
                    case "G1316C":
                        deviceType = DeviceType.ThermostattedColumnCompartment;
                        storedType = StoredDataType.InstrumentCurves;
                        break;

                    case "G1367E":
                    case "G1367D":
                    case "G5667A":
                    case "G4226A":
                    case "G1367C":
                    case "G1367B":
                    case "G1367A":
                        deviceType = DeviceType.WellPlateSampler;
                        storedType = StoredDataType.InstrumentCurves;
                        break;

                    case "G1377A":
                    case "G1378A":
                        deviceType = DeviceType.sMicroWellPlateSampler;
                        storedType = StoredDataType.InstrumentCurves;
                        break;

                    case "G4240A":
                        deviceType = DeviceType.ChipCubeAutoSampler;
                        storedType = StoredDataType.InstrumentCurves;
                        break;

                    case "ADC35900E":
                    case "35900":  // for E.TA test files
                        deviceType = DeviceType.AnalogDigitalConverter;
                        storedType = StoredDataType.Spectra;
                        break;

                    case "G1362A":
                        deviceType = DeviceType.RefractiveIndexDetector;
                        storedType = StoredDataType.Spectra;
                        break;

                    case "G1321A":
                    case "G1321B":
                    case "G1321C":
                        deviceType = DeviceType.FluorescenceDetector;
                        storedType = StoredDataType.Run;
                        break;

                    case "G1376A":
                        deviceType = DeviceType.CapillaryPump;
                        storedType = StoredDataType.InstrumentCurves;
                        break;

                    case "G2226A":
                        deviceType = DeviceType.NanoPump;
                        storedType = StoredDataType.InstrumentCurves;
                        break;

                    case "G1157A":
                    case "G1157B":
                    case "G1158A":
                    case "G1158B":
                    case "G1159A":
                    case "G1160A":
                    case "G1162A":
                    case "G1163A":
                    case "G1170A":
                        deviceType = DeviceType.CanController;
                        storedType = StoredDataType.InstrumentCurves;
                        break;
                    case "CTCPAL":
                        deviceType = DeviceType.CTCPAL;
                        storedType = StoredDataType.InstrumentCurves;
                        break;

                    case "G4218A":
                    case "G4260A":
                    case "G4261A":
                    case "G4260B":
                    case "G4261B":
                    case "LT-ELSD":
                        deviceType = DeviceType.ELSD;
                        storedType = StoredDataType.Spectra;
                        break;

                        // 10.0 INFINITY II MODULES
                    case "G4286A": // G4286A Diode array Detector
                    case "G4286B": // G4286B Diode array Detector
                        deviceType = DeviceType.DiodeArrayDetector;
                        storedType = StoredDataType.Spectra;
                        break;
                    case "G4288A": // G4288A Multiple Wavelength Detector
                    case "G4288B": // G4288B Multiple Wavelength Detector
                    case "G4288C": // G4288C Multiple Wavelength Detector
                        deviceType = DeviceType.MultiWaveLengthDetector;
                        storedType = StoredDataType.Run;
                        break;
                    case "G4289A": // G4289A Quat pump
                    case "G4289B": // G4289B Quat pump
                    case "G4291B": // G4291B Quat Micro flow pump
                    case "G4293B": // G4293B Quat Micro flow pump
                    case "G4289C": // G4289C Quat pump
                    case "G4293C": // G4293C Quat Micro flow pump
                        deviceType = DeviceType.QuaternalPump;
                        storedType = StoredDataType.InstrumentCurves;
                        break;
                    case "G4290A": // G4290A Binary  pump
                    case "G4290B": // G4290B Binary  pump
                    case "G4292B": // G4292B Binary Micro flow pump
                    case "G4290C": // G4290C Binary  pump
                        deviceType = DeviceType.GradientPump;
                        storedType = StoredDataType.InstrumentCurves;
                        break;
                    case "G4287A": // G4287A Variable Wavelength Detector
                    case "G4287B": // G4287B Variable Wavelength Detector
                    case "G4294B":
                        deviceType = DeviceType.VarWaveLengthDetector;
                        storedType = StoredDataType.Spectra;
                        break;
                    #endregion

                    // Unknown model numbers land here. The Empty check after the switch turns them
                    // into ArgumentException.
                    default:
                        deviceType = DeviceType.Empty;
                        break;
                }

                if (deviceType == DeviceType.Empty)
                    throw new ArgumentException("Unknown device type specified");

                // As in the XML version, the device name depends only on the resolved device type.
                IBDAFileInformation fileInformation = DeviceConfigInfo.GetDeviceConfigInformation();

                deviceName = fileInformation.GetDeviceName(deviceType);
            }
            catch (Exception exc)
            {
                // Logs the failure and rethrows it unchanged.
                Trace.WriteLine("Error occured during obtaining device name from model number " + DeviceModelNumber.ToString() + " : Message - " + exc.Message);
                throw;
            }

        }

        /// <summary>
        /// Reports whether modelNumber belongs to the category given by deviceClass and, when it
        /// does, resolves its DeviceType, trying the XML table first.
        /// </summary>
        public static bool GetSpecifiedDeviceFromModelNumber(ref XmlDocument instrumentType, 
            string modelNumber, string deviceClass, out DeviceType deviceType)
        {
            bool result = false;

            // Fills the shared lists before the arguments are checked, so even a call that throws
            // on bad arguments leaves them populated.
            FillModelNumbers();

            if (string.IsNullOrEmpty(modelNumber))
                throw new ArgumentException("Device model number can not be null or Empty");

            if (string.IsNullOrEmpty(deviceClass))
                throw new ArgumentException("Device category can not be null or Empty");

            // Category codes are matched case-sensitively. List.Contains also needs an exact,
            // case-sensitive model number with no surrounding spaces, so "g1315a" is not found.
            switch (deviceClass)
            {
                case "PMP":
                    result = m_PumpModelNumbers.Contains(modelNumber);
                    break;
                case "THM":
                    result = m_TCCModelNumbers.Contains(modelNumber);
                    break;
                case "DAD":
                    result = m_DADModelNumbers.Contains(modelNumber);
                    break;
                case "RID":
                    result = m_RIDModelNumbers.Contains(modelNumber);
                    break;
                case "VWD":
                    result = m_VWDModelNumbers.Contains(modelNumber);
                    break;
                case "FLD":
                    result = m_FLDModelNumbers.Contains(modelNumber);
                    break;
                case "MWD":
                    result = m_MWDModelNumbers.Contains(modelNumber);
                    break;
                case "ELS":
                    result = m_ELSDModelNumbers.Contains(modelNumber);
                    break;
                case "ADC":
                    result = m_ADCModelNumbers.Contains(modelNumber);
                    break;
                case "ECD":
                    result = m_ECDModelNumbers.Contains(modelNumber);
                    break;
                case "ALS":
                    result = m_InjectorsModelNumbers.Contains(modelNumber);
                    break;
                default:
                    throw new System.NotImplementedException("Device category not supported: " + deviceClass);
            }

            // A model number not in the category's list returns false with deviceType left as
            // Empty.
            deviceType = DeviceType.Empty;
            if (result)
            {
                string deviceViewString;
                StoredDataType storedtype;

                //when BDAProvider or instrumentType xml has been loaded, try to retreive deviceType
                try
                {
                    // Any exception from the XML lookup, such as no match or a missing node, is
                    // logged by that method and then handled here by retrying with the fixed
                    // switch. An exception from the switch lookup is not caught.
                    GetDeviceNameDeviceTypeAndStoredDataType(ref instrumentType, modelNumber, out deviceViewString,
                    out deviceType, out storedtype);
                }
                catch
                {
                    //older logic... when BDAProvider or instrumentType xml has not been loaded, retrieve deviceType based on modelnumber
                    GetDeviceNameDeviceTypeAndStoredDataType(modelNumber, out deviceViewString,
                        out deviceType, out storedtype); 
                }
            }

            // The return value reflects list membership only, not whether a device type was found.
            return result;
        }

        /// <summary>
        /// Same category check as the XML overload, but it resolves the device type only through
        /// the fixed switch.
        /// </summary>
        public static bool GetSpecifiedDeviceFromModelNumber(string modelNumber, string deviceClass, out DeviceType deviceType)
        {
            bool result = false;

            FillModelNumbers();

            if (string.IsNullOrEmpty(modelNumber))
                throw new ArgumentException("Device model number can not be null or Empty");

            if (string.IsNullOrEmpty(deviceClass))
                throw new ArgumentException("Device category can not be null or Empty");

            switch (deviceClass)
            {
                case "PMP":
                    result = m_PumpModelNumbers.Contains(modelNumber);
                    break;
                case "THM":
                    result = m_TCCModelNumbers.Contains(modelNumber);
                    break;
                case "DAD":
                    result = m_DADModelNumbers.Contains(modelNumber);
                    break;
                case "RID":
                    result = m_RIDModelNumbers.Contains(modelNumber);
                    break;
                case "VWD":
                    result = m_VWDModelNumbers.Contains(modelNumber);
                    break;
                case "FLD":
                    result = m_FLDModelNumbers.Contains(modelNumber);
                    break;
                case "MWD":
                    result = m_MWDModelNumbers.Contains(modelNumber);
                    break;
                case "ELS":
                    result = m_ELSDModelNumbers.Contains(modelNumber);
                    break;
                case "ADC":
                    result = m_ADCModelNumbers.Contains(modelNumber);
                    break;
                case "ECD":
                    result = m_ECDModelNumbers.Contains(modelNumber);
                    break;
                case "ALS":
                    result = m_InjectorsModelNumbers.Contains(modelNumber);
                    break;
                default:
                    throw new System.NotImplementedException("Device category not supported: " + deviceClass);
            }

            deviceType = DeviceType.Empty;
            // Every model number placed in the lists by FillModelNumbers also has a case in the
            // fixed switch, so a true result leads to a known device type there.
            if (result)
            {
                string deviceViewString;
                StoredDataType storedtype;

                //older logic... when BDAProvider or instrumentType xml has not been loaded, retrieve deviceType based on modelnumber
                GetDeviceNameDeviceTypeAndStoredDataType(modelNumber, out deviceViewString, out deviceType, out storedtype);
            }

            return result;
        }

        /// <summary>
        /// Static lists shared by all callers, one per category code, filled once by
        /// FillModelNumbers and only read with Contains afterwards.
        /// </summary>
        static List<String> m_PumpModelNumbers = new List<string>();
        static List<String> m_TCCModelNumbers = new List<string>();
        static List<String> m_InjectorsModelNumbers = new List<string>();
        static List<String> m_DADModelNumbers = new List<string>();
        static List<String> m_RIDModelNumbers = new List<string>();
        static List<String> m_FLDModelNumbers = new List<string>();
        static List<String> m_ELSDModelNumbers = new List<string>();
        static List<String> m_VWDModelNumbers = new List<string>();
        static List<String> m_MWDModelNumbers = new List<string>();
        static List<String> m_ADCModelNumbers = new List<string>();
        static List<String> m_ECDModelNumbers = new List<string>();

        private static void FillModelNumbers()
        {
            // A non-empty VWD list marks the lists as already filled, so later calls return here
            // without adding duplicates.
            if (m_VWDModelNumbers.Count > 0)
                return;

            m_VWDModelNumbers.Add("G1314A");
            m_VWDModelNumbers.Add("G1314B");
            m_VWDModelNumbers.Add("G1314C");
            m_VWDModelNumbers.Add("G1314D");
            m_VWDModelNumbers.Add("G1314E");

            m_DADModelNumbers.Add("G1315A");
            m_DADModelNumbers.Add("G1315B");
            m_DADModelNumbers.Add("G1315C");
            m_DADModelNumbers.Add("G1315D");
            m_DADModelNumbers.Add("HP 1040A");
            m_DADModelNumbers.Add("DAD");
            m_DADModelNumbers.Add("1050DAD");
            m_DADModelNumbers.Add("G4212A");
            m_DADModelNumbers.Add("G4212B");

            m_ADCModelNumbers.Add("ADC35900E");
            m_ADCModelNumbers.Add("35900");

            m_RIDModelNumbers.Add("G1362A");

            m_FLDModelNumbers.Add("G1321A");

            m_MWDModelNumbers.Add("G1365B");

            m_ELSDModelNumbers.Add("LT-ELSD");
            m_ELSDModelNumbers.Add("G4218A");
            m_ELSDModelNumbers.Add("G4260A");
            m_ELSDModelNumbers.Add("G4261A");
            m_ELSDModelNumbers.Add("G4260B");
            m_ELSDModelNumbers.Add("G4261B");

            m_PumpModelNumbers.Add("G1310A");
            m_PumpModelNumbers.Add("G1311A");
            m_PumpModelNumbers.Add("G1312A");
            m_PumpModelNumbers.Add("G1312B");
            m_PumpModelNumbers.Add("G1376A");
            m_PumpModelNumbers.Add("G2226A");
            m_PumpModelNumbers.Add("G4220A");

            m_InjectorsModelNumbers.Add("G1313A");
            m_InjectorsModelNumbers.Add("G1329A");
            m_InjectorsModelNumbers.Add("G1329B");
            m_InjectorsModelNumbers.Add("CTCPAL");

            m_InjectorsModelNumbers.Add("G1367A");
            m_InjectorsModelNumbers.Add("G1367B");
            m_InjectorsModelNumbers.Add("G1367C");
            m_InjectorsModelNumbers.Add("G1367D");

            m_InjectorsModelNumbers.Add("G1377A");
            m_InjectorsModelNumbers.Add("G1378A");

            m_InjectorsModelNumbers.Add("G4226A");

            m_TCCModelNumbers.Add("G1316A");
            m_TCCModelNumbers.Add("G1316B");
            m_TCCModelNumbers.Add("G1316C");

        }

        public enum Operate{
            GetDistinctXandCorrespondingY=0,
            GetDistinctXandAvgY =1
        }
        /// <summary>
        /// Splits an interleaved array of m/z, intensity pairs into two arrays of doubles.
        /// </summary>
        public static void ProduceMZAndIntensityVectors(float[] fArray, out double[] dMZ, out double[] dIntensity)
        {
            // Halving with >> 1 drops an odd trailing element, so {100, 5, 101, 7, 102} gives m/z
            // {100, 101} and intensity {5, 7}.
            int pointsCount = fArray.Length >> 1;

            dMZ = new double[pointsCount];
            dIntensity = new double[pointsCount];

            for (int i = 0; i < ((pointsCount << 1)); i += 2)
            {
                int index = (i >> 1);
                dMZ[index] = fArray[i];
                dIntensity[index] = fArray[i + 1];
            }
        }

        private const int PLATEPOS_MAX_LENGTH = 20;
        private const int PLATEPOS_BLANKRUN = -1;
        private const int PLATEPOS_INVALID = -999;
        private const int OFFSET_PLATECOL = 1;
        private const int OFFSET_PLATEROW = 64;
        /// <summary>
        /// A position number packs plate, row and column as plate*4096 + (row-1)*64 + (col-1);
        /// OFFSET_PLATEROW is the row stride and OFFSET_PLATECOL turns the 0-based column into a
        /// 1-based one.
        /// </summary>
        private const int OFFSET_PLATENUM = 4096;
        private const int MAX_PLATECOL = 64;
        private const int MAX_PLATEROW = 64;
        private const int MAX_PLATENUM = 99;

        private static int PlatePosGetPlateNum(int nPlatePosNumber)
        {
            int nPlateNumber = 0;
            // Integer division truncates toward zero, so any position from -4095 to 4095 gives
            // plate 0.
            nPlateNumber = (nPlatePosNumber / OFFSET_PLATENUM);
            // Plate numbers above 99 or below zero become 0, which the caller treats as "not a
            // plate position".
            if (nPlateNumber > MAX_PLATENUM || nPlateNumber < 0)
            {
                nPlateNumber = 0; // ignore plate number
            }
            return nPlateNumber;
        }

        private static int PlatePosGetColumn(int nPlatePosNumber)
        {
            int nPlateNumber = 0;
            int nPlateColumnNumber = 0;

            nPlateNumber = (nPlatePosNumber / OFFSET_PLATENUM);

            // The column is decoded only for plates 1–99 and is 0 otherwise. For 12420 (plate 3):
            // 12420 % 4096 = 132, and 1 + 132 % 64 = 5.
            if (nPlateNumber > 0 && nPlateNumber <= MAX_PLATENUM)
            {
                nPlatePosNumber %= OFFSET_PLATENUM;
                nPlateColumnNumber = OFFSET_PLATECOL + (nPlatePosNumber % OFFSET_PLATEROW);
            }
            return nPlateColumnNumber;
        }


        private static int PlatePosGetRow(int nPlatePosNumber)
        {
            int nPlateNumber = 0;
            int nPlateRowNumber = 0;

            nPlateNumber = (nPlatePosNumber / OFFSET_PLATENUM);
            if (nPlateNumber > 0 && nPlateNumber <= MAX_PLATENUM)
            {
                nPlatePosNumber %= OFFSET_PLATENUM;
                // For 12420 the remainder 132 gives row 1 + 132 / 64 = 3, which the formatter
                // turns into 'C'.
                nPlateRowNumber = 1 + (nPlatePosNumber / OFFSET_PLATEROW);
            }

            return nPlateRowNumber;
        }

        // The following function converts a Position number to 
        // the following format: "P3-A5"

        public static string GetSamplePositionStringFromNumber(int samplePos, bool shortFormat)
        {
            int PlateNumber = 0;

            string string1 = string.Empty;

            try
            {
                // The plate number picks the branch: plates 1–99 are formatted as plate positions,
                // and other values are handled as a blank run, an invalid value or a plain vial
                // number.
                PlateNumber = PlatePosGetPlateNum(samplePos);

                if (PlateNumber > 0)
                {
                    // For 12420 the short format gives "C-05", with the column padded to two
                    // digits, and the long format gives "P3-C5".
                    if (shortFormat)
                        string1 = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}-{1:00}",
                            Convert.ToChar(Convert.ToInt32('A') + PlatePosGetRow(samplePos) - 1),
                            PlatePosGetColumn(samplePos));
                    else
                        string1 = string.Format(System.Globalization.CultureInfo.InvariantCulture, "P{0}-{1}{2}", PlateNumber,
                            Convert.ToChar(Convert.ToInt32('A') + PlatePosGetRow(samplePos) - 1),
                            PlatePosGetColumn(samplePos));
                }
                else if (samplePos == PLATEPOS_BLANKRUN)
                {
                    // The blank-run marker -1 is returned as the text "-1".
                    string1 = PLATEPOS_BLANKRUN.ToString(System.Globalization.CultureInfo.InvariantCulture);
                }
                else if (samplePos < 0)
                {
                    // Any other negative value that does not decode to a valid plate becomes
                    // "invalid".
                    string1 = "invalid";
                }
                else
                {
                    // Non-negative numbers with no valid plate are formatted as a vial position
                    // through the "Str_VialPosition" resource format string.
                    string1 = string.Format(System.Globalization.CultureInfo.InvariantCulture, BaseUtilities.GetResourceString("Str_VialPosition", false), samplePos);
                }
            }
            catch
            {
                // Any exception, for example from the resource lookup or the format string, yields
                // an empty string instead of propagating.
                string1 = string.Empty;
            }
            return (string1);
        }
        public static string GetSamplePositionStringFromNumber(int samplePos)
        {
            // Defaults to the long "P<plate>-<row><column>" format.
            return GetSamplePositionStringFromNumber(samplePos, false);
        }
        public static void CopyDirectory(string source, string destination)
        {
            try
            {
                // Appends a separator so the subdirectory paths built below by string
                // concatenation stay inside destination. An empty destination throws here, is
                // caught by the outer handler, and nothing is copied.
                if (destination[destination.Length - 1] != Path.DirectorySeparatorChar)
                    destination += Path.DirectorySeparatorChar;
                if (!Directory.Exists(destination))
                {
                    Directory.CreateDirectory(destination);
                }

                // Lists both files and subdirectories of source. A missing source throws, and the
                // outer handler only logs it.
                string[] fileAndDirectoryArray = Directory.GetFileSystemEntries(source);
                foreach (string fileOrDirectoryName in fileAndDirectoryArray)
                {
                    // Sub directories
                    if (Directory.Exists(fileOrDirectoryName))
                    {
                        // Recurses into each subdirectory. The recursive call catches its own
                        // errors, so a failing subtree does not stop its siblings.
                        CopyDirectory(fileOrDirectoryName, destination + Path.GetFileName(fileOrDirectoryName));
                    }
                    else 
                    {
                        // files in directory
                        string destinationFilePath = Path.Combine(destination, Path.GetFileName(fileOrDirectoryName));
                        try
                        {
                            if (File.Exists(destinationFilePath))
                            {
                                // Resetting the attributes to Normal lets a read-only target be
                                // deleted before the copy.
                                File.SetAttributes(destinationFilePath, FileAttributes.Normal);
                                File.Delete(destinationFilePath);
                            }
                            // The existing target has already been removed, and overwrite is still
                            // passed as true.
                            File.Copy(fileOrDirectoryName, destinationFilePath, true);
                        }
                        catch
                        {
                            // A failing file is logged and skipped, and the loop continues with
                            // the next entry.
                            Trace.WriteLine("Error occurred while copying file" + fileOrDirectoryName + "Continue with other files");
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // Errors never reach the caller; a failure at this level only ends the copy of the
                // current directory.
                Trace.WriteLine("Error occured with message:" + exception.Message);
            }
        }

        public static string GetMassHunterSampleType(string chemstationSampleType)
        {
            // Maps the sample-type text case-insensitively, so "Standard" and "CALIBRATION" both
            // give "Calibration". A null argument throws NullReferenceException.
            switch (chemstationSampleType.ToUpper(CultureInfo.InvariantCulture))
            {
                case "UNKNOWN":
                    return "Sample";
                case "STANDARD":
                    return "Calibration";
                case "CALIBRATION":
                    return "Calibration";
                case "BLANK":
                    return "Blank";
                case "CONTROL SAMPLE":
                    return "QC";
                case "QUALITY CONTROL":
                    return "QC";
                case "DOUBLE BLANK":
                    return "DoubleBlank";
                case "SOLVENT":
                    return "DoubleBlank";
                default:
                    // Any unlisted type, as well as "UNKNOWN", maps to "Sample".
                    return "Sample"; //Unknown is the default.
            }
        }
    }
}
