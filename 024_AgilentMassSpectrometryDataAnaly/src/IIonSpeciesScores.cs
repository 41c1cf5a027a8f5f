/*
 * Holds one ion species name and its scores: an abundance-weighted MS score, mass, abundance and
 * spacing scores and an overall MS score, all settable doubles; Clone returns this type so copies
 * need no cast.
 */
using System;
using Agilent.CyvaVik.Framework.Common;
using Agilent.CyvaVik.Framework.Common.Diagnostics;
using Agilent.CyvaVik.Framework.DataAnalysis.ScientificData;
using Agilent.MassSpectrometry.DataAnalysis.Compound;
using System.Xml.Serialization;
using Agilent.CyvaVik.Framework.Common.Util;
using Agilent.MassSpectrometry.XmlHandling;
using Agilent.CyvaVik.Framework.DataAnalysis.Utils;
using Agilent.CyvaVik.Framework.Base;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IIonSpeciesScores : ICloneable
    {
        string Species { get; set; } // IonSpecies stored in DB Library File.
        double AbundWtdMsScore { get; set; }
        double MassScore { get; set; }
        double AbundanceScore { get; set; }
        double SpacingScore { get; set; }
        double MsScore { get; set; }
        IIonSpeciesScores Clone();
    }
}
