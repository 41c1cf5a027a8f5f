namespace BasicTypes
{
    using System;
    using Agilent.MassSpectrometry.DataAnalysis;

    /// <summary>
    /// Implements the <see cref="IIonSpeciesDetails"/> by wrapping an ion species.
    /// </summary>
    /// <remarks>
    /// <para>
    /// <b>Note:</b> This class does not parse strings of the format '2M-2H+XYZ', as
    /// <see cref="AlternativeIonSpecies"/> does. Rather, you must explicitly call to get and / or set 
    /// the various properties.
    /// </para>
    /// </remarks>
    public class IonSpeciesAdapter : IIonSpeciesDetails
    {
        private const string error1 = "too complicated of interface IIonSpeciesDetails";
        private int m_modifierCount;
        private int m_extraElectronCount;
        private int m_baseCount;
        private IonSpecies m_species;
        /// <summary>
        /// "?" is the modifier used when no ModifierFormula is set before the species is built.
        /// </summary>
        private string m_modifier = "?";

        // example: "-H2O"
        private string m_neutralLoss = string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="IonSpeciesAdapter"/> class.
        /// </summary>
        /// <param name="species">The existing species to wrap.</param>
        public IonSpeciesAdapter(IonSpecies species)
        {
            // A wrapped species is used as it is until a setter runs; after that the species is
            // rebuilt only from the adapter's own fields, which start at zero and "?", not from
            // the wrapped species.
            this.m_species = species;
        }

        /// <summary>
        /// Gets or sets the base count.
        /// </summary>
        public int BaseCount
        {
            // Getters read from the species built by Engine, not from the stored fields, so they
            // can differ from the value last set.
            get
            {
                IonSpecies engine = this.Engine;
                return engine.MultimerNumber;
            }

            set
            {
                this.m_baseCount = value;
                // Each setter drops the cached species so Engine rebuilds it from every stored
                // field on the next read.
                this.m_species = null;
            }
        }

        /// <summary>
        /// Gets or sets the modifier formula.
        /// </summary>
        public string ModifierFormula
        {
            get
            {
                IonSpecies engine = this.Engine;
                string modifierFormula;
                int modfierCount;
                engine.GetModifierUnitAndCount(out modifierFormula, out modfierCount);
                // "H4N" is shown as "NH4" so the common ammonium notation appears.
                if (modifierFormula == "H4N")
                {
                    modifierFormula = "NH4";
                }

                return modifierFormula;
            }

            set
            {
                this.m_species = null;
                this.m_modifier = value;
            }
        }

        /// <summary>
        /// Gets or sets the modifier count.
        /// </summary>
        public int ModifierCount
        {
            get
            {
                IonSpecies engine = this.Engine;
                string modifierFormula;
                int modfierCount;
                engine.GetModifierUnitAndCount(out modifierFormula, out modfierCount);
                return modfierCount;
            }

            set
            {
                this.m_species = null;
                this.m_modifierCount = value;
            }
        }

        /// <summary>
        /// Gets or set the electron count.
        /// </summary>
        public int ElectronCount
        {
            get
            {
                IonSpecies engine = this.Engine;
                // Electron count is the negative of the charge, so z=+1 reads back as -1.
                return -engine.Z;
            }

            set
            {
                this.m_species = null;
                this.m_extraElectronCount = value;
            }
        }

        /// <summary>
        /// Gets the species expression.
        /// </summary>
        public string ShorthandSpeciesFormula
        {
            get
            {
                return ShorthandFormula.Create(this);
            }
        }

        private IonSpecies Engine
        {
            get
            {
                if (this.m_species == null)
                {
                    // Extra electrons are passed as negative charge, matching the sign flip in
                    // ElectronCount.
                    this.m_species = new IonSpecies(
                        this.m_baseCount,
                        this.m_modifier,
                        this.m_modifierCount,
                        -this.m_extraElectronCount);
                    // A blank or null neutral loss adds no unit; any other value is added once as
                    // an uncharged unit with a leading "-", e.g. "H2O" becomes "-H2O".
                    if (this.m_neutralLoss != null && this.m_neutralLoss.Trim() != string.Empty)
                    {
                        string nl = "-" + this.m_neutralLoss.Trim();
                        ChargeUnit nlu = new ChargeUnit(nl, 0);
                        this.m_species.AddChargeUnit(nlu, 1);
                    }
                }

                return this.m_species;
            }
        }

        /// <summary>
        /// Gets or sets the neutral loss.
        /// </summary>
        public string NeutralLoss
        {
            get
            {
                IonSpecies engine = this.Engine;
                return engine.NeutralLoss.Formula;
            }

            set
            {
                this.m_species = null;
                this.m_neutralLoss = value;
            }
        }
    }
}
