/*
 * Property attributes that hold data only; none of them reads or acts on a property by itself.
 */
using System;

namespace BrilaTro
{
    /// <summary>
    /// Carries no value; its presence on a property is the whole signal.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class UseNamePeakAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class ReportAttribute : Attribute
    {
        public string Name { get; }
        /// <summary>
        /// Name is null when the attribute is applied without an argument, and the same holds for
        /// each attribute below.
        /// </summary>
        public ReportAttribute(string name = null) { Name = name; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class ExportAttribute : Attribute
    {
        public string Name { get; }
        public ExportAttribute(string name = null) { Name = name; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class ExportLineupAttribute : Attribute
    {
        public string Name { get; }
        public ExportLineupAttribute(string name = null) { Name = name; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class ExportLineupSampleGroupAttribute : Attribute
    {
        public string Name { get; }
        public ExportLineupSampleGroupAttribute(string name = null) { Name = name; }
    }
}
