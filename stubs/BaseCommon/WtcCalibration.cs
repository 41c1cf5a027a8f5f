// Stands in for the data-system TOF calibration (shared BaseCommon assembly): an ordered list of steps applied in turn.
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public class WtcCalibration : Agilent.MassSpectrometry.ITofCal
    {
        private readonly List<ITofCalStep> m_steps = new List<ITofCalStep>();

        public bool IsApexCalibration { get; set; }

        public int StepCount() { return m_steps.Count; }

        public ITofCalStep GetStep(int index) { return m_steps[index]; }

        public bool ApexCalibration() { return IsApexCalibration; }

        public void AppendStep(ITofCalStep step) { m_steps.Add(step); }

        public double TimeToMass(double flightTime)
        {
            double mass = 0;
            foreach (ITofCalStep step in m_steps)
                mass = step.Apply(flightTime, mass);
            return mass;
        }
    }
}
