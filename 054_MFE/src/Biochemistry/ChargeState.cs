/*
 * Describes an ion's charge as a signed count plus a carrier type, and converts between neutral
 * mass and ion mass or m/z.
 */
using System;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Biochemistry
{
    public struct ChargeState
    {
        public enum Type : int { Unknown, Proton, Electron }

        public Type ChargeType;
        public short Z;
        public ChargeState(short z, Type type) { Z = z; ChargeType = type;}

        public double GetIonMass(double neutralMass)
        {
            double mass = neutralMass;
            // Proton charge adds Z proton masses; any other type, Unknown included, subtracts Z
            // electron masses.
            if(ChargeType == Type.Proton)
                mass += Z * Constants.ProtonMass;
            else
                mass -= Z * Constants.ElectronMass;
            return mass;
        }

        public UInt16 ChargeCount
        {
            get 
            { int absoluteZ = Z >= 0 ? Z : -Z;
                return (UInt16)absoluteZ;
            }
            set { if(Z >= 0)
                    Z = (short)value;
                else
                    Z = (short)(-value);
            }
        }
        public double MZ2NeutrolMass(double mz)
        {
            if(Z == 0) return mz;
            int absZ = Z > 0 ? Z : -Z;
            double sign = ChargeType == Type.Proton ? Constants.ProtonMass : - Constants.ElectronMass;
            // With Z = 2 protons and m/z 501, the result is 1002 minus two proton masses; Z = 0
            // returns the m/z unchanged.
            return mz * absZ - Z * sign;
        }
    }
}
