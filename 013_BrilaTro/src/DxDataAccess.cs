/*
 * Reads a chromatogram from a sample's Dx file, which is opened as a zip archive. It first loads
 * the injection acmd entry to list the integrable signals, then loads the trace entry of each
 * signal in channel-name order. It returns the first trace whose type matches the request, and any
 * trace whose device is not FID counts as TIC. It returns null when the file, the acmd entry or a
 * matching trace is absent.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Agilent.MassSpectrometry.MSDChem;

namespace BrilaTro
{
    public class DxDataAccess
    {
        private readonly string _dxFile;

        private Sample Sample;

        public DxDataAccess(Sample sample)
        {
            Sample = sample;
            // The Dx path is taken once, when the object is built.
            _dxFile = sample.DataFile.FullDxFileName;
        }

        /// <summary>
        /// Each call reopens and rereads the archive; nothing is cached between calls.
        /// </summary>
        public ChromatogramPoints GetChromatogram(ChromatogramType chromatogramType)
        {
            if (!File.Exists(_dxFile)) return null;

            using (ZipArchive archive = ZipFile.OpenRead(_dxFile))
            {
                // Matching is case-insensitive and uses Contains, so the first entry whose name
                // holds "injection.acmd" is used.
                var injectionAcmdEntry = archive.Entries.FirstOrDefault(e => e.Name.ToLower().Contains("injection.acmd"));
                if (injectionAcmdEntry == null) return null;
                ACMD acmd = new ACMD();
                using (MemoryStream memStream = new MemoryStream())
                {
                    using (Stream stream = injectionAcmdEntry.Open())
                    {
                        stream.CopyTo(memStream);
                        // The copy leaves the position at the end, so rewinding is needed before
                        // ReadXml can read the buffered XML from the start.
                        memStream.Seek(0, SeekOrigin.Begin);
                    }

                    acmd.ReadXml(memStream);
                }

                // Channel-name order decides which signal wins when several have the same type.
                foreach (var signal in acmd.Signal.Where(s => s.IsIntegrable).OrderBy(s => s.ChannelName).ToList())
                {

                    if (signal == null) continue;
                    // The trace entry is the first one whose name starts with the signal's
                    // TraceId; signals without such an entry are skipped.
                    var acmdSignalEntry = archive.Entries.FirstOrDefault(e => e.Name.StartsWith(signal.TraceId));
                    if (acmdSignalEntry == null) continue;
                    using (acmdSignalEntry.Open())
                    {
                        GC7890DataFile gcDataFile = new GC7890DataFile();
                        using (MemoryStream memStream = new MemoryStream())
                        {
                            using (Stream stream = acmdSignalEntry.Open())
                            {
                                stream.CopyTo(memStream);
                                memStream.Seek(0, SeekOrigin.Begin);
                            }

                            gcDataFile.OpenRead(memStream);
                        }

                        // Any device other than "FID" (case-sensitive comparison) is classed as
                        // TIC.
                        var type = ChromatogramType.CHROMATOGRAM_TIC;

                        if (signal.DeviceName == "FID")
                        {
                            type = ChromatogramType.CHROMATOGRAM_FID;
                        }

                        // The trace is loaded before this check, so non-matching signals are still
                        // read and parsed.
                        if (chromatogramType != type) continue;

                        var chrom = new ChromatogramPoints(gcDataFile.GetXArray(), gcDataFile.GetYArray(), signal.ChannelName);

                        if (type == ChromatogramType.CHROMATOGRAM_FID &&
                            AppSettings.Instance.CurrentMethod.FidExtractChromatogramParameters.ReducePointsEnabled)
                        {
                            chrom.ReduceDataRate(AppSettings.Instance.CurrentMethod.FidExtractChromatogramParameters.DesiredDataRate);
                        }
                        // The signal description replaces the channel name that was passed to the
                        // constructor.
                        chrom.Description = signal.Description;
                        return chrom;
                    }
                }

            }

            return null;
        }
    }
}
