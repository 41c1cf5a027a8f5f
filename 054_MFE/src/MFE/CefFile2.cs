/*
 * Reads a CEF compound file through CefCompoundParser and turns each compound node into an
 * MmcFile.Compound holding one or more precursor data sets, each with its product spectra. Read
 * chooses a path from the algo field of the compound's title line: molecular-feature compounds
 * build precursor clusters from the "MFE" spectra and attach the TOF-MS2 spectra whose target m/z
 * lies within MzLimit of each cluster, while targeted and auto MS/MS compounds take the target m/z
 * and charge from the first TOF-MS2 spectrum and the precursor peaks from an optional single
 * TOF-MS1 spectrum via the extractor. Lower helpers read attributes by splitting lines on spaces
 * and cutting between quotes, and decode base64, gzip-compressed X/Y arrays. All members are
 * static and share no mutable state; a compound whose data does not fit the expected shape yields
 * null and is skipped, while unknown algorithms, ion sources or malformed layouts throw.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.IO;
using System.IO.Compression;
using Mathematics;
using BasicTypes;
using Agilent.MassSpectrometry.DataAnalysis;


namespace Mfe {
    /// <summary>
    /// Static reader with no instance state; every method works on the parsed node tree of one
    /// compound at a time.
    /// </summary>
    public class CefFile2 {
        /// <summary>
        /// Tolerance in m/z units for pairing a cluster with an MS2 spectrum: a cluster whose
        /// lowest peak is at 500.25 accepts spectra targeting 500.0 through 500.5 exclusive, since
        /// the difference must be below 0.3.
        /// </summary>
        private const double MzLimit = 0.3;

        /// <summary>
        /// Pulls compounds one at a time until the parser returns null and collects the data sets
        /// that could be built; the extractor is passed only to the targeted MS/MS path.
        /// </summary>
        public static IList<ICompoundPrecursorProductDataSet> Read(string filePath, PrecursorIsotopeClusterExtractor extractor) {
            var dataSets = new List<ICompoundPrecursorProductDataSet>();

            var parser = new CefCompoundParser(filePath);
            CefCompoundParser.CefNode node = null;
            try {
                while ((node = parser.GetNextCompound()) != null) {
                    ICompoundPrecursorProductDataSet dataSet = null;
                    // The algorithm name is read from the quoted value after "algo=" in the title
                    // line; an absent field gives null, which falls to the default case and
                    // throws.
                    string algo = GetFieldContent(node.TitleLine, "algo=");
                    switch (algo) {
                        case "FindByMolecularFeature":
                            dataSet = GetDataSetFromMfe(extractor, node);
                            break;
                        
                        case "FindByTargetedMsMs":
                        case "FindByAutoMsMs":
                            dataSet = GetDataSetFromTargetedMsMs(extractor, node);
                            break;
                        
                        default:
                            throw new Exception();
                    }
                    // Builders return null for compounds they cannot represent, so such compounds
                    // are dropped rather than ending the read.
                    if (dataSet != null) dataSets.Add(dataSet);
                }
            } finally {
                // Runs even when a builder throws, so the parser is closed on every exit from the
                // loop.
                parser.Close();
            }

            return dataSets;
        }

        /// <summary>
        /// Splits the line on single spaces and returns the text between the first two quotes of
        /// the first token starting with the tag, e.g. tag "rt=" on `&lt;Location m="300.1"
        /// rt="2.5" /&gt;` gives "2.5". Returns null when no token matches, so a quoted value that
        /// itself contains a space is cut at that space.
        /// </summary>
        private static string GetFieldContent(string line, string tag) {
            string result = null;
            foreach (string sub in line.Split(' ')) {
                if (sub.StartsWith(tag)) {
                    int index1 = sub.IndexOf('"');
                    int index2 = sub.IndexOf('"', index1 + 1);
                    result = sub.Substring(index1 + 1, index2 - index1 - 1);
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Builds a compound with one precursor from targeted or auto MS/MS data; returns null when
        /// there is no usable MS2 spectrum or when the MS1 lookup does not give exactly one
        /// spectrum.
        /// </summary>
        private static ICompoundPrecursorProductDataSet GetDataSetFromTargetedMsMs(PrecursorIsotopeClusterExtractor dataProcesser, CefCompoundParser.CefNode compound) {
            string productPolarity;
            string productIonSource;
            string productFragmentorVoltage;
            var spectra = GetMs2Spectra(compound, out productPolarity, out productIonSource, out productFragmentorVoltage);
            if (null == spectra || spectra.Count == 0) return null;

            // The first MS2 spectrum alone supplies the precursor charge and target m/z for the
            // whole compound.
            Ms2PeakList firstSpectrum = spectra[0];
            string precursorZ = firstSpectrum.PrecursorZ;
            double averageTargetMZ = firstSpectrum.AverageTargetMZ;
            string ionSource;
            string polarity;
            string collisionEnergy;
            var ms1Spectra = GetMs1Spectra(compound, out polarity, out ionSource, out collisionEnergy);
            Spectrum ms1Spectrum = null;
            // MS1 data is optional; without it the polarity and ion source come from the MS2
            // details, which hold the values of the last MS2 spectrum parsed.
            if (ms1Spectra != null) {
                if (ms1Spectra.Count != 1) return null;
                
                foreach (var spectrum in ms1Spectra) { // should only be 1
                    ms1Spectrum = spectrum;
                    break;
                }
            } else {
                polarity = productPolarity;
                ionSource = productIonSource;
                collisionEnergy = productFragmentorVoltage;
            }
            
            double mass;
            float time, height, volume, area;
            // The rt= value lands in time and becomes the fourth argument of the compound; the
            // other location values are not used here.
            GetLocation(compound.Attributes, out mass, out time, out volume, out area, out height);
            var compoundData = new MmcFile.Compound(null, null, null, time);

            int iz = ParseZ(precursorZ, polarity);
            string sz = null;
            // Only "ESI" is accepted; any other ion source, including null, throws.
            switch (ionSource) {
                case "ESI":
                    sz = "H";
                    break;
                
                default:
                    throw new Exception();
            }
            // Prefixes the charge to the species: z=1 gives "H", z=-1 gives "-H", z=2 gives "2H"
            // and z=-2 gives "-2H".
            switch (iz) {
                case -1:
                    sz = "-" + sz;
                    break;
            
                case 1:
                    break;
            
                default:
                    sz = iz + sz;
                    break;
            }

            var precData = new PrecursorDataSet(averageTargetMZ, iz, sz, IsolationWindow.Unknown);
            // An MS1 node without XYData has null peaks, and then the precursor spectrum is left
            // unset.
            if (ms1Spectrum != null && ms1Spectrum.Peaks != null) {
                IList<SpectralPeak> peakList = dataProcesser.GetIsotopePeaks(averageTargetMZ, iz, ms1Spectrum.Peaks);
                precData.SetPrecursorSpectrum(peakList, ms1Spectrum.TimeRange, ms1Spectrum.FullSaturation);
            }
            // Every MS2 spectrum is attached as a product spectrum of this one precursor, keyed by
            // its parsed collision energy.
            foreach (var spectrum in spectra) {
                float ce = ParseCe(spectrum.CollisionEnergy);
                precData.AddProductLineSpectrum(ce, spectrum.Peaks, spectrum.TimeRange, spectrum.FullSaturation);
            }
            compoundData.AddPrecursorAndProductDataSet(precData);

            return compoundData;
        }

        /// <summary>
        /// Returns a one-element list only when exactly one TOF-MS1 spectrum exists; zero or
        /// several give null with all outputs left null. The third output receives the fv= value
        /// and the ce= value is discarded.
        /// </summary>
        private static ICollection<Spectrum> GetMs1Spectra(CefCompoundParser.CefNode compound, out string polarity, out string ionSource, out string fragmentorVoltage) {
            polarity = null;
            ionSource = null;
            fragmentorVoltage = null;

            var spectra = GetSpectra(compound.SubNodes, "TOF-MS1");
            if (spectra.Count == 0) return null;
            if (spectra.Count != 1) return null;

            string collisionEnergy;
            GetMSDetails(spectra[0].Attributes, out polarity, out ionSource, out fragmentorVoltage, out collisionEnergy);        
            var spectrumList = new List<Spectrum>(spectra.Count);
            foreach (var spectrum in spectra) {
                spectrumList.Add(GetSpectrum(spectrum));
            }
            return spectrumList;
        }     

        /// <summary>
        /// Builds a compound with one precursor per MFE cluster, i.e. per charge and species group;
        /// returns null when the MFE or MS2 data is missing or when any cluster has no MS2 spectrum
        /// within MzLimit.
        /// </summary>
        private static ICompoundPrecursorProductDataSet GetDataSetFromMfe(PrecursorIsotopeClusterExtractor dataProcesser, CefCompoundParser.CefNode compound) {
            float maxY, volume, area, yIgnored;
            double time;
            // By argument position the m= value goes into time and the rt= value into maxY, and
            // maxY is what the compound receives.
            GetLocation(compound.Attributes, out time, out maxY, out volume, out area, out yIgnored);
            var data = new MmcFile.Compound(null, null, null, maxY);

            string polarity;
            string ionSource;
            string fragmentorVoltage;
            IDictionary<string, Spectrum> clusters = GetMfeClusters(compound, out polarity, out ionSource, out fragmentorVoltage);
            string productPolarity;
            string productIonSource;
            string productFragmentorVoltage;
            var spectra = GetMs2Spectra(compound, out productPolarity, out productIonSource, out productFragmentorVoltage);
            if (null == clusters || null == spectra) return null;

            foreach (string key in clusters.Keys) {
                var cluster = clusters[key];
                // Cluster peaks are sorted ascending by m/z in GetMfeClusters, so this is the
                // cluster's lowest m/z, used to find the MS2 spectra aimed at it.
                var mz = cluster.Peaks[0].CentroidMZ;
                var spectraOfIsotopologue = new List<Ms2PeakList>();
                // One MS2 spectrum can match, and be attached to, several clusters whose lowest
                // m/z values lie close together.
                foreach (var spectrum in spectra) {
                    if (Math.Abs(mz - spectrum.AverageTargetMZ) < MzLimit) {
                        spectraOfIsotopologue.Add(spectrum);
                    }
                }
                int nSpectra = spectraOfIsotopologue.Count;
                // A single cluster without a matching spectrum discards the whole compound, not
                // only that cluster.
                if (nSpectra < 1) return null;

                var averageTargetMZ = spectraOfIsotopologue[0].AverageTargetMZ;

                // Cluster keys have the form "charge|species", e.g. "1|M+H", which yields charge 1
                // and species "+H" once the leading 'M' is trimmed.
                var tempArray = key.Split('|');
                var speciesString = tempArray[1];
                    speciesString = speciesString.TrimStart('M');
                int z = ParseZ(tempArray[0], polarity);

                var precData = new PrecursorDataSet(averageTargetMZ, z, speciesString, IsolationWindow.Unknown);
                precData.SetPrecursorSpectrum(cluster.Peaks, cluster.TimeRange, cluster.FullSaturation);
                foreach (var spectrum in spectraOfIsotopologue) {
                    float ce = ParseCe(spectrum.CollisionEnergy);
                    precData.AddProductLineSpectrum(ce, spectrum.Peaks, spectrum.TimeRange, spectrum.FullSaturation);
                }
                data.AddPrecursorAndProductDataSet(precData);
            }
            return data;
        }

        /// <summary>
        /// Strips trailing 'v' or 'V' and parses the rest, e.g. "35V" gives 35; null or blank text
        /// gives 0, which also covers the single space that GetMs2Spectra stores for a missing
        /// energy.
        /// </summary>
        private static float ParseCe(string s) {
            if (s == null || s.Trim() == string.Empty) return 0.0f;
            string value = s.TrimEnd('v','V');
            return float.Parse(value);
        }

        /// <summary>
        /// A "-" polarity forces the charge negative whatever its written sign, e.g. "2" gives -2;
        /// any other polarity, including null, keeps the parsed value.
        /// </summary>
        private static int ParseZ(string zString, string polarity) {
            int z = int.Parse(zString);
            if (polarity == "-") z = -Math.Abs(z);
            return z;
        }

        /// <summary>
        /// Spectra lacking XYData are skipped, so the list can be empty but not null once at least
        /// one TOF-MS2 node exists. The out values are rewritten for each kept spectrum, so they
        /// end up holding the details of the last one.
        /// </summary>
        private static IList<Ms2PeakList> GetMs2Spectra(CefCompoundParser.CefNode compound, out string productPolarity, out string productIonSource, out string productFragmentorVoltage) {
            productPolarity = null;
            productIonSource = null;
            productFragmentorVoltage = null;
            // get all the Spectrum Nodes of type TOF-MS2 and build Ms2PeakList(s) 
            var spectra = GetSpectra(compound.SubNodes, "TOF-MS2");
            if (spectra.Count < 1) return null;
            
            var list = new List<Ms2PeakList>(spectra.Count);
            foreach (var spectrum in spectra) {
                var ms2List = new Ms2PeakList();
                ms2List.Peaks = GetPeakList(spectrum);
                if (ms2List.Peaks == null) continue;
                GetMSDetails(spectrum.Attributes, out productPolarity, out productIonSource, out productFragmentorVoltage, out string collisionEnergy);
                // A missing ce= is stored as a single space, which ParseCe reads as 0.
                if (collisionEnergy == null) collisionEnergy = " ";
                ms2List.CollisionEnergy = collisionEnergy;
                GetTimeRangeAndSaturationInfo(spectrum, out ms2List.TimeRange, out ms2List.FullSaturation);
                GetMzOfInterest(spectrum.SubNodes, out ms2List.PrecursorZ, out ms2List.TargetedMZs);
                list.Add(ms2List);
            }
            return list;
        }

        /// <summary>
        /// Uses the first MzOfInterest child of the spectrum, which must exist: the charge comes
        /// from its z= field and the m/z list from every "&lt;mz&gt;" line, e.g.
        /// "&lt;mz&gt;500.25&lt;/mz&gt;" adds 500.25.
        /// </summary>
        private static void GetMzOfInterest(ICollection<CefCompoundParser.CefNode> siblings, out string precursorZ, out IList<double> precursorMzs) {
            CefCompoundParser.CefNode target = null;
            foreach (CefCompoundParser.CefNode sibling in siblings) {
                if (sibling.TitleLine.StartsWith("<MzOfInterest")) {
                    target = sibling;
                    break;
                }
            }

            precursorZ = GetFieldContent(target.TitleLine, "z=");
            var list = new List<double>();
            foreach (var line in target.Attributes) {
                if (line.StartsWith("<mz>")) {
                    var tempString = GetLineContent(line);
                    list.Add(double.Parse(tempString));
                }
            }
            precursorMzs = list;
        }

        /// <summary>
        /// Returns the text between the first '&gt;' and the next '&lt;', e.g.
        /// "&lt;mz&gt;500.25&lt;/mz&gt;" gives "500.25".
        /// </summary>
        private static string GetLineContent(string line) {
            int pos1 = line.IndexOf('>');
            int pos2 = line.IndexOf('<', pos1 + 1);
            return line.Substring(pos1 + 1, pos2 - pos1 - 1);
        }

        /// <summary>
        /// More than one XYData child throws, and none gives null, which callers read as a spectrum
        /// without peaks.
        /// </summary>
        private static IList<SpectralPeak> GetPeakList(CefCompoundParser.CefNode spectrum) {
            var nodes = GetSubNodes(spectrum.SubNodes, "<XYData");
            if (nodes.Count > 1) throw new Exception();
            if (nodes.Count == 0) return null;
            var points = ParseXYData(nodes[0]);
            return points;
        }

        /// <summary>
        /// Prefers compressed "&lt;X format" and "&lt;Y format" attribute lines and stops reading
        /// once both are found; otherwise it falls back to a single Points child of individual
        /// "&lt;d " peak lines.
        /// </summary>
        private static IList<SpectralPeak> ParseXYData(CefCompoundParser.CefNode data) {
            IList<double> xAxis = null;
            IList<float> yAxis = null;
            foreach (var line in data.Attributes) {
                if (line.StartsWith("<X format")) {
                    var xString = GetDelimitedString(line, out string xFormat); 
                    xAxis = StringToDoubleArray(xString);
                } else if (line.StartsWith("<Y format")) {
                    var yString = GetDelimitedString(line, out string yFormat);
                    yAxis = StringToFloatArray(yString);
                }
                if (xAxis != null && yAxis != null) break;
            }
            // A profile spectrum, recognised by a "<T format" line when no Points node exists, is
            // rejected with its own message; any other count of Points nodes than one throws.
            if (xAxis == null || yAxis == null) { // data may be in <Points ><d x=\"515.3093\" y=\"11482553\" /><d x=\"515.8096\" y=\"12057034\" />...</Points>
                var nodes = GetSubNodes(data.SubNodes, "<Points");
                if (nodes.Count == 0) {
                    var profileDataLine = FindAttributeLine(data.Attributes, "<T format");
                    if (profileDataLine != null) throw new ApplicationException("Sorry, unable to handle profile spectra");
                }
                if (nodes.Count != 1) throw new Exception();
                var peaks = ParseMSPeaks(nodes[0], "<d ");
                return peaks;
            }
            // X and Y values are paired by index, so the Y array must hold at least as many values
            // as the X array.
            int nPeaks = xAxis.Count;
            SpectralPeak[] result = new SpectralPeak[nPeaks];
            for (int iPeak = 0; iPeak < nPeaks; iPeak++) {
                ref var resultmemb = ref result[iPeak];
                resultmemb = new SpectralPeak(xAxis[iPeak], yAxis[iPeak]);
            }
            return result;
        }

        /// <summary>
        /// Each line starting with the given name gives one peak from its x= and y= fields; a line
        /// missing either field makes the parse throw.
        /// </summary>
        private static IList<SpectralPeak> ParseMSPeaks(CefCompoundParser.CefNode data, string peakLineName) {
            string[] names = new string[2];
            names[0] = "x=";
            names[1] = "y=";
            var values = CollectFields(data.Attributes, peakLineName, names);
            var peaks = new List<SpectralPeak>();
            foreach (var vs in values) {
                double x = double.Parse(vs[0]);
                float y = float.Parse(vs[1]);
                var p = new SpectralPeak(x, y);
                peaks.Add(p);
            }
            return peaks;
        }

        /// <summary>
        /// Splits on ';' and converts each element with the invariant culture. For example,
        /// "1;2;3" gives [1, 2, 3]. Two adjacent delimiters throw.
        /// </summary>
        private static float[] StringToFloatArray(string str) {
            var result = new List<float>();
            char delimiter = ';';
            int maxIndex = str.Length - 1;
            int index1 = -1;
            int index2 = str.IndexOf(delimiter);
            while (index2 >= 0 && index2 <= maxIndex) {
                if (index2 == index1 + 1) throw new Exception("Empty element in delimited string");
                string tempString = str.Substring(index1 + 1, index2 - index1 - 1);
                float f = Convert.ToSingle(tempString, CultureInfo.InvariantCulture);
                result.Add(f);
                index1 = index2;
                index2 = str.IndexOf(delimiter, index1 + 1);
            }
            if (index2 < 0) {
                string tempString = str.Substring(index1 + 1);
                float f = Convert.ToSingle(tempString, CultureInfo.InvariantCulture);
                result.Add(f);
            }
            float[] ar = new float[result.Count];
            result.CopyTo(ar);
            return ar;
        }

        /// <summary>
        /// Same splitting as StringToFloatArray but to doubles, e.g. "515.3093;515.8096" gives
        /// [515.3093, 515.8096]. An empty input or a trailing ';' leaves an empty last element,
        /// which fails conversion.
        /// </summary>
        private static double[] StringToDoubleArray(string str) {
            var result = new List<Double>();
            char delimiter = ';';
            int maxIndex = str.Length - 1;
            int index1 = -1;
            int index2 = str.IndexOf(delimiter);
            while (index2 >= 0 && index2 <= maxIndex) {
                if (index2 == index1 + 1) throw new Exception("Empty element in delimited string");
                string tempString = str.Substring(index1 + 1, index2 - index1 - 1);
                double f = Convert.ToDouble(tempString, CultureInfo.InvariantCulture);
                result.Add(f);
                index1 = index2;
                index2 = str.IndexOf(delimiter, index1 + 1);
            }
            if (index2 < 0) {
                string tempString = str.Substring(index1 + 1);
                double f = Convert.ToDouble(tempString, CultureInfo.InvariantCulture);
                result.Add(f);
            }
            double[] ar = new double[result.Count];
            result.CopyTo(ar);
            return ar;
        }

        /// <summary>
        /// Reads the format and size attributes, base64-decodes the element text, gunzips at most
        /// size bytes and returns them as text; the line must carry both attributes or the index
        /// arithmetic and parse fail.
        /// </summary>
        private static string GetDelimitedString(string line, out string format) {
            int pos1 = line.IndexOf("format=\"");
            pos1 += 8;
            int pos2 = line.IndexOf("\"", pos1);
            format = line.Substring(pos1, pos2 - pos1);
            pos1 = line.IndexOf("size=\"");
            pos1 += 6;
            pos2 = line.IndexOf("\"", pos1);
            int size = int.Parse(line.Substring(pos1, pos2 - pos1));
            string squiffleStream = GetLineContent(line);
            byte[] ba = Convert.FromBase64String(squiffleStream);
            var output = DecompressByteArray(ba, size);
            return ArrayToString(output);
        }

        /// <summary>
        /// Maps each byte to the char of the same code and stops at the first zero byte, so
        /// trailing zero padding in the decompressed data is dropped.
        /// </summary>
        private static string ArrayToString(byte[] ba) {
            var sb = new System.Text.StringBuilder();
            // can't just use strings as they may contain null bytes embedded in them -- which terminates the strings
            for (int i = 0; i < ba.Length; i++) {
                if (ba[i] == '\0') break;
                sb.Append(Convert.ToChar(ba[i]));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Decompresses into a new stream and reads no more than expectedSize bytes, stopping
        /// earlier if the gzip data ends; a negative size throws and a size of zero gives an empty
        /// array.
        /// </summary>
        private static byte[] DecompressByteArray(byte[] ba, int expectedSize) {
            var ms = new MemoryStream();
            ms.Write(ba, 0, ba.Length);
            ms.Position = 0;
            // The true flag leaves the underlying memory stream open, so it is closed separately
            // after reading.
            var origCompressedStream = new GZipStream(ms, CompressionMode.Decompress, true);
            if (expectedSize < 0) throw new InvalidDataException("Invalid size of compressed data");
            var output = new MemoryStream();
            byte[] buffer = new byte[4096];
            int remaining = expectedSize;
            int read;
            while (remaining > 0 && (read = origCompressedStream.Read(buffer, 0, Math.Min(buffer.Length, remaining))) > 0) {
                output.Write(buffer, 0, read);
                remaining -= read;
            }
            ms.Close();
            return output.ToArray();
        }

        /// <summary>
        /// Fields absent from the Location line become NaN instead of throwing; a compound with no
        /// Location line makes the first field lookup fail.
        /// </summary>
        private static void GetLocation(ICollection<string> attributes, out double mass, out float time, out float volume, out float area, out float height) {
            string line = FindAttributeLine(attributes, "<Location ");
            
            string tempString = GetFieldContent(line, "m=");
            mass = tempString == null ? double.NaN : double.Parse(tempString);

            tempString = GetFieldContent(line, "rt=");
            time = tempString == null ? float.NaN : float.Parse(tempString);

            tempString = GetFieldContent(line, "v=");
            volume = tempString == null ? float.NaN : float.Parse(tempString);

            tempString = GetFieldContent(line, "a=");
            area = tempString == null ? float.NaN : float.Parse(tempString);

            tempString = GetFieldContent(line, "y=");
            height = tempString == null ? float.NaN : float.Parse(tempString);
        }

        /// <summary>
        /// Returns the first line starting with the given prefix, or null when none does.
        /// </summary>
        private static string FindAttributeLine(ICollection<string> attributes, string name) {
            string location = null;
            foreach (string line in attributes) {
                if (line.StartsWith(name)) {
                    location = line;
                    break;
                }
            }
            return location;
        }

        /// <summary>
        /// Groups the peaks of the MFE spectrum by charge and species, stripping the isotope
        /// suffix, and returns one m/z-sorted spectrum per group; returns null unless there are one
        /// or two MFE spectra and, with two, both list the same keys in the same order.
        /// </summary>
        private static IDictionary<string, Spectrum> GetMfeClusters(CefCompoundParser.CefNode compound, 
                                                        out string polarity, out string ionSource, out string fragmentorVoltage) {
            polarity = null;
            ionSource = null;
            fragmentorVoltage = null;
            // find all the Spectrum children with their 'name' attribute equal to 'MFE'
            var spectra = GetSpectra(compound.SubNodes, "MFE");
            if (spectra.Count < 1 || spectra.Count > 2) return null; // MFE spectra can have only 2 versions: original peaks and flags over the peaks
            // get the spectal peak list and details info from the first Spectrum node
            var toParse = GetMfePeakList(spectra[0]);
            GetTimeRangeAndSaturationInfo(spectra[0], out RangeDouble timeRange, out float fullSaturation);
            GetMSDetails(spectra[0].Attributes, out polarity, out ionSource, out fragmentorVoltage, out string collisionEnergy);
            // With a second MFE spectrum its peak keys must match the first one by count and
            // position, and its non-null details replace those taken from the first.
            if (spectra.Count == 2) {
                var flagPeaks = GetMfePeakList(spectra[1]);
                int nPeaks = toParse.Count;
                // should be equal, one-to-one
                if (nPeaks != flagPeaks.Count) return null;
                var firstPeaks = new string[nPeaks];
                toParse.Keys.CopyTo(firstPeaks, 0);
                var secondPeaks = new string[nPeaks];
                flagPeaks.Keys.CopyTo(secondPeaks, 0);
                for (int iPeak = 0; iPeak < nPeaks; iPeak++) {
                    if (firstPeaks[iPeak] != secondPeaks[iPeak]) return null;
                }
                // now get the MS details from the second node and override the values found in the first node, the second node takes precedence
                GetMSDetails(spectra[1].Attributes, out string polarity2, out string ionSource2, out string fragmentorVoltage2, out string collisionEnergy2);
                if (polarity2 != null) polarity = polarity2;
                if (ionSource2 != null) ionSource = ionSource2;
                if (fragmentorVoltage2 != null) fragmentorVoltage = fragmentorVoltage2;
            }
            // organize the list of peaks by isotopologue
            var organized = new Dictionary<string, IList<SpectralPeak>>();
            // For example keys "1|M+H", "1|M+H+1" and "1|M+H+2" all collect under "1|M+H".
            foreach (string key in toParse.Keys) {
                string[] ar = key.Split('|');
                ParseCefSpeciesString(ar[1], out string species, out int isotopeIndex);
                var organizedKey = ar[0] + "|" + species;
                var peak = toParse[key];
                if (organized.Keys.Contains(organizedKey)) {
                    organized[organizedKey].Add(peak);
                } else {
                    var list = new List<SpectralPeak>();
                    list.Add(peak);
                    organized.Add(organizedKey, list);
                }
            }
            // create the dictionary of "Spectrum" to be returned
            var result = new Dictionary<string, Spectrum>(organized.Count);
            foreach (string key in organized.Keys) {
                var peaks = organized[key];
                int npeaks = peaks.Count;
                var sp = new SpectralPeak[npeaks];
                var floats = new float[npeaks];
                for (int ipeak = 0; ipeak < npeaks; ipeak++) {
                    ref var peak = ref sp[ipeak];
                    peak = peaks[ipeak];
                    floats[ipeak] = (float)peaks[ipeak].CentroidMZ;
                }
                // Sorts the peak array in step with their m/z values so each cluster runs from
                // lowest to highest m/z, which GetDataSetFromMfe relies on when it reads the first
                // peak.
                Array.Sort<float, SpectralPeak>(floats, sp);

                // The time range and saturation of the first MFE spectrum are shared by all
                // clusters.
                var spectrum = new Spectrum(sp, timeRange, fullSaturation);
                result.Add(key, spectrum);
            }
            return result;
        }     

        /// <summary>
        /// Keeps the Spectrum children whose type= value is one of the given types, in document
        /// order.
        /// </summary>
        private static IList<CefCompoundParser.CefNode> GetSpectra(ICollection<CefCompoundParser.CefNode> siblings, params string[] types) {
            ICollection<string> desired = types;
            var spectra = new List<CefCompoundParser.CefNode>(2);
            foreach (var sibling in siblings) {
                string titleLine = sibling.TitleLine;
                if (titleLine.StartsWith("<Spectrum ")) {
                    string type = GetFieldContent(titleLine, "type=");
                    if (desired.Contains(type)) spectra.Add(sibling);
                }
            }
            return spectra;
        }

        /// <summary>
        /// Exactly one MSPeaks child is required; any other count throws.
        /// </summary>
        private static IDictionary<string, SpectralPeak> GetMfePeakList(CefCompoundParser.CefNode spectrum) {
            var nodes = GetSubNodes(spectrum.SubNodes, "<MSPeaks");
            if (nodes.Count != 1) throw new Exception();
            var peaks = ParseMfePeaks(nodes[0]);
            return peaks;
        }

        /// <summary>
        /// A missing or empty satLimit gives float.MaxValue. The time range comes from the first
        /// RTRange line when there is exactly one RTRanges child, and otherwise both ends are set
        /// to double.MinValue.
        /// </summary>
        private static void GetTimeRangeAndSaturationInfo(CefCompoundParser.CefNode node, out RangeDouble timeRange, out float fullSaturation) {
            string tempString = GetFieldContent(node.TitleLine, "satLimit=");
            if (tempString != null && tempString != string.Empty) {
                fullSaturation = float.Parse(tempString);
            } else fullSaturation = float.MaxValue;
            // <RTRanges><RTRange i=\"0\" min=\"0.057777666\" max=\"0.065041094\" /></RTRanges>
            var nodes = GetSubNodes(node.SubNodes, "<RTRanges");
            if (nodes.Count == 1) {
                var rt = FindAttributeLine(nodes[0].Attributes, "<RTRange");
                var min = GetFieldContent(rt, "min=");
                var max = GetFieldContent(rt, "max=");
                timeRange = new RangeDouble(double.Parse(min), double.Parse(max));
            } else {
                timeRange = new RangeDouble(double.MinValue, double.MinValue);
            }
        }

        /// <summary>
        /// The peak list can be null when the node has no XYData; the time range and saturation are
        /// filled in either way.
        /// </summary>
        private static Spectrum GetSpectrum(CefCompoundParser.CefNode node) {
            var spectra = GetPeakList(node);
            GetTimeRangeAndSaturationInfo(node, out RangeDouble timeRange, out float fullSaturation);
            return new Spectrum(spectra, timeRange, fullSaturation);
        }

        /// <summary>
        /// Reads ce=, p=, is= and fv= from the first MSDetails line; with no such line all four are
        /// null, and each absent field is null on its own.
        /// </summary>
        private static void GetMSDetails(ICollection<string> attributes, out string polarity, out string ionSource, out string fragmentorVoltage, out string collisionEnergy) {
            string line = FindAttributeLine(attributes, "<MSDetails");
            if (line == null) {
                collisionEnergy = polarity = ionSource = fragmentorVoltage = null;
                return;
            }
            collisionEnergy = GetFieldContent(line, "ce=");
            polarity = GetFieldContent(line, "p=");
            ionSource = GetFieldContent(line, "is=");
            fragmentorVoltage = GetFieldContent(line, "fv=");
        }

        /// <summary>
        /// Keys each peak by its z= and s= fields joined with '|', e.g. z "1" and s "M+H+1" give
        /// "1|M+H+1"; a repeated key makes Dictionary.Add throw.
        /// </summary>
        private static IDictionary<string, SpectralPeak> ParseMfePeaks(CefCompoundParser.CefNode data) {
           string[] names = new string[4];
            names[0] = "x=";
            names[1] = "y=";
            names[2] = "z=";
            names[3] = "s=";
            var values = CollectFields(data.Attributes, "<p ", names);
            var peaks = new Dictionary<string, SpectralPeak>();
            foreach (var vs in values) {
                double x = double.Parse(vs[0]);
                float y = float.Parse(vs[1]);
                var p = new SpectralPeak(x, y);
                string key = vs[2] + "|" + vs[3];
                peaks.Add(key, p);
            }
            return peaks;
        }

        /// <summary>
        /// Returns one array per matching line with the fields in the order of fieldNames, holding
        /// null for any field the line lacks.
        /// </summary>
        private static IList<IList<string>> CollectFields(IList<string> siblings, string lineName, IList<string> fieldNames) {
            int nFields = fieldNames.Count;
            var results = new List<IList<string>>();
            foreach (string line in siblings) {
                if (line.StartsWith(lineName)) {
                    var values = new String[nFields];
                    for (int iField = 0; iField < nFields; iField++) {
                        values[iField] = GetFieldContent(line, fieldNames[iField]);
                    }
                    results.Add(values);
                }
            }
            return results;
        }

        /// <summary>
        /// A node is kept when its title line starts with any of the given prefixes, and is added
        /// only once even if several match.
        /// </summary>
        private static IList<CefCompoundParser.CefNode> GetSubNodes(ICollection<CefCompoundParser.CefNode> siblings, params string[] nodeStartingStrings) {
            var desired = new List<CefCompoundParser.CefNode>(2);
            foreach (var sibling in siblings) {
                var titleLine = sibling.TitleLine;
                bool isDesired = false;
                foreach (var nodeStartingString in nodeStartingStrings) {
                    if (titleLine.StartsWith(nodeStartingString)) isDesired = true;
                }
                if (isDesired) desired.Add(sibling);
            }
            return desired;
        }

        /// <summary>
        /// Splits a trailing isotope index off the species when the final digits follow a '+':
        /// "M+H+1" gives "M+H" and 1, while "M+H" gives "M+H" and 0. A string ending in digits not
        /// preceded by '+' is kept whole with index 0.
        /// </summary>
        private static void ParseCefSpeciesString(string s, out string species, out int isotopeIndex) {
            int cutTo = -1;
            int len = s.Length;
            for (int i = len - 1; i >= 0; i--) {
                if (!char.IsDigit(s, i)) {
                    if (s[i] == '+') {
                        cutTo = i;
                        break;
                    } else break;
                }
            }
            if (cutTo < 0) {
                isotopeIndex = 0;
                species = s;
            }  else {
                isotopeIndex = int.Parse(s.Substring(cutTo + 1));
                species = s.Substring(0, cutTo);
            }
        }

        /// <summary>
        /// Holds one parsed MS2 spectrum with the raw collision energy and precursor charge strings
        /// and the m/z values of its MzOfInterest node.
        /// </summary>
        private class Ms2PeakList {
            public IList<SpectralPeak> Peaks;
            public string CollisionEnergy;
            public string PrecursorZ;
            public IList<double> TargetedMZs;
            public RangeDouble TimeRange;
            public float FullSaturation;
            /// <summary>
            /// The mean of the targeted m/z values, e.g. [500.2, 500.4] gives 500.3; a single value
            /// is returned as is, and an empty list gives NaN.
            /// </summary>
            public double AverageTargetMZ {
                get {
                    if (TargetedMZs.Count == 1) return TargetedMZs[0];
                    var average = 0.0; 
                    foreach (var tempd in TargetedMZs) {
                        var mz = System.Convert.ToDouble(tempd);
                        average += mz;
                    }
                    return average / TargetedMZs.Count;
                }
            }
        }

        /// <summary>
        /// Pairs a peak list with its retention-time range and saturation limit, for MS1 spectra
        /// and for MFE clusters alike.
        /// </summary>
        private class Spectrum {
            public Spectrum(IList<SpectralPeak> peaks, RangeDouble timeRange, float fullSaturation) {
                Peaks = peaks;
                TimeRange = timeRange;
                FullSaturation = fullSaturation;
            }
            public IList<SpectralPeak> Peaks;
            public RangeDouble TimeRange;
            public float FullSaturation;
        }
    }
}
