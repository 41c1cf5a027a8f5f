/*
 * Checks that the command-line parser fills a switch-annotated class from arguments and rejects an
 * unknown switch. It also checks that the usage text built from the same attributes appears in the
 * usage dialog with its title.
 */
using System;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.CommandLineParse;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UICommandLine;
using System.Windows.Forms;
using Xunit;

namespace QuantUI.Tests
{
    public class CommandLineTests
    {
        /// <summary>
        /// Each field tagged with CommandLineSwitch becomes a switch: a HasParameter switch takes
        /// its value after "=", and a bool switch is set just by being present.
        /// </summary>
        public class QuantArgs
        {
            [CommandLineSwitch("batch", Description = "Batch file to open", ParameterType = CommandLineParameterType.HasParameter, ParameterName = "file")]
            public string Batch;

            [CommandLineSwitch("readonly", Description = "Open the batch read-only")]
            public bool ReadOnly;
        }

        [Fact]
        public void Quant_arguments_parse_and_a_bad_switch_gets_the_usage_text()
        {
            var args = new QuantArgs();
            var parser = new CommandLineParser();
            parser.Parse(new[] { "/batch=C:\\b\\one.batch.bin", "/readonly" }, args);
            Assert.Equal("C:\\b\\one.batch.bin", args.Batch);
            Assert.True(args.ReadOnly);

            Assert.Throws<CommandLineException>(() => parser.Parse(new[] { "/nosuch" }, new QuantArgs()));
            // The usage text starts with the given title, shows a parameter switch as
            // name=<ParameterName> and includes each switch's description.
            string usage = CommonCommandLine.GetUsageText(typeof(QuantArgs), new CommandLineResources(null), "Quant UI");
            Assert.StartsWith("Quant UI", usage);
            Assert.Contains("batch=<file>", usage);
            Assert.Contains("Open the batch read-only", usage);
        }
    
        [Fact]
        public void ShowUsage_shows_the_usage_text_in_the_usage_dialog()
        {
            string shown = null, title = null;
            // Queued before ShowUsage, which blocks in the modal usage dialog until the callback
            // closes it.
            FileDialogTests.WhenShown(form =>
            {
                FileDialogTests.Shot(form);
                shown = FileDialogTests.Find<TextBox>(form, "m_textBox").Text;
                title = form.Text;
                form.Close();
            });
            // The cast on null selects the ShowUsage overload that takes a ResourceManager.
            Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils.Utilities.ShowUsage(null, typeof(QuantArgs), (System.Resources.ResourceManager)null, "Quant UI", "Usage", null);
            Assert.Equal("Usage", title);
            Assert.Contains("batch=<file>", shown);
        }
    }
}
