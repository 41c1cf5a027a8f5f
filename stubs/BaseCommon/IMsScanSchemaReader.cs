// Stands in for the data-system reader of MSScan.xsd (shared BaseCommon assembly): the fields of a scan
// record in file order (numbered from 1), their binary types, and the sections they belong to.
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IMsScanSchemaReader
    {
        void ReadSchema(string schemaFile);
        bool ValidateSchema(out string errorMessage);
        int SchemaVersion { get; }
        int Count { get; }
        MsScanHdrField Field(int fieldNumber);
        int FieldNumber(MsScanHdrField field);
        bool ContainsKey(MsScanHdrField field);
        DataFileValueDataType FieldValueType(MsScanHdrField field);
        List<MsScanHdrField> ComplexFieldsInOrder { get; }
    }
}
