using System;
using System.IO;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.MSDChem.QDB;

namespace GCMSTranslator
{
    /// <summary>
    /// /QuantDB: the compounds of an MSD quantitation database to a quantitation data set (XML):
    /// each target compound or ISTD with its target ion and expected retention time, and its
    /// qualifier ions with their relative responses.
    /// </summary>
    internal class FormExportQuantDatabase : FormTranslationParameters
    {
        internal FormExportQuantDatabase(string inputFile, string outputFile)
        {
            Build("GC/MS quantitation database", "Quantitation database file", "Output quantitation data set (.xml)");
            textBoxInput.Text = inputFile;
            textBoxOutput.Text = outputFile;
        }

        protected override void Translate(string input, string output)
        {
            if (!File.Exists(input))
                throw new FileNotFoundException(input);
            QUANT_QDB_MEMMAP qdb = new QUANT_QDB_MEMMAP();
            qdb.LoadQuantDatabase(input);
            QuantitationDataSet qds = new QuantitationDataSet();
            qds.EnforceConstraints = false;
            short istdId = -1;
            for (short i = 0; i < qdb.dbRec.Count; i++)
            {
                QUANT_CPNDENTRY qce = qdb.dbRec[i];
                QuantitationDataSet.TargetCompoundRow row = qds.TargetCompound.NewTargetCompoundRow();
                row.BatchID = 0;
                row.SampleID = 0;
                row.CompoundID = i;
                row.CompoundName = qce.CompoundName;
                row.CASNumber = qce.CASid;
                row.CompoundType = qce.IsIstd ? "ISTD" : "Target";
                row.ISTDFlag = qce.IsIstd;
                if (qce.IsIstd)
                    istdId = i;
                else if (istdId >= 0)
                    row.ISTDCompoundID = istdId;
                // m/z in 20ths (negative for SIM), times in milliseconds.
                row.MZ = Math.Abs((int)qce.TargetMz20ths) / 20d;
                row.RetentionTime = qce.TargetRTMsec / 60000d;
                row.ConcentrationUnits = qce.ConcentrationUnitsName;
                qds.TargetCompound.AddTargetCompoundRow(row);
                short qualifierId = 0;
                for (int q = 0; q < qce.qualifier_ion.Length; q++)
                {
                    if (qce.qualifier_ion[q] == null || !qce.QualifierExists(q))
                        continue;
                    QuantitationDataSet.TargetQualifierRow qrow = qds.TargetQualifier.NewTargetQualifierRow();
                    qrow.BatchID = 0;
                    qrow.SampleID = 0;
                    qrow.CompoundID = i;
                    qrow.QualifierID = qualifierId++;
                    qrow.MZ = qce.GetQualifierMz20ths(q) / 20d;
                    // The database keeps a fraction of the target response; the data set takes percent.
                    qrow.RelativeResponse = qce.GetQualifierRelResp(q) * 100.0;
                    qds.TargetQualifier.AddTargetQualifierRow(qrow);
                }
            }
            qds.WriteXml(output);
            Log(output + " (" + qdb.dbRec.Count + " compounds)");
        }
    }
}
