/*
 * Answers chemistry questions about formula strings by parsing them with Molecule.Parse and
 * reading properties of the result, such as masses, nominal masses, double bond equivalent,
 * validity and compositional equality. The ion methods wrap the caller's IIonSpeciesDetails in a
 * ModificationSpecies and pass it to ModificationUtils, which adds the modification units to the
 * parsed molecule and sums their charges. The class is exposed to COM under a fixed class id. COM
 * clients see only instance members, so the static validity check also has an instance wrapper.
 */
using System;
using System.Runtime.InteropServices;
using BasicTypes;
using IsotopePatternCalculator;

namespace Agilent.MassSpectrometry.DataAnalysis {
  [ComVisible(true)]
  [Guid(MSCalculator.ClassId)]
  [ClassInterface(ClassInterfaceType.AutoDual)]
  public class MSCalculator {
    internal const string ClassId = "728860D0-BF4F-4b67-A37F-B4191B3374FA";

    public static bool FormulaIsValid(string formula) {
      // A null or blank formula counts as valid. For example, "  " becomes empty once its spaces
      // are removed, so it returns true without being parsed.
      if (formula == null) {
        return true;
      }
      formula = formula.Replace(" ", "");
      formula = formula.Trim();
      if (formula == string.Empty) {
        return true;
      }
      // A formula with content is valid exactly when Molecule.Parse returns a molecule rather than
      // null.
      Molecule molecule = Molecule.Parse(formula);
      return (molecule != null);
    }

    public static bool SymbolIsElement(string symbol) {
      symbol = symbol.Trim();
      // Plain element symbols are accepted straight from the periodic table. "D" is rewritten to
      // "[2H]" so that it takes the bracketed isotope path below.
      if (PeriodicTable.Contains(symbol)) {
        return true;
      }
      if (symbol == "D") {
        symbol = "[2H]";
      }
      if (!symbol.StartsWith("[") || !symbol.EndsWith("]")) {
        return false;
      }
      // A bracketed symbol counts as an element only if it parses to exactly one atom.
      Molecule mol = Molecule.Parse(symbol);
      return (mol != null && mol.AtomCount == 1);
    }

    public static bool FormulasAreCompositionallySame(string formula1, string formula2) {
      Molecule mol1 = Molecule.Parse(formula1);
      Molecule mol2 = Molecule.Parse(formula2);
      return mol1.Equals(mol2);
    }

    public static double CalculateMonoisotopicMass(string formula) {
      return Molecule.Parse(formula).MonoisotopicMass;
    }

    public static int CalculateMonoisotopicNominalMass(string formula) {
      return Molecule.Parse(formula).MonoisotopicNominalMass;
    }

    public static double CalculateLowestIsotopeMass(string formula) {
      return Molecule.Parse(formula).LowestIsotopeMass;
    }

    public static int CalculateLowestIsotopeNominalMass(string formula) {
      return Molecule.Parse(formula).LowestIsotopeNominalMass;
    }

    public static bool IonSpeciesIsCompatible(string neutralMoleculeFormula, IIonSpeciesDetails ionSpeciesInfo) {
      bool compatible = true;
      // Compatibility is tested by building the ion molecule. If that succeeds, the result stays
      // true.
      try {
        GetIonMolecule(neutralMoleculeFormula, ionSpeciesInfo);
      }
      catch (MSDAApplicationException ex) {
        // need to assume this exception indicates no negative atom counts:
        IUserMessage msg = ex.UserMessages[0];
        BaseMsUtilsMessage id = (BaseMsUtilsMessage)Enum.ToObject(typeof(BaseMsUtilsMessage), msg.MessageId);
        // The exception is classified by its first user message only. A shortage of atoms to
        // subtract means incompatible; any other error is rethrown to the caller.
        if (id == BaseMsUtilsMessage.NotEnoughAtomsToSubtract) {
          compatible = false;
        }
        else {
          throw;
        }
      }
      return compatible;
    }

    public static Molecule GetIonMolecule(string neutralMoleculeFormula, IIonSpeciesDetails ionSpeciesInfo) {
      Molecule baseMolecule = Molecule.Parse(neutralMoleculeFormula);
      IModificationSpecies modificationSpecies = new ModificationSpecies(ionSpeciesInfo);
      return ModificationUtils.GetModifiedMolecule(baseMolecule, modificationSpecies);
    }

    /// <summary>
    /// Uses the monoisotopic mass, while the lowest-isotope overload uses the lowest isotope mass.
    /// Both end in the same m/z computation: the mass is multiplied by BaseCount, the modification
    /// mass is added, and the sum is divided by the absolute net charge unless that charge is zero.
    /// For example, mass 100, BaseCount 2, a modification mass of 1 and net charge 1 give 201.
    /// </summary>
    public static double CalculateMonoisotopicMZ(string neutralMoleculeFormula, IIonSpeciesDetails ionSpeciesInfo) {
      return CalculateMonoisotopicMZ(Molecule.Parse(neutralMoleculeFormula).MonoisotopicMass, ionSpeciesInfo);
    }

    public static double CalculateMonoisotopicMZ(double neutralMoleculeMass, IIonSpeciesDetails ionSpeciesInfo) {
      IModificationSpecies modificationSpecies = new ModificationSpecies(ionSpeciesInfo);
      return ModificationUtils.GetIonMz(neutralMoleculeMass, modificationSpecies);
    }

    public static double CalculateLowestIsotopeMZ(string neutralMoleculeFormula, IIonSpeciesDetails ionSpeciesInfo) {
      return CalculateLowestIsotopeMZ(Molecule.Parse(neutralMoleculeFormula).LowestIsotopeMass, ionSpeciesInfo);
    }

    public static double CalculateLowestIsotopeMZ(double neutralMoleculeMass, IIonSpeciesDetails ionSpeciesInfo) {
      IModificationSpecies modificationSpecies = new ModificationSpecies(ionSpeciesInfo);
      return ModificationUtils.GetIonMz(neutralMoleculeMass, modificationSpecies);
    }

    public static IsotopePattern CalculateIsotopePattern(string neutralMoleculeFormula, IIonSpeciesDetails ionSpeciesInfo, IFunction peakWidthModel) {
      IModificationSpecies ionSpecies = null;
      if (ionSpeciesInfo != null) {
        ionSpecies = new ModificationSpecies(ionSpeciesInfo);
      }
      return CalculateIsotopePattern(neutralMoleculeFormula, ionSpecies, peakWidthModel);
    }

    public static IsotopePattern CalculateIsotopePattern(string neutralMoleculeFormula, ISpeciesDefinition species) {
      // Any species that is not a SpeciesDefinition, including null, is passed on as a null
      // modification species. The peak width model is also null here.
      SpeciesDefinition definition = species as SpeciesDefinition;
      return CalculateIsotopePattern(neutralMoleculeFormula, definition == null ? null : definition.ModificationSpecies, null);
    }

    /// <summary>
    /// The isotope pattern in a species definition (an ISpeciesDefinition, e.g. the Quant UI's SpectrumUtils). The
    /// parameter is an object: an ISpeciesDefinition parameter would make every 3-argument caller reference 024.
    /// </summary>
    public static IsotopePattern CalculateIsotopePattern(string neutralMoleculeFormula, object speciesDefinition, IFunction peakWidthModel) {
      SpeciesDefinition definition = speciesDefinition as SpeciesDefinition;
      return CalculateIsotopePattern(neutralMoleculeFormula, definition == null ? null : definition.ModificationSpecies, peakWidthModel);
    }

    public static IsotopePattern CalculateIsotopePattern(string neutralMoleculeFormula, IModificationSpecies ionSpecies, IFunction peakWidthModel) {
      // The pattern is computed for the modified molecule, at the net charge of the ion species
      // narrowed to short. The peak width function is passed through unchanged.
      Molecule molecule = ModificationUtils.GetModifiedMolecule(Molecule.Parse(neutralMoleculeFormula), ionSpecies);
      IsotopePatternCalculatorParameters parms = new IsotopePatternCalculatorParameters();
      parms.PeakWidthFunction = peakWidthModel;
      int z = ModificationUtils.GetNetZ(ionSpecies);
      return new IsotopePattern(new IsotopePatternCalculatorAlgebra(molecule, (short)z, parms));
    }

    #region COM compliance
    public bool IsFormulaValid(string formula) {
      return FormulaIsValid(formula);
    }
    #endregion // COM compliance

    /// <summary>
    /// Returns the double bond equivalent of the indicated formula.
    /// </summary>
    public static float CalculateDoubleBondEquivalent(string formula) {
      return Molecule.Parse(formula).DoubleBondEquivalent;
    }
  }
}
