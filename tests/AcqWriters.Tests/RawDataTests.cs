/*
 * Writes an injection with a detector signal, a pump trace, a spectra set and an acquisition
 * method into one package stream. It then reads each back by trace id and checks values, units and
 * the conversion of X units. The signal part is also copied out as a stand-alone .ch file and read
 * by the legacy metadata reader, which must recover sample, operator and method names. A second
 * test checks that a null stream, an unknown trace id and a second method part are each refused,
 * in different ways.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Agilent.CyvaVik.RawData;
using Xunit;

namespace AcqWriters.Tests
{
    public class RawDataTests
    {
        static InjectionAcquisitionMetadata Injection()
        {
            // The sample, operator and method names set here are what the legacy reader must
            // recover from the copied signal part.
            return new InjectionAcquisitionMetadata { SampleName = "S1", RunOperator = "op", Barcode = "B1", AcquisitionMethod = "m.amx",
                RunDateTime = new DateTime(2024, 1, 2, 3, 4, 5, DateTimeKind.Utc), InjectionVolume = 2.5, Location = "P1-A1" };
        }

        [Fact]
        public void WritesSignalTraceSpectraAndMethod_ReadsThemBack()
        {
            using (var t = new TempDir())
            {
                string file = Path.Combine(t.Path, "inj.dx");
                using (FileStream fs = new FileStream(file, FileMode.Create, FileAccess.ReadWrite))
                {
                    RawDataWriter w = new RawDataWriter(fs, Injection());
                    // The trace id passed first is the key for every later add and read call on
                    // this signal.
                    Assert.True(w.CreateSignal("DAD1A", "DAD", "1", "A", 2.0, "mAU", "Sig=254", 1.0, true));
                    Assert.True(w.AddTo2DSignal("DAD1A", 0f, 1.5f, new[] { 1.0, 2.0, 3.0, 4.0 }));
                    Assert.True(w.CreateInstrumentTrace("PMP1", "Pump", "1", "Pressure", "bar", "Pressure", 1.0));
                    // The reader returns these X values multiplied by 1000 in milliseconds, so 0.5
                    // becomes 500 and 1.0 becomes 1000, as asserted below.
                    Assert.True(w.AddToInstrumentTrace("PMP1", new[] { 0.0, 0.5, 1.0 }, new[] { 100.0, 101.0, 99.5 }));
                    Assert.True(w.CreateSpectra("DAD1SPEC", "DAD", "1", "Spectra", 1.0, "mAU"));
                    // From 200 to 204 in steps of 2 gives the wavelengths 200, 202 and 204, one
                    // for each of the three data points.
                    var spectrum = new LCDadSpectrum { RetentionTime = 0.5, WavelengthFrom = 200, WavelengthTo = 204, WavelengthStep = 2, DataPoints = new[] { 5.0, 6.0, 7.0 } };
                    Assert.True(w.AddSpectraRecords("DAD1SPEC", SpectraDetectorType.Dad, new List<LCSpectrum> { spectrum }));
                    Assert.True(w.AddAcquisitionMethod(new MemoryStream(new byte[] { 1, 2, 3 })));
                    w.CloseFile();
                }

                using (FileStream fs = File.OpenRead(file))
                using (RawDataReader r = new RawDataReader(fs))
                {
                    Assert.Equal("S1", r.InjectionAcquisitionMetadata.SampleName);
                    // There are three signals: the detector signal, the pump trace and the spectra
                    // set. The method part is not counted among them.
                    Assert.Equal(3, r.Signals.Count);
                    IRawData2DSignal signal = (IRawData2DSignal)r.ReadSignal("DAD1A");
                    Assert.Equal(new[] { 1.0, 2.0, 3.0, 4.0 }, signal.YValues);
                    Assert.Equal("mAU", signal.YUnits);
                    IRawDataInstrumentTrace trace = (IRawDataInstrumentTrace)r.ReadSignal("PMP1");
                    Assert.Equal(new[] { 100.0, 101.0, 99.5 }, trace.YValues);
                    Assert.Equal(new[] { 0.0, 500.0, 1000.0 }, trace.XValues);
                    Assert.Equal(XUnitType.Milliseconds, trace.XUnits);
                    IRawDataSpectra spectra = (IRawDataSpectra)r.ReadSignal("DAD1SPEC");
                    Assert.Single(spectra.Spectra);
                    Assert.Equal(new[] { 5.0, 6.0, 7.0 }, spectra.Spectra[0].DataPoints);
                    Stream method = r.ReadAcquisitionMethod();
                    Assert.Equal(new byte[] { 1, 2, 3 }, ((MemoryStream)method).ToArray());
                    // An unknown trace id yields null rather than an exception.
                    Assert.Null(r.ReadSignal("NOPE"));
                }

                // A classic .ch file holds the same "179" signal layout as the package's signal part.
                string ch = Path.Combine(t.Path, "DAD1A.ch");
                // Only parts with the signal content type are copied. This package holds one
                // signal, so the .ch file receives exactly that part's bytes.
                using (var package = System.IO.Packaging.Package.Open(file, FileMode.Open, FileAccess.Read))
                    foreach (var part in package.GetParts())
                        if (part.ContentType == "Agilent.CyvaVik.Rawdata/Signal179")
                            using (Stream src = part.GetStream(), dst = File.Create(ch))
                                src.CopyTo(dst);
                using (FileStream fs = File.OpenRead(ch))
                {
                    RawDataLegacyMetadata legacy = RawDataReader.ReadLegacyMetadata(fs);
                    Assert.Equal("S1", legacy.SampleName);
                    Assert.Equal("op", legacy.Operator);
                    Assert.Equal("m.amx", legacy.AcquisitionMethodName);
                }
            }
        }

        [Fact]
        public void UnknownTraceAndSecondMethodPartAreRefused()
        {
            // A null stream is refused at construction with ArgumentException.
            Assert.Throws<ArgumentException>(() => new RawDataWriter(null, Injection()));
            using (var ms = new MemoryStream())
            {
                RawDataWriter w = new RawDataWriter(ms, Injection());
                // Adding to a trace that was never created returns false rather than throwing. A
                // second method part, by contrast, throws.
                Assert.False(w.AddTo2DSignal("NOPE", 0f, 1f, new[] { 1.0 }));
                Assert.True(w.AddAcquisitionMethod(new MemoryStream(new byte[] { 1 })));
                Assert.ThrowsAny<InvalidOperationException>(() => w.AddAcquisitionMethod(new MemoryStream(new byte[] { 2 })));
            }
        }
    }
}
