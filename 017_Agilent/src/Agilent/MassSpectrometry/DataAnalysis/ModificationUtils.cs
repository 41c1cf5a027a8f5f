using System;
using System.Collections.Generic;
using System.Linq;
using Mathematics;
using System.Collections;

namespace Agilent.MassSpectrometry.DataAnalysis {
  /// <summary>
  /// Provides utility functions related to modification units and ion species.
  /// </summary>
  public class ModificationUtils 
  {
    /// <summary>
    /// Returns false instead of throwing for any formula that fails to parse, including one that
    /// makes the parser throw.
    /// </summary>
    public static bool IsValidModificationUnit(string formula)
    {
      bool isvalid = false;
      try
      {
        Molecule gain,loss;
        isvalid = ParseModificationUnit(formula, out gain, out loss);
      }
      catch
      {
      }

      return isvalid;
    }

    /// <summary>
    /// Returns true if the two formulas specify identical modifications. Formulas are case-sensitive.
    /// </summary>
    /// <remarks>
    /// Formulas are compared by their parsed gain and loss terms, such that they needn't literally be identical in order
    /// to count as equivalent.
    ///</remarks>
    public static bool FormulasAreEquivalent(string f1, string f2) {
      // Identical strings, including two nulls, match without parsing.
      if (f1 == f2) {
        return true;
      }
      Molecule gain1, loss1;
      // The parse results are not checked, so two formulas that both fail to parse can compare as
      // equivalent when their leftover terms match.
      ParseModificationUnit(f1, out gain1, out loss1);
      Molecule gain2, loss2;
      ParseModificationUnit(f2, out gain2, out loss2);
      // Compares the parsed gain and loss, so "-H2O+CH3" and "CH3-H2O" count as the same
      // modification.
      return (gain1 == gain2 && loss1 == loss2);
    }

    /// <summary>
    /// Returns true if the species has exactly one charged modification unit, and that unit is a single proton gain or loss.
    /// </summary>
    public static bool ModificationsAreProtonsOnly(IModificationSpecies species) {
      if (species.Modifications == null || species.Modifications.Count != 1) {
        return false;
      }
      IModificationUnit unit = species.Modifications.Keys.First();
      // A neutral unit never counts, even when its formula is "H".
      if (unit.Formula == null || unit.Z == 0) {
        return false;
      }
      string formula = unit.Formula.Trim();
      if (formula.Length == 0) {
        return false;
      }
      if (formula == "H" || formula == "-H") {
        return true;
      }
      // Catches a loss term written with spaces, such as "- H", which the exact match above
      // misses.
      if (formula[0] == '-' && formula.Last() == 'H') {
        formula = formula.Substring(1).Trim();
        return formula == "H";
      }
      return false;
    }

    /// <summary>
    /// Returns true if the species has exactly one charged modification unit, and that unit has no formula, i.e. only
    /// electrons are gained or lost.
    /// </summary>
    public static bool ModificationsAreElectronsOnly(IModificationSpecies species) {
      if (species.Modifications == null || species.Modifications.Count != 1) {
        return false;
      }
      IModificationUnit unit = species.Modifications.Keys.First();
      // A neutral unit never counts as electrons only.
      if (unit.Z == 0) {
        return false;
      }
      // Assumes the formula is not null; a null formula throws here rather than returning false.
      return unit.Formula.Trim() == string.Empty;
    }

    /// <summary>
    /// Parses a modification formula, such as CH3 or -H2O, into the gained and the lost molecule. The formula
    /// may hold at most one gain term and one loss term; it must not start with '+'. An empty formula or "*"
    /// is accepted as no modification. Returns false if the formula is not a valid modification unit.
    /// </summary>
    public static bool ParseModificationUnit(string formula, out Molecule gain, out Molecule loss) {
      gain = new Molecule();
      loss = new Molecule();
      // Throws on a null formula; only whitespace around the terms is ignored.
      formula = formula.Trim();
      if (formula == string.Empty || formula == "*") {
        return true;
      }
      // A leading '+' is rejected. A gain term is written bare, as in "CH3", and '+' is only
      // allowed before a second term.
      if (formula[0] == '+') {
        gain = null;
        loss = null;
        return false;
      }
      int signIndex = -1;
      // The search starts at index 1 so that a leading '-' is not taken as the split point;
      // formulas of two characters or fewer are treated as one term.
      if (formula.Length > 2) {
        // Only the first sign after the start is used, so "CH3-H2O-H" splits into "CH3" and
        // "-H2O-H", and the second part then fails to parse as one molecule.
        signIndex = formula.IndexOfAny(Signs, 1);
      }
      if (signIndex > 0) {
        //--- identify and remove the second term:
        string term = formula.Substring(signIndex);
        formula = formula.Substring(0, signIndex);
        // The second term is parsed first. If both terms are gains or both are losses, the second
        // assignment throws because the target already has atoms.
        if (!ParseModificationTerm(term, ref gain, ref loss)) {
          return false;
        }
      }
      //--- now parse and return the remaining single modification term:
      if (!ParseModificationTerm(formula, ref gain, ref loss)) {
        return false;
      }
      bool hasGain = (gain != null && gain.AtomCount > 0);
      bool hasLoss = (loss != null && loss.AtomCount > 0);
      // A formula whose terms hold no atoms after parsing is rejected, even though an empty
      // formula was accepted above.
      return (hasGain || hasLoss);
    }

    /// <summary>
    /// Takes the modification units of an ion species and computes the best guess of whether the resulting change
    /// of mass should dominate the isotopic pattern. More specifically, if for any gained or lost group the lowest
    /// isotope peak holds less than 90% of the total abundance, the result is true.
    /// </summary>
    /// <remarks>
    /// Note that even though the function does not assume that multiple modification units represent
    /// distinct modifications, that assumption may nevertheless be implicit in the intent of the caller.
    /// </remarks>
    public static bool ChangesIsotopePatternSignificantly(IModificationSpecies species) {
      // Counts are ignored; one copy of each unit's gain and loss is tested on its own.
      foreach (IModificationUnit unit in species.Modifications.Keys) {
        Molecule gain, loss;
        // The parse result is not checked; a bad formula leaves gain and loss as whatever the
        // parser last set.
        ParseModificationUnit(unit.Formula, out gain, out loss);
        // assumes multiple distinct modifications:
        if (ChangesIsotopePatternSignificantly(gain)) {
          return true;
        }
        if (ChangesIsotopePatternSignificantly(loss)) {
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Returns true if the indicated number of the indicated base molecule can lose the atoms specified by the
    /// modifications specified by the species argument without running out of some necessary atom.
    ///</summary>
    public static bool ModificationIsPossible(string baseMolecule, IModificationSpecies species) {
      // The base formula is parsed outside the try block, so a parse failure reaches the caller.
      Molecule molecule = Molecule.Parse(baseMolecule);
      bool isValid = true;
      try {
        GetModifiedMolecule(molecule, species);
      }
      catch (MSDAApplicationException ex) {
        // need to assume this exception indicates no negative atom counts:
        IUserMessage msg = ex.UserMessages[0];
        BaseMsUtilsMessage id = (BaseMsUtilsMessage)Enum.ToObject(typeof(BaseMsUtilsMessage), msg.MessageId);
        if (id == BaseMsUtilsMessage.NotEnoughAtomsToSubtract) {
          isValid = false;
        }
        else {
          // Any other application error is rethrown, so this method reports false only for running
          // out of atoms.
          throw;
        }
      }
      return isValid;
    }

    /// <remarks>If the result has at least one negative atom count, an exception is
    /// thrown.</remarks>
    public static Molecule GetModifiedMolecule(Molecule baseMolecule, IModificationSpecies modificationSpecies) {
      int totalZ;
      return GetModifiedMolecule(baseMolecule, modificationSpecies, out totalZ);
    }

    public static double GetIonMz(string baseMolecule, IModificationSpecies ionSpecies) {
      return GetIonMz(Molecule.Parse(baseMolecule), ionSpecies);
    }

    public static double GetIonMz(Molecule baseMolecule, IModificationSpecies ionSpecies) {
      int totalZ;
      Molecule joinedMolecule = GetModifiedMolecule(baseMolecule, ionSpecies, out totalZ);
      // Each unit of positive charge removes one electron mass. For [M+H]+, totalZ is 1, so one
      // electron mass is subtracted from the joined M+H mass.
      double mass = joinedMolecule.LowestIsotopeMass - totalZ * Biochemistry.Constants.ElectronMass;
      // Negative ions are divided by |z|, so the m/z is always positive for a positive mass.
      int z = (totalZ >= 0) ? totalZ : -totalZ;
      // A neutral species returns its full mass rather than dividing by zero.
      if (z == 0) {
        z = 1;
      }
      double mz = mass / z;
      return mz;
    }

    /// <summary>
    /// Calculates the mz value of an ion species including isotope mass offsets and electron or proton additions, if the
    /// mass of its base molecule at its most abundant isotope is known.
    /// </summary>
    public static double GetIonMz(double baseMoleculeMass, IModificationSpecies ionSpecies) {
      double ionMass = GetIonMass(baseMoleculeMass, ionSpecies);
      int z = GetNetZ(ionSpecies);
      if (z == 0) {
        // Z equal to 0 returns the whole mass, matching the overload that takes a molecule.
        return ionMass;
      }
      return ionMass / System.Math.Abs(z);
    }

    public static double GetIonMass(double baseMoleculeMass, IModificationSpecies ionSpecies) {
      // Electron masses are already included through GetMass, so no further charge correction is
      // made here.
      return baseMoleculeMass * ionSpecies.BaseCount + GetMass(ionSpecies.Modifications);
    }

    /// <summary>
    /// Only use this function to infer the mass of the M in an arbitrary ion species given the mz value when the element isotope masses
    /// of the molecule are unknown, i.e. when we do not yet know the formula of the molecule.
    /// </summary>
    public static double GetBaseMoleculeMass(double ionMz, IModificationSpecies ionSpecies) {
      if (ionSpecies.IsInUndeterminedState) {
        // An undetermined species yields 0 instead of a mass.
        return 0;
      }
      IDictionary<IModificationUnit, Int16> mods = ionSpecies.Modifications;
      int z = 0;
      double mass = 0;
      foreach (IModificationUnit unit in mods.Keys) {
        int count = mods[unit];
        z = z + count * unit.Z;
        mass = mass + count * GetUnitMass(unit);
      }
      // A neutral species is treated as z = 1, so the m/z is read as a mass.
      if (z == 0) {
        z = 1;
      }
      // Reverses GetIonMz. For example, with m/z 500, z = 2, one unit of mass 2.0146 and BaseCount
      // 1, the result is 1000 − 2.0146 ≈ 997.985.
      return (ionMz * System.Math.Abs(z) - mass) / ionSpecies.BaseCount;
    }

    /// <summary>
    /// Returns the net change of mass caused by one modification unit, i.e. the lowest isotope mass of the gained group
    /// minus that of the lost group, also accounting for the electrons lost or gained according to the charge of the unit.
    /// </summary>
    public static double GetUnitMass(IModificationUnit unit) {
      Molecule gain, loss;
      if (!ParseModificationUnit(unit.Formula, out gain, out loss)) {
        // A bad unit formula throws a bare Exception rather than an application exception.
        throw new Exception();
      }
      // The unit's charge comes from electrons it gives up or takes on, so a +1 unit subtracts one
      // electron mass.
      double netMass = (-unit.Z) * Biochemistry.Constants.ElectronMass;
      if (gain != null) {
        netMass += gain.LowestIsotopeMass;
      }
      if (loss != null) {
        netMass -= loss.LowestIsotopeMass;
      }
      return netMass;
    }

    /// <summary>
    /// Returns per-element net atom gains and losses, summed over the individual modification units.
    /// </summary>
    public static void GetNetAtomGainsAndLosses(IModificationSpecies ionSpecies, out IDictionary<string, int> netGains, out IDictionary<string, int> netLosses) {
      Dictionary<string, int> gainsAndLosses = new Dictionary<string, int>();
      IDictionary<IModificationUnit, Int16> mods = ionSpecies.Modifications;
      foreach (IModificationUnit unit in mods.Keys) {
        int count = mods[unit];
        Molecule gain, loss;
        if (!ParseModificationUnit(unit.Formula, out gain, out loss)) {
          // A bad unit formula throws a bare Exception rather than an application exception.
          throw new Exception();
        }
        // Assumes gain and loss are not null here; a parse that succeeded leaves both as Molecule
        // objects, possibly with no atoms.
        foreach (string element in gain.Elememts) {
          int addition = gain.GetAtomCountOf(element) * count;
          if (gainsAndLosses.ContainsKey(element)) {
            gainsAndLosses[element] += addition;
          }
          else {
            gainsAndLosses.Add(element, addition);
          }
        }
        foreach (string element in loss.Elememts) {
          int substraction = loss.GetAtomCountOf(element) * count;
          if (gainsAndLosses.ContainsKey(element)) {
            gainsAndLosses[element] -= substraction;
          }
          else {
            gainsAndLosses.Add(element, -substraction);
          }
        }
      }
      netGains = new Dictionary<string, int>();
      netLosses = new Dictionary<string, int>();
      // Elements whose gains and losses cancel to zero appear in neither output.
      foreach (string element in gainsAndLosses.Keys) {
        int netAdded = gainsAndLosses[element];
        if (netAdded > 0) {
          netGains.Add(element, netAdded);
        }
        else if (netAdded < 0) {
          netLosses.Add(element, -netAdded);
        }
      }
    }

    public static int GetNetZ(IModificationSpecies ionSpecies) {
      int z = 0;
      IDictionary<IModificationUnit, Int16> mods = ionSpecies.Modifications;
      if (mods != null) {
        foreach (IModificationUnit unit in mods.Keys) {
          // The charge of each unit is multiplied by its count; the species' base count carries no
          // charge.
          z = z + mods[unit] * unit.Z;
        }
      }
      return z;
    }

    public static ICollection<IModificationUnit> GetNeutralModifications(IModificationSpecies ionSpecies) {
      List<IModificationUnit> neutrals = new List<IModificationUnit>();
      foreach (IModificationUnit unit in ionSpecies.Modifications.Keys) {
        if (unit.Z == 0) {
          neutrals.Add(unit);
        }
      }
      return neutrals;
    }

    private enum ChargeStatus { Charged, Neutral, Either }

    /// <summary>
    /// DO NOT USE THIS TO INFER THE IDENTITY OF AN ION SPECIES as there is no guarantee two
    /// different ion species don't produce exactly the same formula, especially if one of the unit
    /// descriptors is very long or contains many atoms. Rather, use this to produce step-by-step
    /// output of the generation of an ion species.
    /// </summary>
    public static string GetShorthandIonFormula(IModificationSpecies species) {
      if (species.IsInUndeterminedState) {
        // This text is fixed and is returned as is; it is not a parseable formula.
        return "M + ?";
      }
      int M = species.BaseCount;
      // For example, BaseCount 2 with a "+Na" modification gives "2M+Na".
      string retval = (M == 1 ? "M" : (M.ToString() + "M"));
      string shortfallback = ModificationUtils.GetModificationFormula(species);
      if (shortfallback == "" || shortfallback == null) {
        return retval;
      }
      // A loss formula already carries its '-' sign, so no '+' is added before it.
      if (!shortfallback.StartsWith("-")) {
        retval = retval + "+";
      }
      retval = retval + shortfallback;
      return retval;
    }

    /// <summary>
    /// Returns a formula, including the + - signs, of the modifications applied to molecule M in
    /// the indicated ion species, or empty string if no modifications are applied. Note that the
    /// M term itself is not included. This formula includes both charged and neutral modifications
    /// to M, i.e. an ionization mode such as [M + Na]1+ will be represented by "+Na".
    /// </summary>
    public static string GetModificationFormula(IModificationSpecies species) {
      if (species.IsInUndeterminedState) {
        return "?";
      }
      if (species.Modifications == null || species.Modifications.Count == 0) {
        return string.Empty;
      }
      return GetFormula(species.Modifications, ChargeStatus.Either);
    }

    /// <summary>
    /// Same as "single parameter" GetModificationFormula except outputs separate formulas for charged and
    /// neutral parts.
    /// </summary>
    public static void GetModificationFormula(IModificationSpecies species, out string charged, out string neutral) {
      if (species.IsInUndeterminedState) {
        charged = neutral = "?";
        return;
      }
      if (species.Modifications == null || species.Modifications.Count == 0) {
        charged = string.Empty;
        neutral = string.Empty;
        return;
      }
      charged = GetFormula(species.Modifications, ChargeStatus.Charged);
      neutral = GetFormula(species.Modifications, ChargeStatus.Neutral);
    }

    private static bool ChangesIsotopePatternSignificantly(Molecule molecule) {
      if (molecule == null || molecule.AtomCount == 0) {
        return false;
      }
      // the simplest of the common ones:
      bool changes = false;
      // The common small adducts and counter ions are decided by table lookup, avoiding an isotope
      // pattern calculation.
      switch (molecule.HillFormula) {
        case "Na":
          changes = false;
          break;
        case "H":
        case "K":
        case "H4N":
        case "CHO2":
        case "C2H3O2":
        case "C2F3O2":
          changes = false;
          break;
        case "Cl":
        case "Br":
          changes = true;
          break;
        default:
          // The 10% threshold means the lightest peak must hold at least 90% of the abundance for
          // the group to count as unchanged.
          changes = ChangesIsotopePatternSignificantly(molecule, 0.10f);
          break;
      }
      return changes;
    }

    private static bool ChangesIsotopePatternSignificantly(Molecule molecule, float threshold) {
      IsotopePatternCalculator.IsotopePatternCalculatorParameters parms = new IsotopePatternCalculator.IsotopePatternCalculatorParameters();
      IsotopePatternCalculator.IsotopePatternCalculatorAlgebra calculator = new IsotopePatternCalculator.IsotopePatternCalculatorAlgebra(molecule, 1, parms);
      BasicTypes.PeakList peaks = calculator.Peaks;
      // we now need to know: if this modification area were to represent the entire molecule,
      // would the M0 peak hold less than (1 - threshold) of the total abundance?
      if (peaks.Length == 1) {
        return false;
      }
      // The sort by location puts the lightest (M0) peak at index 0, which the ratio below depends
      // on.
      peaks.Sort(BasicTypes.PeakList.SortingType.ByLocation);
      float sumIntensities = 0;
      foreach (BasicTypes.Peak peak in peaks) {
        float h = (float)peak.Intensity;
        sumIntensities += h;
      }
      return ((peaks[0].Intensity / sumIntensities) < (1 - threshold));
    }

    private static string GetFormula(IDictionary<IModificationUnit, Int16> modifications, ChargeStatus charge) {
      string formula = string.Empty;
      foreach (IModificationUnit unit in modifications.Keys) {
        // Charged status keeps units with nonzero Z, Neutral keeps only Z equal to 0, and Either
        // keeps all units.
        if (charge != ChargeStatus.Charged || unit.Z != 0) {
          if (charge != ChargeStatus.Neutral || unit.Z == 0) {
            // The Int16 count is cast to ushort, so a negative count would become a large positive
            // number in the output text.
            ushort count = (ushort)modifications[unit];
            string unitFormula = unit.Formula.Trim();
            if (unitFormula == string.Empty) {
              // A unit with no formula is written as electrons, for example "-e" for z = +1.
              unitFormula = FormatElectronCase(unit.Z);
            }
            // Assumes the formula is not empty, which holds because of the electron case above.
            // The first character is skipped so that a leading sign alone does not cause
            // bracketing.
            string tryFormula = unitFormula.Substring(1);
            if (tryFormula.Contains('-') || tryFormula.Contains('+')) {
              // A combined term such as "CH3-H2O" is bracketed so that its inner sign is not read
              // as the separator for the next unit.
              unitFormula = ("(" + unitFormula + ")");
            }
            string sign = string.Empty;
            if (unitFormula.StartsWith("-")) {
              sign = "-";
              unitFormula = unitFormula.Substring(1);
            }
            else if (formula != string.Empty) {
              // The first gain in the formula gets no '+'; callers such as GetShorthandIonFormula
              // add it.
              sign = "+";
            }
            formula = AppendGroup(formula, sign, count, unitFormula);
          }
        }
      }
      return formula.Trim();
    }

    private static string AppendGroup(string formula, string sign, ushort count, string groupFormula) {
      formula += sign;
      if (count > 1) {
        formula = formula + count.ToString();
      }
      formula += groupFormula;
      return formula;
    }

    private static string FormatElectronCase(int z) {
      string groupFormula = null;
      if (z == -1) {
        groupFormula = "e";
      }
      else if (z == 1) {
        groupFormula = "-e";
      }
      else {
        // The sign is flipped because charge comes from electron loss. For example, z = 2 gives
        // "-2e" and z = −3 gives "3e".
        groupFormula = ((-z).ToString()) + "e";
      }
      return groupFormula;
    }

    private static char[] Signs = {'+', '-'};

    private static bool ParseModificationTerm(string formula, ref Molecule gain, ref Molecule loss) {
      string ucase = formula.Trim();
      // Assumes the term is not empty after trimming. Anything not starting with '-', including a
      // leading '+', is a gain.
      bool plus = (ucase[0] != '-');
      // The '+' characters are trimmed before the '-' characters, so a term such as "+-X" ends up
      // treated as a gain.
      formula = formula.TrimStart(new char[] { '+' });
      formula = formula.TrimStart(new char[] { '-' });
      bool foundTerm = false;
      if (plus) {
        foundTerm = UpdateFirstMolecule(formula, ref gain, ref loss);
      }
      else {
        foundTerm = UpdateFirstMolecule(formula, ref loss, ref gain);
      }
      return foundTerm;
    }

    // Can have up to two non-trivial modification terms (gain and loss), but never both in the same term:
    private static bool UpdateFirstMolecule(string formula, ref Molecule toBeAssigned, ref Molecule toRemain) {
      // A second term of the same sign throws here; a formula may hold only one gain term and one
      // loss term.
      if (toBeAssigned.AtomCount != 0) {
        throw new System.Exception();
      }
      toBeAssigned = ParseModificationTerm(formula);
      return (toBeAssigned != null && toBeAssigned.AtomCount > 0);
    }

    /// <summary>
    /// Takes a formula as its single argument and returns a <see cref="Molecule"/> object that includes the
    /// number of atoms of each element, acccording to the formula.
    /// </summary>
    private static Molecule ParseModificationTerm(string expression) {
      expression = expression.Trim();
      int count = 1;
      // Assumes the term is not empty; an empty term throws on the digit check. A leading number
      // multiplies the whole group, so "2H2O" gives H4O2.
      if (char.IsDigit(expression, 0)) {
        int index = -1;
        int strLen = expression.Length;
        for (int i = 1; i < strLen; i++) {
          if (!char.IsDigit(expression, i)) {
            index = i;
            break;
          }
        }
        // A term made only of digits, such as "2", has no formula and is rejected.
        if (index < 1) {
          throw new Exception();
        }
        // A run of digits too long for an int makes int.Parse throw an overflow.
        count = int.Parse(expression.Substring(0, index));
        if (count < 1) {
          throw new Exception();
        }
        expression = expression.Substring(index);
        expression = expression.Trim();
      }
      if (expression == string.Empty) {
        throw new Exception();
      }
      Molecule ms = Molecule.Parse(expression);
      if (count == 1) {
        return ms;
      }
      Molecule mt = new Molecule();
      mt.Add(ms, count);
      return mt;
    }

    private static Molecule GetModifiedMolecule(Molecule baseMolecule, IModificationSpecies modificationSpecies, out int totalZ) {
      Molecule modifiedMolecule = new Molecule();
      // The base molecule is added BaseCount times, so the modifications apply to the whole
      // multimer.
      modifiedMolecule.Add(baseMolecule, modificationSpecies.BaseCount);
      IDictionary<IModificationUnit, Int16> mods = modificationSpecies.Modifications;
      totalZ = 0;
      foreach (IModificationUnit unit in mods.Keys) {
        Molecule gain, loss;
        if (!ParseModificationUnit(unit.Formula, out gain, out loss)) {
          throw new Exception();
        }
        int count = mods[unit];
        if (gain != null) {
          // Each unit is added to the total once per count. A subtraction that drives an atom
          // count below zero is expected to throw; ModificationIsPossible relies on that.
          modifiedMolecule.Add(gain, count);
        }
        if (loss != null) {
          modifiedMolecule.Add(loss, -count);
        }
        totalZ = totalZ + unit.Z * count;
      }
      return modifiedMolecule;
    }

    private static double GetMass(IDictionary<IModificationUnit, Int16> modifications) {
      double mass = 0.0;
      foreach (IModificationUnit unit in modifications.Keys) {
        int count = modifications[unit];
        // Units with a count of zero are skipped, so their formula is never parsed.
        if (count == 0) {
          continue;
        }
        Molecule gain, loss;
        // The parse result is not checked here, unlike in GetUnitMass.
        ParseModificationUnit(unit.Formula, out gain, out loss);
        double netMass = (-unit.Z) * Biochemistry.Constants.ElectronMass;
        if (gain != null) {
          netMass += gain.LowestIsotopeMass;
        }
        if (loss != null) {
          netMass -= loss.LowestIsotopeMass;
        }
        mass += count * netMass;
      }
      return mass;
    }
  }
}
