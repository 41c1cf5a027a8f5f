using System;

namespace BrilaTro
{
    /// <summary>
    /// One library hit as the spectrum search returns it: the entry's identity, its compound data
    /// and the match figures; Hit and LibEntry import it.
    /// </summary>
    public class LibEntryValues
    {
        public string Library { get; set; }
        public int EntryID { get; set; }
        public int Priority { get; set; }
        public int Match { get; set; }
        public int PriSpecRiMatch { get; set; }
        public double UserIndex { get; set; }

        public string CompoundName { get; set; }
        public string Cas { get; set; }
        public string Formula { get; set; }
        public string Company { get; set; }
        public string Info { get; set; }
        public double Mw { get; set; }
        public double Mp { get; set; }
        public double Bp { get; set; }
        public double Rt { get; set; }
        public double Ri { get; set; }

        /// <summary>The library retention index the hit is compared with (the field chosen per column phase).</summary>
        public double LibRi { get; set; }
        public double? AmountLevel1 { get; set; }
        public double? AmountLevel2 { get; set; }

        public string SpectrumBase64 { get; set; }

        /// <summary>
        /// Sets PriSpecRiMatch: priority + spectrum match + retention index match (100 at equal RI,
        /// falling to 0 at 10 units apart, as Hit.RiMatch; 0 while either RI is unknown).
        /// </summary>
        public void CalculateMatch(double rt, double ri)
        {
            double riMatch = LibRi < 1.1 || ri < 1.1 ? 0 : (int) ((10 - Math.Min(10, Math.Abs(LibRi - ri))) / 10 * 100 + 0.5);
            PriSpecRiMatch = Priority + Match + (int) riMatch;
        }

        public override string ToString() => $"{CompoundName} ({Cas}) match {Match}";
    }
}
