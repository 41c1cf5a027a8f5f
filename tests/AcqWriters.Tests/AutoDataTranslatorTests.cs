/*
 * Checks how AutoDataTranslator reads a ".D" acquisition folder. The first test expects the data
 * type to be picked from the raw file that is present, and expects translation to count as done
 * only when AcqData holds MSScan.bin and a Contents.xml with AcqStatus 2. It also expects a folder
 * that does not exist to be refused. The second test writes a shell script to act as the GC/MS
 * translator and names it in an AutoDataTranslatorConfig.xml beside the AutoDataTranslator
 * assembly. It then starts a translation and waits for that same "translated" state.
 */
using System;
using System.IO;
using Agilent.MassSpectrometry.DataAnalysis;
using Xunit;

namespace AcqWriters.Tests
{
    public class AutoDataTranslatorTests
    {
        [Fact]
        public void DetectsTranslatorAndTranslatedState()
        {
            using (var t = new TempDir())
            {
                // Both raw files are empty, so the type has to come from which file name is
                // present (DATA.MS for GC/MS, DAD1A.CH for LC/MS), not from file content.
                string gc = Path.Combine(t.Path, "gc.D");
                Directory.CreateDirectory(gc);
                File.WriteAllText(Path.Combine(gc, "DATA.MS"), "");
                string lc = Path.Combine(t.Path, "lc.D");
                Directory.CreateDirectory(lc);
                File.WriteAllText(Path.Combine(lc, "DAD1A.CH"), "");
                using (var a = new AutoDataTranslator(gc))
                {
                    Assert.Equal(AutoDataTranslator.DataFileType.GCMSChemStation, a.FileType);
                    // With no AcqData folder yet, the new GC folder must count as untranslated.
                    Assert.False(a.IsFileTranslated());
                }
                using (var a = new AutoDataTranslator(lc))
                    Assert.Equal(AutoDataTranslator.DataFileType.LCMSChemStation, a.FileType);

                Directory.CreateDirectory(Path.Combine(gc, "AcqData"));
                File.WriteAllText(Path.Combine(gc, "AcqData", "Contents.xml"), "<Contents><AcqStatus>1</AcqStatus></Contents>");
                File.WriteAllText(Path.Combine(gc, "AcqData", "MSScan.bin"), "");
                // AcqStatus 1 with MSScan.bin present still counts as not translated; only
                // rewriting the status to 2 below makes the static check true.
                Assert.False(AutoDataTranslator.IsFileTranslated(gc));
                File.WriteAllText(Path.Combine(gc, "AcqData", "Contents.xml"), "<Contents><AcqStatus>2</AcqStatus></Contents>");
                Assert.True(AutoDataTranslator.IsFileTranslated(gc));

                // The constructor throws for a ".D" path that was never created, instead of giving
                // an object with an unknown type.
                Assert.Throws<ApplicationException>(() => new AutoDataTranslator(Path.Combine(t.Path, "none.D")));
            }
        }

        [Fact]
        public void StartTranslation_RunsTheConfiguredTranslatorUntilTheDataIsTranslated()
        {
            using (var t = new TempDir())
            {
                string gc = Path.Combine(t.Path, "run.D");
                Directory.CreateDirectory(gc);
                // The raw file name is in lower case here, unlike DATA.MS in the first test.
                File.WriteAllText(Path.Combine(gc, "data.ms"), "");
                // A stand-in translator: it writes the AcqData of the folder it is given.
                string translator = Path.Combine(t.Path, "translate.sh");
                // The script produces exactly the two things the first test showed are needed for
                // IsFileTranslated to be true: AcqStatus 2 in Contents.xml and an MSScan.bin file.
                File.WriteAllText(translator, "#!/bin/sh\nmkdir -p \"$1/AcqData\"\necho '<Contents><AcqStatus>2</AcqStatus></Contents>' > \"$1/AcqData/Contents.xml\"\ntouch \"$1/AcqData/MSScan.bin\"\n");
                // The mode is set so the script can be started as a program. The test therefore
                // needs a Unix-like system with chmod and sh.
                System.Diagnostics.Process.Start("chmod", "+x " + translator).WaitForExit();
                string config = Path.Combine(Path.GetDirectoryName(typeof(AutoDataTranslator).Assembly.Location), "AutoDataTranslatorConfig.xml");
                // Only GCMSTranslatorPath is given. The finally block deletes the config again, so
                // this translator setting does not outlast the test.
                File.WriteAllText(config, "<AutoDataTranslatorConfig><GCMSTranslatorPath>" + translator + "</GCMSTranslatorPath></AutoDataTranslatorConfig>");
                try
                {
                    Assert.True(AutoDataTranslator.IsGCMSTranslatorInstalled());
                    using (var a = new AutoDataTranslator(gc))
                    {
                        a.StartTranslation();
                        // Must report true after the script has written AcqData; the test fails if
                        // that takes longer than the wait allows.
                        Assert.True(a.WaitForTranslationFinished(30, true));
                    }
                }
                finally { File.Delete(config); }
            }
        }
    }
}
