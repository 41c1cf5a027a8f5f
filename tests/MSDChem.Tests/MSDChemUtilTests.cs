using System;
using System.IO;
using Agilent.MassSpectrometry.MSDChem;
using Xunit;

namespace MSDChem.Tests
{
    /// <summary>The MSDChem utility library's jobs as its callers use them.</summary>
    public class MSDChemUtilTests : IDisposable
    {
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "msdchem-util-" + Guid.NewGuid().ToString("N"));

        public MSDChemUtilTests()
        {
            Directory.CreateDirectory(m_dir);
        }

        public void Dispose()
        {
            Directory.Delete(m_dir, true);
        }

        [Fact]
        public void FormulaGivesItsMolecularWeight()
        {
            string table = Path.Combine(m_dir, "MWTABLE.P");
            // The weights table holds one element and weight per line.
            File.WriteAllText(table, "H 1.008\nC 12.011\nO 15.999\n");
            ElementParse elements = new ElementParse();
            elements.LoadAWtable(table);
            // The parser advances position by ref; parsing starts at 0.
            short position = 0;
            short succeeded;
            short root = elements.ParseOneLevel("C2H5(OH)", ref position, out succeeded);
            elements.TallyFormula(root, 1);
            string formula;
            double mw;
            elements.CalcMw(out formula, out mw);
            Assert.NotEqual(0, succeeded);
            // C2H5(OH) tallies to C2 H6 O: 2 * 12.011 + 6 * 1.008 + 15.999 = 46.069.
            Assert.Equal(2 * 12.011 + 6 * 1.008 + 15.999, mw, 6);
        }

        [Fact]
        public void VersionStringComesFromTheVersionFileOrSaysWhatIsMissing()
        {
            File.WriteAllText(Path.Combine(m_dir, "versioncommand.xml"),
                "<root><versionedapps><versioncommand app='GCMS'><product name='Translator'><release>1.2</release>" +
                "<copyright>(c)</copyright><build number='345' date='2026-12-13'/></product></versioncommand></versionedapps></root>");
            VersionInfo info = new VersionInfo("GCMS", "Translator");
            info.BuildVersionString(m_dir);
            Assert.Equal("Translator  1.2.345  2026-12-13  (c)", info.Version);

            VersionInfo missing = new VersionInfo("GCMS", "Other");
            missing.BuildVersionString(m_dir);
            Assert.False(string.IsNullOrEmpty(missing.Version));
            // For a product missing from the file, the text is not empty and is not in the
            // name-first form.
            Assert.DoesNotContain("Other  ", missing.Version);

            VersionInfo noFile = new VersionInfo("GCMS", "Translator");
            noFile.BuildVersionString(Path.Combine(m_dir, "none"));
            // A folder without the version file gives this fixed message.
            Assert.Equal("Version file versioncommand.xml is missing or cannot be read", noFile.Version);
        }

        [Fact]
        public void UnhandledExceptionFormShowsAndAppendsItsDumpFile()
        {
            using (FormUnhandledExceptionHandler form = new FormUnhandledExceptionHandler("dump.txt", m_dir, null, null, new InvalidOperationException("bad state")))
            {
                form.Show();
                // DoEvents pumps pending window messages so the shown form is processed before it
                // is disposed. The dump file must then hold the exception type.
                System.Windows.Forms.Application.DoEvents();
            }
            Assert.Contains("System.InvalidOperationException", File.ReadAllText(Path.Combine(m_dir, "dump.txt")));
        }
    }
}
