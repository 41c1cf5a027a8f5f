/*
 * Builds a data folder with sample_info.xml, sequence.xml and a retention index calibration, then
 * has DataFileInfo import it. The test fixes which source wins when the two XML files both give a
 * value, and how calibration validity is derived from the stored times.
 */
using System;
using System.IO;
using Xunit;

namespace BrilaTro.Tests
{
    public class DataFileInfoTests
    {
        /// <summary>
        /// Fields are matched by Name; the Position field is expected to lose to the Vial in the
        /// sequence.
        /// </summary>
        const string SampleInfo = @"<?xml version=""1.0"" encoding=""utf-8""?>
<SampleInfo>
  <Version>1</Version>
  <Field><Name>Sample Name</Name><DisplayName>Sample Name</DisplayName><Value>Olive oil 3</Value><DataType>String</DataType></Field>
  <Field><Name>Operator Name</Name><DisplayName>Operator</DisplayName><Value>anna</Value></Field>
  <Field><Name>Acq Method</Name><DisplayName>Method</DisplayName><Value>fames.m</Value></Field>
  <Field><Name>AcqTime</Name><DisplayName>Acquired Time</DisplayName><Value>2024-03-04T05:06:07</Value></Field>
  <Field><Name>Dilution</Name><DisplayName>Dilution</DisplayName><Value>2.5</Value></Field>
  <Field><Name>Sample Position</Name><DisplayName>Position</DisplayName><Value>dummy</Value></Field>
</SampleInfo>";

        const string Sequence = @"<?xml version=""1.0"" encoding=""utf-8""?>
<SequenceDataSet>
  <Sequence><SampleInformation>cold pressed</SampleInformation><Comment>from the sequence</Comment><AcqMethodFileName>fames2.m</AcqMethodFileName><Vial>12</Vial></Sequence>
</SequenceDataSet>";

        [Fact]
        public void SampleInfoOfADataFolderIsImported()
        {
            using (var folder = new TempFolder())
            {
                var dotD = folder.File("Oil3.D");
                Directory.CreateDirectory(Path.Combine(dotD, "AcqData"));
                File.WriteAllText(Path.Combine(dotD, "AcqData", "sample_info.xml"), SampleInfo);
                File.WriteAllText(Path.Combine(dotD, "AcqData", "sequence.xml"), Sequence);
                // The C11 row has FID time 0, which leaves one FID point against two TIC points.
                new RiCal { new RiCalRow("C10", null, 1000, 5, 5.1), new RiCalRow("C11", null, 1100, 6, 0) }
                    .WriteToDataFile(new DataFile(dotD), true);

                var info = new DataFileInfo(dotD);
                info.ImportSampleInfo();

                Assert.Equal("Olive oil 3", info.SampleName);
                Assert.Equal("anna", info.OperatorName);
                Assert.Equal("fames2.m", info.AcqMethod); // the sequence overrides the sample info
                Assert.Equal(new DateTime(2024, 3, 4, 5, 6, 7), info.AcqDateTime);
                Assert.Equal(2.5, info.Dilution);
                Assert.Equal("cold pressed", info.SampleInformation);
                Assert.Equal("from the sequence", info.Comment);
                // The vial comes from the sequence, not from the Position field in the sample
                // info.
                Assert.Equal("12", info.Vial);
                Assert.True(info.TicRiCalValid);
                // One FID point cannot give a calibration, as with the single point in
                // CoreTypesTests.
                Assert.False(info.FidRiCalValid); // one FID time only
                Assert.False(info.MassHunterData);
            }
        }
    }
}
