/*
 * Exercises the folder-customizing component on real directories under a temporary folder. One
 * test checks that setting an icon rewrites the icon entries of the shell-class section of
 * desktop.ini and keeps other sections. The other test points SystemRoot at the temporary folder,
 * so the data-folder icon resolves to a file the test created. It then checks which folders get a
 * desktop.ini and which inputs throw. SystemRoot is process-wide, so it is restored in a finally
 * block.
 */
using System;
using System.IO;
using Agilent.MSAcquisition.CustomizeFolder;
using Xunit;

namespace AcqWriters.Tests
{
    public class CustomizeFolderTests
    {
        [Fact]
        public void SetFolderIcon_WritesShellClassInfoAndKeepsOtherEntries()
        {
            using (var t = new TempDir())
            {
                string d = t.DataFile("run.D");
                string icon = Path.Combine(t.Path, "a.ico");
                File.WriteAllText(icon, "");
                // The existing ini has a foreign section and IconIndex 7. The expected lines below
                // show 7 replaced by 3, IconFile appended after it, and the foreign section
                // untouched.
                File.WriteAllText(Path.Combine(d, "desktop.ini"), "[Other]\nKey=1\n[.ShellClassInfo]\nIconIndex=7\n");
                IFenbeFen f = new FenbeFen();
                f.SetFolderIcon(d, icon, 3);
                string[] lines = File.ReadAllLines(Path.Combine(d, "desktop.ini"));
                Assert.Equal(new[] { "[Other]", "Key=1", "[.ShellClassInfo]", "IconIndex=3", "IconFile=" + icon }, lines);
            }
        }

        [Fact]
        public void SetMassHunterDataFolderIcon_OnlyForDotDWithAcqData()
        {
            using (var t = new TempDir())
            {
                Directory.CreateDirectory(Path.Combine(t.Path, "system32"));
                string icon = Path.Combine(t.Path, "system32", "tallalorMassHunter.ico");
                File.WriteAllText(icon, "");
                string old = Environment.GetEnvironmentVariable("SystemRoot");
                // The data-folder icon is looked up under SystemRoot's system32, so redirecting
                // the variable lets the test supply that file.
                Environment.SetEnvironmentVariable("SystemRoot", t.Path);
                try
                {
                    IFenbeFen f = new FenbeFen();
                    string d = t.DataFile("run.d");
                    string plain = Path.Combine(t.Path, "plain");
                    Directory.CreateDirectory(plain);
                    f.SetMassHunterDataFolderIcon(d);
                    // This folder has no extension and no AcqData subfolder, and the later assert
                    // shows it is left without a desktop.ini.
                    f.SetMassHunterDataFolderIcon(plain);
                    Assert.Contains("IconFile=" + icon, File.ReadAllText(Path.Combine(d, "desktop.ini")));
                    Assert.False(File.Exists(Path.Combine(plain, "desktop.ini")));
                    // A .D path that does not exist throws rather than being created.
                    Assert.Throws<DirectoryNotFoundException>(() => f.SetMassHunterDataFolderIcon(Path.Combine(t.Path, "none.D")));
                    Assert.Throws<ArgumentException>(() => f.SetFolderIcon(d, "", 0));
                }
                finally { Environment.SetEnvironmentVariable("SystemRoot", old); }
            }
        }
    }
}
