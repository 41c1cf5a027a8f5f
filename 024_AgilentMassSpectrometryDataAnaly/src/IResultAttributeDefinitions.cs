using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Describes the result attributes an object supports: which, of what type, their short names and whether
    /// they belong in a table.
    /// </summary>
    public interface IResultAttributeDefinitions
    {
        ResultAttribute[] SupportedAttributes { get; }

        bool SuitableForTable(ResultAttribute attribute);

        Type Type(ResultAttribute attribute);

        string AbbreviatedName(ResultAttribute attribute);
    }
}
