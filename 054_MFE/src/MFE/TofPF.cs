/*
 * A picker that blanks every sample above 98% of the smallest event apex, writes the event samples
 * back in, and runs PeakFinderAdapter on the result. Only peaks whose height reaches
 * heightThreshold at their CenterX are kept.
 */
using System.Collections.Generic;

using CommonAlgorithms;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Mfe
{
    class TofPF : ISpectralPeakPicker
    {
        #region ISpectralPeakPicker Members

        public IList<PeakAdapter> FindPeaks(float[] spectrum, IList<Event> events, IFunction peakWidthModel, float minDistance, float maxValleyHeightForDecoupled, IFunction heightThreshold, bool rejectOverlappingPeaks)
        {
            // The loop keeps the smallest apex height across all events. With no apexes it stays
            // at float.MaxValue, and nothing is blanked.
            float maxApexHeight = float.MaxValue;
            foreach (Event ev in events)
            {
                int count = ev.ApexCount;
                for (int i = 0; i < count; i++)
                {
                    float apexHeight = ev.GetApexHeight(i);
                    maxApexHeight = maxApexHeight <= apexHeight ? maxApexHeight : apexHeight;
                }
            }
            // For example, apexes of 500 and 800 give maxApp 490, so any sample above 490 outside
            // an event becomes 0.
            float maxApp = maxApexHeight * 0.98f;
            int len = spectrum.Length;
            float[] mzSpectrum = new float[len];
            for (int i = 0; i < len; i++)
            {
                mzSpectrum[i] = spectrum[i] > maxApp ? 0 : spectrum[i];
            }
            // Event samples overwrite the blanked copy, so every sample inside an event keeps the
            // event's own value.
            foreach (Event ev in events)
            {
                int startIndex = ev.StartIndex;
                int evLen = ev.Length;
                for (int i = 0; i < evLen; i++)
                {
                    mzSpectrum[startIndex + i] = ev[i];
                }
            }
            PeakFinderAdapter finder = new PeakFinderAdapter();
            finder.SetParameters(maxApp, float.MaxValue);
            PeakAdapter[] pks = finder.FindPeaks(mzSpectrum);
            // A null result from the adapter is passed on as null.
            if (pks == null)
            {
                return null;
            }
            List<PeakAdapter> pList = new List<PeakAdapter>(pks.Length);
            foreach (PeakAdapter pk in pks)
            {
                double mz = pk.CenterX;
                if (pk.Height < heightThreshold.Y(mz))
                    continue;
                pList.Add(pk);
            }
            return pList;
        }
        #endregion
    }
}
