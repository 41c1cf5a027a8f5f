/*
 * Reads library data in two file formats and holds the result. MmcFile.Read parses a binary file
 * into a Compound with one precursor data set per stored precursor, each holding its isotope
 * spectrum and its product spectra by collision energy. MS2File.ReadData parses a text file into
 * precursor peaks, charge, ion species and product peaks. ChanneledCompound pairs two per-channel
 * compounds and averages their mass and retention time. Both readers take fields strictly in
 * sequence with no markers, so one misread field shifts everything after it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.MassHunter;
using BasicTypes;
using Chromatography;
using Mathematics;
using System.Collections;


namespace Mfe
{
    public class MmcFile
    {

        /// <summary>
        /// File format:
        /// int -- file format version order
        /// byte -- ion mode 0-(+), 1-(-)
        /// string -- Compound name;
        /// string -- Formula
        /// float -- retention time
        /// byte -- the number of precursors
        ///	----cycle begin
        ///		byte -- isolation window type
        ///		short -- charge
        ///		string -- ion species
        ///		double -- centroid m/z of the precursor
        ///		int -- the count of product peaks
        ///		products...
        ///	----loop end
        /// </summary>
        public static ICompoundPrecursorProductDataSet Read(string filePath, PrecursorIsotopeClusterExtractor extractor)
        {
            FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            if (fileStream == null)
            {
                throw new Exception();
            }

            BinaryReader reader = new BinaryReader(fileStream);

            // Only format version 0 is accepted; any other leading Int32 stops the read with a
            // generic exception before further fields are read.
            int fileVersion = reader.ReadInt32();
            if (fileVersion != 0)
            {
                throw new Exception();
            }

            // The ion-mode byte is read here to keep the stream aligned with the layout above;
            // each ReadString that follows expects a length-prefixed string.
            byte ionMode = reader.ReadByte();

            string compoundName = reader.ReadString();

            string formula = reader.ReadString();

            float retentionTime = reader.ReadSingle();

            string stemFileName = Util.StringUtilities.ExtractExtensionlessFileName(filePath);

            Compound result = new Compound(stemFileName, formula, compoundName, retentionTime);
            
            // The precursor count is one byte, so a file holds at most 255 precursors.
            int precursorCount = (int)reader.ReadByte();
            for (int i = 0; i < precursorCount; i++)
            {
                IsolationWindow windowType = (IsolationWindow)reader.ReadByte();
                short charge = reader.ReadInt16();
                string ionSpecies = reader.ReadString();
                double centerMass = reader.ReadDouble();
                int productCount = reader.ReadInt32();
                // These collision energies sit ahead of the precursor spectrum and must be read
                // for the stream to reach it; each product block below repeats its own energy, and
                // that repeated value is what gets stored.
                float[] productCE = new float[productCount];
                for (int ii = 0; ii < productCount; ii++)
                {
                    productCE[ii] = reader.ReadSingle();
                }

                PrecursorDataSet data = new PrecursorDataSet(centerMass, charge, ionSpecies, windowType);

                float minTime, maxTime, fullSaturation;
                // The raw points are reduced by the extractor to the isotope peaks for centerMass
                // at this charge before storage; the time range and saturation come from the same
                // block.
                IList<SpectralPeak> precursorSpectrumSlidingPoints = ReadSpectrum(reader, out minTime, out maxTime, out fullSaturation);
                IList<SpectralPeak> precursorSpectrum = extractor.GetIsotopePeaks(centerMass, charge, precursorSpectrumSlidingPoints);

                data.SetPrecursorSpectrum(precursorSpectrum, new RangeDouble(minTime, maxTime), fullSaturation);

                // Product blocks follow the precursor block, one per energy read above, so
                // productCount governs both loops.
                for (int ii = 0; ii < productCount; ii++)
                {
                    float ce;
                    IList<SpectralPeak> productSpectrum = ReadMsMsSpectrum(reader, out ce, out minTime, out maxTime, out fullSaturation);
                    data.AddProductLineSpectrum(ce, productSpectrum, new RangeDouble(minTime, maxTime), fullSaturation);
                }

                result.AddPrecursorAndProductDataSet(data);
            }

            reader.Close();

            return result;
        }

        private static IList<SpectralPeak> ReadMsMsSpectrum(BinaryReader reader, out float collisionEnergy, 
            out float minTime, out float maxTime, out float fullSaturation)
        {
            collisionEnergy = reader.ReadSingle();
            return ReadSpectrum(reader, out minTime, out maxTime, out fullSaturation);
        }

        /// <summary>
        /// A spectrum block is three floats (minimum time, maximum time, saturation level), an
        /// Int32 count, then count pairs of double m/z and float height; a count of 2 takes
        /// 4+4+4+4+2×12 = 40 bytes, and a count of 0 yields an empty array.
        /// </summary>
        private static IList<SpectralPeak> ReadSpectrum(BinaryReader reader, 
            out float minTime, out float maxTime, out float saturationLevel)
        {
            minTime = reader.ReadSingle();
            maxTime = reader.ReadSingle();
            saturationLevel = reader.ReadSingle();
            int spectrumLength = reader.ReadInt32();
            SpectralPeak[] precursorPeaks = new SpectralPeak[spectrumLength];
            for (int i = 0; i < spectrumLength; i++)
            {
                double mz = reader.ReadDouble();
                float height = reader.ReadSingle();
                precursorPeaks[i] = new SpectralPeak(mz, height);
            }

            return precursorPeaks;
        }

        /// <summary>
        /// Collects the precursor data sets of one compound in the order they are added; the
        /// compound's descriptive fields are fixed at construction.
        /// </summary>
        internal class Compound : ICompoundPrecursorProductDataSet
        {
            private List<IPrecursorDataSet> m_data = new List<IPrecursorDataSet>();
            private ICompoundInfo m_compoundInfo;

            public Compound(string compoundName, string formula, string molfile, float retentionTime)
            {
                m_compoundInfo = new CompoundInfo(compoundName, formula, molfile, retentionTime);
            }

            public void AddPrecursorAndProductDataSet(IPrecursorDataSet data)
            {
                m_data.Add(data);
            }

            #region ICompoundPrecursorProductDataSet Members


            public ICompoundInfo CompoundInfo
            {
                get { return m_compoundInfo; }
            }

            public ICollection<IPrecursorDataSet> PrecursorDataSets
            {
                get { return m_data; }
            }

            /// <summary>
            /// Sums the collision-energy counts of all precursors, e.g. two precursors with 3 and 2
            /// energies give 5.
            /// </summary>
            public int GetTotalProductSpectraCount()
            {
                int count = 0;
                foreach (IPrecursorDataSet prec in m_data)
                {
                    count += prec.GetCollisionEnergies().Count;
                }
                return count;
            }

            #endregion
        }
    }

    /// <summary>
    /// MS2 file format:
    ///	------------------------------------------------
    ///	[PrecursorPeakNum] N
    ///	[PrecursorPeaks]
    ///	[PrecursorCharge] Y
    ///	[PrecursorIonSpecise] "M+.","M-.","M+H", or "M-H"
    ///	[ProductPeakNum] K
    ///	[ProductPeaks]
    ///	----______----
    ///	
    /// the new file for L-Value training and scoring, so many facility variable are kept.
    /// </summary>
    public class MS2File
    {
        /// <summary>
        /// read a file to an instance.
        /// </summary>
        static public bool ReadData(string filePath,
            out SpectralPeak[] precursorPeaks,
            out Int32 precursorZ, out IonSpecies precursorIonSpecies,
            out SpectralPeak[] productPeaks)
        {
            // Lines are split on space, tab or comma with empty entries removed, so runs of
            // separators count as one.
            char[] delimiters = new char[] { ' ', '\t', ',' };

            StreamReader dataReader = new StreamReader(filePath, System.Text.Encoding.ASCII);

            string currentLine = dataReader.ReadLine();


            //************** reading precurors
            string[] headerInfo = currentLine.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
            // The count is the second token after a label, e.g. "[PrecursorPeakNum] 3" gives 3,
            // and the next three lines are read as peaks.
            Int32 precurosPeakNum = Int32.Parse(headerInfo[1]);
            double preX;
            float preY;
            precursorPeaks = new SpectralPeak[precurosPeakNum];

            // Each peak line gives m/z and height as its first two tokens; extra tokens are
            // ignored, and parsing uses the current culture's number format.
            for (int ii = 0; ii < precurosPeakNum; ii++)
            {
                currentLine = dataReader.ReadLine();
                headerInfo = currentLine.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);

                preX = double.Parse(headerInfo[0]);
                preY = float.Parse(headerInfo[1]);
                precursorPeaks[ii].CentroidMZ = preX;
                precursorPeaks[ii].Height = preY;
            }

            //************** reading precurosr charge
            currentLine = dataReader.ReadLine();
            headerInfo = currentLine.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
            // The charge is parsed as a 16-bit value, so it must fit Int16, and its sign carries
            // the polarity.
            precursorZ = Int16.Parse(headerInfo[1]);


            //************** reading precurosr ion species
            currentLine = dataReader.ReadLine();
            headerInfo = currentLine.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);

            ushort status = (ushort)((precursorZ > 0) ? precursorZ : -precursorZ);
            ChargeCarrier precursorCarrier = null;
            // The line after the charge is optional. If its first token starts with the
            // ion-species label, the species comes from its second token and the next line is read
            // for the product count; otherwise this same line is the product-count line, and the
            // species follows the charge sign, proton gain when positive and proton loss when zero
            // or negative.
            if (headerInfo[0].StartsWith("#precurosIonSpecies"))
            {
                switch (headerInfo[1])
                {
                    case "M+.":
                        precursorCarrier = new ChargeCarrier(ChargeUnit.ElectronLoss1, status);
                        break;
                    case "M-.":
                        precursorCarrier = new ChargeCarrier(ChargeUnit.ElectronGain1, status);
                        break;
                    case "M+H":
                        precursorCarrier = new ChargeCarrier(ChargeUnit.ProtonGain1, status);
                        break;
                    case "M-H":
                        precursorCarrier = new ChargeCarrier(ChargeUnit.ProtonLoss1, status);
                        break;
                    // An unrecognised species string leaves the carrier null, and it is passed to
                    // IonSpecies as null.
                    default:
                        break;
                }
                currentLine = dataReader.ReadLine();
                headerInfo = currentLine.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
            }
            else if (precursorZ > 0)
            {
                precursorCarrier = new ChargeCarrier(ChargeUnit.ProtonGain1, status);
            }
            else
            {
                precursorCarrier = new ChargeCarrier(ChargeUnit.ProtonLoss1, status);
            }

            precursorIonSpecies = new IonSpecies(1, precursorCarrier);

            //************** reading fragments
            int productPeakNum = Int16.Parse(headerInfo[1]);
            double productX;
            float productY;
            productPeaks = new SpectralPeak[productPeakNum];

            for (int ii = 0; ii < productPeakNum; ii++)
            {
                currentLine = dataReader.ReadLine();
                headerInfo = currentLine.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
                productX = double.Parse(headerInfo[0]);
                productY = float.Parse(headerInfo[1]);
                productPeaks[ii].CentroidMZ = productX;
                productPeaks[ii].Height = productY;
            }

            dataReader.Close();

            // True is returned whenever parsing finishes; a file that ends early or holds
            // malformed numbers raises an exception instead.
            return true;
        }
    }

    /// <summary>
    /// Joins two per-channel compounds, either of which may be null, into one compound;
    /// ClaimedAsProduct is a flag kept for callers.
    /// </summary>
    internal class ChanneledCompound : IChanneledCompound
    {
        private ICompound[] m_channels;
        private bool m_claimedAsProduct;

        public ChanneledCompound(ICompound channel0, ICompound channel1)
        {
            m_channels = new ICompound[2];
            m_channels[0] = channel0;
            m_channels[1] = channel1;
        }

        #region IChanneledCompound Members


        public double Mass
        {
            get
            {
                // mass reflects the lowest isotope peak mass                
                double sum = 0;
                double n = 0;
                foreach (ICompound c in m_channels)
                {
                    if (c != null)
                    {
                        // Unit weights make this the plain mean over the non-null channels: 300.10
                        // and 300.30 give 300.20, one null channel gives the other's mass, and two
                        // nulls give 0/0, NaN.
                        double channelWeight = 1;
                        sum += channelWeight * c.LowestIsotopeMass;
                        n += channelWeight;
                    }
                }
                return sum / n;
            }
        }


        public double RetentionTime
        {
            get 
            {
                double sum = 0;
                double n = 0;
                foreach (ICompound c in m_channels)
                {
                    if (c != null)
                    {
                        // Averaged the same way as Mass, with the same NaN result when both
                        // channels are null.
                        double channelWeight = 1;
                        sum += channelWeight * c.RetentionTime;
                        n += channelWeight;
                    }
                }
                return sum / n;
            }
        }


        public ICompound[] CompoundChannels
        {
            get { return m_channels; }
        }

        public double GetAbundance(int channel)
        {
            // A null channel reports zero abundance; channel must be 0 or 1, since the array
            // always has two slots.
            if (m_channels[channel] == null)
            {
                return 0;
            }
            return m_channels[channel].MaxHeight;
        }

        public bool ClaimedAsProduct
        {
            get
            {
                return m_claimedAsProduct;
            }
            set
            {
                m_claimedAsProduct = value;
            }
        }

        #endregion
    }

}
