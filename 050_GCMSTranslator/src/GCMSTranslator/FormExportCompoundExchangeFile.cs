/*
 * Loads a compound exchange file and copies its compounds into a quantitation data set. Each
 * compound becomes one target compound row, and each of its qualifiers becomes one target
 * qualifier row. A running compound id links each qualifier row to its compound row. The data set
 * is then written as XML, and the log line reports how many compounds were read.
 */
using System;
using System.IO;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;

namespace GCMSTranslator
{
    /// <summary>
    /// /CEF: a compound exchange file to a quantitation data set (XML) of its target compounds and
    /// qualifiers.
    /// </summary>
    internal class FormExportCompoundExchangeFile : FormTranslationParameters
    {
        internal FormExportCompoundExchangeFile(string inputFile, string outputFile)
        {
            Build("Compound exchange file (CEF)", "CEF file", "Output quantitation data set (.xml)");
            textBoxInput.Text = inputFile;
            textBoxOutput.Text = outputFile;
        }

        protected override void Translate(string input, string output)
        {
            if (!File.Exists(input))
                throw new FileNotFoundException(input);
            CompoundExchangeFormatFile cef = new CompoundExchangeFormatFile();
            cef.Load(input);
            QuantitationDataSet qds = new QuantitationDataSet();
            // With constraints off, the data set does not check unique or foreign-key constraints
            // while these partly filled rows are added.
            qds.EnforceConstraints = false;
            short compoundId = 0;
            // The id goes up in the loop's iterator part, so after the loop it equals the compound
            // count: three compounds get ids 0, 1 and 2, and the log says "3 compounds".
            for (CompoundExchangeFormatFile.Compound c = cef.GetNextCompound(); c != null; c = cef.GetNextCompound(), compoundId++)
            {
                QuantitationDataSet.TargetCompoundRow row = qds.TargetCompound.NewTargetCompoundRow();
                row.BatchID = 0;
                row.SampleID = 0;
                row.CompoundID = compoundId;
                row.CompoundName = c.Name;
                row.MZ = c.TargetSignalMassToCharge;
                row.RetentionTime = c.TargetRetentionTimeInMinutes;
                qds.TargetCompound.AddTargetCompoundRow(row);
                // Qualifier ids start again at 0 for each compound, so a qualifier is identified
                // by its compound id together with its qualifier id.
                short qualifierId = 0;
                foreach (CompoundExchangeFormatFile.Qualifier q in c.Qualifiers)
                {
                    QuantitationDataSet.TargetQualifierRow qrow = qds.TargetQualifier.NewTargetQualifierRow();
                    qrow.BatchID = 0;
                    qrow.SampleID = 0;
                    // This is the same id as the compound row just added, which ties the qualifier
                    // to its compound.
                    qrow.CompoundID = compoundId;
                    qrow.QualifierID = qualifierId++;
                    qrow.MZ = q.MassToCharge;
                    qrow.RelativeResponse = q.RelativeResponse;
                    qds.TargetQualifier.AddTargetQualifierRow(qrow);
                }
            }
            qds.WriteXml(output);
            Log(output + " (" + compoundId + " compounds)");
        }
    }
}
