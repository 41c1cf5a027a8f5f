using System;
using System.IO;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.MSDChem.QDB;

namespace GCMSTranslator
{
    /// <summary>
    /// /QuantDB: the compound entries of an MSD quantitation results file's database to a
    /// quantitation data set (XML) of target compounds.
    /// </summary>
    internal class FormExportQuantDatabase : FormTranslationParameters
    {
        internal FormExportQuantDatabase(string inputFile, string outputFile)
        {
            Build("GC/MS quantitation database", "Quantitation results file", "Output quantitation data set (.xml)");
            textBoxInput.Text = inputFile;
            textBoxOutput.Text = outputFile;
        }

        protected override void Translate(string input, string output)
        {
            if (!File.Exists(input))
                throw new FileNotFoundException(input);
            QUANT_RSLTFILE_MEMMAP results = new QUANT_RSLTFILE_MEMMAP(input);
            results.Load();
            QuantitationDataSet qds = new QuantitationDataSet();
            qds.EnforceConstraints = false;
            for (short i = 0; i < results.mainResults.Count; i++)
            {
                QUANT_CPNDENTRY qce = results.mainResults[i].dbEntry;
                QuantitationDataSet.TargetCompoundRow row = qds.TargetCompound.NewTargetCompoundRow();
                row.BatchID = 0;
                row.SampleID = 0;
                row.CompoundID = i;
                row.CompoundName = qce.CompoundName;
                row.CASNumber = qce.CASid;
                qds.TargetCompound.AddTargetCompoundRow(row);
            }
            qds.WriteXml(output);
            Log(output + " (" + results.mainResults.Count + " compounds)");
        }
    }
}
