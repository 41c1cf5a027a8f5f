/*
 * Loads isotope masses once from radioactiveIsotopes.csv in the executable's directory, the first
 * time the class is used, and answers lookups by element symbol and nucleon number. Entries are
 * keyed by the nucleon number followed by the symbol, so 14 and "C" give "14C".
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;

namespace Biochemistry
{
    public class RadioactiveIsotopes
    {
        private static Dictionary<string, double> m_masses = null;

        /// <summary>
        /// Reading stops at the first blank line. Each row needs at least four comma-separated
        /// fields: the symbol in the second, the nucleon number in the third and the mass in the
        /// fourth, parsed with invariant culture. A missing file, a malformed row or a repeated key
        /// throws here, which surfaces as a TypeInitializationException on first use.
        /// </summary>
        static RadioactiveIsotopes()
        {
            m_masses = new Dictionary<string, double>();

            string exeDir = Path.GetDirectoryName(Application.ExecutablePath);
            StreamReader sr = new StreamReader
                (exeDir + "//radioactiveIsotopes.csv", Encoding.ASCII);
            string line = null;

            while ((line = sr.ReadLine()) != null)
            {
                if(line.Trim() == "")
                {
                    break;
                }

                string[] fields = line.Split(',');
                string symbol = fields[1].Trim();
                int nucleonNumber = int.Parse(fields[2]);
                double mass = double.Parse(fields[3], System.Globalization.CultureInfo.InvariantCulture);

                string id = ConstructID(symbol, nucleonNumber);
                m_masses.Add(id, mass);
            }

            sr.Close();
        }

        /// <summary>
        /// Returns false and sets mass to NaN when the pair is unknown. The symbol must match the
        /// file's trimmed text exactly, because the dictionary compares keys case-sensitively.
        /// </summary>
        public static bool GetMass
            (string symbol, int nucleonNumber, out double mass)
        {
            string id = ConstructID(symbol, nucleonNumber);
            if(m_masses.ContainsKey(id))
            {
                mass = m_masses[id];
            }
            else
            {
                mass = double.NaN;
            }

            return !Double.IsNaN(mass);
        }


        private static string ConstructID(string symbol, int nucleonNumber)
        {
            return nucleonNumber.ToString() + symbol;
        }
    }
}
