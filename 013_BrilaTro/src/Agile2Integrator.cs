/*
 * Wraps the Agilent local integrator behind IIntegrator. It finds peaks over the whole
 * chromatogram with 5-point smoothing, converts each one to PeakValues, and keeps only peaks lying
 * entirely inside the requested time window.
 */
using Agilent.MassSpectrometry.DataAnalysis.AgileIntegrator;
using DataObjects;
using System;
using System.Collections.Generic;

namespace BrilaTro
{
    public class Agile2Integrator:IIntegrator
    {
        public PeakValues[] Integrate(ChromatogramPoints chromatogramPoints, double startTime=Double.MinValue, double endTime=Double.MaxValue)
        {
            var results=new List<PeakValues>();
            var peakShape=new AgilePeakShape();
            int smoothPoints=5;
            var config=new AgileConfig(new double[0],smoothPoints,peakShape,0,true);
            var li=new LocalIntegrator(config);
            // FindPeaks takes intensities as floats, so any precision beyond float is lost.
            var chrom=li.FindPeaks(chromatogramPoints.Xs,Array.ConvertAll(chromatogramPoints.Ys,y=>(float)y),config);
            foreach(var peak in chrom){
                var p=new PeakValues {
                    Area=peak.Area,
                    Width=peak.FullWidthHalfMaximum,
                    Height=peak.Height,
                    Rt=peak.CenterX,
                    BeginX=peak.StartX,
                    EndX=peak.EndX,
                    BeginY=peak.StartY,
                    EndY=peak.EndY,
                    BeginBl=peak.StartBaselineY,
                    EndBl=peak.EndBaselineY,
                    Deconvoluted=false
                };
                // The negated comparisons keep a peak whose bounds equal the limits. For example,
                // a 2–5 window keeps a 2–5 peak but drops a 1.9–3 peak. A NaN bound also passes.
                if(!(peak.StartX<startTime) && !(peak.EndX>endTime)){
                    results.Add(p);
                }
            }

            return results.ToArray();
        }
    }
}
