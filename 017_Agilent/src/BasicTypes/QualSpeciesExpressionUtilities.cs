/*
 * Converts ion species expressions such as "(2M+Na)+" or "(M+2H)+2[H2O]" to and from
 * IModificationSpecies objects. Parsing works from the right of the string. It takes off a
 * bracketed neutral modification first, then the charge suffix, then the parentheses. What remains
 * is split into a multimer prefix ending in "M" and a signed adduct string. The adduct string is
 * cut at each '+' or '-' into positive and negative groups, each with an optional leading count,
 * and turned into a ModificationUnit that carries the charge. FormatQualSpecies builds the text
 * the other way, and malformed input is reported by throwing exceptions.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Agilent.MassSpectrometry.DataAnalysis;

namespace BasicTypes
{
  /// <summary>
  /// Helper functions for the qualitative ion species expressions.
  /// </summary>
  public class QualSpeciesExpressionUtilities
  {
    /// <summary>
    /// Sign characters that separate adduct groups and begin the charge suffix; both the group
    /// split and TrimCharge use them.
    /// </summary>
    private static char[] Signs = new char[] { '+', '-' };

    /// <summary>
    /// Initialize part information.
    /// </summary>
    /// <param name="expression">Ion species expression</param>
    /// <param name="multimerNumber">Multimer number.</param>
    /// <param name="adducts">Adducts.</param>
    /// <param name="neutralModification">Neutral modification.</param>
    public static void Parse(string expression, 
        [System.Runtime.InteropServices.Out] out byte multimerNumber, 
        [System.Runtime.InteropServices.Out] out string adducts, 
        [System.Runtime.InteropServices.Out] out string neutralModification)
    {
      // The bracketed neutral modification is removed first, because its closing ']' would
      // otherwise sit after the charge and adducts at the end of the string.
      neutralModification = TrimNeutralModification(ref expression);
      expression = Util.StringUtilities.TrimTrailingInteger(expression);
      // Trailing '+', '-' and ',' characters are stripped so the text ends at the adduct part that
      // ParseMultimerNumberAndAdducts reads.
      expression = expression.TrimEnd(new char[] { '+', '-', ',' });
      // An empty character array makes TrimStart remove leading white space.
      expression = expression.TrimStart(new char[] { });
      try
      {
        expression = Util.StringUtilities.TrimGeneralParentheses(expression);
      }
      catch
      {
        throw;
      }
      ParseMultimerNumberAndAdducts(expression, out multimerNumber, out adducts);
    }

    /// <summary>
    /// Parse ion species expression from string to an instance of IModificationSpecies.
    /// </summary>
    /// <param name="expression">Ion species expression.</param>
    /// <returns>An instance of IModificationSpecies.</returns>
    /// <example>
    ///  3M+44-44+H-H-2e, ((3M+44-44+H-H-2e+Na))
    /// </example>
    public static IModificationSpecies Parse(string expression)
    {
      // Null or empty input gives null rather than an exception.
      if (String.IsNullOrEmpty(expression))
      {
        return null;
      }
      ModificationUnitCollection mc = new ModificationUnitCollection();
      // The neutral modification is parsed as an uncharged unit (z of 0) and is added with count
      // 1.
      string neutralModification = TrimNeutralModification(ref expression);
      if (!String.IsNullOrEmpty(neutralModification))
      {
        ushort count = 0;
        IModificationUnit m = Parse(neutralModification, 0, out count);
        if (count != 1)
        {
          throw new Exception();
        }
        mc.Add(m, 1);
      }
      // TrimCharge removes the charge suffix, so for "(2M+Na)+" z is 1 and the expression left is
      // "(2M+Na)".
      int z = TrimCharge(ref expression);
      IModificationUnit unit;
      byte untimerNumber = 1;
      ushort unitCount = 1;
      // A bare "M" has no adduct, so the charge must come from electrons: "M+" gives an electron
      // loss, "M-" an electron gain, and any other charge, such as "M+2", throws.
      if (expression == "M")
      {
        if (z > 0)
        {
          if (z != 1)
          {
            throw new Exception();
          }
          unit = ModificationUnit.ElectronLoss;
        }
        else if (z == -1)
        {
          unit = ModificationUnit.ElectronGain;
        }
        else
        {
          throw new Exception();
        }
      }
      else
      {
        string adducts;
        try
        {
          expression = Util.StringUtilities.TrimGeneralParentheses(expression);
        }
        catch
        {
          throw;
        }
        // For "2M+Na" this yields multimer number 2 and adducts "+Na".
        ParseMultimerNumberAndAdducts(expression,
          out untimerNumber, out adducts);
        unit = Parse(adducts, z, out unitCount);
      }
      // unitCount is above 1 only when a single adduct group's count equals the charge, e.g. "+2H"
      // with z of 2 stores unit H with sign 1 and count 2.
      mc.Add(unit, unitCount);

      return new ModificationSpecies(untimerNumber, mc);
    }

    public static void ParseMultimerNumberAndAdducts(string s, out byte multimerNumber, out string adducts)
    {
      // A lone "M" is a monomer with no adducts.
      if (s == "M")
      {
        multimerNumber = 1;
        adducts = "";
        return;
      }
      var aaa = new char[] {'+', '-'};
      // The first sign separates the multimer prefix from the adducts. A prefix not ending in "M",
      // or a count that does not fit a byte, is a format error, so "3M+H" gives 3 and "+H".
      int pos = s.IndexOfAny(aaa);
      if (pos < 0)
        throw new Exception("Wrong ion-species-expression format");
      var strMultimer = s.Substring(0, pos);
      if (!strMultimer.EndsWith("M"))
        throw new Exception("Wrong ion-species-expression format");
      multimerNumber = 1;
      if (strMultimer.Length > 1)
      {
        strMultimer = strMultimer.TrimEnd(new char[] { 'M' });
        try
        {
          multimerNumber = byte.Parse(strMultimer);
        }
        catch
        {
          throw new Exception("Wrong ion-species-expression format");
        }
      }
      // The adduct string keeps its leading sign, which Parse(string, int, out ushort) reads.
      adducts = s.Substring(pos);
    }
    /// <summary>
    /// Parse atom-part expression.
    /// </summary>
    /// <param name="complexFormula">Atom-part expression.</param>
    /// <param name="z">Number of charges.</param>
    /// <param name="unitCount">Deprecated, always be 1 if returned.</param>
    /// <returns>IModificationUnit.</returns>
    [CLSCompliant(false)]
    public static IModificationUnit Parse(string complexFormula, int z, out ushort unitCount)
    {
      List<string> positiveGroups = new List<string>();
      List<string> negativeGroups = new List<string>();
      bool symbolIsPositive = true;
      // Trim off blank spaces and leading minor sign.
      string fmString = complexFormula.Trim();
      // A leading sign sets the sign of the first group; without one the first group counts as
      // positive.
      if (fmString[0] == '+')
      {
        fmString = fmString.Substring(1);
      }
      else if (fmString[0] == '-')
      {
        symbolIsPositive = false;
        fmString = fmString.Substring(1);
      }
      // Each pass cuts off the text up to the next sign as one group under the current sign, then
      // reads that sign for the following group; e.g. "+Na-H" gives positive "Na" and negative
      // "H".
      while (true)
      {
        int pos = fmString.IndexOfAny(Signs);
        if (pos < 0)
        {
          if (symbolIsPositive)
          {
            positiveGroups.Add(fmString);
          }
          else
          {
            negativeGroups.Add(fmString);
          }
          break;
        }
        string group = fmString.Substring(0, pos);
        if (symbolIsPositive)
        {
          positiveGroups.Add(group);
        }
        else
        {
          negativeGroups.Add(group);
        }
        symbolIsPositive = (fmString[pos] == '+');
        fmString = fmString.Substring(pos + 1);
      }
      // With a single group and a charge magnitude above 1, a group count equal to |z| is read as
      // that many singly charged units. symbolIsPositive still holds the sign of that only group
      // here.
      if (positiveGroups.Count + negativeGroups.Count == 1 && Math.Abs(z) > 1)
      {
        ushort instanceCount;
        string formula;
        ParseGroup(symbolIsPositive ? positiveGroups[0] : negativeGroups[0], out formula, out instanceCount);
        if (!symbolIsPositive)
        {
          formula = "-" + formula;
        }
        if (instanceCount == Math.Abs(z))
        {
          short sign = (short)(z > 0 ? 1 : -1);
          unitCount = instanceCount;
          return new ModificationUnit(formula, sign);
        }
      }
      // Otherwise all groups merge into one unit carrying the whole charge: positive atoms first,
      // then the negative atoms after a '-'.
      unitCount = 1;
      Molecule pm = CreateMolecule(positiveGroups);
      Molecule nm = CreateMolecule(negativeGroups);
      string unitFormula = String.Empty;
      if (pm != null && pm.AtomCount > 0)
      {
        unitFormula += pm.Formula;
      }
      if (nm != null && nm.AtomCount > 0)
      {
        unitFormula += "-" + nm.Formula;
      }
      return new ModificationUnit(unitFormula, (short)z);
    }

    static int TrimCharge(ref string expression)
    {
      int chargePos = expression.LastIndexOfAny(Signs);
      // The last sign starts the charge, and it must follow ')' or 'M', so forms with adducts need
      // parentheses: "(M+2H)+2" gives 2, while "M+2H+2" throws.
      if (chargePos <= 0 || (expression[chargePos - 1] != ')' && expression[chargePos - 1] != 'M'))
      {
        throw new Exception();
      }
      string chargeString = expression.Substring(chargePos);
      expression = expression.Remove(chargePos);
      int charge = 0;
      // A lone sign means a charge of one; otherwise the signed text is parsed as an integer, e.g.
      // "-3" gives -3.
      switch (chargeString)
      {
        case "+":
          charge = 1;
          break;
        case "-":
          charge = -1;
          break;
        default:
          charge = int.Parse(chargeString);
          break;
      }
      return charge;
    }

    static string TrimNeutralModification(ref string expression)
    {
      expression = expression.Trim();
      // Only a trailing ']' marks a neutral modification; otherwise null is returned with the
      // expression left trimmed.
      if (!expression.EndsWith("]"))
      {
        return null;
      }
      int neutralExpressEnd = expression.Length - 1;
      int neutralExpressStart = Util.StringUtilities.FindMatchingGeneralParenthesis(expression, expression.Length - 1);
      // The opening bracket needs at least two characters before it, and the one right before it
      // must be a sign or a digit.
      if (neutralExpressStart < 2)
      {
        throw new Exception();
      }
      if (expression[neutralExpressStart - 1] != '+' && expression[neutralExpressStart - 1] != '-'
        && !Char.IsDigit(expression, neutralExpressStart - 1))
      {
        throw new Exception();
      }
      string neutralModification = expression.Substring(neutralExpressStart + 1, neutralExpressEnd - neutralExpressStart - 1);
      expression = expression.Substring(0, neutralExpressStart);
      // A '+' before the bracket that follows a sign or digit is dropped: "M++[H2O]" leaves "M+"
      // and "(M+2H)+2+[H2O]" leaves "(M+2H)+2", while "M+[H2O]" keeps its '+' as the charge.
      if (!String.IsNullOrEmpty(neutralModification) && expression.EndsWith("+") && expression.Length > 2)
      {
        char c = expression[expression.Length - 2];
        if (c == '-' || c == '+' || Char.IsDigit(c))
        {
          expression = expression.Remove(expression.Length - 1);
        }
      }
      return neutralModification;
    }

    static Molecule CreateMolecule(ICollection<string> groups)
    {
      Molecule molecule = new Molecule();
      foreach (string group in groups)
      {
        string formula;
        ushort count;
        ParseGroup(group, out formula, out count);
        // Groups for which Molecule.Parse returns null are skipped; the rest are added with their
        // leading count.
        Molecule m = Molecule.Parse(formula);
        if (m != null)
        {
          molecule.Add(m, count);
        }
      }
      return molecule;
    }

    static void ParseGroup(string group, out string formula, out ushort count)
    {
      group = group.Trim();
      // A leading run of digits is the group count, so "2H" gives count 2 and formula "H"; a group
      // made only of digits throws.
      if (Char.IsDigit(group, 0))
      {
        int pos = -1;
        int length = group.Length;
        for (int i = 1; i < length; i++)
        {
          if (!Char.IsDigit(group, i))
          {
            pos = i;
            break;
          }
        }
        if (pos <= 0)
        {
          throw new Exception();
        }
        count = ushort.Parse(group.Substring(0, pos));
        group = group.Substring(pos);
      }
      else
      {
        count = 1;
      }
      // "?" marks an unknown species and is reported with its own message, even after a count such
      // as "2?".
      if (group == "?")
      {
        throw new ApplicationException(ModificationSpecies.UnknownSpeciesMessage);
      }
      formula = group;
    }

    public static string FormatQualSpecies(IModificationSpecies species)
    {
      // An undetermined species prints as "M+?".
      if (species.IsInUndeterminedState)
      {
        return "M+?";
      }
      StringBuilder sb = new StringBuilder();
      string baseString = species.BaseCount > 1 ? species.BaseCount.ToString() + "M" : "M";
      string formula;
      string neutralModification;
      ModificationUtils.GetModificationFormula(species, out formula, out neutralModification);
      bool needEncapsulate = false;
      // Parentheses are added only when the formula has an upper-case letter, so base count 2 with
      // formula "Na" gives "(2M+Na)".
      foreach (Char c in formula)
      {
        if (Char.IsUpper(c))
        {
          needEncapsulate = true;
          break;
        }
      }
      if (needEncapsulate)
      {
        sb.Append("(");
        sb.Append(baseString);
        if (formula.StartsWith("+") || formula.StartsWith("-"))
        {
          sb.Append(formula);
        }
        else
        {
          sb.Append("+" + formula);
        }
        sb.Append(")");
      }
      else
      {
        sb.Append(baseString);
      }
      int z = ModificationUtils.GetNetZ(species);
      // A zero charge prints as '+', and the number follows only for magnitudes of 2 or more, so z
      // of -2 gives "-2".
      if (z >= 0)
      {
        sb.Append("+");
      }
      else
      {
        sb.Append("-");
      }
      if (Math.Abs(z) > 1)
      {
        sb.Append(Math.Abs(z));
      }
      // The neutral modification goes last in square brackets, the form TrimNeutralModification
      // reads back.
      if (!String.IsNullOrEmpty(neutralModification))
      {
        sb.Append("[");
        sb.Append(neutralModification);
        sb.Append("]");
      }
      return sb.ToString();
    }
  }
}
