/*
 * Turns an ion-species text such as "[2M+Na]+" or "(M+H)2+" into a MoleculeModifier that holds a
 * multimer number and a dictionary of modification units with their counts. Parse first normalises
 * the text: it removes spaces, reads square brackets as parentheses when there are no parentheses,
 * and rewrites a trailing "2+" as "+2". It then strips a bracketed neutral modification off the
 * end, then the charge, and only then splits what remains into the multimer prefix and the adduct
 * list. The adduct list goes to the three-argument Parse, which splits it on signs into gain and
 * loss groups through ParseGroup and CreateMolecule.
 */
namespace Biochemistry
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Agilent.MassSpectrometry.DataAnalysis;


    using Util;


    // x(y)[z]
    internal static class ModifiedMoleculeExpression {
        /// <summary>
        /// Shared by the group splitting in Parse, which uses IndexOfAny, and by the charge search
        /// in TrimCharge, which uses LastIndexOfAny.
        /// </summary>
        private static char[] Signs = new char[] {'+', '-'};
        
        /// <summary>
        /// Returns null for null or empty text. Otherwise the modifier holds the charged adduct
        /// unit with its unit count, plus the bracketed neutral unit with count 1 when there is
        /// one.
        /// </summary>
        public static MoleculeModifier Parse(string expression)
        {
            if (String.IsNullOrEmpty(expression)) {
                return null;
            }

            expression = expression.Replace(" ", "");
            // Brackets become parentheses only when no parentheses exist, so in "(M+H)+[H2O]" the
            // square brackets survive for TrimNeutralModification to find.
            if (!expression.Contains('(') && !expression.Contains(')')) {
                expression = expression.Replace('[', '(');
                expression = expression.Replace(']', ')');
            }
            // Moves a charge written as count-then-sign after the last parenthesis to
            // sign-then-count. For "(M+2H)2+", val is "2" and the result is "(M+2H)+2", which
            // short.Parse in TrimCharge accepts. With a bare "+", val is empty and the text is
            // unchanged.
            if (expression.Contains(')') && (expression.Last() == '+' || expression.Last() == '-')) {
                int lastParen = expression.LastIndexOf(')');
                char sign = expression.Last();
                string val = expression.Substring(lastParen+1,expression.Length-lastParen-2);
                expression = expression.Remove(lastParen + 1) + sign.ToString() + val;
            }


            // Unwraps a lone M, so "(M)+" becomes "M+" and reaches the bare-M branch below.
            expression = expression.Replace("(M)", "M");
            expression = expression.Replace("( M )", "M");

            Dictionary<ModificationUnit, ushort> modDict = new Dictionary<ModificationUnit, ushort>();

            // The neutral part is parsed with charge 0, so it never takes the equal-count path in
            // Parse and all its groups go into one formula.
            String neutralModification = TrimNeutralModification(ref expression);
            if (!String.IsNullOrEmpty(neutralModification)) {
                ushort neutralCount;
                ModificationUnit neutralLossModification = Parse(neutralModification, 0, out neutralCount);
                if (neutralCount != 1) {
                    throw new Exception();
                }
                modDict.Add(neutralLossModification, 1);
            }
            // Must run after the neutral part is removed, because it reads the sign at the very
            // end of the text.
            short z = TrimCharge(ref expression);

            byte multimer;
            IModificationUnit unit;
            ushort unitCount;
            
            string adducts;
            // A bare M carries charge only as electrons. "M+" gives z 1 and one ElectronLoss unit,
            // and "M-" gives one ElectronGain unit.
            if (expression == "M") {
                multimer = 1;
                unit = z > 0 ? ModificationUnit.ElectronLoss : ModificationUnit.ElectronGain;
                unitCount = (ushort) Math.Abs(z);
            }
            else {
                try {
                    expression = StringUtilities.TrimGeneralParentheses(expression);
                }
                catch {
                    throw ;
                }
                // The adducts are parsed against z, so the whole charge sits on the adduct unit.
                ParseMultimerNumberAndAdducts(expression, out multimer, out adducts);
                unit = Parse(adducts, z, out unitCount);
            }

            modDict.Add(unit as ModificationUnit, unitCount);
            return new MoleculeModifier(multimer, modDict);
        }

        /// <summary>
        /// Splits the text into gain and loss groups. If there is a single group whose leading
        /// count equals |z|, it returns one unit of charge ±1 with that count, e.g. "+2H" with z 2
        /// gives ("H", +1) with count 2. Otherwise every group is folded into one unit with charge
        /// z and count 1, e.g. "+Na-H2O" with z 1.
        /// </summary>
        public static ModificationUnit Parse(string complexFormula, short z, out ushort unitCount)
        {

            if (String.IsNullOrEmpty(complexFormula)) {
                unitCount = 1;
                return new ModificationUnit("", z);
            }

            List<String> gainStrings = new List<String>();
            List<String> lossStrings = new List<String>();

            bool gain = true;

            // A leading sign sets the direction of the first group; with no sign the first group
            // is a gain.
            String expr = complexFormula.Trim();
            if (expr[0] == '+') {
                expr = expr.Substring(1);
            }
            else if (expr[0] == '-') {
                gain = false;
                expr = expr.Substring(1);
            }

            // Each sign found ends the current group and sets the direction of the next one, so
            // "-H2O+Na" gives loss ["H2O"] and gain ["Na"].
            while (true) {
                int i = expr.IndexOfAny(Signs);
                if (i < 0) {
                    if (gain) {
                        gainStrings.Add(expr);
                    }
                    else {
                        lossStrings.Add(expr);
                    }
                    break;
                }
                String g = expr.Substring(0, i);
                if (gain) {
                    gainStrings.Add(g);
                }
                else {
                    lossStrings.Add(g);
                }
                gain = expr[i] == '+';
                expr = expr.Substring(i + 1);
            }

            // With a single group, gain still holds that group's direction because no later sign
            // changed it. A count that differs from |z|, e.g. "+3H" with z 2, falls through to the
            // combined path below.
            if (gainStrings.Count + lossStrings.Count == 1 && Math.Abs(z) > 1) {
                ushort c;
                string formula;
                ParseGroup(gain ? gainStrings[0] : lossStrings[0], out formula, out c);
                if (!gain) {
                    formula = "-" + formula;
                }
                if (c == Math.Abs(z)) {
                    short sz = (z > 0 ? (short) 1 : (short) -1);
                    unitCount = c;
                    return new ModificationUnit(formula, sz);
                }
            }

            unitCount = 1;
            Molecule gainMolecule = CreateMolecule(gainStrings);
            Molecule lossMolecule = CreateMolecule(lossStrings);

            // Written as the gain formula, then "-" and the loss formula, so a loss-only unit
            // starts with "-".
            String signedFormula = string.Empty;
            if (gainMolecule != null && gainMolecule.AtomCount > 0) {
                signedFormula += gainMolecule.Formula;
            }
            if (lossMolecule != null && lossMolecule.AtomCount > 0) {
                signedFormula += "-" + lossMolecule.Formula;
            }

            return new ModificationUnit(signedFormula, z);
        }

        /// <summary>
        /// Sums the groups, each weighted by its leading count. A group whose formula
        /// Molecule.Parse rejects throws, unless that formula is empty.
        /// </summary>
        private static Molecule CreateMolecule(ICollection<string> groups) {
            Molecule m = new Molecule();
            foreach (String g in groups) {
                String formula;
                ushort count;
                ParseGroup(g, out formula, out count);
                Molecule molecule = Molecule.Parse(formula);
                if (molecule != null) {
                    m.Add(molecule, count);
                }
                else if (!String.IsNullOrEmpty(formula)) {
                    throw new ApplicationException();
                }
            }
            return m;
        }

        /// <summary>
        /// Splits off a leading decimal count: "2Na" gives 2 and "Na", and a group without digits
        /// gets 1. Digits with no formula after them, e.g. "2", throw, as does a count beyond the
        /// ushort range or the formula "?".
        /// </summary>
        private static void ParseGroup(string group, out String formula, out ushort count) {
            group = group.Trim();
            if (char.IsDigit(group, 0)) {
                int p = -1;
                for (int i = 1, n = group.Length; i < n; ++i)
                {
                    if (!char.IsDigit(group, i)) {
                        p = i;
                        break;
                    }
                }
                if (p <= 0) {
                    throw new Exception();
                }
                count = ushort.Parse(group.Substring(0, p));
                group = group.Substring(p);
            }
            else {
                count = 1;
            }
            if (group == "?") {
                throw new ApplicationException();
            }
            formula = group;
        }


        /// <summary>
        /// Text fully wrapped in parentheses has charge 0 and stays unchanged. Otherwise the last
        /// sign must follow ')' or 'M': "(M+H)+2" gives z 2 and leaves "(M+H)", and "M-" gives -1
        /// and leaves "M". A missing sign or a sign at the start throws.
        /// </summary>
        private static short TrimCharge(ref String expression) {
            if (expression.Last() == ')' && expression.First() == '(') {
                return 0;
            }

            int p = expression.LastIndexOfAny(Signs);
            if (p <= 0 || expression[p - 1] != ')' && expression[p - 1] != 'M') {
                throw new Exception();
            }
            string sub = expression.Substring(p);
            expression = expression.Remove(p);
            short z = 0;
            switch (sub) {
                case "+":
                    z = 1;
                    break;
                case "-":
                    z = -1;
                    break;
                default:
                    z = short.Parse(sub);
                    break;
            }
            return z;
        }


        /// <summary>
        /// Everything before the first sign must end in M, and any prefix before that M must parse
        /// as a byte (0 to 255). For example, "2M+Na" gives 2 and "+Na", and "3M" gives 3 with no
        /// adducts.
        /// </summary>
        private static void ParseMultimerNumberAndAdducts(string s, out byte multimerNumber, out String adducts) {
            if (s == "M") {
                multimerNumber = 1;
                adducts = "";
            }
            else {
                char[] signs = new char[] {'+', '-'};
                int i = s.IndexOfAny(signs);
                string ms = i < 0 ? s : s.Substring(0, i);
                if (!ms.EndsWith("M")) {
                    throw new Exception("Wrong ion-species-expression format");
                }
                multimerNumber = 1;
                if (ms.Length > 1) {
                    ms = ms.TrimEnd(new char[] {'M'});
                    try {
                        multimerNumber = byte.Parse(ms);
                    }
                    catch {
                        throw new Exception("Wrong ion-species-expression format");
                    }
                }
                if (i >= 0) {
                    adducts = s.Substring(i);
                }
                else {
                    adducts = String.Empty;
                }
            }
        }


        /// <summary>
        /// Returns null if the expression has no neutral modification in square brackets.
        /// </summary>
        private static String TrimNeutralModification(ref String expression) {
            // Cuts a trailing [..] field off, e.g. "(M+H)+[H2O]" returns "H2O" and leaves
            // "(M+H)+". The opening bracket must sit at index 2 or later and follow a sign or
            // digit.
            expression = expression.Trim();
            if (!expression.EndsWith("]")) {
                return null;
            }

            int fieldEnd = expression.Length - 1;
            int fieldStart = StringUtilities.FindMatchingGeneralParenthesis(expression, expression.Length - 1);
            if (fieldStart < 2) {
                throw new Exception();
            }
            if (expression[fieldStart - 1] != '+' && expression[fieldStart - 1] != '-' &&
                !char.IsDigit(expression, fieldStart - 1)) {
                throw new Exception();
            }
            String nm = expression.Substring(fieldStart + 1, fieldEnd - fieldStart - 1);
            expression = expression.Substring(0, fieldStart);
            // When the cut leaves a '+' that follows another sign or a digit, that '+' was only
            // the joiner of the neutral field, so it is dropped.
            if (!String.IsNullOrEmpty(nm) && expression.EndsWith("+") && expression.Length > 2) {
                char newLastChar = expression[expression.Length - 2];
                if (newLastChar == '-' || newLastChar == '+' || char.IsDigit(newLastChar)) {
                    expression = expression.Remove(expression.Length - 1);
                }
            }
            return nm;
        }
    }
}
