using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using BasicTypes;

namespace Agilent.MassSpectrometry.DataAnalysis {
  /// <summary>
  /// An ion species such as "M+H" or "(2M+Na)+" parsed to its modification species, so the isotope pattern of a
  /// formula in that species can be calculated (MSCalculator.CalculateIsotopePattern). Parsed species are cached
  /// (SpeciesAndAdductCache). Also the old-style species details (IIonSpeciesDetails) the Quant UI reads its
  /// shorthand formula from: "M+", "M*+", "(M+H)+", "(2M-H)-", "(M+2Na)+2", "(M+H)+[-H2O]"; a modifier written
  /// without a charge carries one charge per unit ("M+H" is "(M+H)+", "M-H" is "(M-H)-").
  /// </summary>
  public class SpeciesDefinition : ISpeciesDefinition, IIonSpeciesDetails {
    /// <summary>No species: the neutral molecule.</summary>
    public SpeciesDefinition() : this(string.Empty, (IModificationSpecies)null) {
    }

    public SpeciesDefinition(string expression, IModificationSpecies species) {
      Expression = expression;
      ModificationSpecies = species;
      m_qualExpression = true;
      if (species != null) {
        BaseCount = species.BaseCount;
        ElectronCount = -ModificationUtils.GetNetZ(species);
      }
      ModifierFormula = NeutralLoss = string.Empty;
    }

    private readonly bool m_qualExpression;

    private SpeciesDefinition(string expression, Match m) {
      Expression = expression;
      BaseCount = m.Groups["base"].Length == 0 ? 1 : int.Parse(m.Groups["base"].Value);
      string modifier = m.Groups["mod"].Success ? m.Groups["mod"].Value : m.Groups["mod2"].Value;
      ModifierFormula = modifier;
      if (modifier.Length != 0) {
        if (Molecule.Parse(modifier) == null)
          throw new ArgumentException("Invalid modifier formula: " + modifier, "expression");
        int count = m.Groups["count"].Length == 0 ? 1 : int.Parse(m.Groups["count"].Value);
        ModifierCount = m.Groups["sign"].Value == "-" ? -count : count;
      }
      string charge = m.Groups["charge"].Value;
      int z = charge.Length == 0 ? ModifierCount : charge.Length == 1 ? (charge == "+" ? 1 : -1) : int.Parse(charge);
      ElectronCount = -z;
      NeutralLoss = m.Groups["loss"].Value;
      if (NeutralLoss.Length != 0 && Molecule.Parse(NeutralLoss) == null)
        throw new ArgumentException("Invalid neutral loss formula: " + NeutralLoss, "expression");
      try {
        ModificationSpecies = new ModificationSpecies((IIonSpeciesDetails)this);
      }
      catch (Exception x) {
        throw new FormatException("The charge does not fit the species: " + expression, x);
      }
    }

    // optional brackets, base count, M, modifier with its count, radical mark, charge, neutral loss
    private static readonly Regex s_shorthand = new Regex(
      @"^(?<open>\()?(?<base>\d*)M(?:(?<sign>[+-])(?<count>\d*)(?:\((?<mod>[A-Za-z0-9]+)\)|(?<mod2>[A-Z][A-Za-z0-9]*)))?(?(open)\))\*?(?<charge>[+-]\d*)?(?:\[-(?<loss>[A-Za-z0-9]+)\])?$");

    private static SpeciesDefinition Create(string expression) {
      Match m = s_shorthand.Match(expression);
      if (m.Success)
        return new SpeciesDefinition(expression, m);
      IModificationSpecies species;
      try {
        species = QualSpeciesExpressionUtilities.Parse(expression);
      }
      catch (Exception x) {
        if (x is ArgumentException || x is FormatException)
          throw;
        throw new FormatException("Invalid ion species: " + expression, x);
      }
      return new SpeciesDefinition(expression, species);
    }

    public int BaseCount { get; set; }

    public string ModifierFormula { get; set; }

    public int ModifierCount { get; set; }

    public string NeutralLoss { get; set; }

    public int ElectronCount { get; set; }

    public string ShorthandSpeciesFormula {
      get { return m_qualExpression && ModificationSpecies != null ? QualSpeciesExpressionUtilities.FormatQualSpecies(ModificationSpecies) : ShorthandFormula.Create(this); }
    }

    /// <summary>A species with a base molecule and its modifications (an empty expression has none).</summary>
    public bool IsValid() {
      return ModificationSpecies != null && !ModificationSpecies.IsInUndeterminedState;
    }

    public string Expression { get; private set; }

    public IModificationSpecies ModificationSpecies { get; private set; }

    public static ISpeciesDefinition Parse(string expression) {
      string key = expression == null ? string.Empty : expression.Trim();
      return SpeciesAndAdductCache.GetOrAdd(key, Create);
    }

    public override string ToString() {
      return Expression;
    }
  }

  /// <summary>
  /// The species parsed so far, by expression; cleared when a compound's species text changes.
  /// </summary>
  public static class SpeciesAndAdductCache {
    private static readonly Dictionary<string, SpeciesDefinition> s_cache = new Dictionary<string, SpeciesDefinition>();

    internal static SpeciesDefinition GetOrAdd(string expression, Func<string, SpeciesDefinition> parse) {
      lock (s_cache) {
        SpeciesDefinition species;
        if (!s_cache.TryGetValue(expression, out species)) {
          species = parse(expression);
          s_cache[expression] = species;
        }
        return species;
      }
    }

    public static void Clear() {
      lock (s_cache) {
        s_cache.Clear();
      }
    }
  }
}
