/*
 * Turns a results-set folder, or an .olax archive unpacked into a temp folder, into one .D folder
 * for each *.MSScan.bin file it contains. TranslateData first builds a table of sample metadata
 * from the results set's .acaml file, keyed by raw data file name. For each scan file,
 * CreateArcherDataFile then copies the bin files, extracts parts of the matching .dx zip and calls
 * CreateSampleInfoXml. That method adds values from injection.acmd and Contents.xml and writes
 * sample_info.xml. Errors for a single scan file are collected and printed at the end, while
 * errors outside the loop are printed at once.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Globalization;
using System.IO;
using System.Xml.XPath;
using System.IO.Compression;
using System.Xml;
using System.Collections.Generic;
using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.DataHandlers;
using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel.CustomObjects;
using Agilent.CyvaVik.Framework.Infrastructure.DefaultServices;
using CyvaVikTranslator;

namespace CyvaVikTranslator
{

    public class CyvaVikMsTranslator
    {
        /// <summary>
        /// Holds the values for one injection. Every setter except SampleName keeps the first
        /// non-empty value and ignores later writes. This makes the order in which sources are read
        /// decide which value wins.
        /// </summary>
        private class SampleInfo
        {
            private string _injectionVolume;
            private string _description;
            private string _expectedBarcode;
            private string _vialNumber;
            private string _sampleType;
            private string _sampleAmount;
            private string _acquisitionMethod;
            private string _barcode;
            private string _runCompleted;
            private string _acquiredTime;
            private string _operatorName;
            /// <summary>
            /// SampleName is the only property that later writes always replace.
            /// </summary>
            public string SampleName { get; set; }
            public string InjectionVolume
            {
                get { return _injectionVolume; }
                set { if (string.IsNullOrEmpty(_injectionVolume)) _injectionVolume = value; }
            }
            public string Description
            {
                get { return _description; }
                set { if (string.IsNullOrEmpty(_description)) _description = value; }
            }
            public string ExpectedBarcode
            {
                get { return _expectedBarcode; }
                set { if (string.IsNullOrEmpty(_expectedBarcode)) _expectedBarcode = value; }
            }
            public string VialNumber
            {
                get { return _vialNumber; }
                set { if (string.IsNullOrEmpty(_vialNumber)) _vialNumber = value; }
            }

            public string SampleType
            {
                get { return _sampleType; }
                set { if (string.IsNullOrEmpty(_sampleType)) _sampleType = value; }
            }
            public string SampleAmount
            {
                get { return _sampleAmount; }
                set { if (string.IsNullOrEmpty(_sampleAmount)) _sampleAmount = value; }
            }
            public string AcquisitionMethod
            {
                get { return _acquisitionMethod; }
                set { if (string.IsNullOrEmpty(_acquisitionMethod)) _acquisitionMethod = value; }
            }
            public string Barcode
            {
                get { return _barcode; }
                set { if (string.IsNullOrEmpty(_barcode)) _barcode = value; }
            }

            public string RunCompleted
            {
                get { return _runCompleted; }
                set { if (string.IsNullOrEmpty(_runCompleted)) _runCompleted = value; }
            }
            public string AcquiredTime
            {
                get { return _acquiredTime; }
                set { if (string.IsNullOrEmpty(_acquiredTime)) _acquiredTime = value; }
            }
            public string Operator
            {
                get { return _operatorName; }
                set { if (string.IsNullOrEmpty(_operatorName)) _operatorName = value; }
            }
        }

        /// <summary>
        /// Takes CyvaVik results set folder and converts MS scan bin files into
        /// Mass Hunter "acq data" folder (.D) containing binary MS scans and related data.
        /// </summary>
        /// <param name="olRsltFolder">Simple MS data results set folder (.RSLT)</param>
        public static void TranslateData(string olRsltFolder)
        {
            // The temp folder is created for every input, including a plain results folder, and
            // the finally block always removes it.
            string olaxTempDirectory = GetTemporaryDirectory();
            // For a plain results folder the output directory is the folder itself, so the .D
            // folders are created inside it.
            string outputDirectory = olRsltFolder;
            List<string> errorMessages = new List<string>();
            try
            {
                // The match ignores case, so "Run.OLAX" is also treated as an archive.
                if (olRsltFolder.EndsWith(".olax", true, CultureInfo.InvariantCulture))
                {
                    // The .D folders go beside the archive, into a folder named as it without ".olax".
                    outputDirectory = GetOutputDir(new[] { olRsltFolder }, olRsltFolder);
                    OlaxArchive.Unpackage(olRsltFolder, olaxTempDirectory);
                    // "*.*rslt" matches both .rslt and .sirslt folders, and only the first one is
                    // used. If none exists, olRsltFolder becomes null and the GetFiles call below
                    // throws into the outer catch.
                    olRsltFolder = Directory.GetDirectories(olaxTempDirectory, "*.*rslt").FirstOrDefault();
                }
                // The lookup is read before any .D folder exists because each scan file needs its
                // entry in CreateArcherDataFile.
                var sampleInfoDict = ReadSampleInfoFromResultsSetAcaml(olRsltFolder);
                
                string[] msScanBinFiles = Directory.GetFiles(olRsltFolder, "*.MSScan.bin");
                // The output directory is created only when there is at least one scan file to
                // translate.
                if (msScanBinFiles.Any() && !Directory.Exists(outputDirectory))
                {
                    Directory.CreateDirectory(outputDirectory);
                }

                Stopwatch sw = Stopwatch.StartNew();
                foreach (var msScanBin in msScanBinFiles)
                {
                    CreateArcherDataFile(msScanBin, outputDirectory, errorMessages, olRsltFolder, sampleInfoDict);
                }
                Console.WriteLine("Elapsed Milliseconds = " + sw.ElapsedMilliseconds);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Unable to translate File " + olRsltFolder + " to folder " + outputDirectory + ": " + ex.Message);
                Pause();
            }
            finally
            {
                // The recursive delete removes the unpacked archive whether translation succeeded
                // or failed.
                Directory.Delete(olaxTempDirectory, true);
            }

            // Errors for single scan files are reported only after cleanup, and then the program
            // waits for a key.
            if (errorMessages.Count > 0)
            {
                foreach (var msg in errorMessages)
                {
                    Console.WriteLine(msg);
                }
                Console.WriteLine("Press any key to continue.");
                Pause();
            }
        }

        /// <summary>
        /// Errors are added to errorMessages instead of being thrown, so one bad scan file does not
        /// stop the remaining ones.
        /// </summary>
        private static void CreateArcherDataFile(string msScanBin, string outputDirectory, ICollection<string> errorMessages, string fileToConvert, Dictionary<string, SampleInfo> sampleInfoDict)
        {
            try
            {
                // "Sample1.MSScan.bin" becomes "Sample1.D" inside the output directory. The
                // replacement is case-sensitive.
                string msdDirectory = Path.GetFileName(msScanBin).Replace(".MSScan.bin", ".D");
                msdDirectory = Path.Combine(outputDirectory, msdDirectory);
                // An existing .D folder is never overwritten. It is reported only when its
                // AcqData\MSScan.bin is missing, so a complete folder from an earlier run is
                // skipped without a message.
                if (Directory.Exists(msdDirectory))
                {
                    string msg = Path.GetFileName(msdDirectory) + " already exists, but missing AcqData\\MSScan.bin: Please check and delete.";
                    if (!File.Exists(Path.Combine(msdDirectory, "AcqData", "MSScan.bin")))
                    {
                        errorMessages.Add(msg);
                    }
                    return;
                }
                Directory.CreateDirectory(msdDirectory);
                string acqDataFolder = Path.Combine(msdDirectory, "AcqData");
                Directory.CreateDirectory(acqDataFolder);

                CopyBinFiles(msScanBin, acqDataFolder);

                // The .dx zip is expected beside the scan file under the same base name, for
                // example "Sample1.dx".
                var dxFile = msScanBin.Replace(".MSScan.bin", ".dx");
                if (File.Exists(dxFile))
                {
                    Console.WriteLine("Translating " + Path.GetFileName(dxFile));
                    using (var archive = ZipFile.OpenRead(dxFile))
                    {
                        foreach (var entry in archive.Entries)
                        {
                            // Matching entries are extracted flat into AcqData under their bare
                            // names. ExtractToFile does not overwrite, so two entries with the
                            // same name throw and are recorded as an error.
                            if (entry.FullName.Contains("MSData"))
                                entry.ExtractToFile(Path.Combine(acqDataFolder, entry.Name));
                            // The injection.acmd match ignores case, while the "MSData" match
                            // above is case-sensitive.
                            if (entry.FullName.ToLower().Contains("injection.acmd"))
                                entry.ExtractToFile(Path.Combine(acqDataFolder, entry.Name));
                        }
                    }
                }

                GetSampleName(acqDataFolder);

                // The acaml lookup uses the .dx file name as the key, with exact case. If the name
                // is missing, the lookup throws KeyNotFoundException and the error is recorded.
                // The .D folder stays behind with MSScan.bin in it, so a later run skips it.
                CreateSampleInfoXml(acqDataFolder, sampleInfoDict[Path.GetFileName(dxFile)]);

            }
            catch (Exception ex)
            {
                // The message names the results folder, not the single scan file that failed.
                string msg = "ERROR translating File " + fileToConvert + " to folder " + outputDirectory + ": " + ex.Message;
                errorMessages.Add(msg);
            }
        }
        private static string GetTemporaryDirectory()
        {
            // The name is "_olax_" plus a 17-digit local timestamp down to milliseconds, then a
            // random file name. This keeps runs that start close together apart.
            string dateWithMilliSeconds = DateTime.Now.ToString("yyyyMMddHHmmssfff");
            string tempDirectory = Path.Combine(
                Path.GetTempPath(),
                "_olax_" + dateWithMilliSeconds + "_" + System.IO.Path.GetRandomFileName()
            );
            Directory.CreateDirectory(tempDirectory);
            return tempDirectory;
        }

        private static void CreateSampleInfoXml(string acqDataFolder, SampleInfo sampleInfo)
        {
            // Because the setters are write-once, the call order sets precedence: acaml values
            // come first, then injection.acmd, then Contents.xml.
            ReadSampleInfoFromInjectionAcmd(acqDataFolder, sampleInfo);

            ReadSampleInfoFromContentXml(acqDataFolder, sampleInfo);

            WriteSampleInfoXml(acqDataFolder, sampleInfo);
        }
        /// <summary>
        /// Every field is written with DataType 8 and empty Units; values are XML escaped.
        /// </summary>
        private static void WriteSampleInfoXml(string acqDataFolder, SampleInfo sampleInfo)
        {
            List<string> outputFile = new List<string>();
            outputFile.Add("<SampleInfo>");

            outputFile.Add("  <Version>1.0</Version>");
            // Dilution and Wt/Vol are fixed at 1 and 0. Null properties become an empty Value,
            // because Convert.ToString returns an empty string for a null object.
            AddField(outputFile, "Dilution", 1);
            AddField(outputFile, "Inj Vol (µl)", sampleInfo.InjectionVolume);
            AddField(outputFile, "Wt/Vol", 0);
            // Sample ID and Sample Name are both filled from SampleName.
            AddField(outputFile, "Sample ID", sampleInfo.SampleName);
            AddField(outputFile, "Sample Name", sampleInfo.SampleName);
            AddField(outputFile, "Sample Position", "");
            AddField(outputFile, "Sample Type", sampleInfo.SampleType);
            AddField(outputFile, "Method", sampleInfo.AcquisitionMethod);
            AddField(outputFile, "Barcode", sampleInfo.Barcode);
            AddField(outputFile, "Expected Barcode", sampleInfo.ExpectedBarcode);
            AddField(outputFile, "Vial", sampleInfo.VialNumber);
            AddField(outputFile, "OperatorName", sampleInfo.Operator);
            AddField(outputFile, "AcqTime", sampleInfo.AcquiredTime);
            AddField(outputFile, "RunCompletedFlag", sampleInfo.RunCompleted);
            outputFile.Add("</SampleInfo>");
            // Any existing sample_info.xml is replaced. File.WriteAllLines writes UTF-8, so the
            // "µ" in the field name is stored as its UTF-8 bytes.
            File.WriteAllLines(Path.Combine(acqDataFolder, "sample_info.xml"), outputFile);
        }

        private static void ReadSampleInfoFromContentXml(string acqDataFolder, SampleInfo sampleInfo)
        {
            var contentsFile = Path.GetFullPath(Path.Combine(acqDataFolder, "Contents.xml"));
            try
            {
                if (File.Exists(contentsFile))
                {
                    var document = new XPathDocument(contentsFile);
                    var navigator = document.CreateNavigator();

                    // A missing node leaves the property as it is. Any parse or I/O error is
                    // swallowed, so a malformed Contents.xml adds nothing.
                    var runCompleted = navigator.SelectSingleNode("/Contents/AcqStatus");
                    if (runCompleted != null)
                        sampleInfo.RunCompleted = ("2" == runCompleted.Value).ToString();
                    var acquiredTime = navigator.SelectSingleNode("/Contents/AcquiredTime");
                    if (acquiredTime != null)
                        sampleInfo.AcquiredTime = acquiredTime.Value;
                }
            }
            catch (Exception)
            {
                //Ignore exception
            }
        }
        private static string GetSampleName(string acqDataFolder)
        {
            string sampleName = "";
            try
            {
                XmlDocument doc = new XmlDocument();
                // If the file is missing, the exception is caught below, a message is printed and
                // the method returns an empty string.
                doc.Load(Path.Combine(acqDataFolder, "injection.acmd"));

                XmlElement root = doc.DocumentElement;
                if (root != null)
                {
                    XmlNamespaceManager nsmgr = new XmlNamespaceManager(doc.NameTable);
                    // XPath has no default namespace, so the document's default namespace has to
                    // be bound to the "ns" prefix. If the root declares none, this URI is used
                    // instead.
                    string defaultNamespace = "urn:schemas-agilent-com:acmd20";
                    XmlAttribute attr = root.Attributes["xmlns"];
                    if (attr != null)
                    {
                        defaultNamespace = attr.Value;
                    }
                    nsmgr.AddNamespace("ns", defaultNamespace);
                    sampleName = GetInjectionInfo(root, nsmgr, "SampleName", "");
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("ERROR: Unable to read injection.acmd: " + ex.Message);
            }
            return sampleName;
        }

        private static void ReadDataFileInfoFromInjectionAcmd(string dataFileName, BrilaTro.DataFileInfo dataFileInfo)
        {
            try
            {
                var doc = new XmlDocument();
                // Looks for the .dx zip beside the data file, for example "X.MSScan.bin" becomes
                // "X.MSScan.dx". The method reads injection.acmd straight from the zip without
                // extracting it.
                var dxFile = Path.ChangeExtension(dataFileName, "dx");
                if (!File.Exists(dxFile))
                {
                    return;
                }

                using (var dxArchive = ZipFile.OpenRead(dxFile))
                {
                    // GetEntry is an exact, case-sensitive path lookup, so only an injection.acmd
                    // at the root of the zip is found.
                    var acmd = dxArchive.GetEntry("injection.acmd");
                    if (acmd == null)
                    {
                        return;
                    }

                    using (var acmdStream = acmd.Open())
                    {
                        doc.Load(acmdStream);
                        var root = doc.DocumentElement;
                        if (root != null)
                        {
                            XmlNamespaceManager nsmgr = new XmlNamespaceManager(doc.NameTable);
                            string defaultNamespace = "urn:schemas-agilent-com:acmd20";
                            XmlAttribute attr = root.Attributes["xmlns"];
                            if (attr != null)
                            {
                                defaultNamespace = attr.Value;
                            }
                            nsmgr.AddNamespace("ns", defaultNamespace);

                            dataFileInfo.SampleName = GetInjectionInfo(root, nsmgr, "SampleName", "");
                            var qualifiedAcqMethod = GetInjectionInfo(root, nsmgr, "AcquisitionMethod", "");
                            // A stored path such as "D:\Methods\A.m" is split into AcqMethod "A.m"
                            // and AcqMethodPath "D:\Methods".
                            dataFileInfo.AcqMethod = Path.GetFileName(qualifiedAcqMethod);
                            dataFileInfo.AcqMethodPath = Path.GetDirectoryName(qualifiedAcqMethod);
                            dataFileInfo.OperatorName = GetInjectionInfo(root, nsmgr, "RunOperator", "");
                            var acqTime = GetInjectionInfo(root, nsmgr, "RunDateTime", "");
                            // A missing RunDateTime gives "", which Convert.ToDateTime rejects.
                            // The catch then prints the error and the Vial and position fields
                            // below stay unset.
                            dataFileInfo.AcqDateTime = Convert.ToDateTime(acqTime);

                            dataFileInfo.Vial = GetInjectionInfo(root, nsmgr, "Location", "");
                            // Location "P1-B2" gives SamplePosition "B2" and PlatePosition "P1". A
                            // value without "-" puts the whole string in both fields.
                            dataFileInfo.SamplePosition = dataFileInfo.Vial?.Split('-').LastOrDefault();
                            dataFileInfo.PlatePosition = dataFileInfo.Vial?.Split('-').FirstOrDefault();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("ERROR: Unable to read injection.acmd: " + ex.Message);
            }
        }

        private static void ReadSampleInfoFromInjectionAcmd(string acqDataFolder, SampleInfo sampleInfo)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(Path.Combine(acqDataFolder, "injection.acmd"));
                
                XmlElement root = doc.DocumentElement;
                if (root != null)
                {
                    XmlNamespaceManager nsmgr = new XmlNamespaceManager(doc.NameTable);
                    string defaultNamespace = "urn:schemas-agilent-com:acmd20";
                    XmlAttribute attr = root.Attributes["xmlns"];
                    if (attr != null)
                    {
                        defaultNamespace = attr.Value;
                    }
                    nsmgr.AddNamespace("ns", defaultNamespace);
                    
                    sampleInfo.SampleName = GetInjectionInfo(root, nsmgr, "SampleName", "");
                    // InjectionVolume falls back to "0" when the element is missing. Like the
                    // other fields, it is still ignored if acaml already supplied a value.
                    sampleInfo.InjectionVolume = GetInjectionInfo(root, nsmgr, "InjectionVolume", "0");
                    sampleInfo.AcquisitionMethod = GetInjectionInfo(root, nsmgr, "AcquisitionMethod", "");
                    sampleInfo.Barcode = GetInjectionInfo(root, nsmgr, "Barcode", "");
                    sampleInfo.Operator = GetInjectionInfo(root, nsmgr, "RunOperator", "");
                    sampleInfo.Operator = GetInjectionInfo(root, nsmgr, "RunDateTime", "");
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("ERROR: Unable to read injection.acmd: " + ex.Message);
            }
        }

        private static Dictionary<string, SampleInfo> ReadSampleInfoFromResultsSetAcaml(string resultsSetFolder)
        {
            var dict = new Dictionary<string, SampleInfo>();

            try
            {
                XmlDocument doc = new XmlDocument();
                // Only the first .acaml file in the folder is read. If there is none, the returned
                // table is empty and every later lookup fails.
                var acamlFilePath = Directory.GetFiles(resultsSetFolder, "*.acaml").FirstOrDefault();
                if (acamlFilePath != null)
                {
                    var reader = new AcamlReaderWriter();
                    var storageProvider = new LocalFsStorageProvider();
                    var injectionMetaDatas = reader.LoadAcamlMetadata(storageProvider, acamlFilePath, true).ToList();
                    if (injectionMetaDatas != null)
                    {
                        foreach (IInjectionMetaData data in injectionMetaDatas)
                        {
                            var sampleInfo = new SampleInfo()
                            {
                                SampleName = data.SampleName,
                                Description = data.SampleDescription,
                                ExpectedBarcode = data.ExpectedBarcode,
                                VialNumber = data.VialNumber,
                                Barcode = data.Barcode,
                                SampleAmount = data.SampleAmount.ToString()
                            };
                            // Dictionary.Add throws on a duplicate or null file name. The catch
                            // then ends the loop, and the method returns only the entries added so
                            // far.
                            dict.Add(data.RawDataFileName, sampleInfo);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("ERROR: Unable to read injection.acmd: " + ex.Message);
            }
            return dict;
        }

        private static string GetNodeValue(XmlNode xmlNode, XmlNamespaceManager xmlNamespaceManager, string nodeName, string defaultvalue)
        {
            // The "ns:" path selects only direct children of xmlNode, and the prefix must already
            // be registered in the namespace manager.
            var childNode = xmlNode.SelectSingleNode("ns:" + nodeName, xmlNamespaceManager);
            if (childNode != null)
                return childNode.InnerText;
            return defaultvalue;
        }
        private static string GetInjectionInfo(XmlElement root, XmlNamespaceManager nsmgr, string nodeName, string defaultvalue)
        {
            // The "//" path searches the whole document, not only the root's children, and returns
            // the first match in document order.
            var childNode = root.SelectSingleNode("//ns:" + nodeName, nsmgr);
            if (childNode != null)
                return childNode.InnerText;
            return defaultvalue;
        }
        /// <summary>
        /// Each field is written as indented lines of text, not through an XML writer. Only the
        /// value is escaped, so "A&amp;B" is written as "A&amp;amp;B". The field names are inserted
        /// as given.
        /// </summary>
        private static void AddField(List<string> sampleInfo, string fieldName, object value)
        {
            sampleInfo.Add("  <Field>");
            sampleInfo.Add("    <Name>" + fieldName + "</Name>");
            sampleInfo.Add("    <DisplayName>" + fieldName + "</DisplayName>");
            sampleInfo.Add("    <Value>" + System.Security.SecurityElement.Escape(Convert.ToString(value)) + "</Value>");
            sampleInfo.Add("    <DataType>8</DataType>");
            sampleInfo.Add("    <Units>");
            sampleInfo.Add("    </Units>");
            sampleInfo.Add("  </Field>");
        }
        private static void CopyBinFiles(string msScanBin, string acqDataFolder)
        {
            // File.Copy does not overwrite. The target AcqData folder was just created, so the
            // copy only fails if the source is unreadable.
            File.Copy(msScanBin, Path.Combine(acqDataFolder, "MSScan.bin"));
            var msPeakFile = msScanBin.Replace(".MSScan.bin", ".MSPeak.bin");
            if (File.Exists(msPeakFile))
            {
                File.Copy(msPeakFile, Path.Combine(acqDataFolder, "MSPeak.bin"));
            }
            // The profile name comes from the peak name even when no peak file exists. For
            // example, "X.MSScan.bin" gives "X.MSPeak.bin", which gives "X.MSProfile.bin".
            var msProfileFile = msPeakFile.Replace(".MSPeak.bin", ".MSProfile.bin");
            if (File.Exists(msProfileFile))
            {
                File.Copy(msProfileFile, Path.Combine(acqDataFolder, "MSProfile.bin"));
            }
        }
        private static string GetOutputDir(string[] args, string fileToConvert)
        {
            string outputDir = string.Empty;
            // A second argument is used only if it names an existing directory. Otherwise the
            // output folder is the input path cut at the first ".olax", ".rslt" or ".sirslt", in
            // that order, and an empty string if none is found.
            if ((args.Length > 1) && Directory.Exists(args[1]))
            {
                outputDir = args[1];
            }
            else
            {
                int extensionIndex = fileToConvert.ToLower().IndexOf(".olax", System.StringComparison.Ordinal);
                if (extensionIndex < 0)
                    extensionIndex = fileToConvert.ToLower().IndexOf(".rslt", System.StringComparison.Ordinal);
                if (extensionIndex < 0)
                    extensionIndex = fileToConvert.ToLower().IndexOf(".sirslt", System.StringComparison.Ordinal);
                if (extensionIndex >= 0)
                    outputDir = fileToConvert.Remove(extensionIndex);
            }
            return outputDir;
        }

        private static void Pause()
        {
            // Console.ReadKey throws when input is redirected. The exception is ignored, so a run
            // without a console does not fail while waiting for a key.
            try { Console.ReadKey(); }
            catch (Exception) { }
        }


    }
}
