/*
 * Drives the version-merge tool by calling its non-public static Main through reflection with
 * command-line style arguments. Each test instance works on XML files in its own temp folder.
 * Source and target both list products under a GCMS versioncommand. The tests check that update
 * replaces matching GCMS products in place and appends new ones, and that remove deletes only the
 * source's products. They also check that a missing target is copied or left absent, that comments
 * among products are skipped, and that bad arguments or files give distinct exit codes.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using Xunit;

namespace AiaAndUpVers.Tests
{
    public class UpVersTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "upvers_" + Guid.NewGuid().ToString("N"));

        public UpVersTests() { Directory.CreateDirectory(dir); }
        public void Dispose() { Directory.Delete(dir, true); }

        /// <summary>
        /// Loads the tool's assembly by name and invokes Main with the args array wrapped as its
        /// single parameter; the returned int is the exit code.
        /// </summary>
        static int Main(params string[] args)
        {
            MethodInfo main = Assembly.Load("UpVers").GetType("UpVers.UpVers")
                .GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
            return (int)main.Invoke(null, new object[] { args });
        }

        string Write(string name, string xml)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, xml);
            return path;
        }

        const string Source =
            "<root><versionedapps><versioncommand app='GCMS'>" +
            "<product name='Acq'><version>B.07</version></product>" +
            "<product name='Qual'><version>C.01</version></product>" +
            "</versioncommand></versionedapps></root>";

        /// <summary>
        /// The target has an id attribute on Acq, a product Other that the source lacks, and an LC
        /// versioncommand whose Acq must stay untouched.
        /// </summary>
        const string Target =
            "<root><versionedapps><versioncommand app='GCMS'>" +
            "<product name='Acq' id='1'><version>B.06</version></product>" +
            "<product name='Other'><version>A.01</version></product>" +
            "</versioncommand><versioncommand app='LC'><product name='Acq'><version>L.1</version></product></versioncommand>" +
            "</versionedapps></root>";

        static XmlDocument Load(string path)
        {
            var doc = new XmlDocument();
            doc.Load(path);
            return doc;
        }

        [Fact]
        public void UpdateReplacesAndAppendsGcmsProducts()
        {
            string src = Write("src.xml", Source), dst = Write("dst.xml", Target);
            Assert.Equal(0, Main("update", src, dst));
            XmlDocument doc = Load(dst);
            XmlNode acq = doc.SelectSingleNode("//versioncommand[@app='GCMS']/product[@name='Acq']");
            Assert.Equal("B.07", acq.InnerText);
            // The id attribute survives, so the existing element is updated rather than swapped
            // for the source's element.
            Assert.Equal("1", acq.Attributes["id"].Value);
            Assert.Equal("C.01", doc.SelectSingleNode("//versioncommand[@app='GCMS']/product[@name='Qual']").InnerText);
            // Other is absent from the source, so update keeps it.
            Assert.NotNull(doc.SelectSingleNode("//product[@name='Other']"));
            Assert.Equal("L.1", doc.SelectSingleNode("//versioncommand[@app='LC']/product[@name='Acq']").InnerText);
        }

        [Fact]
        public void RemoveTakesOutOnlyTheSourceProducts()
        {
            string src = Write("src.xml", Source), dst = Write("dst.xml", Target);
            // The command is upper-case here and lower-case in the update test, so command
            // matching ignores case.
            Assert.Equal(0, Main("REMOVE", src, dst));
            XmlDocument doc = Load(dst);
            Assert.Null(doc.SelectSingleNode("//versioncommand[@app='GCMS']/product[@name='Acq']"));
            Assert.NotNull(doc.SelectSingleNode("//versioncommand[@app='GCMS']/product[@name='Other']"));
            Assert.NotNull(doc.SelectSingleNode("//versioncommand[@app='LC']/product[@name='Acq']"));
        }

        [Fact]
        public void MissingTargetGetsACopyOfTheSource()
        {
            string src = Write("src.xml", Source), dst = Path.Combine(dir, "new.xml");
            Assert.Equal(0, Main("UPDATE", src, dst));
            // The target text must equal the source string exactly, not just match it
            // structurally.
            Assert.Equal(Source, File.ReadAllText(dst));
        }

        [Fact]
        public void RemoveFromAMissingTargetCreatesNoFile()
        {
            string src = Write("src.xml", Source), dst = Path.Combine(dir, "new.xml");
            Assert.Equal(0, Main("REMOVE", src, dst));
            // Remove against a missing target still returns 0 but writes nothing.
            Assert.False(File.Exists(dst));
        }

        [Fact]
        public void ACommentAmongTheSourceProductsIsSkipped()
        {
            // A comment node now sits before Qual, and update must still carry Qual's version
            // across.
            string src = Write("src.xml", Source.Replace("<product name='Qual'>", "<!-- qual --><product name='Qual'>"));
            string dst = Write("dst.xml", Target);
            Assert.Equal(0, Main("UPDATE", src, dst));
            Assert.Equal("C.01", Load(dst).SelectSingleNode("//versioncommand[@app='GCMS']/product[@name='Qual']").InnerText);
        }

        [Fact]
        public void ArgumentAndFileErrorsGiveTheirExitCodes()
        {
            string good = Write("src.xml", Source), bad = Write("bad.xml", "<root>");
            // The codes are 1 for a missing argument, 2 for an unknown command, 10 for a malformed
            // source and 11 for a malformed target.
            Assert.Equal(1, Main("UPDATE", good));
            Assert.Equal(2, Main("MERGE", good, good));
            Assert.Equal(10, Main("UPDATE", bad, good));
            Assert.Equal(11, Main("UPDATE", good, bad));
        }

        [Fact]
        public void ATargetWithoutAGcmsVersionCommandGivesExitCode11()
        {
            // A target that parses but has no GCMS versioncommand gets the same code as a
            // malformed target.
            string src = Write("src.xml", Source), dst = Write("dst.xml", "<root><versionedapps><versioncommand app='LC'/></versionedapps></root>");
            Assert.Equal(11, Main("UPDATE", src, dst));
        }
    }
}
