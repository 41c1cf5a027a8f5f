/*
 * Holds one isotope cluster and derives lazily cached values from it: lowest-isotope m/z, monomer
 * masses, retention time, RT width and spreads. The cluster is a peak list indexed by isotope,
 * with a charge count, an optional ion species and an isotope character that yields a composition
 * model. The central step estimates how many leading isotope peaks are missing. It compares the
 * observed heights with the model's predicted isotope pattern at several index shifts, scoring
 * each by a normalized dot product. The best shift then feeds the lowest-isotope m/z, the monomer
 * mass and the per-peak mass predictions. Cached values use -1 or 0 to mean "not computed" and are
 * reset by Clear, the ChargeCount and IonSpecies setters and peak trimming. Static helpers merge
 * two clusters with fitted gap peaks and run the same shift estimate over several clusters at
 * once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.MassHunter;
using Definitions;
using Biochemistry;
using Mfe;
using static BasicTypes.MfeCompound;
using Mathematics;

namespace BasicTypes
{
    /// <summary>
    /// Peak i of the list is treated as isotope number i plus the missing leading count, so element
    /// 0 is always taken as the lowest observed isotope.
    /// </summary>
    public class IsotopeCluster : IIsotopeCluster
    {
        #region private fields
        private IsotopeCharacter m_isotopeCharacter;
        /// <summary>
        /// Created from m_isotopeCharacter in RegisterIsotopeCharacter; when it is null,
        /// LowestIsotopeMZ falls back to the first peak's m/z and MissingLeadingPeakCount reads 0.
        /// </summary>
        private Biochemistry.CompositionModel m_compositionModel;
        private PeakList _peaks;     //isotope peaks
        /// <summary>
        /// Taken from the ion species only in the first constructor; the IonSpecies setter does not
        /// change it.
        /// </summary>
        private uint _chargeCount = 0;   //number of unity of charge
        private IonSpecies _ionSpecies = null;
        /// <summary>
        /// When set, it takes precedence over _ionSpecies in IonSpeciesExpression,
        /// NeutralModifications, Z, IsProtonated and MultimerNumber.
        /// </summary>
        private AlternativeIonSpecies m_alternativeIonSpecies = null;
        /// <summary>
        /// m_lowestIsotopeMZ and m_averageMZ are caches where a value of zero or less means "not
        /// yet computed".
        /// </summary>
        private double m_lowestIsotopeMZ;
        private double m_averageMZ;
        /// <summary>
        /// -1 means "not yet estimated"; getters estimate it lazily when a composition model
        /// exists, and Clear, ChargeCount and IonSpecies reset it to -1.
        /// </summary>
        private int m_missingLeadingPeakCount = -1;
        /// <summary>
        /// RT and RT width are recomputed while zero or less; the two masses below are recomputed
        /// while negative.
        /// </summary>
        private float m_rt = -1;
        private float _rtWidth = -1;
        private double m_neutralStateMass = -1;
        private double m_aveageMass = -1;
        /// <summary>
        /// Stored as a fraction; QualityScore exposes it multiplied by 100, so setting QualityScore
        /// to 85 stores 0.85, which QScore then returns. Clear resets it to 1.
        /// </summary>
        private float m_QScore = 1;
        #endregion

        #region IsotopeCluster Functions
        /// <summary>
        /// create IsotopeCluster from Peaks
        /// </summary>
        /// <param name="peaks"> An array of peaks as input</param> 	
        public IsotopeCluster(PeakList peaks, double lowestIsotopeMZ, IonSpecies ionSpecies, float rtWidth, IsotopeCharacter isotopeCharacter)
        {
            // A positive lowestIsotopeMZ or rtWidth is used as is; zero or less leaves it to
            // LowestIsotopeMZ or RTWidth to compute. The charge count is copied from the ion
            // species only when one is given, otherwise it stays 0.
            RegisterIsotopeCharacter(isotopeCharacter);
            _peaks = peaks;
            _ionSpecies = ionSpecies;
            m_lowestIsotopeMZ = lowestIsotopeMZ;
            _rtWidth = rtWidth;
            if (_ionSpecies != null)
            {
                _chargeCount = _ionSpecies.ChargeCount;
            }

        }

        /// <summary>
        ///  Create IsotopeCluster with spacific charge state
        /// </summary>
        /// <param name="chargeCount"> number of unity of charge</param> 
        public IsotopeCluster(uint chargeCount, IsotopeCharacter isotopeCharacter)
        {
            // Builds a cluster with a charge but no peak list, so _peaks stays null.
            RegisterIsotopeCharacter(isotopeCharacter);
            _chargeCount = chargeCount;
        }

        /// <summary>
        /// Create an IsotopeCluster from a single peak with a given charge state
        /// </summary>
        /// <param name="p"> The first peak of this IsotopeCluster</param> 
        /// <param name="chargeCount">The charge state of this IsotopeCluster</param>
        public IsotopeCluster(Peak p, uint chargeCount, IsotopeCharacter isotopeCharacter)
        {
            RegisterIsotopeCharacter(isotopeCharacter);
            _chargeCount = chargeCount;
            // With a single peak MzSpread is 0, and EstimateMissingLeadingPeakCount returns 0
            // because there are fewer than four peaks.
            _peaks = new PeakList();
            _peaks.Add(p);
        }

        public IsotopeCluster(PeakList pks, uint chargeCount, IsotopeCharacter isotopeCharacter)
        {
            RegisterIsotopeCharacter(isotopeCharacter);
            _chargeCount = chargeCount;
            // Charge is taken as given rather than from an ion species; every cached value starts
            // as not computed.
            _peaks = pks;
        }

        #region copy constructor
        public IsotopeCluster(IsotopeCluster cluster)
        {
            // Copies the peaks, species, charge, cached masses and m/z values and the missing-peak
            // count. RT, RT width, quality score and the alternative ion species are not copied,
            // so they keep their initial values (-1, -1, 1, null).
            CopyMemberValues(cluster);
        }

        public IsotopeCluster(IsotopeCluster cluster, IsotopeCharacter isotopeCharacter)
        {
            // CopyMemberValues first registers the source's isotope character, then this call
            // replaces it. The composition model therefore comes from isotopeCharacter, while the
            // cached masses copied from the source are kept.
            CopyMemberValues(cluster);
            RegisterIsotopeCharacter(isotopeCharacter);
        }
        #endregion
       
        // this use is for fixed peaks determin
        public IsotopeCluster(PeakList pks, string ionSpeciesExpression, short z)
        {
            // No isotope character is registered, so m_compositionModel stays null:
            // LowestIsotopeMZ returns the first peak's m/z, MissingLeadingPeakCount reads 0 and
            // the charge count stays 0. Ion-species queries are answered from the alternative
            // species built from the expression and z.
            _peaks = pks;
            m_alternativeIonSpecies = new AlternativeIonSpecies(ionSpeciesExpression, z);
        }
        #endregion

        public float MaxEicSNRatio
        {
            get
            {
                // The type is decided by the first peak alone; the loop below casts every peak to
                // Peak3D.
                if (!(_peaks[0] is Peak3D))
                {
                    return float.NaN;
                }

                // The running maximum starts at 0, so the result is never below 0.
                float ret = 0;
                foreach (Peak3D pk in _peaks)
                {
                    float snr = pk.SNRatio;
                    ret = ret >= snr ? ret : snr;
                }

                return ret;
            }
        }

        private void CopyMemberValues(IsotopeCluster cluster)
        {
            _peaks = cluster.Peaks;
            _ionSpecies = cluster._ionSpecies;
            _chargeCount = cluster._chargeCount;
            m_neutralStateMass = cluster.m_neutralStateMass;
            m_aveageMass = cluster.m_aveageMass;
            m_missingLeadingPeakCount = cluster.m_missingLeadingPeakCount;
            m_lowestIsotopeMZ = cluster.m_lowestIsotopeMZ;
            m_averageMZ = cluster.m_averageMZ;

            // Recreates a composition model from the source's isotope character rather than taking
            // the source's model instance.
            RegisterIsotopeCharacter(cluster.m_isotopeCharacter);
        }

        public PeakList GetSaturationCorrectedIsotopePattern()
        {
            // Only saturated clusters are corrected; otherwise the original peak list is returned
            // unchanged.
            if (Saturated)
            {
                return CalculateSaturationCorrectedAbundancePattern();
            }
            else
            {
                return _peaks;
            }
        }

        public float CalculateRTTruncationBias()
        {
            // Returns the height-weighted mean of each peak's own truncation bias. For example,
            // heights 300 and 100 with biases 0.2 and 0.6 give (60 + 60) / 400 = 0.3. The result
            // is 0 if any peak is not a Peak3D or if all heights sum to 0.
            float totalHeight = 0;
            float totalPart = 0;
            foreach (Peak pk in _peaks)
            {
                if (!(pk is Peak3D))
                {
                    return 0;
                }

                float height = ((Peak3D)(pk)).Height;
                totalPart += height * ((Peak3D)pk).CalculateRTTruncationBias();
                totalHeight += height;
            }

            if (totalHeight != 0)
            {
                return totalPart / totalHeight;
            }
            else
            {
                return 0;
            }
        }

        private static double CalculateLowestIsotopeMZ(
            int isotopeIndex, double mz, uint chargeCount, CompositionModel model)
        {
            // Projects the m/z of isotope number isotopeIndex back to the m/z of isotope 0. The
            // model's total mass offset for that index, at the ion mass mz times charge, is
            // divided by the charge and subtracted. For example, charge 2, mz 500.8 and an offset
            // of 1.6 give 500.8 - 0.8 = 500.0.
            if (isotopeIndex == 0)
            {
                return mz;
            }
            else
            {
                double totalMassOfOffset = model.GetIsotopeMassOffset(isotopeIndex, (float)mz * chargeCount);
                return mz - (totalMassOfOffset / chargeCount);
            }
        }

        /// <summary>
        /// Gets the MZ of the lowest isotope.
        /// </summary>
        public double LowestIsotopeMZ
        {
            get
            {
                // With a model, the value is computed once from all peaks and the missing-leading
                // estimate, unless the constructor supplied a positive one. Without a model, the
                // first peak's m/z is returned and nothing is cached.
                if (m_compositionModel != null)
                {
                    if (m_lowestIsotopeMZ <= 0)
                    {
                        m_lowestIsotopeMZ = CalculateLowestIsotopeMZ();
                    }

                    return m_lowestIsotopeMZ;
                }
                else
                {
                    return Peaks[0].Location;
                }
            }
        }

        /// <summary>
        /// Gets the weighted average MZ of the monoisotopic cluster
        /// </summary>
        /// <remarks>
        /// Use m/z value of monoisotopic peak to substitute this value if there is only
        /// one isotopic peak in this isotopic cluster.
        /// </remarks>
        public double AverageMZ
        {
            get
            {
                // Cached only when positive, so a cluster whose heights sum to 0 recomputes on
                // every read.
                if (m_averageMZ <= 0)
                {
                    m_averageMZ = CalculateAverageMZ();
                }
                return m_averageMZ;
            }
        }

        //can't be public anymore due to it is depending on charge state
        private float MzSpread
        {
            get
            {
                // A single peak or an empty list has no spread.
                if (_peaks.Length <= 1)
                {
                    return 0;
                }

                // Height-weighted standard deviation of the peak m/z values around AverageMZ; for
                // example, equal heights at 500.0 and 501.0 give an average of 500.5 and a spread
                // of 0.5.
                double average = AverageMZ;
                double numerator = 0, total = 0;

                foreach (Peak pk in Peaks)
                {
                    float height = pk.Height;
                    double deviation = pk.Location - average;

                    numerator += height * deviation * deviation;
                    total += height;
                }

                return (float)Math.Sqrt(numerator / total);
            }
        }

        public float MassSpread
        {
            get
            {
                // Turns the m/z spread into a mass spread by multiplying by the absolute Z of the
                // ion species, so _ionSpecies must be set.
                return MzSpread * Math.Abs(_ionSpecies.Z);
            }
        }

        public double[] PredictedM0FromEachIon
        {
            get
            {
                // Makes sure the missing-leading count is estimated when a model exists. Without a
                // model the field may still hold -1, and the shift below ignores it because only
                // positive counts apply.
                if (m_compositionModel != null)
                {
                    if (m_missingLeadingPeakCount < 0)
                    {
                        m_missingLeadingPeakCount = EstimateMissingLeadingPeakCount();
                    }
                }

                // One predicted lowest-isotope mass per observed peak; all zeros when no ion
                // species is set.
                int size = _peaks.Length;
                double[] ret = new double[size];
                if (null == _ionSpecies)
                {
                    return ret;
                }

                //the lowest one of identified peaks
                double mz = Peaks[0].Location;
                // The first peak's m/z is moved down by IsotopeGrouper1.Delta divided by the
                // charge for each missing peak, rather than by the composition model's offsets.
                if (m_missingLeadingPeakCount > 0)
                {
                    mz -= (m_missingLeadingPeakCount * CommonAlgorithms.IsotopeGrouper1.Delta) / ChargeCount;
                }
                ret[0] = _ionSpecies.CalculateMonomerLowestIsotopeMass(mz);

                // Later peaks use the model's offsets at index i plus the missing count; without a
                // model those entries stay 0.
                if (m_compositionModel != null)
                {
                    for (int i = 1; i < size; i++)
                    {
                        double lowestIsotopeMZ = CalculateLowestIsotopeMZ(
                            i + m_missingLeadingPeakCount, this.Peaks[i].Location, _chargeCount, m_compositionModel);
                        ret[i] = _ionSpecies.CalculateMonomerLowestIsotopeMass(lowestIsotopeMZ);
                    }
                }
                return ret;
            }
        }

        public IsotopeCharacter IsotopeCharacter
        {
            get
            {
                return m_isotopeCharacter;
            }
        }

        private void RegisterIsotopeCharacter(IsotopeCharacter isotopeCharacter)
        {
            // Every constructor except the fixed-peaks one passes through here, so
            // m_compositionModel follows the current isotope character.
            m_isotopeCharacter = isotopeCharacter;
            m_compositionModel = CompositionModel.CreateModel(m_isotopeCharacter);
        }

        /// <summary>
        /// Gets the theoretical isotopic distribution too for IIsotopeCluster
        /// </summary>
        public SpectralPeak[] SaturationCorrectedIsotopePattern
        {
            get
            {
                // Rescales the corrected pattern so that the peak tallest in the observed list
                // keeps its observed height. For example, a tallest observed height of 1000 at
                // index 2 with a corrected intensity of 500 there gives ratio 2, which doubles
                // every corrected intensity.
                PeakList pk = GetSaturationCorrectedIsotopePattern();
                int size = pk.Length;
                SpectralPeak[] ret = new SpectralPeak[size];
                float maxHeight = 0;
                int pos = -1;
                for (int i = 0; i < size; i++)
                {
                    float tmp = this.Peaks[i].Height;
                    if (tmp > maxHeight)
                    {
                        maxHeight = tmp;
                        pos = i;
                    }
                }

                float ratio = (float)(maxHeight / pk[pos].Intensity);
                for (int i = 0; i < size; i++)
                {
                    Peak p = Peaks[i];
                    ret[i].Height = ratio * (float)pk[i].Intensity;
                    // The m/z comes from the observed peak and only the height from the corrected
                    // pattern, whose entries line up one to one with the observed peaks.
                    ret[i].CentroidMZ = p.Location;
                }

                return ret;
            }
        }

        /// <summary>
        /// Gets the total volume excluding the saturate part
        /// </summary>
        public float TotalVolumeExcludingSaturatePart
        {
            get
            {
                // Sums the intensities of the corrected pattern; for an unsaturated cluster this
                // equals Volume.
                PeakList pk = GetSaturationCorrectedIsotopePattern();
                float ret = 0;
                foreach (Peak p in pk)
                {
                    ret += (float)p.Intensity;
                }

                return ret;
            }
        }

        /// <summary>
        /// Gets or sets the number of leading peaks is missing in this cluster because low signal noise ratio.
        /// </summary>
        /// <value>
        /// Returns zero if leading peaks are not missing. A positive value indicates there are some peaks must
        /// be added to the lead of this cluster. A negative value indicates there are some peak should be 
        /// trimmed from the lead of this cluster.
        /// </value>
        public int MissingLeadingPeakCount
        {
            set
            {
                int count = value;
                // A negative value drops that many leading peaks (TrimLeadingPeaks also resets
                // every cache) and records that none are missing.
                if (count < 0)        // need trim peaks
                {
                    TrimLeadingPeaks(-count);
                    m_missingLeadingPeakCount = 0;
                }
                else
                {
                    // Clear resets m_missingLeadingPeakCount to -1, so the new count is stored
                    // after it.
                    Clear();
                    m_missingLeadingPeakCount = count;
                }
            }
            get
            {
                // Estimated on first read when a model exists, and the estimate itself can trim
                // leading peaks and reset caches. Without a model the getter reads 0 and leaves
                // the stored field as it is.
                if (m_compositionModel != null)
                {
                    if (m_missingLeadingPeakCount < 0)
                    {
                        m_missingLeadingPeakCount = EstimateMissingLeadingPeakCount();
                    }

                    return m_missingLeadingPeakCount;
                }
                else
                {
                    return 0;
                }
            }
        }
        /// <summary>
        /// Gets the monomer lowest isotope mass based on ion type
        /// </summary>
        public double MonomerLowestIsotopeMass
        {
            get
            {
                // Cached until ChargeCount, IonSpecies or Clear resets it to -1. It needs
                // _ionSpecies, and reading it runs LowestIsotopeMZ and, with a model, the
                // missing-peak estimate.
                if (m_neutralStateMass < 0)
                {
                    m_neutralStateMass = _ionSpecies.CalculateMonomerLowestIsotopeMass(this.LowestIsotopeMZ);
                }

                return m_neutralStateMass;
            }
        }

        /// <summary>
        /// Gets the monomer average mass based on ion type
        /// </summary>
        public double AverageMass
        {
            get
            {
                if (m_aveageMass < 0)
                {
                    // Same monomer conversion as MonomerLowestIsotopeMass, applied to the
                    // height-weighted average m/z instead of the lowest-isotope m/z.
                    m_aveageMass = _ionSpecies.CalculateMonomerLowestIsotopeMass(this.AverageMZ);
                }

                return m_aveageMass;
            }
        }

        /// <summary>
        /// Gets the expression of the Ion type of this isotope cluster. For example:"[M+2H]2+"
        /// </summary>
        public string IonSpeciesExpression
        {
            get
            {
                // The alternative species from the fixed-peaks constructor wins; an empty string
                // means neither species is set.
                if (m_alternativeIonSpecies != null)
                {
                    return m_alternativeIonSpecies.IonSpeciesExpression;
                }
                else if (this._ionSpecies != null)
                {
                    return _ionSpecies.ShorthandSpeciesFormula;
                }
                else
                {
                    return String.Empty;
                }
            }
        }

        public IList<ChargeUnit> NeutralModifications
        {
            get
            {
                List<ChargeUnit> neutralModifications = new List<ChargeUnit>();

                // Collects the charge units of the species' charge list whose Z equals 0. It
                // returns null, not an empty list, when there is no species or charge list.
                if (m_alternativeIonSpecies == null)
                {
                    if (_ionSpecies == null || _ionSpecies.ChargeList == null)
                    {
                        return null;
                    }

                    foreach (ChargeUnit cu in _ionSpecies.ChargeList.Keys)
                    {
                        if (cu.Z == 0) // only neutral charge count
                        {
                            neutralModifications.Add(cu);
                        }
                    }
                }
                else
                {
                    // only one alternative neutral modification
                    string nm = m_alternativeIonSpecies.NeutralModification;
                    // Null or empty modification text yields an empty list.
                    if (nm != null && nm != string.Empty)
                    {
                        neutralModifications.Add(new ChargeUnit(nm, 0));
                    }
                }

                return neutralModifications;
            }
        }

        /// <summary>
        /// gets all the isotopic peaks of a cluster
        /// </summary>
        public PeakList Peaks
        {
            get
            {
                return _peaks;
            }
        }

        /// <summary>
        /// Gets RTWidth for the IIsotopeCluster
        /// </summary>
        public float RTWidth
        {
            get
            {
                // Computed once from every Signal3D of every peak around RT; the loop casts each
                // peak to Peak3D. A positive width from the constructor skips the calculation.
                if (_rtWidth <= 0)
                {
                    List<Signal3D> s3ds = new List<Signal3D>();
                    foreach (Peak3D pk in _peaks)
                    {
                        s3ds.AddRange((Signal3D[])pk.Signal3Ds);
                    }

                    _rtWidth = Chromatogram.CalculatePeakWidth(this.RT, s3ds);
                }

                return _rtWidth;
            }
        }

        /// <summary>
        /// Gets the retention time of peak width in minutes.
        /// </summary>
        public double RetentionTimePeakWidth
        {
            get
            {
                // Dividing by 60 gives minutes, the same conversion RetentionTime applies to RT.
                return (this.RTWidth / 60);
            }
        }

        /// <summary>
        /// gets total number of isotopes in a cluster
        /// </summary>
        public int Length                  //get the length of the array of isotope peaks
        {
            get
            {
                return _peaks.Length;
            }
        }

        /// <summary>
        /// Gets the summed intensity(height) of a cluster
        /// </summary>
        public float SummedIntensity
        {
            get
            {
                float ret = 0;

                foreach (Peak pk in Peaks)
                    ret += pk.Height;

                return ret;
            }
        }

        /// <summary>
        /// Gets the volume of a cluster
        /// </summary>
        public float Volume
        {
            get
            {
                float vol = 0;

                foreach (Peak pk in Peaks)
                    vol += (float)pk.Intensity;

                return vol;
            }
        }

        /// <summary>
        /// Gets the cluster's abundance in the unit of 'Count'
        /// </summary>
        public double Abundance
        {
            get
            {
                // Volume divided by the UnitConversion.Volume factor.
                return this.Volume / (UnitConversion.Volume);
            }
        }

        /// <summary>
        /// get the maximum peak's height of a cluster
        /// </summary>
        public double MaxHeight
        {
            get
            {
                // 3D peaks contribute Height, 2D peaks Intensity and any other peak type 0; the
                // maximum starts at 0.
                double ret = 0;
                foreach (Peak pk in _peaks)
                {
                    double v = 0;
                    if (pk is Peak3D)
                    {
                        v = ((Peak3D)pk).Height;
                    }
                    else if (pk is Peak2D)
                    {
                        v = pk.Intensity;
                    }
                    ret = ret >= v ? ret : v;
                }

                return ret;
            }
        }

        public bool Saturated
        {
            get
            {
                bool anySaturated = false;

                // Only clusters whose first peak is a Peak3D can report saturation; 2D clusters
                // always read false.
                if (_peaks[0] is Peak3D)
                {
                    foreach (Peak3D pk in _peaks)
                    {
                        if (pk.Saturated)
                        {
                            anySaturated = true;
                            break;
                        }
                    }
                }

                return anySaturated;
            }
        }

        /// <summary>
        /// For IIsotopeCluster, gets the IonSpecies information for The whole cluster
        /// </summary>
        public IIonSpeciesDetails IonSpeciesDetails
        {
            get
            {
                // A new adapter wrapping the current ion species, which may be null, is created on
                // each read.
                return new IonSpeciesAdapter(_ionSpecies);
            }
        }

        /// <summary>
        /// Gets z charge used in Ion types
        /// </summary>
        public int Z
        {
            get
            {
                // Resolved from the alternative species first, then the ion species, else 0.
                if (m_alternativeIonSpecies != null)
                {
                    return m_alternativeIonSpecies.Z;
                }
                else if (_ionSpecies != null)
                {
                    return _ionSpecies.Z;
                }
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Gets charge mode of this ion or cluster. If it is true, the charge of this ion or 
        /// cluster is brought by one or more protons. Otherwise, the charge is brought by one
        /// or more electrons.
        /// </summary>
        public bool IsProtonated
        {
            get
            {
                if (m_alternativeIonSpecies != null)
                {
                    return m_alternativeIonSpecies.IsProtonated;
                }
                else
                {
                    // False when neither species is set.
                    return _ionSpecies != null && _ionSpecies.IsProtonated;
                }
            }
        }

        /// <summary>
        /// Gets the number of multi-mer of the Ion types
        /// </summary>
        public int MultimerNumber
        {
            get
            {
                if (m_alternativeIonSpecies != null)
                {
                    return m_alternativeIonSpecies.MultimerNumber;
                }
                else if (_ionSpecies != null)
                {
                    return _ionSpecies.MultimerNumber;
                }
                else
                {
                    // -1 marks that neither species is set.
                    return -1;
                }
            }
        }

        /// <summary>
        /// get the height weighted RT
        /// </summary>
        public float RT
        {
            get
            {
                // Cached only when positive, so a 2D cluster (RT 0) recomputes on each read; Clear
                // resets the cache.
                if (m_rt <= 0)
                {
                    m_rt = CalculateRT();
                }

                return m_rt;
            }
        }
        /// <summary>
        /// the STD of RTs of isotope peaks
        /// </summary>
        public float RTDeviation
        {
            get
            {
                // Not cached; computed from the current peaks on each read.
                return CalculateRTDeviation();
            }
        }

        /// <summary>
        /// Gets the retention time of this cluster in minutes.
        /// </summary>
        public double RetentionTime
        {
            get
            {
                return this.RT / 60;
            }
        }

        /// <summary>
        /// Gets the peaks of this isotope cluster
        /// </summary>
        public IIsotope[] Isotopes
        {
            get
            {
                // Entries that do not implement IIsotope become null through the as-cast.
                System.Collections.IList list = this._peaks.Peaks;
                int count = list.Count;
                IIsotope[] ret = new IIsotope[count];

                for (int i = 0; i < count; i++)
                {
                    ret[i] = list[i] as IIsotope;
                }

                return ret;
            }

        }

        public float QualityScore
        {
            set
            {
                // QualityScore is a percent view of the same field QScore reads and writes
                // directly.
                m_QScore = value / 100;
            }
            get
            {
                return m_QScore * 100;
            }
        }

        public float QScore
        {
            set
            {
                m_QScore = value;
            }
            get
            {
                return m_QScore;
            }
        }

        /// <summary>
        /// Gets the charge count, e.g. the charge unit in magnitude, of this cluster.
        /// </summary>
        public int ChargeCount
        {
            get
            {
                return (int)this._chargeCount;
            }
            set
            {
                // Changing the charge resets every charge-dependent cache (masses, missing count,
                // lowest and average m/z); RT and RT width are kept.
                m_neutralStateMass = -1;
                m_aveageMass = -1;
                m_missingLeadingPeakCount = -1;
                m_lowestIsotopeMZ = 0;
                m_averageMZ = 0;

                _chargeCount = (uint)value;
            }
        }

        /// <summary>
        /// Gets or sets the ion species of this cluster
        /// </summary>
        public IonSpecies IonSpecies
        {
            get
            {
                return _ionSpecies;
            }
            set
            {
                // Same resets as ChargeCount, but _chargeCount is not updated from the new
                // species.
                _ionSpecies = value;

                m_neutralStateMass = -1;
                m_aveageMass = -1;
                m_missingLeadingPeakCount = -1;
                m_lowestIsotopeMZ = 0;
                m_averageMZ = 0;
            }
        }

        public void DropInfoLevelTo(InfoLevel infoLevel)
        {
            // Only dropping RT profiles is supported; any other level throws.
            if (infoLevel == InfoLevel.WithoutIonRTProfiles)
            {
                foreach (Peak pk in _peaks)
                {
                    Peak3D p = pk as Peak3D;
                    if (p != null)
                        p.DropRTProfile();
                }
            }
            else
            {
                throw new Exception();
            }
        }

        internal RangeInt ScanBounds
        {
            get
            {
                // Empty and 2D clusters report RangeInt(0, 0).
                if (_peaks == null || _peaks.Length == 0)
                {
                    return new RangeInt(0, 0);
                }

                if (!(_peaks[0] is Peak3D))
                {
                    return new RangeInt(0, 0);
                }

                // Starts from the first peak's scan bounds and folds each following peak's bounds
                // into it with RangeInt's & operator.
                RangeInt ret = ((Peak3D)(this._peaks[0])).ScanBounds;

                int size = _peaks.Length;
                for (int i = 1; i < size; i++)
                {
                    ret &= ((Peak3D)(this._peaks[i])).ScanBounds;
                }

                return ret;
            }
        }

        internal void RecalculateChargeCount()
        {
            // Needs at least three peaks; otherwise the charge count is left unchanged.
            if (_peaks == null || _peaks.Length < 3)
            {
                return;
            }

            int size = _peaks.Length;
            // stepSize is the average spacing between neighbouring peaks. The charge is
            // IsotopeGrouper1.Delta divided by that spacing, rounded by adding 0.5 before
            // truncating; a spacing of Delta/3 gives 3.
            double stepSize = (_peaks[size - 1].Location - _peaks[0].Location) / (size - 1);

            _chargeCount = (uint)(0.5 + CommonAlgorithms.IsotopeGrouper1.Delta / stepSize);
        }

        public static Peak[] ConstructGapPeaks(Peak anchor1, Peak anchor2, int gap, Peak templete)
        {
            double mz1 = anchor1.Location;
            // Gap peaks fill the interval evenly: anchors at 500.0 and 501.5 with gap 2 give step
            // 0.5 and new peaks at 500.5 and 501.0.
            double stepSize = (anchor2.Location - mz1) / (gap + 1);
            Peak3D templete3D = templete as Peak3D;
            int pos = -1;
            float[] widthes = null;
            float rt = float.NaN;
            // With a 3D template, gap peaks copy its scan widths and the RT and scan index of its
            // middle Signal3D, with 1e-4 of its intensity as height. Without one they are
            // zero-abundance Peak2D peaks. All gap peaks are tagged Fitted.
            float minHeight = templete3D != null ? (float)templete3D.Intensity * 1.0e-4f : 0;

            if (templete3D != null)
            {
                widthes = templete3D.ScanWidths;
                ISignal3D[] s3ds = templete3D.Signal3Ds;
                Signal3D s3d = s3ds[s3ds.Length / 2] as Signal3D;
                rt = s3d.RT;
                pos = s3d.ScanIndex;
            }

            Peak[] retPks = new Peak[gap];
            for (int i = 0; i < gap; i++)
            {
                double mz = mz1 + ((i + 1) * stepSize);
                Peak peak = null;

                if (templete3D != null)
                {
                    peak = new Peak3D(new Signal3D[] { new Signal3D(minHeight, mz, rt, pos, Peak.Tag.Fitted) }, widthes);
                }
                else
                {
                    peak = new Peak2D(mz, mz, 0, Peak.Tag.Fitted);
                }

                retPks[i] = peak;
            }

            return retPks;
        }

        public static IsotopeCluster Merge(IsotopeCluster clusterA, IsotopeCluster clusterB)
        {
            // Both clusters must share the same IonSpecies reference and both need a composition
            // model.
            if (clusterA.IonSpecies != clusterB.IonSpecies ||
                clusterA.m_compositionModel == null ||
                clusterB.m_compositionModel == null)
            {
                throw new Exception("cannot merge two clusters");
            }

            // Orders the clusters by the isotope index where they end (Length plus
            // MissingLeadingPeakCount), with clusterA as low on a tie. Reading
            // MissingLeadingPeakCount may itself estimate and trim peaks.
            IsotopeCluster low = (clusterA.Length + clusterA.MissingLeadingPeakCount)
                > (clusterB.Length + clusterB.MissingLeadingPeakCount) ? clusterB : clusterA;
            // Reference comparison makes high whichever cluster was not chosen as low.
            IsotopeCluster high = (object)clusterA == (object)low ? clusterB : clusterA;

            // gap is the number of isotope positions between the end of low and the start of high.
            // For example, low with 1 missing and 3 peaks covers positions 1 to 3, and high with 6
            // missing starts at 6, so gap = 6 - 4 = 2. A negative gap means the clusters overlap,
            // and they are rejected.
            int gap = high.MissingLeadingPeakCount - (low.Length + low.MissingLeadingPeakCount);
            if (gap < 0)
            {
                throw new Exception("cannot merge two clusters");
            }

            PeakList pks = new PeakList();
            pks.AddRange(low.Peaks.Peaks);

            if (gap > 0)
            {
                Peak[] gapPks = ConstructGapPeaks(
                    low.Peaks[low.Length - 1], high.Peaks[0], gap, low.Peaks[0]);

                pks.AddRange(gapPks);
            }
            pks.AddRange(high.Peaks.Peaks);

            // Lowest m/z 0 and RT width -1 leave both to be recomputed lazily. The merged cluster
            // takes low's missing count because its first peak is low's first peak.
            IsotopeCluster ret = new IsotopeCluster(pks, 0, low.IonSpecies, -1, low.IsotopeCharacter);
            ret.m_missingLeadingPeakCount = low.m_missingLeadingPeakCount;
            return ret;
        }

        private float CalculateRTDeviation()
        {
            // RT is read before the type check. The result is the unweighted sample standard
            // deviation (divided by count minus 1) of the peaks' RTs around the height-weighted
            // RT, and 0 with fewer than two peaks.
            float average = this.RT;
            if (!(Peaks[0] is Peak3D))
            {
                return 0;
            }

            int count = 0;
            double sqr = 0;
            foreach (Peak3D pk in Peaks)
            {
                double deviation = pk.RT - average;

                sqr += deviation * deviation;
                count++;
            }

            if (count >= 2)
            {
                return (float)Math.Sqrt(sqr / (count - 1));
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Gets the abundance pattern of this isotope cluster which removed the saturate area(SaturateScanRange)
        /// </summary>
        /// <returns>Returns an array of Peak2D whit some robust abundance value</returns>
        private PeakList CalculateSaturationCorrectedAbundancePattern()
        {
            // Only 3D peaks carry scan ranges that can be left out.
            if (!(_peaks[0] is Peak3D))
            {
                return _peaks;
            }

            // The same scan span, from the lowest to the highest saturated scan across all peaks,
            // is removed from every peak, so the volumes stay comparable across isotopes.
            RangeInt saturateRange = this.SaturateScanRange;
            if (saturateRange.Min == 0 && saturateRange.Max == 0)
            {
                return _peaks;
            }

            PeakList ret = new PeakList();
            foreach (Peak3D pk in _peaks)
            {
                float volume = pk.CalculateVolumeExcludingRange(saturateRange);
                // Each corrected peak keeps the original m/z values and takes the reduced volume
                // as its abundance.
                Peak2D p = new Peak2D(pk.Location, pk.AlternativeLocation, volume);
                ret.Add(p);
            }

            return ret;
        }

        private RangeInt SaturateScanRange
        {
            get
            {
                // Spans from the smallest Min to the largest Max of the saturated peaks' ranges;
                // with no saturated peak it would return (Int32.MaxValue, 0). It is read only
                // after Saturated was true.
                int min = Int32.MaxValue;
                int max = 0;
                RangeInt range;
                foreach (Peak3D pk in _peaks)
                {
                    if (pk.Saturated)
                    {
                        range = pk.SaturateScanRange;
                        min = min <= range.Min ? min : range.Min;
                        max = max >= range.Max ? max : range.Max;
                    }
                }

                return new RangeInt(min, max);
            }
        }

        public void TrimExtraLeadingPeakIfNeccessary()
        {
            // Without a model nothing changes; otherwise the count is re-estimated
            // unconditionally, which may trim leading peaks and overwrites the cached value.
            if (m_compositionModel == null)
            {
                return;
            }

            m_missingLeadingPeakCount = EstimateMissingLeadingPeakCount();
        }

        private int EstimateMissingLeadingPeakCount()
        {           
            // To avoid to adjust cluster of low mass like [4M+2H]2+
            int mz = (int)_chargeCount * (int)Peaks[0].Location;
            if (mz < 3000)  // caution!!! do not change this value.
            {
                return 0;
            }

            int peakCount = Peaks.Length;
            // Fewer than four observed peaks are too few to compare against a shifted prediction,
            // so no change is made.
            if (peakCount < 4)
            {
                return 0;
            }

            SpectralPeak[] prediction = m_compositionModel.CalculateIsotopePattern(mz);
            // deltaLength is how many more isotopes the prediction has than were observed; shifts
            // from 0 up to it are tried.
            int deltaLength = prediction.Length - peakCount;
            int ret = 0;

            if (deltaLength > 0)
            {
                int start = 0, end = peakCount - 1;
                // With more than seven peaks, only the high signal-to-noise window from
                // FindHighSNRatioRegion is compared, while shifts still apply to absolute peak
                // indexes.
                if (peakCount > 7)
                {
                    FindHighSNRatioRegion(Peaks, out start, out end);
                }

                float maxCC = Single.MinValue;
                // Scans shifts upward and stops at the first one whose fit does not beat the best
                // so far, so the first local maximum of the fit wins; ret holds that shift.
                for (int missing = 0; missing <= deltaLength; missing++)
                {
                    if (!UpdateBestShift(Peaks, prediction, missing, start, end, ref ret, ref maxCC))
                    {
                        break;
                    }
                }
            }

            if (ret == 0)
            {
                // sometimes, a shifted overlaped peak will be identified as a normal isotopic peak, which 
                // will lead the pattern be trrimed a trail peak.
                // Insert a trail peak and calculate its correlation func. If the func value is more bigger 
                // than original one, we got it!
                int trailPeakToTry = 2;
                // Tries at most two trailing shifts, and no more than the peak count exceeds four:
                // 5 peaks allow 1, 6 or more allow 2.
                if (trailPeakToTry > peakCount - 4)
                {
                    trailPeakToTry = peakCount - 4;
                }

                if (trailPeakToTry > 0)
                {
                    float maxCC = Single.MinValue;
                    // A negative shift s compares data peaks from index -s onward with the
                    // prediction from index 0, treating the first -s observed peaks as not
                    // belonging to the cluster. end is lowered so that end + s stays inside the
                    // prediction.
                    for (int trimedSteps = 0; trimedSteps >= -trailPeakToTry; trimedSteps--)
                    {
                        int end = peakCount - 1;
                        if (end + trimedSteps > prediction.Length - 1)
                        {
                            end = prediction.Length - 1 - trimedSteps;
                        }
                        if (!UpdateBestShift(Peaks, prediction, trimedSteps, -trimedSteps, end, ref ret, ref maxCC))
                        {
                            break;
                        }
                    }

                    if (ret != 0)
                    {
                        // A winning negative shift removes those leading peaks (TrimLeadingPeaks
                        // also clears every cache) and reports 0 missing, since the new first peak
                        // lines up with prediction index 0.
                        TrimLeadingPeaks(-ret);
                        ret = 0;
                    }
                }
            }

            return ret;
        }

        private void TrimLeadingPeaks(int peaksToTrim)
        {
            int len = _peaks.Length;
            PeakList newPeaks = new PeakList();
            // Keeps the peaks from index peaksToTrim onward in a new list, then resets all cached
            // values, including the quality score.
            for (int i = peaksToTrim; i < len; i++)
            {
                newPeaks.Add(_peaks[i]);
            }
            _peaks = newPeaks;

            Clear();
        }

        public static int EstimateMissingLeadingPeakCount(
            CompositionModel model, double mass, ICollection<IDictionary<byte, Peak>> clusters)
        {
            // Static counterpart working on several clusters at once, each a map from isotope
            // index to peak. Maps with more than seven entries are cut to their high-intensity
            // window of at least seven indexes before fitting. Unlike the instance method, a
            // negative best shift is returned rather than applied.
            List<IDictionary<byte, Peak>> c2 = new List<IDictionary<byte, Peak>>(clusters.Count);
            foreach (IDictionary<byte, Peak> cluster in clusters)
            {
                IDictionary<byte, Peak> pks = cluster;
                if (cluster.Count > 7)
                {
                    pks = TrimLowSNPeaks(cluster, 7);
                }

                c2.Add(pks);
            }
            clusters = c2;

            // peakIndex0 and peakIndex1 are the smallest and largest isotope index over all
            // clusters; their span takes the place of the peak count used by the instance method.
            int peakIndex0 = int.MaxValue;
            int peakIndex1 = 0;

            foreach (IDictionary<byte, Peak> cluster in clusters)
            {
                foreach (byte idx in cluster.Keys)
                {
                    peakIndex0 = peakIndex0 <= idx ? peakIndex0 : idx;
                    peakIndex1 = peakIndex1 >= idx ? peakIndex1 : idx;
                }
            }

            SpectralPeak[] prediction = model.CalculateIsotopePattern(mass);
            int widthOfRange = peakIndex1 - peakIndex0 + 1;
            int deltaLength = prediction.Length - widthOfRange;

            int bestShift = 0;

            if (deltaLength > 0)
            {
                float maxCC = Single.MinValue;
                for (int missing = 0; missing <= deltaLength; missing++)
                {
                    if (!UpdateBestShift(
                        clusters, prediction, missing, ref bestShift, ref maxCC))
                    {
                        break;
                    }
                }
            }

            if (bestShift == 0)
            {
                // sometimes, a shifted overlaped peak will be identified as a normal isotopic peak, which 
                // will lead the pattern be trrimed a trail peak.
                // Insert a trail peak and calculate its correlation func. If the func value is more bigger 
                // than original one, we got it!
                int trailPeakToTry = 2;
                if (trailPeakToTry > widthOfRange - 4)
                {
                    trailPeakToTry = widthOfRange - 4;
                }

                if (trailPeakToTry > 0)
                {
                    float maxCC = Single.MinValue;
                    // Negative shifts here only make CCFit skip entries whose shifted index falls
                    // below 0; no end bound is adjusted.
                    for (int trimedSteps = 0; trimedSteps >= -trailPeakToTry; trimedSteps--)
                    {
                        if (!UpdateBestShift(
                            clusters, prediction, trimedSteps, ref bestShift, ref maxCC))
                        {
                            break;
                        }
                    }
                }
            }

            return bestShift;
        }

        private static void FindHighSNRatioRegion(PeakList peaks, out int start, out int end)
        {
            int peakCount = peaks.Length;
            // The first pass walks from the start, tracking the tallest peak, and stops at the
            // first peak below 70% of the running maximum, so peaks after that point cannot become
            // the maximum.
            int maxIndex = 0;
            float max = 0;

            int i;
            for (i = 0; i < peakCount; i++)
            {
                float height = peaks[i].Height;
                if (height < max * 0.7f)
                {
                    break;
                }

                if (height > max)
                {
                    max = height;
                    maxIndex = i;
                }
            }

            // start is the index after the nearest peak left of the maximum that is below 35% of
            // it (0 if none); end is the index before the nearest peak right of it below 70% (the
            // last index if none). For example, heights 10, 50, 100, 80, 60, 30, 20, 10 stop the
            // first pass at 60 with the maximum 100 at index 2, giving start 1 and end 3.
            float boundary = max * 0.35f;
            start = 0;
            for (i = maxIndex - 1; i >= 0; i--)
            {
                if (peaks[i].Height < boundary)
                {
                    start = i + 1;
                    break;
                }
            }

            boundary = max * 0.7f;
            end = peakCount - 1;
            for (i = maxIndex + 1; i < peakCount; i++)
            {
                if (peaks[i].Height < boundary)
                {
                    end = i - 1;
                    break;
                }
            }
        }

        private static IDictionary<byte, Peak> TrimLowSNPeaks(
            IDictionary<byte, Peak> peaks, int minPeakCount)
        {
            int peakIndex0 = int.MaxValue;
            int peakIndex1 = 0;

            foreach (byte idx in peaks.Keys)
            {
                peakIndex0 = Math.Min(peakIndex0, idx);
                peakIndex1 = Math.Max(peakIndex1, idx);
            }

            int width = peakIndex1 - peakIndex0 + 1;
            // heights covers the whole index span, with 0 for indexes that have no peak.
            float[] heights = new float[width];

            int maxIndex = 0;
            float max = 0;
            foreach (byte idxAbsolute in peaks.Keys)
            {
                float intensity = peaks[idxAbsolute].Height;
                heights[idxAbsolute - peakIndex0] = intensity;

                if (max < intensity)
                {
                    max = intensity;
                    maxIndex = idxAbsolute - peakIndex0;
                }
            }

            float boundary = max *.35f;
            int trimedStart = 0, trimedEnd = width - 1;
            // Walking outward from the maximum, each neighbour at or above 35% of it moves the
            // window edge there. Indexes with height 0 are stepped over, and a present peak below
            // the boundary stops the walk. The right side uses the same 35% boundary.
            for (int left = maxIndex - 1; left >= 0; left--)
            {
                float current = heights[left];
                if (current >= boundary)
                {
                    trimedStart = left;
                }
                else if (current != 0)
                {
                    break;
                }
            }

            for (int right = maxIndex + 1; right < width; right++)
            {
                float current = heights[right];
                if (current >= boundary)
                {
                    trimedEnd = right;
                }
                else if (current != 0)
                {
                    break;
                }
            }


            // When neither edge moved, the original map is returned as is.
            if (trimedStart == 0 && trimedEnd == width - 1)
            {
                return peaks;
            }

            // Widens the window one index at a time to minPeakCount, taking the taller outside
            // neighbour, or the only side left at an edge. For example, heights 5, 40, 100, 60,
            // 20, 50, 10, 5 give window 1 to 3. Growing then adds 4, 5 and 6 (20, 50 and 10 each
            // beat 5), and finally 0 on the tie of 5 with 5, ending at 0 to 6. The only caller
            // passes maps of more than seven entries, whose span of eight or more indexes leaves
            // room for seven.
            while (trimedEnd - trimedStart + 1 < minPeakCount)
            {
                if (trimedStart == 0)
                {
                    trimedEnd++;
                }
                else if (trimedEnd == width - 1)
                {
                    trimedStart--;
                }
                else if (heights[trimedStart - 1] >= heights[trimedEnd + 1])
                {
                    trimedStart--;
                }
                else
                {
                    trimedEnd++;
                }
            }

            Dictionary<byte, Peak> retDict = new Dictionary<byte, Peak>(trimedEnd - trimedStart + 1);
            // Window bounds are turned back into absolute isotope indexes before the keys are
            // filtered.
            trimedStart += peakIndex0;
            trimedEnd += peakIndex0;
            foreach (byte idx in peaks.Keys)
            {
                if (idx >= trimedStart && idx <= trimedEnd)
                {
                    retDict.Add(idx, peaks[idx]);
                }
            }

            return retDict;
        }


        private void Clear()
        {
            // Resets every lazily computed value to its "not computed" marker and the quality
            // score to 1; peaks, charge and species are unchanged.
            m_rt = -1;
            _rtWidth = -1;
            m_missingLeadingPeakCount = -1;
            m_neutralStateMass = -1;
            m_aveageMass = -1;
            m_lowestIsotopeMZ = 0;
            m_averageMZ = 0;

            m_QScore = 1;
        }

        private static bool UpdateBestShift(
            PeakList data, SpectralPeak[] synthetics, int missingDataPeak, int startDataPeak, int endDataPeak,
            ref int bestFit, ref float maxCC)
        {
            // Records the shift only when its fit is strictly better, so equal fits keep the
            // earlier shift; returning false tells the caller's scan to stop.
            float d = CCFit(data, synthetics, missingDataPeak, startDataPeak, endDataPeak);
            if (d > maxCC)
            {

                maxCC = d;
                bestFit = missingDataPeak;
                return true;
            }

            return false;
        }

        private static bool UpdateBestShift(
            ICollection<IDictionary<byte, Peak>> clusters, SpectralPeak[] synthetics, int missingDataPeak,
            ref int bestFit, ref float maxCC)
        {
            // Same rule as the single-list overload, applied to the pooled fit over all clusters.
            float dFit = CCFit(clusters, synthetics, missingDataPeak);
            if (dFit > maxCC)
            {
                maxCC = dFit;
                bestFit = missingDataPeak;
                return true;
            }

            return false;
        }

        private static float CCFit(
            PeakList data, SpectralPeak[] synthetics, int missingDataPeak, int startDataPeak, int endDataPeak)
        {
            // Cosine similarity between observed intensities at indexes start to end and predicted
            // heights at each index plus the shift, so proportional patterns score 1. For example,
            // data 2, 4 against prediction 1, 2 gives 10 / sqrt(20 × 5) = 1.
            float retCC_A = 0;
            float retCC_B = 0;
            float retVal = 0.0F;

            for (int i = startDataPeak; i <= endDataPeak; i++)
            {
                float val1 = (float)data[i].Intensity;
                float val2 = synthetics[i + missingDataPeak].Height;

                retVal += val1 * val2;
                retCC_A += val1 * val1;
                retCC_B += val2 * val2;
            }

            return retVal / (float)Math.Sqrt(retCC_A * retCC_B);
        }

        private static float CCFit(
            ICollection<IDictionary<byte, Peak>> clusters, SpectralPeak[] synthetics, int missingDataPeak)
        {
            List<float> data = new List<float>();
            List<float> patterns = new List<float>();



            foreach (IDictionary<byte, Peak> cluster in clusters)
            {
                // The first pass counts a cluster's entries that stay at index 0 or above after
                // the shift and finds their largest intensity; clusters with fewer than two such
                // entries are left out.
                int validCount = 0;
                float maxVal = 0;

                foreach (byte idx in cluster.Keys)
                {
                    if (idx + missingDataPeak < 0)
                    {
                        continue;
                    }

                    ++validCount;
                    float val2 = (float)cluster[idx].Intensity;
                    maxVal = maxVal >= val2 ? maxVal : val2;
                }

                if (validCount < 2)
                {
                    continue;
                }

                foreach (byte idxAbsolute in cluster.Keys)
                {
                    if (idxAbsolute + missingDataPeak < 0)
                    {
                        continue;
                    }

                    float val = (float)cluster[idxAbsolute].Intensity;
                    data.Add(val);
                    // Predicted heights are scaled by each cluster's largest intensity, so
                    // clusters of different abundance are pooled on a comparable scale before one
                    // cosine similarity is taken over all pairs.
                    patterns.Add(synthetics[idxAbsolute + missingDataPeak].Height * maxVal);
                }
            }

            float retCC_A = 0;
            float retCC_B = 0;
            float retVal = 0.0F;
            for (int i = data.Count, j = 0; j < i; j++)
            {
                float val1 = data[j];
                float val2 = patterns[j];

                retVal += val1 * val2;
                retCC_A += val1 * val1;
                retCC_B += val2 * val2;
            }

            return retVal / (float)Math.Sqrt(retCC_A * retCC_B);
        }

        #region isotopic cluster analysis functions

        //This function calculates the (monoisotopic) 
        //m/z value of the lightest isotopic peak - actually, there isn’t one, because leading peaks
        //can have a low signal-to-noise ratio and seldom can be detected.

        private double CalculateLowestIsotopeMZ()
        {
            // Estimate missing leading isotopic peaks.
            if (m_missingLeadingPeakCount < 0)
            {
                // The lowest m/z depends on the missing count, so that is estimated first; the
                // estimate may trim leading peaks, which is why the length and peaks are read only
                // afterwards.
                m_missingLeadingPeakCount = EstimateMissingLeadingPeakCount();
            }

            int length = Peaks.Length;
            double[] m_overlappedMZ = new double[length];
            float[] heights = new float[length];

            for (int i = 0; i < length; i++)
            {
                Peak pk = Peaks[i];
                heights[i] = pk.Height;
                // Each peak gives its own estimate of isotope 0's m/z from its isotope index, its
                // list position plus the missing count.
                m_overlappedMZ[i] = CalculateLowestIsotopeMZ(
                    i + m_missingLeadingPeakCount, pk.Location, _chargeCount, m_compositionModel);
            }

            double before = 0, total = 0;
            for (int i = 0; i < length; i++)
            {
                before += m_overlappedMZ[i] * heights[i];
                total += heights[i];
            }
            // The first estimate is the height-weighted mean of the per-peak estimates; with fewer
            // than three peaks it is the result.
            double mzV1 = before / total;


            if (length < 3)
            {
                return mzV1;
            }

            // Filter the outlying peaks to calculate the predicted m/z value:
            // only the peaks whose predicted m/z deviates from mzV1 by no more than
            // the height weighted standard deviation (the biggest peak's weight left
            // out of the denominator) are used.
            float maxHeight = 0;
            double sqr = 0, total1 = 0;
            for (int i = 0; i < length; i++)
            {
                float pkHeight = heights[i];
                double deviationSqr = (m_overlappedMZ[i] - mzV1);
                deviationSqr *= deviationSqr;

                sqr += deviationSqr * pkHeight;
                total1 += pkHeight;

                // find the biggest peak
                maxHeight = maxHeight >= pkHeight ? maxHeight : pkHeight;
            }

            sqr = Math.Sqrt(sqr / (total1 - maxHeight));
            double threshold = 1.0 * sqr;

            before = 0;
            total = 0;
            for (int i = 0; i < length; i++)
            {
                double deviation = m_overlappedMZ[i] - mzV1;

                if (deviation >= -threshold && deviation <= threshold)
                {
                    before += m_overlappedMZ[i] * heights[i];
                    total += heights[i];
                }
            }

            // The second estimate is the height-weighted mean over only the peaks within the
            // threshold.
            return before / total;
        }

        private double CalculateAverageMZ()
        {
            // Height-weighted mean of the peaks' m/z values; 0 when the heights sum to 0.
            double ret = 0;
            float total = 0;
            foreach (Peak p in Peaks)
            {
                float height = p.Height;
                ret += height * p.Location;
                total += height;
            }

            if (total == 0)
            {
                return 0;
            }
            else
            {
                return ret / total;
            }
        }

        //Gets the retention time of this IsotopeCluster.
        //The RT of an isotope cluster is the height weighted RT of its isotopic peaks. 
        private float CalculateRT()
        {
            // Only 3D peaks have RTs; 2D clusters get 0.
            if (!(Peaks[0] is Peak3D))
            {
                return 0;
            }
            else
            {
                float numerator = 0;
                float total = 0;

                foreach (Peak3D p in Peaks)
                {
                    float height = p.Height;
                    float rt = p.RT;
                    numerator += height * rt;
                    total += height;
                }

                return numerator / total;
            }
        }

        #endregion

        #region inner class Comparer
        public class Comparer : IComparer<IsotopeCluster>
        {
            public int Compare(IsotopeCluster c1, IsotopeCluster c2)
            {
                // The same reference compares equal; otherwise clusters order by their first
                // peak's m/z, and equal m/z values give 0.
                if (c1 == c2)
                    return 0;

                int ret = 0;
                if (c1.Peaks[0].Location < c2.Peaks[0].Location)
                {
                    ret = -1;
                }
                else if (c1.Peaks[0].Location > c2.Peaks[0].Location)
                {
                    ret = 1;
                }
                return ret;
            }
        }
        #endregion
    }

}
