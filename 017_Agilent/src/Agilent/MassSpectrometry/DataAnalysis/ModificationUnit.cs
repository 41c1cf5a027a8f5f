/*
 * Describes a charge-carrying chemical modification as a formula string plus a signed charge z.
 * Gain and loss molecules are parsed from the formula on every call rather than stored, and that
 * parse feeds both the mass calculation and the adduct classification. Value equality, hashing and
 * the slash text form all use the formula and z together, and the static instances give ready-made
 * common ions.
 */
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
   public class ModificationUnit : IModificationUnit
         {
      private string m_formula;
      private short m_z;

      public ModificationUnit(string formula, short z)
      {
         m_formula = formula;
         m_z = z;
      }

      public void GetGainAndLoss(out Molecule gain, out Molecule loss)
      {
         Biochemistry.ModificationUnitParser.ParseModificationUnit(m_formula, out gain, out loss);
      }

      public double GetMass()
      {
         Molecule gain;
         Molecule loss;
         Biochemistry.ModificationUnitParser.ParseModificationUnit(m_formula, out gain, out loss);
         // Start from the electron mass times minus z, then add the gain mass and subtract the
         // loss mass; for ProtonGain ("H", 1) this gives the lowest-isotope mass of H minus one
         // electron.
         double mass = -m_z * Biochemistry.Constants.ElectronMass;
         if (gain != null)
         {
            mass += gain.LowestIsotopeMass;
         }
         if (loss != null)
         {
            mass -= loss.LowestIsotopeMass;
         }
         return mass;
      }

      public override string Formula
      {
         get
         {
            return m_formula;
         }
      }

      public override short Z
      {
         get
         {
            return m_z;
         }
      }

      #region IEquatable<ModificationUnit> Members

      public bool Equals(ModificationUnit other)
      {
         // The object cast compares to null by reference, so this overloaded == is not re-entered.
         return ((object)other != null && m_formula == other.m_formula && m_z == other.m_z);
      }

      #endregion

      #region overrides

      public override bool Equals(object obj)
      {
         ModificationUnit unit = obj as ModificationUnit;
         return Equals(unit);
      }

      public static bool operator ==(ModificationUnit object1, ModificationUnit object2)
      {
         // object.Equals returns true at once when both are null or the same reference, before any
         // null check.
         if (object.Equals(object1, object2)) { return true; }
         if ((object)object1 == null || (object)object2 == null) { return false; }
         return object1.Equals(object2);
      }//operator==

      public static bool operator !=(ModificationUnit ion1, ModificationUnit ion2)
      {
         return !(ion1 == ion2);
      }//operator!=

      public override int GetHashCode()
      {
         // Both parts of this hash are also compared in Equals, so equal units always hash alike.
         return m_formula.GetHashCode() + m_z;
      }

      public override string ToString()
      {
         return m_formula + "/" + m_z.ToString();
      }

      /// <summary>
      /// Reads the ToString form back: "Na/1" splits into formula "Na" and z 1.
      /// </summary>
      public static ModificationUnit Parse(string text)
      {
         IList<string> values = text.Split('/');
         return new ModificationUnit(values[0], short.Parse(values[1]));
      }

      #endregion

      public static IModificationUnit ProtonGain = new ModificationUnit("H", 1);

      public static IModificationUnit ProtonLoss = new ModificationUnit("-H", -1);

      public static IModificationUnit ElectronGain = new ModificationUnit(string.Empty, -1);

      public static IModificationUnit ElectronLoss = new ModificationUnit(string.Empty, 1);

      public static IModificationUnit NaAdduct = new ModificationUnit("Na", 1);

      public static IModificationUnit KAdduct = new ModificationUnit("K", 1);

      public static IModificationUnit AmmoniaAdduct = new ModificationUnit("NH4", 1);

   
      public static string GetShorthandFormula(IModificationUnit unit)
      {
         string formula = unit.Formula;

         if (formula != null && formula.Length > 0)
         {
            return formula;
         }

         // A charge with no formula is written as electrons, with z negated: ElectronGain (z -1)
         // gives "e", ElectronLoss (z 1) gives "-e", and z -2 gives "2e". An empty formula with z
         // 0 throws.
         int z = -unit.Z;

         if (z == 0)
         {
            throw new System.Exception();
         }

         string sign = z > 0 ? string.Empty : "-";
         int absoluteZ = System.Math.Abs(z);
         string magnitude = absoluteZ == 1 ? string.Empty : absoluteZ.ToString();


         return sign + magnitude + "e";
      }

      public static bool IsSalt(IModificationUnit unit)
      {
         // The operands are typed as the interface, so == compares references here and only these
         // exact static instances count.
         return unit == NaAdduct || unit == KAdduct || unit == AmmoniaAdduct;
      }

      public static AdductDeductStatus GetAdductDeductStatus(IModificationUnit unit)
      {
         Molecule gainFormula;
         Molecule lossFormula;
         Agilent.MassSpectrometry.DataAnalysis.ModificationUtils.ParseModificationUnit(unit.Formula,
            out gainFormula, out lossFormula);

         // Empty gain with empty loss means None, loss only means Deduct, gain only means Adduct,
         // and both present means Mixed.
         if (gainFormula.AtomCount == 0)
         {
            if (lossFormula.AtomCount == 0)
            {
               return AdductDeductStatus.None;
            }

            return AdductDeductStatus.Deduct;
         }

         if (lossFormula.AtomCount == 0)
         {
            return AdductDeductStatus.Adduct;
         }

         return AdductDeductStatus.Mixed;
      }
   }//ModificationUnit
}
