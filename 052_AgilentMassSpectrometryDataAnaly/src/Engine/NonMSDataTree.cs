// Plain stand-in for the indexed-data engine of this assembly: detector signals and UV spectra. Written
// after the MS tree: segment count; per segment device, ordinal, signal name and description, then its
// (x, y) points.
using System.Collections.Generic;
using System.IO;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.IndexedData
{
    public class NonMSDataTree
    {
        private class Segment
        {
            public string Device, Name, Description;
            public int Ordinal;
            public readonly List<double> X = new List<double>();
            public readonly List<float> Y = new List<float>();
        }

        private readonly List<Segment> segments = new List<Segment>();

        public NonMSDataTree(IStreamProvider streamProvider, AccessType access, DataHeader header)
        {
        }

        /// <summary>A detector signal: its whole trace.</summary>
        public void AddChromSegment(NonMSDataPoint point, double[] x, float[] y)
        {
            Segment s = New(point, point.SignalName, point.SignalDescription);
            s.X.AddRange(x);
            s.Y.AddRange(y);
        }

        /// <summary>One point of a UV spectrum; points of one spectrum (same device and time) form one segment.</summary>
        public void AddDataPoint(NonMSDataPoint point)
        {
            string name = "Spectrum@" + point.RetentionTime.ToString("R", System.Globalization.CultureInfo.InvariantCulture);
            Segment last = segments.Count > 0 ? segments[segments.Count - 1] : null;
            if (last == null || last.Name != name || last.Device != point.DeviceName || last.Ordinal != point.OrdinalNumber)
                last = New(point, name, null);
            last.X.Add(point.Signal);
            last.Y.Add((float)point.Intensity);
        }

        private Segment New(NonMSDataPoint point, string name, string description)
        {
            Segment s = new Segment { Device = point.DeviceName, Ordinal = point.OrdinalNumber, Name = name, Description = description };
            segments.Add(s);
            return s;
        }

        public void Write(BinaryWriter bw)
        {
            bw.Write(segments.Count);
            foreach (Segment s in segments)
            {
                bw.Write(s.Device ?? string.Empty);
                bw.Write(s.Ordinal);
                bw.Write(s.Name ?? string.Empty);
                bw.Write(s.Description ?? string.Empty);
                bw.Write(s.X.Count);
                for (int i = 0; i < s.X.Count; i++)
                {
                    bw.Write(s.X[i]);
                    bw.Write(s.Y[i]);
                }
            }
        }
    }
}
