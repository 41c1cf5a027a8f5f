/*
 * Converts a MoleculeModifier between formulas and masses: it renders its units as signed formula
 * text, builds the modified molecule, and maps between base molecule mass and m/z.
 * GetModifierMolecule is the shared step. It adds every unit, times its count, into one gain
 * molecule, one loss molecule and a total charge. The mass and molecule methods then combine these
 * with the base molecule taken BaseCount times.
 */
namespace Biochemistry {
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Agilent.MassSpectrometry.DataAnalysis;



    internal static class ModifiedMoleculeUtil {
        /// <summary>
        /// Picks units by their Z: Charged keeps nonzero Z, Neutral keeps zero Z, and Either keeps
        /// all units.
        /// </summary>
        public enum ChargeStatus {
            Charged = 0,
            Neutral = 1,
            Either = 2
        };

        /// <summary>
        /// A null species yields "?" for both outputs, and a species with no modifications yields
        /// empty strings.
        /// </summary>
        public static void GetModificationFormula(MoleculeModifier species, out String charged, out String neutral) {
            if (species == null) {
                charged = neutral = "?";
                return;
            }
            if (species.Modifications == null || species.Modifications.Count == 0) {
                charged = String.Empty;
                neutral = String.Empty;
                return;
            }
            charged = GetFormula(species.Modifications, ChargeStatus.Charged);
            neutral = GetFormula(species.Modifications, ChargeStatus.Neutral);
        }


        public static Molecule GetModifiedMolecule(MoleculeModifier modifier, Molecule baseMolecule) {
            short z;
            return GetModifiedMolecule(baseMolecule, modifier, out z);
        }


        /// <summary>
        /// Transform MZ to mass of 'base molecule' - the molecule base on which this modification species in built.
        /// </summary>
        public static double GetBaseMoleculeMass(MoleculeModifier modifier, double mz) {
            short z;
            Molecule gain, loss;
            GetModifierMolecule(modifier, out gain, out loss, out z);
            // The inverse of GetMz: mz·|z| is the ion mass, and the electrons and modifier atoms
            // are then undone. For [M+H]+ (z 1, gain H) the base mass is mz + mₑ − m(H); a 2M
            // species halves the sum.
            return (mz*Math.Abs(z) + z*Constants.ElectronMass - gain.LowestIsotopeMass + loss.LowestIsotopeMass)/
                   modifier.BaseCount;
        }


        /// <summary>
        /// For 2M+Na with z 1, this gives (2·M + m(Na) − mₑ)/1. A negative z adds electron mass
        /// back.
        /// </summary>
        public static double GetMz(MoleculeModifier modifier, double baseMoleculeMass) {
            short z;
            Molecule gain, loss;
            GetModifierMolecule(modifier, out gain, out loss, out z);
            return
                (baseMoleculeMass*modifier.BaseCount + gain.LowestIsotopeMass - loss.LowestIsotopeMass -
                 z*Constants.ElectronMass)/Math.Abs(z);
        }


        /// <summary>
        /// Same relation as above, but taken from the monoisotopic mass of the fully built modified
        /// molecule.
        /// </summary>
        public static double GetMz(MoleculeModifier modifier, Molecule baseMolecule) {
            short z;
            Molecule modifiedMolecule = GetModifiedMolecule(baseMolecule, modifier, out z);
            return (modifiedMolecule.MonoisotopicMass - z*Constants.ElectronMass)/Math.Abs(z);
        }


        /// <summary>
        /// Groups appear in key-enumeration order, each as a Hill formula with its count prefixed
        /// when above 1. For example, H with count 2, then Na, gives "2H+Na", and a "-H2O" unit
        /// with count 2 appends "-2H2O".
        /// </summary>
        public static string GetFormula(IDictionary<ModificationUnit, ushort> modifications, ChargeStatus charge) {
            String s = String.Empty;
            foreach (ModificationUnit unit in modifications.Keys) {
                if (charge == ChargeStatus.Either || (charge == ChargeStatus.Charged && unit.Z != 0) ||
                    (charge == ChargeStatus.Neutral && unit.Z == 0)) {
                    ushort count = modifications[unit];
                    string f = unit.Formula.Trim();
                    if (f.Length > 0) {
                        if (f.StartsWith("-")) {
                            f = f.TrimStart('-');
                            f = "-" + Molecule.Parse(f).HillFormula;
                        } else {
                            f = Molecule.Parse(f).HillFormula;
                        }
                        // A sign after the first character means a compound group, so it is
                        // parenthesised so that a count applies to all of it.
                        String detachedFormula = f.Substring(1);
                        if (detachedFormula.Contains('-') || detachedFormula.Contains('+')) {
                            f = "(" + f + ")";
                        }
                    }
                    // A leading '-' becomes the group's sign. Otherwise '+' is inserted only
                    // between groups, never before the first.
                    String sign = String.Empty;
                    if (f.StartsWith("-")) {
                        sign = "-";
                        f = f.Substring(1);
                    } else if (s != String.Empty) {
                        sign = "+";
                    }

                    s = AppendGroup(s, sign, count, f);
                }
            }
            return s.Trim();
        }


        /// <summary>
        /// The base molecule is taken BaseCount times, the gain is added once, and the loss is
        /// removed by adding it with count -1.
        /// </summary>
        private static Molecule GetModifiedMolecule(Molecule baseMolecule,
                                                    MoleculeModifier modificationSpecies, out short totalZ)
        {
            Molecule gain, loss;
            GetModifierMolecule(modificationSpecies, out gain, out loss, out totalZ);
            Molecule result = new Molecule();
            result.Add(baseMolecule, modificationSpecies.BaseCount);
            result.Add(gain, 1);
            result.Add(loss, -1);
            return result;
        }


        public static void GetModifierMolecule(MoleculeModifier modifier, out Molecule moleculeGain,
                                               out Molecule moleculeLoss, out short z)
        {
            moleculeGain = new Molecule();
            moleculeLoss = new Molecule();
            IDictionary<ModificationUnit, ushort> mods = modifier.Modifications;
            z = 0;
            // Each unit formula is split into gain and loss by ModificationUnitParser, and a
            // failed split throws. Both parts and Z are scaled by the count, so ("H", +1) with
            // count 2 gives gain H2 and z 2.
            foreach (ModificationUnit mod in mods.Keys) {
                Molecule gain, loss;
                if (!ModificationUnitParser.ParseModificationUnit(mod.Formula, out gain, out loss))
                    throw new Exception();

                int count = mods[mod];
                if (gain != null)
                    moleculeGain.Add(gain, count);
                if (loss != null)
                    moleculeLoss.Add(loss, count);
                z += (short) (mod.Z*count);
            }
        }


        private static string AppendGroup(string formula, string sign, ushort count, string groupFormula) {
            formula += sign;
            if (count > 1) {
                formula += count.ToString();
            }
            formula += groupFormula;
            return formula;
        }
    }
}
