/*
 * Declares a named table by its column definitions, row values and key attribute; NextLevel
 * returns another ITableDefinition, so tables can chain level by level.
 */
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface ITableDefinition
    {
        string TableName { get; }
        IResultAttributeDefinitions ColumnDefinitions { get; }
        List<IResultAttributes> RowValues { get; }
        ITableDefinition NextLevel { get; }
        ResultAttribute KeyAttribute { get; }
    }
}
