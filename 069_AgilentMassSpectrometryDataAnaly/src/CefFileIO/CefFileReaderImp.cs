#region Using Directives
using System;
using System.Globalization;
using System.IO;
using System.Xml;
#endregion
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.CefFileIO
{
    /// <summary>
    /// Reads a compound exchange (CEF) XML file forward only: the instrument configuration of the
    /// compound list, then one Compound element per GetNextCompound call (null at the end).
    /// </summary>
    internal sealed class CefFileReaderImp : IDisposable
    {
        /// <summary>
        /// Owned by this object and disposed in Dispose, because XmlReader.Create leaves its input
        /// stream open by default and closing mReader alone would not release the stream.
        /// </summary>
        private readonly Stream mStream;
        private readonly XmlReader mReader;
        private string mInstrumentType;
        /// <summary>
        /// Set on the first GetInstrumentType call so the forward scan to CompoundList happens only
        /// once; mInstrumentType stays null when there is no CompoundList or it lacks the
        /// attribute.
        /// </summary>
        private bool mAtCompoundList;

        /// <summary>
        /// Opens the file read-only while letting other readers share it; the new stream is then
        /// owned and disposed by this object.
        /// </summary>
        public CefFileReaderImp(String fullFileName)
            : this(fullFileName, new FileStream(fullFileName, FileMode.Open, FileAccess.Read, FileShare.Read))
        {
        }

        public CefFileReaderImp(String fullFileName, Stream stream)
        {
            mStream = stream;
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.IgnoreWhitespace = true;
            settings.IgnoreComments = true;
            // Ignore lets a file with a DOCTYPE load, where the default Prohibit would throw;
            // skipping whitespace and comments keeps the NodeType test in GetNextCompound landing
            // on elements.
            settings.DtdProcessing = DtdProcessing.Ignore;
            mReader = XmlReader.Create(stream, settings);
        }

        public String GetInstrumentType()
        {
            if (!mAtCompoundList)
            {
                mAtCompoundList = true;
                if (mReader.ReadToFollowing("CompoundList"))
                {
                    mInstrumentType = mReader.GetAttribute("instrumentConfiguration");
                }
            }
            return mInstrumentType;
        }

        public ICefCompound GetNextCompound()
        {
            // Makes sure the CompoundList scan has run before any Compound search, so the
            // instrument type is still recorded if GetNextCompound is called first; with no
            // CompoundList the reader is already at end of file and the state check returns null.
            GetInstrumentType();
            if (mReader.ReadState != ReadState.Interactive)
            {
                return null;
            }
            // After ReadNode the reader sits on the node after the previous compound's end tag,
            // which may already be the next Compound; calling ReadToFollowing from there would
            // skip it, so the current node is tested first.
            if (!(mReader.NodeType == XmlNodeType.Element && mReader.LocalName == "Compound")
                && !mReader.ReadToFollowing("Compound"))
            {
                return null;
            }
            XmlDocument doc = new XmlDocument();
            // ReadNode consumes the whole Compound subtree and leaves the reader just past it.
            XmlElement element = (XmlElement)doc.ReadNode(mReader);
            return ReadCompound(element);
        }

        private static CefCompound ReadCompound(XmlElement cpd)
        {
            CefCompound compound = new CefCompound();
            compound.FeatureFindingAlgorithm = cpd.GetAttribute("algo");
            XmlElement location = cpd["Location"];
            if (location != null)
            {
                compound.NeutralMass = ToDouble(location.GetAttribute("m"));
                compound.RetentionTimeInMinutes = ToDouble(location.GetAttribute("rt"));
                // Abundance is kept as text; y is preferred over a, and if neither exists the
                // element's GetAttribute returns an empty string.
                compound.BasePeakAbundance = location.HasAttribute("y") ? location.GetAttribute("y") : location.GetAttribute("a");
            }
            XmlElement molecule = cpd.SelectSingleNode("Results/Molecule") as XmlElement;
            if (molecule != null)
            {
                // Name is replaced only when the attribute exists, while Formula becomes an empty
                // string when it is absent.
                if (molecule.HasAttribute("name"))
                {
                    compound.Name = molecule.GetAttribute("name");
                }
                compound.Formula = molecule.GetAttribute("formula");
                XmlElement cas = molecule.SelectSingleNode("Database/Accession[@db='CAS ID' or @db='CAS']") as XmlElement;
                if (cas != null)
                {
                    compound.CasNumber = cas.GetAttribute("id");
                }
            }
            foreach (XmlElement spectrum in cpd.SelectNodes("Spectrum"))
            {
                XmlElement details = spectrum["MSDetails"];
                string type = spectrum.GetAttribute("type");
                // Fragment ion confirmation spectra, matched by the long or short type name, fill
                // FragmentIonConfirmation and skip the general spectrum; their ce, fv, cs and la
                // values stay null when missing.
                if (type == "FragmentIonConfirmation" || type == "FIC")
                {
                    if (details != null)
                    {
                        compound.FragmentIonConfirmation.IonPolarity = ToPolarity(details.GetAttribute("p"));
                    }
                    foreach (XmlElement p in spectrum.SelectNodes("MSPeaks/p"))
                    {
                        CefFragmentIonPeak peak = new CefFragmentIonPeak(ToDouble(p.GetAttribute("x")));
                        peak.Intensity = ToDouble(p.GetAttribute("y"));
                        peak.CollisionEnergy = ToNullable(p.GetAttribute("ce"));
                        peak.FragmentorVoltage = ToNullable(p.GetAttribute("fv"));
                        peak.CoelutionScore = ToNullable(p.GetAttribute("cs"));
                        peak.LibraryAbundance = ToNullable(p.GetAttribute("la"));
                        compound.FragmentIonConfirmation.FragmentIonPeaks.Add(peak);
                    }
                    continue;
                }
                // Every other spectrum writes into the same compound.Spectrum, so its type and any
                // present details end up with the last such spectrum's values, and the peaks of
                // all of them append to one Peaks list.
                CefSpectrum spec = compound.Spectrum;
                spec.Type = type;
                if (details != null)
                {
                    if (details.HasAttribute("scanType"))
                    {
                        spec.ScanType = details.GetAttribute("scanType");
                    }
                    spec.IonPolarity = ToPolarity(details.GetAttribute("p"));
                    spec.CollisionEnergy = ToNullable(details.GetAttribute("ce"));
                    spec.FragmentorVoltage = ToNullable(details.GetAttribute("fv"));
                }
                XmlElement mzOfInterest = spectrum.SelectSingleNode("MzOfInterest/mz") as XmlElement;
                if (mzOfInterest != null)
                {
                    spec.MzOfInterest = ToDouble(mzOfInterest.InnerText);
                }
                foreach (XmlElement p in spectrum.SelectNodes("MSPeaks/p"))
                {
                    CefPeak peak = new CefPeak(ToDouble(p.GetAttribute("x")));
                    peak.Intensity = ToDouble(p.GetAttribute("y"));
                    spec.Peaks.Add(peak);
                }
            }
            return compound;
        }

        private static IonPolarity ToPolarity(string p)
        {
            switch (p)
            {
                case "+":
                    return IonPolarity.Positive;
                case "-":
                    return IonPolarity.Negative;
                default:
                    return IonPolarity.Unassigned;
            }
        }

        private static double ToDouble(string s)
        {
            double d;
            // Invariant culture with Float style: "1.5e3" gives 1500, while "1,500" or an empty
            // string fails to parse and gives 0.0.
            return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0.0;
        }

        private static double? ToNullable(string s)
        {
            double d;
            if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
            {
                return d;
            }
            return null;
        }

        public void Dispose()
        {
            mReader.Close();
            mStream.Dispose();
        }
    }
}
