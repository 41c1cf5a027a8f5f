/*
 * Saves a batch's attribute set to a binary stream and restores it, one field at a time in a
 * single fixed order. Write always emits every field in the newest layout. It turns null strings
 * into empty strings, stores enums by name, and returns the number of bytes written. Read follows
 * the same order but skips fields that older schema versions lack, using the version stored on the
 * object, so the public Read overload must set SchemaVersion before the internal one runs. On
 * read, a zero tick count or an empty string leaves several properties at their current values,
 * and an empty e-signature document ID is replaced with a new GUID.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// The BatchAttributesRecord class provides methods for reading and
    /// writing the data of a BatchAttributes object.
    /// </summary>
    public class BatchAttributesRecord
    {
        /// <summary>
        /// Write the BatchAttributes ba to the BinaryWriter bw object, returning
        /// the number of bytes written by 'bw'.
        /// </summary>
        /// <param name="ba"></param>
        /// <param name="bw"></param>
        /// <returns></returns>
        public static int Write(BatchAttributes ba, System.IO.BinaryWriter bw)
        {
            // The start position is recorded so that the return value counts only the bytes this
            // call adds, not the whole stream length.
            long offset = bw.BaseStream.Position;

            // Read takes this slot back as an Int64 and treats 0 as "no timestamp", so the binary
            // form of each timestamp must stay eight bytes.
            bw.Write(BinaryBatch.ToBinary(ba.AnalysisTimeStamp));
            // BinaryWriter.Write(string) throws on null, so each nullable string is swapped for an
            // empty string to keep the field present in the stream.
            bw.Write(ba.AnalystName == null ? "" : ba.AnalystName);
            bw.Write(ba.ApplyMultiplierISTD);
            bw.Write(ba.ApplyMultiplierSurrogate);
            bw.Write(ba.ApplyMultiplierMatrixSpike);
            bw.Write(ba.ApplyMultiplierTarget);
            bw.Write(ba.AuditTrail);
            bw.Write(ba.AuditTrailHashCode == null ? "" : ba.AuditTrailHashCode);
            bw.Write(ba.AuditTrailFileRevision == null ? "" : ba.AuditTrailFileRevision);
            bw.Write(ba.BatchDataPathFileName == null ? "" : ba.BatchDataPathFileName);
            bw.Write(ba.BatchName == null ? "" : ba.BatchName);
            // Enums are stored by member name and read back with Enum.Parse, so renaming an enum
            // member makes existing files unreadable.
            bw.Write(ba.BatchState.ToString());
            bw.Write(ba.BracketingType.ToString());
            bw.Write(BinaryBatch.ToBinary(ba.CalibrationLastUpdatedTimeStamp));
            bw.Write(ba.CorrelationWindow);
            bw.Write(BinaryBatch.ToBinary(ba.DAMethodLastAppliedTimeStamp));
            bw.Write(ba.DAMethodPathFileNameOrigin == null ? "" : ba.DAMethodPathFileNameOrigin);
            // Read takes this back with ReadInt32, so changing the type of DataVersion would shift
            // every field after it.
            bw.Write(ba.DataVersion);
            bw.Write(ba.IgnorePeaksNotFound);
            bw.Write(ba.LibraryPathFileName == null ? "" : ba.LibraryPathFileName);
            bw.Write(ba.NonReferenceWindow);
            bw.Write(ba.NonReferenceWindowPercentOrMinutes.ToString());
            bw.Write(ba.ReferenceWindow);
            bw.Write(ba.ReferenceWindowPercentOrMinutes.ToString());
            bw.Write(ba.RelativeISTD);
            // The writer always includes this field, but Read expects it only when the schema
            // version is at least 65541.
            bw.Write(ba.CCMaximumElapsedTimeInHours);
            bw.Write(BinaryBatch.ToBinary(ba.ReportGenerationStartedTimeStamp));
            bw.Write(ba.ReportGeneratorName == null ? "" : ba.ReportGeneratorName);
            bw.Write(ba.ReportResultsDataPathFileName == null ? "" : ba.ReportResultsDataPathFileName);
            bw.Write(ba.StandardAddition);
            bw.Write(ba.DynamicBackgroundSubtraction);
            bw.Write(ba.RefLibraryPathFileName == null ? "" : ba.RefLibraryPathFileName);
            bw.Write(ba.RefLibraryPatternPathFileName == null ? "" : ba.RefLibraryPatternPathFileName);
            bw.Write(ba.AnalyzeQuantVersion == null ? "" : ba.AnalyzeQuantVersion);
            bw.Write(ba.ReportQuantVersion == null ? "" : ba.ReportQuantVersion);
            bw.Write(ba.LibraryMethodPathFileName == null ? "" : ba.LibraryMethodPathFileName);
            bw.Write(ba.ComplianceName == null ? "" : ba.ComplianceName);
            bw.Write(ba.ComplianceVersion == null ? "" : ba.ComplianceVersion);
            bw.Write(ba.ComplianceServer == null ? "" : ba.ComplianceServer);
            bw.Write(ba.FeatureDetection);
            bw.Write(ba.RepositoryRevisionNumber == null ? "" : ba.RepositoryRevisionNumber);
            bw.Write(ba.UseProfileData);
            bw.Write(ba.ESignatureDocumentID == null ? string.Empty : ba.ESignatureDocumentID);
            // The order of these writes must match the read order in Read exactly, because the
            // stream carries no field names or lengths.
            bw.Write(ba.ESignatureLocked);

            // The byte count is cast to int, so a single record is assumed to be smaller than
            // int.MaxValue bytes.
            return (int)(bw.BaseStream.Position - offset);
        }

        /// <summary>
        /// Read a BatchAttributes in from the BinaryReader br object and set the
        /// data of BatchAttributes ba to the values read.
        /// </summary>
        /// <param name="ba"></param>
        /// <param name="br"></param>
        /// <param name="schemaVersion"></param>
        public static void Read(BatchAttributes ba, System.IO.BinaryReader br, int schemaVersion)
        {
            // The version must be stored before reading, because every version check in the
            // internal Read uses ba.SchemaVersion.
            ba.SchemaVersion = schemaVersion;
            Read(ba, br);
        }

        /// <summary>
        /// Callers of this overload must already have set ba.SchemaVersion, otherwise the version
        /// checks will read the wrong set of fields.
        /// </summary>
        internal static void Read(BatchAttributes ba, System.IO.BinaryReader br)
        {
            Int64 tickCount = br.ReadInt64();

            // A tick count of 0 means no timestamp was saved, and the property keeps whatever
            // value it had before.
            if (tickCount != 0)
            {
                ba.AnalysisTimeStamp = BinaryBatch.FromBinary(tickCount, ba.SchemaVersion);
            }

            // Strings such as this one are assigned without checking for empty, so a null name
            // that was saved comes back as "" and not as null.
            ba.AnalystName = br.ReadString();
            ba.ApplyMultiplierISTD = br.ReadBoolean();
            ba.ApplyMultiplierSurrogate = br.ReadBoolean();

            // Fields added in later schemas are read only when the stream's version includes them.
            // For example, at version 65550 this boolean is not present, and the next byte belongs
            // to ApplyMultiplierTarget.
            if (ba.SchemaVersion >= 65556)
            {
                ba.ApplyMultiplierMatrixSpike = br.ReadBoolean();
            }

            ba.ApplyMultiplierTarget = br.ReadBoolean();
            ba.AuditTrail = br.ReadBoolean();

            if (ba.SchemaVersion >= 65605)
            {
                ba.AuditTrailHashCode     = br.ReadString();
                ba.AuditTrailFileRevision = br.ReadString();
            }

            ba.BatchDataPathFileName = br.ReadString();
            ba.BatchName = br.ReadString();
            // Enum.Parse throws if the stored name does not match a member of the enum, and that
            // aborts the whole read.
            ba.BatchState = (BatchState)System.Enum.Parse(typeof(BatchState), br.ReadString());
            ba.BracketingType = (BracketingType)System.Enum.Parse(typeof(BracketingType), br.ReadString());
            Int64 calTimeTickCount = br.ReadInt64();

            if (calTimeTickCount != 0)
            {
                ba.CalibrationLastUpdatedTimeStamp = BinaryBatch.FromBinary(calTimeTickCount, ba.SchemaVersion);
            }

            ba.CorrelationWindow = br.ReadDouble();
            Int64 daMethodLastAppliedToBatchTicks = br.ReadInt64();

            if (daMethodLastAppliedToBatchTicks != 0)
            {
                ba.DAMethodLastAppliedTimeStamp = BinaryBatch.FromBinary(daMethodLastAppliedToBatchTicks, ba.SchemaVersion);
            }

            string tmpStr = br.ReadString();

            // An empty string means no value was saved, so the property is left unchanged and not
            // set to "".
            if (tmpStr != "")
            {
                ba.DAMethodPathFileNameOrigin = tmpStr;
            }

            ba.DataVersion = br.ReadInt32();
            ba.IgnorePeaksNotFound = br.ReadBoolean();
            string tmpLibraryPathFileName = br.ReadString();

            if (tmpLibraryPathFileName != "")
            {
                ba.LibraryPathFileName = tmpLibraryPathFileName;
            }

            ba.NonReferenceWindow = br.ReadDouble();
            ba.NonReferenceWindowPercentOrMinutes =
                (RTRecognitionWindowUnits)System.Enum.Parse(typeof(RTRecognitionWindowUnits), br.ReadString());

            // Only version 65540 has an extra boolean at this position. It must still be consumed
            // so that ReferenceWindow is read from the correct offset.
            if (ba.SchemaVersion == 65540)
            {
                // Read but ignore. For version 65540 "is RT specified in minutes?" is specified
                // by ReferenceWindowPercentOrMinutes and NonReferenceWindowPercentOrMinutes.
                br.ReadBoolean();
            }

            ba.ReferenceWindow = br.ReadDouble();
            ba.ReferenceWindowPercentOrMinutes = 
                (RTRecognitionWindowUnits)System.Enum.Parse(typeof(RTRecognitionWindowUnits), br.ReadString());
            ba.RelativeISTD = br.ReadBoolean();

            // For versions below 65541 this double is absent, and CCMaximumElapsedTimeInHours
            // keeps its prior value.
            if (ba.SchemaVersion >= 65541)
            {
                ba.CCMaximumElapsedTimeInHours = br.ReadDouble();
            }

            Int64 reportGeneratedTicks = br.ReadInt64();

            if (reportGeneratedTicks != 0)
            {
                ba.ReportGenerationStartedTimeStamp = BinaryBatch.FromBinary(reportGeneratedTicks, ba.SchemaVersion);
            }

            string tmpReportGeneratorName = br.ReadString();

            if (tmpReportGeneratorName != "")
            {
                ba.ReportGeneratorName = tmpReportGeneratorName;
            }

            string tmpReportResultsDataPathFileName = br.ReadString();

            if (tmpReportResultsDataPathFileName != "")
            {
                ba.ReportResultsDataPathFileName = tmpReportResultsDataPathFileName;
            }

            ba.StandardAddition = br.ReadBoolean();

            if (ba.SchemaVersion >= 65543)
            {
                ba.DynamicBackgroundSubtraction = br.ReadBoolean();
            }

            if (ba.SchemaVersion >= 65549)
            {
                string tmpRefLibraryPathFileName = br.ReadString();

                if (tmpRefLibraryPathFileName != "")
                {
                    ba.RefLibraryPathFileName = tmpRefLibraryPathFileName;
                }
            }

            if (ba.SchemaVersion >= 65554)
            {
                string tmpRefLibraryPatternPathFileName = br.ReadString();

                if (tmpRefLibraryPatternPathFileName != "")
                {
                    ba.RefLibraryPatternPathFileName = tmpRefLibraryPatternPathFileName;
                }
            }

            // Both quant version strings arrive in the same schema. Two separate checks are used,
            // but the order Analyze then Report has to stay the same as the writer's.
            if (ba.SchemaVersion >= 65555)
            {
                string tmpAnalysisQuantVersion = br.ReadString();
                if (tmpAnalysisQuantVersion != "")
                {
                    ba.AnalyzeQuantVersion = tmpAnalysisQuantVersion;
                }
            }
            if (ba.SchemaVersion >= 65555)
            {
                string tmpReportGenQuantVersion = br.ReadString();
                if (tmpReportGenQuantVersion != "")
                {
                    ba.ReportQuantVersion = tmpReportGenQuantVersion;
                }
            }

            if (ba.SchemaVersion >= 65561)
            {
                string tmpLibraryMethodPathFileName = br.ReadString();
                if (tmpLibraryMethodPathFileName != "")
                {
                    ba.LibraryMethodPathFileName = tmpLibraryMethodPathFileName;
                }
            }
            
            // The compliance strings are assigned directly, so empty values that were saved
            // replace any existing values.
            if (ba.SchemaVersion >= 65571)
            {
                ba.ComplianceName   = br.ReadString();
                ba.ComplianceVersion = br.ReadString();
                ba.ComplianceServer  = br.ReadString();
            }
            
            if (ba.SchemaVersion >= 65574)
            {
                ba.FeatureDetection = br.ReadBoolean();
            }

            if (ba.SchemaVersion >= 65589)
            {
                ba.RepositoryRevisionNumber = br.ReadString();
            }
            
            if (ba.SchemaVersion >= 65590)
            {
                ba.UseProfileData = br.ReadBoolean();
            }
            
            // The document ID and the lock flag came in together and are read as a pair. Older
            // streams supply neither.
            if (ba.SchemaVersion >= 65616)
            {
                ba.ESignatureDocumentID = br.ReadString();
                ba.ESignatureLocked = br.ReadBoolean();
            }

            // When no ID has been read and ba has none, a new GUID is generated, so reading the
            // same older file twice produces different IDs.
            if (string.IsNullOrEmpty(ba.ESignatureDocumentID))
            {
                ba.ESignatureDocumentID = System.Guid.NewGuid().ToString();
            }
        }
    }
}
