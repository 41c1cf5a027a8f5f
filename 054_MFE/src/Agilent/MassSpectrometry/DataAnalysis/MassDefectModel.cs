/*
 * Screens masses by how far their fractional part sits from a target mass defect, and converts
 * between base molecules and modified ion species. MassDefectModel holds three coefficient
 * functions of mass: a target defect and separate tolerances above and below it. AllowsMass
 * compares the mass's fractional remainder against those tolerances. MolModificationUtilities
 * parses modification-unit formulas into a gained molecule and a lost molecule. Each species-level
 * method loops over a species' Modifications, parses each unit's Formula, and scales its gain,
 * loss and charge Z by the modification Count. GetIonMz and GetBaseMoleculeMass run this
 * arithmetic in opposite directions.
 */
using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public class MassDefectModel
    {
        /// <summary>
        /// Both tolerance functions are evaluated at the mass under test, and AllowsMass throws if
        /// either gives a value below zero.
        /// </summary>
        private IFunction m_toleranceForPositiveDeviation;
        private IFunction m_toleranceForNegativeDeviation;
        private IFunction m_targetMassDefect;

        /// <summary>
        /// Uses a zero target defect, so the mass's own fractional part is the deviation, and the
        /// caller's mass-accuracy intercept and slope widen both tolerances. The flag changes only
        /// the positive side: true gives intercept 0.039 with slope 0.001997, and false gives
        /// 0.0569 with 0.00153. The negative side is the accuracy terms plus slope 0.001134 either
        /// way.
        /// </summary>
        public static MassDefectModel CreatePermissiveModel(bool coverBoronHydrogenCompounds, double massAccuracyIntercept, double massAccuracySlope)
        {
            if (coverBoronHydrogenCompounds)
            {
                return new MassDefectModel(0, 0, 0.039 + massAccuracyIntercept, 0.001997 + massAccuracySlope, 0.00 + massAccuracyIntercept, 0.001134 + massAccuracySlope);
            }
            else
            {
                return new MassDefectModel(0, 0, 0.0569 + massAccuracyIntercept, 0.00153 + massAccuracySlope, 0.00 + massAccuracyIntercept, 0.001134 + massAccuracySlope);
            }
        }

        /// <summary>
        /// Uses equal base intercepts of 0.016 on both sides. The flag changes only the
        /// negative-side slope: 0.00063 when true and 0.00085 when false.
        /// </summary>
        public static MassDefectModel CreateCommonOrganicModel(bool A2isLow, double massAccuracyIntercept, double massAccuracySlope)
        {
            if (A2isLow)
            {
                return new MassDefectModel(0, 0, 0.016 + massAccuracyIntercept, 0.00112 + massAccuracySlope, 0.016 + massAccuracyIntercept, 0.00063 + massAccuracySlope);
            }
            else
            {
                return new MassDefectModel(0, 0, 0.016 + massAccuracyIntercept, 0.00112 + massAccuracySlope, 0.016 + massAccuracyIntercept, 0.00085 + massAccuracySlope);
            }
        }

        /// <summary>
        /// Each pair of arguments becomes one FunctionPolynomial coefficient array, intercept
        /// first, so the two tolerance sides can widen with mass at different rates.
        /// </summary>
        public MassDefectModel(double targetDefectIntercept, double targetDefectSlope,
                double toleranceInterceptForPositiveDeviation, double toleranceSlopeForPositiveDeviation,
                double toleranceInterceptForNegativeDeviation, double toleranceSlopeForNegativeDeviation)
        {
            m_targetMassDefect = new FunctionPolynomial(new double[]{targetDefectIntercept, targetDefectSlope});
            m_toleranceForPositiveDeviation = new FunctionPolynomial(new double[] { toleranceInterceptForPositiveDeviation, toleranceSlopeForPositiveDeviation });
            m_toleranceForNegativeDeviation = new FunctionPolynomial(new double[] { toleranceInterceptForNegativeDeviation, toleranceSlopeForNegativeDeviation });
        }

        /// <summary>
        /// Returns true when the mass sits within the positive tolerance above a whole number plus
        /// the target defect, or within the negative tolerance below the next one. The out value is
        /// the signed deviation on the side with less excess: positive for the fractional part,
        /// negative for its complement.
        /// </summary>
        public bool AllowsMass(double mass, out double defectDeviationFromTarget)
        {
            // Zero and negative masses are accepted without any check and report no deviation.
            if (mass <= 0.0)
            {
                defectDeviationFromTarget = 0.0;
                return true;
            }

            double targetDefect = m_targetMassDefect.Y(mass);
            double unrounded = mass - targetDefect;
            // Math.Floor keeps the fractional part in [0, 1) even when the target exceeds the
            // mass. With target 0, mass 300.12 gives frac 0.12 and oppFrac 0.88, and mass 299.95
            // gives frac 0.95 and oppFrac 0.05.
            double frac = unrounded - Math.Floor(unrounded);
            double oppFrac = 1 - frac;

            double tolerancePos = m_toleranceForPositiveDeviation.Y(mass);
            double toleranceNeg = m_toleranceForNegativeDeviation.Y(mass);

            if (tolerancePos < 0.0 || toleranceNeg < 0.0)
            {
                throw new Exception("tolerance cannot have negative value");
            }

            double posDeviation = frac - tolerancePos;
            double negDeviation = oppFrac - toleranceNeg;

            // With equal tolerances the nearer side wins: 300.12 reports +0.12 and 299.95 reports
            // -0.05. Ties go to the positive side.
            defectDeviationFromTarget = (posDeviation <= negDeviation) ? frac : -oppFrac;

            // Either side is enough on its own. For example, 299.95 with a negative tolerance of
            // 0.06 passes even though its frac of 0.95 exceeds a small positive tolerance.
            return (frac <= tolerancePos)||(oppFrac <= toleranceNeg);
        }       
    }

    public class MolModificationUtilities
    {
        /// <summary>
        /// These separate the two terms of a modification unit, such as the minus in Na-H.
        /// </summary>
        private static char[] Signs = new char[] { '+', '-' };

        /// <summary>
        /// Returns false both when the parser reports an invalid unit and when it throws, since
        /// every exception is swallowed here.
        /// </summary>
        public static bool IsValidMolModificationUnit(string formula)
        {
            bool isValid = false;

            try
            {
                Molecule gain;
                Molecule loss;
                isValid = ParseModificationUnit(formula, out gain, out loss);
            }
            catch { }

            return isValid;
        }

        #region public methods

        /// <summary>
        /// Builds the modified molecule, removes one electron mass per unit of net charge (adding
        /// them for negative charge), and divides by the absolute charge. For net charge +2 the
        /// result is (lowest isotope mass - 2 electron masses) / 2. A net charge of 0 divides by 1
        /// and subtracts nothing.
        /// </summary>
        public static double GetIonMz(Molecule baseMolecule, IMolModificationSpecies ionSpecies)
        {
            int ionTotalZForInterpretingM0Mass;
            Molecule lightMol = GetModifiedMolecule(baseMolecule, ionSpecies, out ionTotalZForInterpretingM0Mass);
            double lightMoleculeNeutralMass = lightMol.LowestIsotopeMass - ionTotalZForInterpretingM0Mass * Biochemistry.Constants.ElectronMass;
            int ionAbsZ = ionTotalZForInterpretingM0Mass < 0 ? -ionTotalZForInterpretingM0Mass : ionTotalZForInterpretingM0Mass;
            if (ionAbsZ == 0)
            {
                ionAbsZ = 1;
            }

            return lightMoleculeNeutralMass / ionAbsZ;
        }

        /// <summary>
        /// Reverses GetIonMz without building a molecule. The ion's mass is m/z times the absolute
        /// net charge; the net mass added by the modifications is then taken off and electron
        /// masses for the charge are added back. The remainder is split over BaseCount base
        /// molecules. Throws on any invalid unit formula.
        /// </summary>
        public static double GetBaseMoleculeMass(double ionMz, IMolModificationSpecies ionSpecies)
        {
            int totalZ = 0;
            double lightModificationTotal = 0;
            foreach (IMolModification modification in ionSpecies.Modifications)
            {
                IMolModificationUnit unit = modification.ModificationUnit;
                Molecule goingIntoModified;
                Molecule lightModification;
                bool isValidFormula = ParseModificationUnit(unit.Formula, out goingIntoModified, out lightModification);
                if (!isValidFormula)
                {
                    throw new Exception();
                }

                int count = modification.Count; 
                totalZ += count * unit.Z;
                if (goingIntoModified != null)
                {
                    lightModificationTotal += count * goingIntoModified.LowestIsotopeMass;
                }

                if (lightModification != null)
                {
                    lightModificationTotal -= count * lightModification.LowestIsotopeMass;
                }
            }

            // Zero net charge becomes 1 here, and that value feeds both the m/z multiplier and the
            // electron term below.
            if (totalZ == 0)
            {
                totalZ = 1;
            }

            double ionAbsoluteMass = ionMz * Math.Abs(totalZ);
            double baseMass = (ionAbsoluteMass - lightModificationTotal + totalZ * Biochemistry.Constants.ElectronMass);
            // This divisor matches the BaseCount multiplier that GetModifiedMolecule applies to
            // the base molecule.
            baseMass /= ionSpecies.BaseCount;
            return baseMass;
        }

        /// <summary>
        /// Sums per-element atom changes over all modifications, counting gains as positive and
        /// losses as negative, each scaled by Count, then splits the totals by sign. Elements that
        /// net to zero appear in neither dictionary. For example, one unit gaining H2 and another
        /// losing H give netGains H=1.
        /// </summary>
        public static void GetNetAtomGainsAndLosses(IMolModificationSpecies ionSpecies, out System.Collections.Generic.IDictionary<string, int> netGains, out System.Collections.Generic.IDictionary<string, int> netLosses)
        {
            Dictionary<string, int> atomGains = new Dictionary<string, int>();

            foreach (IMolModification modification in ionSpecies.Modifications)
            {
                int count = modification.Count;

                Molecule goingIntoModified;
                Molecule lightModification;
                {
                    bool isValidFormula = ParseModificationUnit(modification.ModificationUnit.Formula, out goingIntoModified, out lightModification);
                    if (!isValidFormula)
                    {
                        throw new Exception();
                    }
                }

                // Both molecules are non-null here, because a true result from
                // ParseModificationUnit always leaves both set.
                foreach (string element in goingIntoModified.Elememts)
                {
                    int newAtomCount = goingIntoModified.GetAtomCountOf(element) * count;
                    if (atomGains.ContainsKey(element))
                    {
                        atomGains[element] += newAtomCount;
                    }
                    else
                    {
                        atomGains.Add(element, newAtomCount);
                    }
                }
                foreach (string element in lightModification.Elememts)
                {
                    int removedAtomCount = lightModification.GetAtomCountOf(element) * count;
                    if (atomGains.ContainsKey(element))
                    {
                        atomGains[element] -= removedAtomCount;
                    }
                    else
                    {
                        atomGains.Add(element, -removedAtomCount);
                    }
                }
            }

            netGains = new Dictionary<string, int>();
            netLosses = new Dictionary<string, int>();
            foreach (string element in atomGains.Keys)
            {
                int gain = atomGains[element];
                if (gain > 0)
                {
                    netGains.Add(element, gain);
                }
                else if (gain < 0)
                {
                    netLosses.Add(element, -gain);
                }
            }
        }

        /// <summary>
        /// Returns the same molecule as the private overload and discards the net charge.
        /// </summary>
        public static Agilent.MassSpectrometry.DataAnalysis.Molecule GetModifiedMolecule(Agilent.MassSpectrometry.DataAnalysis.Molecule baseMolecule, Agilent.MassSpectrometry.DataAnalysis.IMolModificationSpecies modificationSpecies)
        {
            int ionTotalZForInterpretingM0Mass;
            Molecule ionModifiedMol =
                MolModificationUtilities.GetModifiedMolecule(baseMolecule, modificationSpecies, out ionTotalZForInterpretingM0Mass);

            return ionModifiedMol;
        }

        /// <summary>
        /// Adds each unit's Z times its Count, so +1 and -1 units can cancel to a net charge of 0.
        /// </summary>
        public static int GetNetZ(IMolModificationSpecies ionSpecies)
        {
            int z = 0;
            foreach (IMolModification modification in ionSpecies.Modifications)
            {
                z += modification.Count * modification.ModificationUnit.Z;
            }

            return z;
        }

        #endregion public methods

        #region private helper methods

        /// <summary>
        /// Accepts one term or two, where the second term starts at the first '+' or '-' after the
        /// opening character; for example, 'Na-H' splits into 'Na' and '-H'. Positive terms fill
        /// gain and negative terms fill loss. Both outs start empty, so '' and '*' are valid and
        /// change nothing. A leading '+' returns false with both outs null.
        /// </summary>
        internal static bool ParseModificationUnit(string formula, out Molecule gain, out Molecule loss)
        {
            gain = new Molecule();
            loss = new Molecule();

            formula = formula.Trim();
            if (formula == string.Empty || formula == "*")
            {
                return true;
            }

            if (formula[0] == '+')
            {
                gain = null;
                loss = null;
                return false;
            }

            int nextSignIndex = -1;
            // Strings of two characters or fewer are never split.
            if (formula.Length > 2)
            {
                nextSignIndex = formula.IndexOfAny(Signs, 1);
            }

            if (nextSignIndex > 0)
            {
                // Only the first sign splits the text, so anything after a later sign stays in the
                // second term and reaches Molecule.Parse.
                string secondFormula = formula.Substring(nextSignIndex);
                formula = formula.Substring(0, nextSignIndex);
                // The second term is parsed first. If both terms carry the same sign, the first
                // term finds its target molecule already filled, and UpdateFirstMolecule throws.
                bool isValid = ParseModificationTerm(secondFormula, ref gain, ref loss);
                if (!isValid)
                {
                    return false;
                }
            }

            // this may sound odd, but if initially 'formula' had two terms, 'formula' now is the first term; otherwise, same as initially
            bool isValid2 = ParseModificationTerm(formula, ref gain, ref loss);
            if (!isValid2)
            {
                return false;
            }
            bool goesIntoMolecule = gain != null && gain.AtomCount > 0;
            bool removesFromMolecule = loss != null && loss.AtomCount > 0;
            return goesIntoMolecule || removesFromMolecule;
        }

        private static bool ParseModificationTerm(string formula, ref Molecule gain, ref Molecule loss)
        {
            formula.Trim();
            // The sign comes from the first character. Leading '+' characters and then leading '-'
            // characters are stripped before the formula is parsed.
            bool positive = formula[0] != '-';

            formula = formula.TrimStart(new char[] { '+' });
            formula = formula.TrimStart(new char[] { '-' });

            bool isValid = false;
            if (positive)
            {
                isValid = UpdateFirstMolecule(formula, ref gain, ref loss);
            }
            else
            {
                // Swapping the references makes a negative term fill loss and leaves gain
                // untouched.
                isValid = UpdateFirstMolecule(formula, ref loss, ref gain);
            }

            return isValid;
        }

        private static bool UpdateFirstMolecule(string formula, ref Molecule toBeAssigned, ref Molecule toRemain)
        {
            // Each side may be filled only once, so a non-empty target here means a second term
            // with the same sign.
            if (toBeAssigned.AtomCount != 0)
            {
                throw new Exception();
            }

            toBeAssigned = ParseModificationTerm(formula);

            bool isValid = toBeAssigned != null && toBeAssigned.AtomCount > 0;
            return isValid;
        }

        /// <summary>
        /// Parses an optional leading integer multiplier followed by a formula: '2H2O' gives H2O
        /// added twice. Throws when the text is all digits, when the multiplier is below 1, or when
        /// nothing remains after the multiplier.
        /// </summary>
        private static Molecule ParseModificationTerm(string expression)
        {
            expression = expression.Trim();
            int multiplication = 1;
            //try to parse the string into a multiplication adventure
            if (char.IsDigit(expression, 0))
            {
                int len = expression.Length;
                int multiplicationLength = -1;
                //skip the first char which is a digit per our if statement. 
                for (int i = 1; i < len; i++)
                {
                    if (!char.IsDigit(expression, i))
                    {
                        multiplicationLength = i;
                        break;
                    }
                }
                // Stays -1 only when every character is a digit, such as '12', which leaves no
                // formula to parse.
                if (multiplicationLength < 1)
                {
                    throw new Exception();
                }
                string sMulti = expression.Substring(0, multiplicationLength);
                multiplication = int.Parse(sMulti);
                if (multiplication < 1)
                {
                    throw new Exception();
                }
                expression = expression.Substring(multiplicationLength);
                expression = expression.Trim();
            }

            if (expression == string.Empty)
            {
                throw new Exception();
            }
            Molecule mol = Molecule.Parse(expression);

            if (multiplication == 1)
            {
                return mol;
            }

            Molecule multipliedMolecule = new Molecule();
            multipliedMolecule.Add(mol, multiplication);
            return multipliedMolecule;
        }

        /// <summary>
        /// Starts from BaseCount copies of the base molecule. Adds each unit's gain Count times and
        /// subtracts its loss through a negative multiplier, while summing Z times Count into
        /// totalZ. Throws at the first invalid unit formula.
        /// </summary>
        private static Molecule GetModifiedMolecule(Molecule baseMolecule, IMolModificationSpecies modificationSpecies, out int totalZ)
        {
            Molecule modifiedMol = new Molecule();
            modifiedMol.Add(baseMolecule, modificationSpecies.BaseCount);

            totalZ = 0;
            foreach (IMolModification modification in modificationSpecies.Modifications)
            {
                IMolModificationUnit unit = modification.ModificationUnit;

                Molecule goingIntoModified;
                Molecule lightModification;
                bool isValidFormula = ParseModificationUnit(unit.Formula, out goingIntoModified, out lightModification);
                if (!isValidFormula)
                {
                    throw new Exception();
                }

                int count = modification.Count;
                if (goingIntoModified != null)
                {
                    modifiedMol.Add(goingIntoModified, count);
                }
                if (lightModification != null)
                {
                    modifiedMol.Add(lightModification, -count);
                }
                totalZ += unit.Z * count;
            }

            return modifiedMol;
        }

        #endregion private helper methods
    }
}
