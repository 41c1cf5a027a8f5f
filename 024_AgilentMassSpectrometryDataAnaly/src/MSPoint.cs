/*
 * Holds one x/y value pair; FragIonProcessInfo copies these field by field.
 */
using Agilent.MassSpectrometry.DataAnalysis;
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [Serializable]
    public class MSPoint
    {
        public double xValue;
        public double yValue;
    }
}
