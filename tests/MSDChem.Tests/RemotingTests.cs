using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.MSDChemCmd;
using Xunit;

namespace MSDChem.Tests
{
    /// <summary>DDE commands against a second command processor serving on this machine.</summary>
    public class RemotingTests
    {
        [Fact]
        public void DdeCommandsReachTheServerInAnotherProcess()
        {
            int port = new Random().Next(20000, 30000);
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MSDChemCmd.exe") + "\" /DDENAME=CPTest" + port + " \"shared = 42\"")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            };
            using (Process server = Process.Start(start))
            {
                try
                {
                    Assert.Equal("42", server.StandardOutput.ReadLine());
                    CommandProcessor cp = Program.CreateCommandProcessor(TextWriter.Null);
                    cp.PerformCmd("ch = DDEINITIATE(\"CPTest" + port + "\", \"\")");
                    cp.PerformCmd("DDEREQUEST ch, \"shared\", v");
                    cp.PerformCmd("DDEPOKE ch, \"poked\", \"7\"");
                    cp.PerformCmd("DDEEXECUTE ch, \"z = poked * 2\"");
                    cp.PerformCmd("DDEREQUEST ch, \"z\", w");
                    double channel, v, w;
                    cp.GetScalar("ch", out channel);
                    cp.GetScalar("v", out v);
                    cp.GetScalar("w", out w);
                    Assert.Equal(port, channel);
                    Assert.Equal(42, v);
                    Assert.Equal(14, w);
                }
                finally
                {
                    server.StandardInput.Close();
                    if (!server.WaitForExit(10000))
                    {
                        server.Kill();
                    }
                }
            }
        }
    }
}
