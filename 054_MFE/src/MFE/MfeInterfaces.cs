/*
 * Holds the user-set parameters for compound formation and exposes them through engine interfaces.
 * IonizationInstruction stores, for one polarity, a default charge unit and an ordered adduct
 * list, and converts them to and from formula-based UnitChargeCarrier lists using a charge sign
 * taken from that polarity. TargetedMassList holds target masses and polynomial tolerance
 * coefficients. CompoundFormationParameters owns one instruction per polarity plus a selected one,
 * which SetEffectiveChargeAssignmentInstruction or SetIonizationInstruction must set before
 * IonizationInstruction or IsEquivalent is used. MfeCompoundParameters and MfeInfusionParameters
 * bundle these with peak-finding settings, and each Clone builds new parameter objects down the
 * chain.
 */
using System;
using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.MassHunter;
using Mathematics;
using BasicTypes;

namespace Mfe
{
    #region CompoundFormation
    /// <summary>
    /// Ionization rules for one polarity: a default charge unit plus an ordered adduct list in
    /// which anchor flags mark entries, and equality depends on that order.
    /// </summary>
    public class IonizationInstruction : IIonSpeciesGroupingRules
    {
        #region Public Interface
        /// <summary>
        /// Interface view of the adducts as formula and anchor pairs. The getter builds a new array
        /// on each call, so edits to the result never reach m_adducts.
        /// </summary>
        IList<UnitChargeCarrier> IIonSpeciesGroupingRules.ChargeCarrierList
        {
            get
            {
                int Count = m_adducts.Count;
                UnitChargeCarrier[] carriers = new UnitChargeCarrier[Count];
                for (int i = 0; i < Count; i++)
                {
                    Adduct ad = m_adducts[i];
                    string formula = ad.ChargeUnit.ShorthandFormula;
                    carriers[i] = new UnitChargeCarrier(formula, ad.IsAnchor);
                }
                
                return carriers;
            }

            set
            {
                // Replaces the whole adduct list, turning each formula into a ChargeUnit whose
                // charge is +1 or -1 as GetZ returns.
                IList<UnitChargeCarrier> carriers = value;
                int Count = carriers.Count;
                // The new array is assigned before the loop runs. If GetZ throws at the first
                // carrier because the polarity is Unknown, the old adducts are already gone. An
                // empty input never calls GetZ.
                m_adducts = new Adduct[Count];
                for (int i = 0; i < Count; i++)
                {
                    UnitChargeCarrier carrier = carriers[i];
                    ChargeUnit cu = new ChargeUnit(carrier.Formula, GetZ());
                    m_adducts[i] = new Adduct(cu, carrier.IsAnchor);
                }
            }
        }

        string IIonSpeciesGroupingRules.DefaultUnitCharge
        {
            get { return m_defaultChargeUnit.ShorthandFormula; }
            // Setting rebuilds the default unit with the polarity's sign, so it throws when the
            // polarity is Unknown.
            set
            {
                m_defaultChargeUnit = new ChargeUnit(value, GetZ());
            }
        }

        /// <summary>
        /// Maps polarity to the unit charge sign: Positive gives 1, Negative gives -1, and Unknown
        /// or any other value throws a plain Exception.
        /// </summary>
        private int GetZ()
        {
            int z = 0;
            switch (m_polarity)
            {
                case SpectrumSetMetadata.MSPolarity.Positive:
                    z = 1;
                    break;
                case SpectrumSetMetadata.MSPolarity.Negative:
                    z = -1;
                    break;
                case SpectrumSetMetadata.MSPolarity.Unknown:
                default:
                    throw new Exception();
            }

            return z;
        }

        public ChargeUnit DefaulChargeUnit
        {
            get { return m_defaultChargeUnit; }
            set { m_defaultChargeUnit = value; }
        }

        /// <summary>
        /// Returns the stored list itself, not a copy. A list assigned here is kept by reference
        /// and later read by Clone, Equals and the interface getter.
        /// </summary>
        public IList<Adduct> Adducts
        {
            get { return m_adducts; }
            set { m_adducts = value; }
        }

        /// <summary>
        /// Combines the default unit's hash with the adduct count, which Equals also requires to
        /// match, so equal instances hash alike. For example, the positive defaults add 3.
        /// </summary>
        public override int GetHashCode()
        {
            return m_defaultChargeUnit.GetHashCode() + m_adducts.Count;
        }

        public override bool Equals(object obj)
        {
            IonizationInstruction another = obj as IonizationInstruction;
            if (another == null)
                return false;

            return Equals(another);
        }

        /// <summary>
        /// Polarity is not compared. Two instances match when their default units are equal under
        /// != and every adduct matches pairwise, in order, on ChargeUnit and IsAnchor, so [H, Na]
        /// and [Na, H] differ.
        /// </summary>
        public bool Equals(IonizationInstruction another)
        {
            if (Object.ReferenceEquals(this, another))
                return true;

            if (another == null)
                return false;

            if (this.m_defaultChargeUnit != another.m_defaultChargeUnit)
                return false;

            int anotherCount = another.m_adducts.Count;
            if (this.m_adducts.Count != anotherCount)
                return false;

            bool isSame = true;
            for (int i = 0; i < anotherCount; i++)
            {
                Adduct thisA = this.m_adducts[i];
                Adduct anotherA = another.m_adducts[i];
                if (thisA.ChargeUnit != anotherA.ChargeUnit)
                {
                    isSame = false;
                    break;
                }

                if (thisA.IsAnchor != anotherA.IsAnchor)
                {
                    isSame = false;
                    break;
                }
            }

            return isSame;
        }

        #endregion

        #region Public structure

        /// <summary>
        /// Pairs a charge unit with an anchor flag. Its Clone also clones the charge unit.
        /// </summary>
        public struct Adduct
        {
            private ChargeUnit m_chargeUnit;
            private bool m_isAnchor;
            public ChargeUnit ChargeUnit { get { return m_chargeUnit; } }
            public bool IsAnchor { get { return m_isAnchor; } }
            public Adduct(ChargeUnit ChargeUnit, bool isAncher)
            {
                m_chargeUnit = ChargeUnit;
                m_isAnchor = isAncher;
            }

            public Adduct Clone()
            {
                Adduct newA = new Adduct();
                newA.m_chargeUnit = this.m_chargeUnit.Clone();
                newA.m_isAnchor = this.m_isAnchor;
                return newA;
            }
        }
        #endregion

        #region private data
        private IList<Adduct> m_adducts;
        private ChargeUnit m_defaultChargeUnit;
        private SpectrumSetMetadata.MSPolarity m_polarity;

        #endregion

        #region Internal
        /// <summary>
        /// Fills in the defaults for the given polarity. Unknown leaves the default unit and adduct
        /// list null, and GetZ throws for it later.
        /// </summary>
        public IonizationInstruction(SpectrumSetMetadata.MSPolarity polarity)
        {
            m_polarity = polarity;
            switch (polarity)
            {
                case SpectrumSetMetadata.MSPolarity.Positive:
                    InitializePostivCase();
                    break;
                case SpectrumSetMetadata.MSPolarity.Negative:
                    InitializeNegativeCase();
                    break;
                case SpectrumSetMetadata.MSPolarity.Unknown:
                    break;
            }
        }

        /// <summary>
        /// Polarity is copied, so GetZ on the clone gives the same sign as on the source.
        /// </summary>
        public IonizationInstruction Clone()
        {
            // Uses the parameterless private constructor, so no defaults are built before every
            // field is overwritten.
            IonizationInstruction retInst = new IonizationInstruction();
            retInst.m_polarity = m_polarity;
            retInst.m_defaultChargeUnit = m_defaultChargeUnit.Clone();
            int Count = m_adducts.Count;
            // Copies into a new array of cloned adducts, so the clone never shares list storage
            // with the source, even when the source held a List.
            retInst.m_adducts = new Adduct[Count];
            for (int i = 0; i < Count; i++)
            {
                retInst.m_adducts[i] = m_adducts[i].Clone();
            }

            return retInst;
        }

        private IonizationInstruction()
        {
        }

        /// <summary>
        /// Positive defaults: H is both the default unit and the anchor adduct, with Na and K as
        /// further adducts, all with charge 1.
        /// </summary>
        private void InitializePostivCase()
        {
            m_defaultChargeUnit = new ChargeUnit("H", 1);

            m_adducts = new Adduct[3];
            m_adducts[0] = new Adduct(new ChargeUnit("H", 1), true);
            m_adducts[1] = new Adduct(new ChargeUnit("Na", 1), false);
            m_adducts[2] = new Adduct(new ChargeUnit("K", 1), false);
        }

        /// <summary>
        /// Negative defaults: a single anchor written as -H with charge -1, which also serves as
        /// the default unit.
        /// </summary>
        private void InitializeNegativeCase()
        {
            m_defaultChargeUnit = new ChargeUnit("-H", -1);
            m_adducts = new Adduct[1];
            m_adducts[0] = new Adduct(new ChargeUnit("-H", -1), true);
        }

        #endregion
    }

    /// <summary>
    /// Target masses plus the coefficients of a polynomial giving the mass tolerance. Both start as
    /// empty arrays and may later be set to null or to a List through the interface.
    /// </summary>
    public class TargetedMassList : ITargetedMassList
    {
        public TargetedMassList()
        {
        }

        #region data
        private IList<double> m_massList = new double[0];
        private double[] m_massTolerance= new double[0];
        private bool m_useMonoisotopicMass;
        #endregion

        #region ITargetList
        IList<double> ITargetedMassList.MassList
        {
            // Get and set pass the list reference through unchanged.
            get
            {
                return m_massList;
            }

            set
            {
                m_massList = value;
            }
        }

        double[] ITargetedMassList.MassToleranceCoefficients
        {
            get
            {
                return m_massTolerance;
            }
            set
            {
                m_massTolerance = value;
            }
        }

        bool ITargetedMassList.UseMonoisotopicMass
        {
            get
            {
                return m_useMonoisotopicMass;
            }
            set
            {
                m_useMonoisotopicMass = value;
            }
        }
        #endregion

        /// <summary>
        /// Treats a null mass list as empty.
        /// </summary>
        public int Length
        {
            get
            {
                if (m_massList == null)
                    return 0;

                return m_massList.Count;
            }
        }

        /// <summary>
        /// Builds a new polynomial from the current coefficient array on each read, so coefficient
        /// changes show on the next read.
        /// </summary>
        public IFunction ToleranceFunction
        {
            get
            {
                return new FunctionPolynomial(m_massTolerance);
            }
        }

        public TargetedMassList Clone()
        {
            TargetedMassList cloneList = new TargetedMassList();
            // Copies the masses into a new array even when the source holds a List. A null source
            // list or tolerance array leaves the clone's empty default, which Equals treats as
            // equal to null.
            if (m_massList != null)
            {
                int Count = m_massList.Count;
                cloneList.m_massList = new double[Count];
                m_massList.CopyTo((double[])cloneList.m_massList, 0);
            }

            if (m_massTolerance != null)
            {
                cloneList.m_massTolerance = (double[])m_massTolerance.Clone();
            }

            cloneList.m_useMonoisotopicMass = m_useMonoisotopicMass;

            return cloneList;
        }

        public override int GetHashCode()
        {
            // Uses the flag, the first tolerance coefficient, and the first and last masses.
            // Equals compares all of these, so equal lists hash alike. For example, masses [100,
            // 200, 300] contribute only 100 and 300.
            int hashCode = m_useMonoisotopicMass.GetHashCode();
            if(m_massTolerance != null && m_massTolerance.Length > 0)
                hashCode += m_massTolerance[0].GetHashCode();
            if(m_massList != null && m_massList.Count > 0)
                hashCode += m_massList[0].GetHashCode() + m_massList[m_massList.Count-1].GetHashCode();
            
            return hashCode;
        }

        public override bool Equals(object obj)
        {
            TargetedMassList another = obj as TargetedMassList;
            if (another == null)
                return false;

            return Equals(another);
        }

        /// <summary>
        /// Compares the flag first, then the masses, then the tolerance coefficients, element by
        /// element in order with exact double equality. A null collection counts as length 0, so
        /// null and empty match.
        /// </summary>
        public bool Equals(TargetedMassList another)
        {
            if (Object.ReferenceEquals(this, another))
                return true;

            if (another == null)
                return false;

            if (this.m_useMonoisotopicMass != another.m_useMonoisotopicMass)
                return false;

            int thisCount = 0;
            if (m_massList != null)
                thisCount = m_massList.Count;

            int anotherCount = 0;
            if (another.m_massList != null)
                anotherCount = another.m_massList.Count;

            if (thisCount != anotherCount)
                return false;

            for (int i = 0; i < thisCount; i++)
            {
                if (m_massList[i] != another.m_massList[i])
                    return false;
            }


            thisCount = 0;
            if (m_massTolerance != null)
                thisCount = m_massTolerance.Length;

            anotherCount = 0;
            if (another.m_massTolerance != null)
                anotherCount = another.m_massTolerance.Length;

            if (thisCount != anotherCount)
                return false;

            for (int j = 0; j < thisCount; j++)
            {
                if (m_massTolerance[j] != another.m_massTolerance[j])
                    return false;
            }
            return true;
        }
    }

    /// <summary>
    /// Groups the compound-formation settings: charge limit, isotope model, per-polarity ionization
    /// rules with one selected for the data's polarity, neutral modifiers and a targeted mass list.
    /// </summary>
    public class CompoundFormationParameters : ICompoundFormationParameters, IEngineBlockUserParameters, IChemicalAndIonizationParameters
    {
        #region data
        /// <summary>
        /// Defaults to 255, the byte maximum.
        /// </summary>
        private byte m_maxChargeCount = byte.MaxValue;
        private IsotopeCharacter m_isotopeCharacter = IsotopeCharacter.C_Halogen;
        private IonizationInstruction m_instructionPositiveCase = new IonizationInstruction(SpectrumSetMetadata.MSPolarity.Positive);
        private IonizationInstruction m_instructionNegativeCase = new IonizationInstruction(SpectrumSetMetadata.MSPolarity.Negative);
        /// <summary>
        /// Stays null until SetEffectiveChargeAssignmentInstruction or SetIonizationInstruction is
        /// called. IonizationInstruction returns it and IsEquivalent reads it.
        /// </summary>
        private IonizationInstruction m_instructionForThePolarity;
        private IList<ChargeUnit> m_neutralModifiers = new List<ChargeUnit>(0);
        private TargetedMassList  m_targetedMassList = new TargetedMassList();
        #endregion


        #region IChemicalAndIonizationParameters (attributes inherited from interface of MH BP)
        byte IChemicalAndIonizationParameters.MinChargeCountToReport { get; set; } = 1;
        bool IChemicalAndIonizationParameters.AssignSingletZ1 { get; set; }

        IsotopeCharacteristics IChemicalAndIonizationParameters.IsotopeCharacteristics
        {
            get
            {
                // Reading maps both C_OneLi and AllElements to AllElements and C_Halogen to
                // CommonCompound, and any unlisted value falls back to AllElements.
                IsotopeCharacteristics ics = IsotopeCharacteristics.AllElements;
                switch (m_isotopeCharacter)
                {
                    case IsotopeCharacter.C_OneLi:
                    case IsotopeCharacter.AllElements:
                        ics = IsotopeCharacteristics.AllElements;
                        break;
                    case IsotopeCharacter.Averagine:
                        ics = IsotopeCharacteristics.Averagine;
                        break;
                    case IsotopeCharacter.C_Halogen:
                        ics = IsotopeCharacteristics.CommonCompound;
                        break;
                    case IsotopeCharacter.Glycan:
                        ics = IsotopeCharacteristics.Glycan;
                        break;
                }

                return ics;
            }

            set
            {
                // Unlisted values leave the current setting unchanged. C_OneLi has no interface
                // counterpart, so writing back a value read from C_OneLi stores AllElements.
                IsotopeCharacteristics ics = value;
                switch(ics)
                {
                    case IsotopeCharacteristics.AllElements:
                        m_isotopeCharacter = IsotopeCharacter.AllElements;
                        break;
                    case IsotopeCharacteristics.Averagine:
                        m_isotopeCharacter = IsotopeCharacter.Averagine;
                        break;
                    case IsotopeCharacteristics.CommonCompound:
                        m_isotopeCharacter = IsotopeCharacter.C_Halogen;
                        break;
                    case IsotopeCharacteristics.Glycan:
                        m_isotopeCharacter = IsotopeCharacter.Glycan;
                        break;
                }
            }
        }

        IList<String> IChemicalAndIonizationParameters.NeutralModifications
        {
            get
            {
                // Exposes the modifiers as shorthand formula strings in a new array.
                int count = m_neutralModifiers.Count;
                string [] formulas = new string[count];
                for (int i = 0; i < count; i++)
                {
                    formulas[i] = m_neutralModifiers[i].ShorthandFormula;
                }

                return formulas;
            }

            set
            {
                IList<string> formulas = value;
                // Starts from a List copy of the current modifiers, so assigned formulas are
                // appended rather than replacing existing ones. They are not sorted by mass as the
                // NeutralModifiers setter does.
                m_neutralModifiers = new List<ChargeUnit>(m_neutralModifiers);
                for (int i = 0, Count = formulas.Count; i < Count; i++)
                {
                    // Each formula is trimmed and becomes a charge-0 unit.
                    string formula = formulas[i].Trim();

                    ChargeUnit cu = new ChargeUnit(formula, 0);

                    m_neutralModifiers.Add(cu);
                }
            }
        }

        IIonSpeciesGroupingRules IChemicalAndIonizationParameters.IonSpeciesGroupingRulesPositive
        {
            get
            {
                // Both grouping-rule getters return the live instances, so changes made through
                // the interface alter this object.
                return m_instructionPositiveCase;
            }
        }

        IIonSpeciesGroupingRules IChemicalAndIonizationParameters.IonSpeciesGroupingRulesNegative
        {
            get
            {
                return m_instructionNegativeCase;
            }
        }

        ITargetedMassList IChemicalAndIonizationParameters.TargetedMassList { get { return m_targetedMassList; } }

        #endregion

        #region Public Interface
        public CompoundFormationParameters Clone()
        {
            // The new object's constructor builds fresh defaults, which the following lines
            // overwrite.
            CompoundFormationParameters clone = new CompoundFormationParameters();
            clone.m_maxChargeCount = this.m_maxChargeCount;
            clone.m_isotopeCharacter = this.m_isotopeCharacter;
            clone.m_instructionPositiveCase = this.m_instructionPositiveCase.Clone();
            clone.m_instructionNegativeCase = this.m_instructionNegativeCase.Clone();
            // Clone links the polarity instruction to the clone's positive or negative instance
            // when the source does the same; otherwise it gets a separate copy.
            if (Object.ReferenceEquals(this.m_instructionForThePolarity, this.m_instructionPositiveCase))
                clone.m_instructionForThePolarity = clone.m_instructionPositiveCase;
            else if (Object.ReferenceEquals(this.m_instructionForThePolarity, this.m_instructionNegativeCase))
                clone.m_instructionForThePolarity = clone.m_instructionNegativeCase;
            else if(this.m_instructionForThePolarity != null)
                clone.m_instructionForThePolarity = this.m_instructionForThePolarity.Clone();

            // With no modifiers the clone keeps its own empty list. Otherwise it gets a new list
            // holding the same entries, which are not passed through ChargeUnit.Clone.
            if (this.m_neutralModifiers != null && this.m_neutralModifiers.Count > 0)
            {
                List<ChargeUnit> neutralM = new List<ChargeUnit>(m_neutralModifiers.Count);
                neutralM.AddRange(m_neutralModifiers);
                clone.m_neutralModifiers = neutralM;
            }

            clone.m_targetedMassList = m_targetedMassList.Clone();

            return clone;
        }

        public byte MaxChargeCount
        {
            get { return m_maxChargeCount; }
            set
            {
                m_maxChargeCount = value;
            }
        }

        public IsotopeCharacter IsotopeCharacter
        {
            get 
            {
                return m_isotopeCharacter;
            }
            set
            {
                m_isotopeCharacter = value;
            }
        }

        /// <summary>
        /// Selects which of the two stored instructions applies. Unknown or any other value leaves
        /// the selection unchanged.
        /// </summary>
        public void SetEffectiveChargeAssignmentInstruction(SpectrumSetMetadata.MSPolarity polarity)
        {
            switch (polarity)
            {
                case SpectrumSetMetadata.MSPolarity.Positive:
                    m_instructionForThePolarity = m_instructionPositiveCase;
                    break;
                case SpectrumSetMetadata.MSPolarity.Negative:
                    m_instructionForThePolarity = m_instructionNegativeCase;
                    break;
                default:
                    break;
            }
        }

        public IonizationInstruction IonizationInstruction
        {
            get { return m_instructionForThePolarity; }
        }

        public IonizationInstruction IonizationInstructionPositiveCase
        {
            get { return m_instructionPositiveCase; }
        }

        public IonizationInstruction IonizationInstructionNegativeCase
        {
            get { return m_instructionNegativeCase; }
        }

        public TargetedMassList TargetedMassList
        {
            get { return m_targetedMassList; }
        }
        /// <summary>
        /// Compares max charge count, isotope character, neutral modifiers in order and the
        /// targeted mass list, then only the selected instruction. The unselected instruction and
        /// the two interface auto-properties are not compared.
        /// </summary>
        public bool IsEquivalent(CompoundFormationParameters another)
        {
            if (Object.ReferenceEquals(this, another))
                return true;

            if (another == null)
                return false;

            if (this.m_maxChargeCount != another.m_maxChargeCount ||
                this.m_isotopeCharacter != another.m_isotopeCharacter)
                return false;

            int thisCount = m_neutralModifiers.Count;
            if (thisCount != another.m_neutralModifiers.Count)
                return false;

            for (int i = 0; i < thisCount; i++)
            {
                if (this.m_neutralModifiers[i] != another.m_neutralModifiers[i])
                    return false;
            }

            if (!this.m_targetedMassList.Equals(another.m_targetedMassList))
                return false;


            return this.m_instructionForThePolarity.Equals(another.m_instructionForThePolarity);
        }
        #endregion

        public IList<ChargeUnit> NeutralModifiers
        {
            get
            {
                // Returns the stored collection itself, which may be an array or a List depending
                // on the last setter used.
                return m_neutralModifiers;
            }

            set
            {
                IList<ChargeUnit> list = value;
                int count = (list == null) ? 0 : list.Count;
                // The field now holds a fixed-size array; a later NeutralModifications
                // assignment copies it into a list before adding.
                m_neutralModifiers = new ChargeUnit[count];
                for (int i=0; i<count; i++)
                {
                    m_neutralModifiers[i] = list[i];
                }

                // Sorts ascending by lowest isotope mass, moving each unit with its key. For
                // example, units with masses 44 and 18 are reordered to 18 then 44. Zero or one
                // entry needs no sort.
                if(count > 1)
                {
                    double [] values = new double[count];
                    for (int i = 0; i < count; i++)
                    {
                        values[i] = m_neutralModifiers[i].LowestIsotopeMass;
                    }

                    // The cast holds because the field was just set to a ChargeUnit array.
                    Array.Sort<double, ChargeUnit>(values, (ChargeUnit[])m_neutralModifiers);
                }
            }
        }

        /// <summary>
        /// Installs the instruction as the selected one and also as the stored instance for its
        /// polarity, so both references point to the same object. With Unknown or any other
        /// polarity, only the selection changes.
        /// </summary>
        internal void SetIonizationInstruction(IonizationInstruction instruction,
            SpectrumSetMetadata.MSPolarity polarity)
        {
            m_instructionForThePolarity = instruction;
            switch (polarity)
            {
                case SpectrumSetMetadata.MSPolarity.Positive:
                    m_instructionPositiveCase = instruction;
                    break;
                case SpectrumSetMetadata.MSPolarity.Negative:
                    m_instructionNegativeCase = instruction;
                    break;
                default:
                    break;
            }
        }
    }
    #endregion

    #region Infusion parameter
    /// <summary>
    /// Bundles peak-finding, 3D peak detection and compound-formation parameters behind the engine
    /// interfaces.
    /// </summary>
    public class MfeCompoundParameters : IMfeCompoundParameters, IMfeUserParameters
    {
        #region data
        private PeakFindParameters m_peakFindParameters = new PeakFindParameters();
        private Peak3DDetectionParameters m_peak3DDetectionParameters = new Peak3DDetectionParameters();
        private CompoundFormationParameters m_compoundFormationParameters = new CompoundFormationParameters();
        #endregion

        #region IMfeCompoundParameters
        public IPeakFindParameters PeakFindParameters
        {
            get
            {
                return m_peakFindParameters;
            }
            set
            {
                // Each setter in this class stores the value cast with as, so an interface
                // implementation other than the concrete class is stored as null.
                m_peakFindParameters = value as PeakFindParameters;
            }
        }

        public IPeak3DDetectionParameters Peak3DDetectionParameters
        {
            get
            {
                return m_peak3DDetectionParameters;
            }
            set
            {
                m_peak3DDetectionParameters = value as Peak3DDetectionParameters;
            }
        }

        public ICompoundFormationParameters CompoundFormationParameters
        {
            get
            {
                return m_compoundFormationParameters;
            }
            set
            {
                m_compoundFormationParameters = value as CompoundFormationParameters;
            }
        }
        #endregion


        #region Public Interface
        /// <summary>
        /// Clones each part through its own Clone, so the copy and the source share none of these
        /// three parameter objects.
        /// </summary>
        public IMfeUserParameters Clone()
        {
            MfeCompoundParameters cloneP = new MfeCompoundParameters();
            cloneP.m_peakFindParameters = this.m_peakFindParameters.Clone();
            cloneP.m_peak3DDetectionParameters = this.m_peak3DDetectionParameters.Clone();
            cloneP.m_compoundFormationParameters = this.m_compoundFormationParameters.Clone();

            return cloneP;
        }
        #endregion
    }

    /// <summary>
    /// Same bundle as MfeCompoundParameters minus the 3D peak detection part, with the same as-cast
    /// setters and part-by-part Clone.
    /// </summary>
    public class MfeInfusionParameters : IMfeUserParameters
    {
        #region data
        private PeakFindParameters m_peakFindParameters = new PeakFindParameters();
        private CompoundFormationParameters m_compoundFormationParameters = new CompoundFormationParameters();
        #endregion

        #region IMfeUserParameters

        public IPeakFindParameters PeakFindParameters
        {
            get
            {
                return m_peakFindParameters;
            }
            set
            {
                m_peakFindParameters = value as PeakFindParameters;
            }
        }

        public ICompoundFormationParameters CompoundFormationParameters
        {
            get
            {
                return m_compoundFormationParameters;
            }
            set
            {
                m_compoundFormationParameters = value as CompoundFormationParameters;
            }
        }
        #endregion

        #region Public Interface
        public IMfeUserParameters Clone()
        {
            MfeInfusionParameters cloneP = new MfeInfusionParameters();
            cloneP.m_peakFindParameters = this.m_peakFindParameters.Clone();
            cloneP.m_compoundFormationParameters = this.m_compoundFormationParameters.Clone();

            return cloneP;
        }
        #endregion
    }
    #endregion
}
