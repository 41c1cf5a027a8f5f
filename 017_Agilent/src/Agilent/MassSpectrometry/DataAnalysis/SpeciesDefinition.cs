using System;
using System.Collections.Generic;
using BasicTypes;

namespace Agilent.MassSpectrometry.DataAnalysis {
  /// <summary>
  /// An ion species such as "M+H" or "[M+Na]+" parsed to its modification species, so the isotope pattern of a
  /// formula in that species can be calculated (MSCalculator.CalculateIsotopePattern). Parsed species are cached
  /// (SpeciesAndAdductCache).
  /// </summary>
  public class SpeciesDefinition : ISpeciesDefinition {
    public SpeciesDefinition(string expression, IModificationSpecies species) {
      Expression = expression;
      ModificationSpecies = species;
    }

    public string Expression { get; private set; }

    public IModificationSpecies ModificationSpecies { get; private set; }

    public static ISpeciesDefinition Parse(string expression) {
      string key = expression == null ? string.Empty : expression.Trim();
      return SpeciesAndAdductCache.GetOrAdd(key, k => new SpeciesDefinition(k, QualSpeciesExpressionUtilities.Parse(k)));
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
