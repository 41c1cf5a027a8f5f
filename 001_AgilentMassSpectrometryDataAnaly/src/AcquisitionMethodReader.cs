using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Globalization;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry;


namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// This class is a D.00.00 Analysis Translation class represents an AcquisitionMethodReader.
    /// 
	/// This class emphasizes trying to read as much as the schema information as possible as opposed to just the sample info and
    /// data files so that we have greater flexibility and information about the previously run data.
    /// This can obviously change the transformation of schema information into D.00.00 analysis format..
	/// 
	/// Schema versions will be united under the acqmethod.xsd.
	/// </summary>
	public class AcquisitionMethodReader : IDisposable
	{

        #region Members

        #region Constants
        /// <summary>
        /// Logging categories; not used by the code shown.
        /// </summary>
        private const String CatBase    = "AcquisitionMethodReader";
        private const String CatError   = "[ERROR] AcquisitionMethodReader";
        private const String CatVerbose = "[VERBOSE] AcquisitionMethodReader";
        #endregion


        #region Datamembers
        AcquisitionMethod acqMethod;
        #endregion
        #endregion

        #region Constructors

        /// <summary>
        /// This constructor sets up an AcquisitionMethodReader based on an input acqMethod.
        /// </summary>
        /// <param name="acqMethod">an AcquisitionMethod object</param>
        public AcquisitionMethodReader(AcquisitionMethod acqMethod)
        {
            this.acqMethod = acqMethod;
        }

        #endregion

        #region Destructor
        ~AcquisitionMethodReader()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only drops the reference; the AcquisitionMethod itself is not disposed.
                if (acqMethod != null)
                    acqMethod = null;
            }
        }



        #endregion Destructor

        #region Public Methods

        /// <summary>
        /// This method reads an AcquisitionMethod given a data file path.
        /// </summary>
        /// <param name="acqSampleDirPath">The complete reference which points to the sample directory for a viewer instance</param>
        public void ReadFromSample(IStreamProvider streamProvider, String acqSampleDirPath)
        {
            ReadFromSample(acqSampleDirPath);
        }

        public void ReadFromSample(String acqSampleDirPath)
        {
            string method = AcquisitionMethod.GetAcquisitionMethodFilePath(acqSampleDirPath);
            if (method.EndsWith(AcquisitionMethod.AcqMethodFileName_GCSQ, true, CultureInfo.InvariantCulture))
            {
                //if this is GCMS directory, then pneumatic info can be found in acq.m folder.                
                acqMethod.ReadFromFile(method, AcqMethodType.GC_MS);
                // GC-MS methods have no XML segments; segment start times come from the pneumatic
                // set points in the method folder.
                List<double> setPoints, tempPressures;
                List<List<double>> colsFlows;
                List<List<string>> colsGCMS;
                string dir = Path.GetDirectoryName(method);
                Agilent.MassSpectrometry.MSDChemToArcher.FindAcquisitionMethodGroups(dir, out setPoints, out tempPressures, out colsFlows, out colsGCMS);
                int index = 0;
                TimeSegment prev = null;
                SingleCompoundScanElement.InitCompoundIndex();
                foreach (double start in setPoints)
                {
                    TimeSegment ts = new TimeSegment(index, start);
                    if (prev != null)
                    {
                        // Each segment ends where the next begins; the last is left open up to
                        // Double.MaxValue. Example: set points 0, 5, 12 give 0–5, 5–12 and
                        // 12–MaxValue.
                        prev.SetEndTime(ts.StartTime);
                    }
                    prev = ts;
                    this.acqMethod.AddTimeSegment(ts);
                    index++;
                }
                if (prev != null)
                {
                    prev.SetEndTime(Double.MaxValue);
                }
                return;
            }

            // File name test only; any other name is read as LC_QQQ.
            bool isGC = Path.GetFileName(method).EndsWith(AcquisitionMethod.AcqMethodFileName_GCQQQ);
            acqMethod.ReadFromFile(method, isGC ? AcqMethodType.GC_QQQ : AcqMethodType.LC_QQQ);
            XmlNodeList tsNodeList = acqMethod.XmlDataDoc.DocumentElement.SelectNodes(
                "descendant::timeSegments/timeSegment");
            TimeSegment prevTimeSeg = null;
            //since the method is written to file once for each time segment, the index for the scan compound element need 
            // to be reset for each new method file.
            SingleCompoundScanElement.InitCompoundIndex();
            foreach (XmlNode tsNode in tsNodeList)
            {
                // Index comes from the file, not from the loop position; parsed with the invariant
                // culture.
                int index = Int32.Parse(GetElementText(tsNode, "index"), CultureInfo.InvariantCulture);
                double startTime = ScanElement.ParseElementAsDouble(tsNode, "startTime");
                TimeSegment ts = new TimeSegment(index, startTime);
                // Scan elements are read for every segment, even ones that are not kept.
                ReadScanElements(tsNode, ts, isGC);
                // Adjust the end time of the previous time segment.
                if (prevTimeSeg != null)
                {
                    // End times chain through every segment in the file, kept or not. A kept
                    // segment therefore ends where the next segment in the file starts, even if
                    // that next one is not kept.
                    prevTimeSeg.SetEndTime(ts.StartTime);
                }
                prevTimeSeg = ts;
                XmlNode dataSavedNode = tsNode.SelectSingleNode("isDataSaved");
                // Only the exact text "true" keeps a segment; a missing node or "True" drops it.
                if (dataSavedNode != null && "true" == dataSavedNode.InnerText)
                {
                    this.acqMethod.AddTimeSegment(ts);
                }
            }
            if (prevTimeSeg != null)
            {
                // The last segment in the file stays open up to Double.MaxValue.
                prevTimeSeg.SetEndTime(Double.MaxValue);
            }
        }

        /// <summary>
        /// Reads the scan elements.
        /// </summary>
        /// <param name="timeSegmentNode">The time segment node.</param>
        /// <param name="timeSegment">The time segment.</param>
        private static void ReadScanElements(XmlNode timeSegmentNode, TimeSegment timeSegment, bool isGC)
        {
            XmlNodeList scanSegNodeList = timeSegmentNode.SelectNodes("scanSegments/scanSegment");
            foreach (XmlNode scanSegNode in scanSegNodeList)
            {
                XmlNodeList scanElNodeList = scanSegNode.SelectNodes("scanElements/scanElement");
                // The scan type is set once per scanSegment and applies to all of its elements.
                String scanType = GetElementText(scanSegNode, "scanType");
                foreach (XmlNode scanElNode in scanElNodeList)
                {
                    // Create the ScanElement object based on its scan type.
                    switch (scanType)
                    {
                        case "MRM":
                            timeSegment.AddScanElement(new MRMScanElement(scanElNode, false, isGC));
                            break;
                        case "TriggeredMRM":
                            timeSegment.AddScanElement(new MRMScanElement(scanElNode, false, true));
                            break;
                        case "DynamicMRM":
                            timeSegment.AddScanElement(new MRMScanElement(scanElNode, true, isGC));
                            break;
                        case "NeutralLoss":
                            timeSegment.AddScanElement(new NeutralLossScanElement(scanElNode));
                            break;
                        case "NeutralGain":
                            timeSegment.AddScanElement(new NeutralGainScanElement(scanElNode));
                            break;
                        case "PrecursorIon":
                            timeSegment.AddScanElement(new PrecursorIonScanElement(scanElNode));
                            break;
                        case "ProductIon":
                            timeSegment.AddScanElement(new ProductIonScanElement(scanElNode));
                            break;
                        case "MS1SIM":
                            timeSegment.AddScanElement(new SIMScanElement(scanElNode, true));
                            break;
                        case "MS2SIM":
                            timeSegment.AddScanElement(new SIMScanElement(scanElNode, false));
                            break;
                        case "MS1Scan":
                            timeSegment.AddScanElement(new SingleQuadScanElement(scanElNode, true));
                            break;
                        case "MS2Scan":
                            timeSegment.AddScanElement(new SingleQuadScanElement(scanElNode, false));
                            break;
                        default:
                            // One unknown type aborts the whole read. A segment with no
                            // scanElements never reaches this, whatever its type.
                            throw new ApplicationException(String.Format(CultureInfo.CurrentUICulture,
                                Properties.Resources.ErrMsg_UnknownScanMode, scanType));
                    }
                }
            }
        }

        /// <summary>
        /// Retrieves a value (i.e. Element Text) of an element from an XML node.
        /// </summary>
        /// <param name="parentNode"></param>
        /// <param name="elementName"></param>
        /// <returns></returns>
        private static String GetElementText(XmlNode parentNode, String elementName)
        {
            XmlNode node = parentNode.SelectSingleNode(elementName);
            // Never returns null; a missing element is always an exception naming the document,
            // element and parent.
            if (node == null)
            {
                throw new ApplicationException(String.Format(CultureInfo.CurrentUICulture,
                    Properties.Resources.ErrMsg_AcqMethodNodeNotFound,
                    parentNode.BaseURI, elementName, parentNode.Name));
            }
            return node.InnerText;
        }

        /// <summary>
        /// Read scan time and low and high limits of m/z range for the specified scanType.
        /// </summary>
        /// <param name="tsIndex">Index of the time segment.</param>
        /// <param name="scanType">Scan type.</param>
        public void ReadScanTimeAndRange(int tsIndex, MSScanType scanType, out double scanTime, out double mzLow, out double mzHigh)
        {
            // Zeros are the result when the segment or scan type is not found, or the type is not
            // one of the four range scans.
            scanTime = 0;
            mzLow = 0;
            mzHigh = 0;

            XmlNodeList tsNodeList = acqMethod.XmlDataDoc.DocumentElement.SelectNodes(
                "descendant::timeSegments/timeSegment");
            foreach (XmlNode tsNode in tsNodeList)
            {
                Int32 index = -1;
                // Current-culture parse here, unlike the invariant parse in ReadFromSample; a
                // non-numeric index skips the segment.
                if (Int32.TryParse(GetElementText(tsNode, "index"), out index) &&
                    index == tsIndex)
                {
                    XmlNodeList scanSegNodeList = tsNode.SelectNodes("scanSegments/scanSegment");
                    ScanBaseElement scanEl = null;
                    foreach (XmlNode scanSegNode in scanSegNodeList)
                    {
                        String scanMode = GetElementText(scanSegNode, "scanType");
                        // Only the first scanElement of the first matching scanSegment supplies
                        // the range.
                        XmlNode scanElNode = scanSegNode.SelectSingleNode("scanElements/scanElement");
                        switch (scanType)
                        {
                            case MSScanType.Scan:
                                if ("MS1Scan" == scanMode)
                                {
                                    scanEl = new SingleQuadScanElement(scanElNode, true);
                                }
                                else if ("MS2Scan" == scanMode)
                                {
                                    scanEl = new SingleQuadScanElement(scanElNode, false);
                                }
                                break;
                            case MSScanType.NeutralLoss:
                                if ("NeutralLoss" == scanMode)
                                {
                                    scanEl = new NeutralLossScanElement(scanElNode);
                                }
                                break;
                            case MSScanType.PrecursorIon:
                                if ("PrecursorIon" == scanMode)
                                {
                                    scanEl = new PrecursorIonScanElement(scanElNode);
                                }
                                break;
                            case MSScanType.ProductIon:
                                if ("ProductIon" == scanMode)
                                {
                                    scanEl = new ProductIonScanElement(scanElNode);
                                }
                                break;
                        }
                        if (scanEl != null)
                        {
                            mzLow = scanEl.LowMz;
                            mzHigh = scanEl.HighMz;
                            // On a parse failure TryParse leaves scanTime at 0.
                            Double.TryParse(GetElementText(scanSegNode, "scanTime"),
                                NumberStyles.Float | NumberStyles.AllowThousands,
                                CultureInfo.InvariantCulture, out scanTime);
                            break;
                        }
                    }
                    // Stops at the first segment with the requested index, even if it had no
                    // matching scan.
                    break;
                }
            }
        }
        #endregion Public Methods
    }
}
