/*
 * Keeps the instrument's injection and inlet settings as named scalar variables inside a
 * CommandProcessor, so they are shared with anything else using that processor. Each setting has a
 * static setter that writes an int with SetScalar and a getter that reads the double back with
 * TryGetScalar and rounds it to int. Setters and getters can be called in any order. The readonly
 * names at the end only publish further variable names.
 */
using System;
using System.Windows.Forms;

using Agilent.MassSpectrometry;
using MSDChemCPUtil.Properties;
using CommandProcessorEx;

namespace Agilent.MassSpectrometry.MSDChem
{
    public class AcquisitionControl
    {
        /// <summary>
        /// Public so other code can name the same variable; both SetInjectionSource and
        /// GetInjectionSource go through this field.
        /// </summary>
        public static string CPVar_InjectionSource = "_INJSOURCE";

        private static string CPVar_InjectionSourceRaw = "_INJSOURCERAW";

        /// <summary>
        /// Writes the processed value and the raw value in one call; the two getters below read
        /// them back separately.
        /// </summary>
        static public void SetInjectionSource( CommandProcessor cp, int i32InjectionSourceValue, int i32InjectionSourceNonMungedValue)
        {
            cp.SetScalar( CPVar_InjectionSource, i32InjectionSourceValue );
            cp.SetScalar( CPVar_InjectionSourceRaw, i32InjectionSourceNonMungedValue );
        }

        static public int GetInjectionSource( CommandProcessor cp )
        {
            double value;
            // The success flag is not checked, so the result is whatever TryGetScalar leaves in
            // value.
            cp.TryGetScalar(CPVar_InjectionSource, out value);

            // Stored values are doubles; Math.Round uses banker's rounding by default, so 2.6
            // gives 3 and 2.5 gives 2 before the cast.
            return (int)Math.Round( value );
        }

        static public int GetInjectionSourceRaw( CommandProcessor cp )
        {
            double value;
            cp.TryGetScalar(CPVar_InjectionSourceRaw, out value);

            return (int)Math.Round( value );
        }


        static private string cpVarInjectionLocation= "_INJLOC";

        static public void SetInjectionLocation( CommandProcessor cp, int i32InjectionLocation )
        {
            // The int widens to double on storage, so any int round-trips exactly through the
            // getter.
            cp.SetScalar( cpVarInjectionLocation, i32InjectionLocation );
        }

        static public int GetInjectionLocation( CommandProcessor cp )
        {
            double value;
            cp.TryGetScalar( cpVarInjectionLocation, out value );

            return (int)Math.Round( value );
        }


        static private string cpVarInjectionValveLocation = "_INJVALVELOC";

        static public void SetInjectionValveLocation( CommandProcessor cp, int i32InjectionValveLocation )
        {
            cp.SetScalar( cpVarInjectionValveLocation, i32InjectionValveLocation );
        }

        static public int GetInjectionValveLocation( CommandProcessor cp )
        {
            double value;
            cp.TryGetScalar( cpVarInjectionValveLocation, out value );

            return (int)Math.Round( value );
        }



        static private string cpVarMassSpectrometerInlet = "_MSINLET";

        static public void SetMassSpectrometerInlet( CommandProcessor cp, int i32MassSpectrometerInlet )
        {
            cp.SetScalar( cpVarMassSpectrometerInlet, i32MassSpectrometerInlet );
        }

        static public int GetMassSpectrometerInlet( CommandProcessor cp )
        {
            double value;
            cp.TryGetScalar( cpVarMassSpectrometerInlet, out value );

            return (int)Math.Round( value );
        }


        static private string cpVarSampleInlet = "_SAMPLEINLET";

        static public void SetSampleInlet( CommandProcessor cp, int i32SampleInlet )
        {
            cp.SetScalar( cpVarSampleInlet, i32SampleInlet );
        }

        static public int GetSampleInlet( CommandProcessor cp )
        {
            double value;
            cp.TryGetScalar( cpVarSampleInlet, out value );

            return (int)Math.Round( value );
        }

        #region Variables for multiple inlets/turrets

        static public readonly string CPVar_FrontTurretAvailable = "_TURRETFRONTAVAIL";
        static public readonly string CPVar_RearTurretAvailable = "_TURRETREARAVAIL";
        static public readonly string CPVar_BothTurretsAvailable = "_TURRETDUALAVAIL";
        static public readonly string CPVar_FrontInletAvailable = "_INLETFRONTAVAIL";
        static public readonly string CPVar_RearInletAvailable = "_INLETREARAVAIL";
        /// <summary>
        /// Unlike the scalar names above, this name ends in "$", which PleaseBeAdvised in
        /// CPNetRemotingObject treats as a string variable.
        /// </summary>
        static public readonly string CPVar_ValveNames = "_VALVE$";

        #endregion
    }
}
