/*
 * Wraps another raw spectrum accessor and hides every scan whose TIC intensity is below
 * float.Epsilon, which drops zero and negative values. Open must run first: it opens the wrapped
 * reader, builds the filtered retention times and TIC, and records for each kept scan its index in
 * the wrapped reader. UpdateScan translates filtered indices back through that map; most other
 * members forward to the wrapped reader unchanged.
 */
using System;
using System.Collections.Generic;

using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.MassHunter;

namespace CommonAlgorithms
{
    public class ProfileSpectraReaderEmptySpectraFree : IRawSpectrumAccessor
    {
        public ProfileSpectraReaderEmptySpectraFree(IRawSpectrumAccessor rawReader)
        {
            m_rawReader = rawReader;
        }

        public void Open()
        {
            m_rawReader.Open();
            float[] rt = m_rawReader.ScanRetentionTimes;
            float[] tic = m_rawReader.TicIntensities;
            int count = tic.Length;
            List<float> passedRetentionTimes = new List<float>(count);
            List<float> passedTic = new List<float>(count);
            m_nonTrivalIndese = new List<int>(count);
            for (int i = 0; i < count; i++)
            {
                float intensity = tic[i];
                // The negated test also keeps NaN intensities, since NaN < float.Epsilon is false.
                if (!(intensity < float.Epsilon))
                {
                    passedRetentionTimes.Add(rt[i]);
                    passedTic.Add(intensity);
                    m_nonTrivalIndese.Add(i);
                }
            }
            int passed = passedRetentionTimes.Count;
            // When nothing was dropped the wrapped reader's arrays are returned as they are rather
            // than copied.
            if (passed == count)
            {
                m_retentionTimes = rt;
                m_tic = tic;
            }
            else
            {
                m_retentionTimes = new float[passed];
                m_tic = new float[passed];
                passedRetentionTimes.CopyTo(m_retentionTimes);
                passedTic.CopyTo(m_tic);
            }
        }

        public SpectrumSetMetadata Metadata
        {
            get 
            {
                SpectrumSetMetadata metadata = m_rawReader.Metadata;
                return metadata;
            }
        }

        public float[] ScanRetentionTimes
        {
            get { return m_retentionTimes; }
        }

        public float[] TicIntensities
        {
            get { return m_tic; }
        }

        public SpectraType SpectraType
        {
            get { return m_rawReader.SpectraType; }
        }

        /// <summary>
        /// scanIndex counts only kept scans; e.g. with raw TIC 0, 5, 0, 7 the map is 1, 3, so index
        /// 1 loads raw scan 3.
        /// </summary>
        public void UpdateScan(int scanIndex, double minMZ, double maxMZ)
        {
            m_rawReader.UpdateScan(m_nonTrivalIndese[scanIndex], minMZ, maxMZ);
        }

        public double[] ScanCalibCoefficients
        {
            get
            {
                return m_rawReader.ScanCalibCoefficients;
            }
        }

        public int ScanFirstBinIndex
        {
            // Returns Int32.MinValue instead of forwarding to the wrapped reader.
            get { return Int32.MinValue; }
        }

        public double ScanFirstXValue
        {
            get
            {
                return m_rawReader.ScanFirstXValue;
            }
        }

        public float[] ScanProfileIntensities
        {
            get
            {
                return m_rawReader.ScanProfileIntensities;
            }
        }

        public float FullSaturationLevel
        {
            get
            {
                return m_rawReader.FullSaturationLevel;
            }
        }

        public void GetPeakList(out double[] mz, out float[] heights, out byte[] errorCode)
        {
            m_rawReader.GetPeakList(out mz, out heights, out errorCode);
        }

        public void Close()
        {
            m_rawReader.Close();
        }

        IRawSpectrumAccessor m_rawReader;
        float[] m_retentionTimes;
        float[] m_tic;

        /// <summary>
        /// Maps each filtered scan index to its index in the wrapped reader; null until Open runs.
        /// </summary>
        List<int> m_nonTrivalIndese;
    }

}
