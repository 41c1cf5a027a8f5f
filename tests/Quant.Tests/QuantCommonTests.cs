/*
 * Exercises shared helpers, one test each: command-line parsing driven by attributes, and
 * Levenberg-Marquardt fitting of a Gaussian with and without a linear baseline. It also covers
 * Newton-Raphson root finding, an INI file round trip, a settings lookup from a Settings.config in
 * a folder named by an environment variable, and reading compounds from a CEF file. Inputs are
 * generated from known parameters or written to uniquely named temp files.
 */
using System;
using System.IO;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.CefFileIO;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.CommandLineParse;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.NLR;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.PeakShapeFit;
using Xunit;

namespace Quant.Tests
{
    public class QuantCommonTests
    {
        /// <summary>
        /// Target for CommandLineParser: each field is bound to a switch by CommandLineSwitch. The
        /// batch switch takes a value after =, and quiet is a bare flag that sets the bool.
        /// </summary>
        public class Options
        {
            [CommandLineSwitch("batch", ParameterType = CommandLineParameterType.HasParameter)]
            public string Batch;
            [CommandLineSwitch("quiet")]
            public bool Quiet;
        }

        [Fact]
        public void CommandLine_ParsesSwitches_AndRejectsUnknownOne()
        {
            var options = new Options();
            new CommandLineParser().Parse(new[] { "/batch=b1.batch.bin", "/quiet" }, options);
            Assert.Equal("b1.batch.bin", options.Batch);
            Assert.True(options.Quiet);

            // A switch that no field declares raises CommandLineException, and its message names
            // the switch.
            var ex = Assert.Throws<CommandLineException>(() => new CommandLineParser().Parse(new[] { "/nosuch" }, new Options()));
            Assert.Contains("nosuch", ex.Message);

            var usage = new StringWriter();
            // Writes the help text for Options into a StringWriter at width 80, so the test can
            // look for the batch switch in it.
            new CommandLineParser().DisplayOptionDescriptions(typeof(Options), null, usage, 80);
            Assert.Contains("batch", usage.ToString());
        }

        [Fact]
        public void LevenbergMarquardt_RecoversGaussianParameters()
        {
            // Three true parameters; the third is compared by absolute value below, because the
            // fit may return it with either sign.
            double[] truth = { 1000.0, 5.0, 0.2 };
            double[] x = new double[60], y = new double[60];
            double[] d = new double[3];
            for (int i = 0; i < x.Length; i++)
            {
                // 60 points from 4.0 to 5.967 in steps of 2/60.
                x[i] = 4.0 + i * (2.0 / x.Length);
                // Eval also fills d, which the data generation ignores; only the returned value is
                // kept.
                y[i] = Gaussian.Eval(x[i], truth, d);
            }
            // The starting guess is off by 20% in the first parameter and by 50% in the third.
            double[] a = { 800.0, 4.9, 0.3 };
            var lm = new LevenbergMarquardt(x, y, null, a, Gaussian.Eval, 1e-8);
            lm.Fit();
            Assert.Equal(truth[0], lm.FitParams[0], 3);
            Assert.Equal(truth[1], lm.FitParams[1], 5);
            Assert.Equal(truth[2], Math.Abs(lm.FitParams[2]), 5);
        }

        [Fact]
        public void LevenbergMarquardt_RecoversGaussianOnLinearBaseline()
        {
            // Five parameters: the first two add a linear baseline under the same Gaussian, which
            // now sits in positions 2 to 4, and only those three are asserted.
            double[] truth = { 50.0, 10.0, 1000.0, 5.0, 0.2 };
            double[] x = new double[60], y = new double[60];
            double[] d = new double[5];
            for (int i = 0; i < x.Length; i++)
            {
                x[i] = 4.0 + i * (2.0 / x.Length);
                y[i] = Gaussian.LinearBaselineEval(x[i], truth, d);
            }
            double[] a = { 40.0, 8.0, 800.0, 4.9, 0.3 };
            var lm = new LevenbergMarquardt(x, y, null, a, Gaussian.LinearBaselineEval, 1e-8);
            lm.Fit();
            Assert.Equal(truth[2], lm.FitParams[2], 3);
            Assert.Equal(truth[3], lm.FitParams[3], 5);
            Assert.Equal(truth[4], Math.Abs(lm.FitParams[4]), 5);
        }

        private class Sqrt2 : INewtonRaphsonFunc
        {
            /// <summary>
            /// f(x) = x² − 2 has its root at √2 ≈ 1.41421; ValueDF also gives the derivative 2x for
            /// the Newton step.
            /// </summary>
            public double Value(double x) { return x * x - 2.0; }
            public double ValueDF(double x, out double df) { df = 2.0 * x; return x * x - 2.0; }
        }

        [Fact]
        public void NewtonRaphson_FindsBracketedRoot()
        {
            // The bracket 0 to 2 holds the root, since f(0) = −2 and f(2) = 2 differ in sign.
            Assert.Equal(Math.Sqrt(2.0), NewtonRaphson.FindRoot(new Sqrt2(), 0.0, 2.0, 1e-10), 8);
        }

        [Fact]
        public void IniFile_WritesAndReadsBack()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".ini");
            // Starts with one section so the test covers changing an existing property as well as
            // adding a new section; reopening the file shows that Save wrote both.
            File.WriteAllText(path, "[Method]\nName=Test\n");
            var ini = new IniFile(path);
            ini.GetSection("Method").SetPropertyValue("Name", "Changed");
            var section = new IniFileSection("Extra");
            section.AddProperty("Level", "3");
            ini.AddSection(section);
            ini.Save();
            var again = new IniFile(path);
            Assert.Equal("Changed", again.GetSection("Method").GetProperty("Name"));
            Assert.Equal("3", again.GetSection("Extra").GetProperty("Level"));
            File.Delete(path);
        }

        [Fact]
        public void Settings_DefaultWithoutFile_ValueFromSettingsConfig()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // Points the settings folder at an empty temp folder, so the lookup returns the passed
            // default of 2.5. After the file is written, the same call returns 0.75, which shows
            // the value is not kept from the first lookup.
            Environment.SetEnvironmentVariable("AGILENT_SETTINGS_DIR", dir);
            try
            {
                Assert.Equal(2.5, AppLogicConfiguration.GetLocalValue("AppLogic", "Quant", "Tolerance", 2.5));
                File.WriteAllText(Path.Combine(dir, "Settings.config"),
                    "<configuration><group name=\"AppLogic\"><section name=\"Quant\"><setting name=\"Tolerance\" value=\"0.75\"/></section></group></configuration>");
                Assert.Equal(0.75, AppLogicConfiguration.GetLocalValue("AppLogic", "Quant", "Tolerance", 2.5));
            }
            finally
            {
                // Clears the variable so later tests see the usual settings folder.
                Environment.SetEnvironmentVariable("AGILENT_SETTINGS_DIR", null);
            }
        }

        [Fact]
        public void CefFile_ReadsCompoundsAndSpectra()
        {
            // The first compound carries a molecule with a name and a CAS accession, plus a
            // two-peak spectrum with positive polarity. The second has only a location, with no
            // molecule or spectrum.
            string cef = "<?xml version=\"1.0\"?><CEF version=\"1.0.0.0\"><CompoundList instrumentConfiguration=\"GCQTOF\">"
                + "<Compound algo=\"FindByFormula\"><Location m=\"180.0634\" rt=\"5.25\" y=\"12000\"/>"
                + "<Results><Molecule name=\"Glucose\" formula=\"C6H12O6\"><Database><Accession db=\"CAS ID\" id=\"50-99-7\"/></Database></Molecule></Results>"
                + "<Spectrum type=\"FbF\"><MSDetails scanType=\"Scan\" p=\"+\" fv=\"120\"/><MSPeaks><p x=\"181.07\" y=\"100\"/><p x=\"203.05\" y=\"40\"/></MSPeaks></Spectrum></Compound>"
                + "<Compound algo=\"FindByFormula\"><Location m=\"100.1\" rt=\"6.5\" y=\"5\"/></Compound></CompoundList></CEF>";
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".cef");
            File.WriteAllText(path, cef);
            using (ICefFile file = CefFileReader.Open(path))
            {
                Assert.True(file.GCQTOF);
                ICefCompound c1 = file.GetNextCompound();
                Assert.Equal("Glucose", c1.Name);
                Assert.Equal("50-99-7", c1.CasNumber);
                Assert.Equal(5.25, c1.RetentionTimeInMinutes);
                Assert.Equal(2, c1.GetSpectrum().Peaks.Count);
                Assert.Equal(Agilent.MassSpectrometry.DataAnalysis.IonPolarity.Positive, c1.GetSpectrum().IonPolarity);
                ICefCompound c2 = file.GetNextCompound();
                // A compound without a molecule is named from its retention time, 6.5. The Replace
                // lets the check pass whether the culture writes a decimal point or a comma.
                Assert.Equal("C-6.5", c2.Name.Replace(',', '.'));
                // Null marks the end of the compound list.
                Assert.Null(file.GetNextCompound());
            }
            File.Delete(path);
        }
    }
}
