using System;
using EvteRio.Windows.iGridLib;

namespace BrilaTro.Grid
{
    // The attributes Grid.SetupColumns and the enum drop-downs read by reflection.

    /// <summary>Makes the property a grid column with this header text.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class GridColumnAttribute : Attribute
    {
        public GridColumnAttribute(string value) { Value = value; }
        public string Value { get; }
    }

    /// <summary>Tool tip of the column's header.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class GridToolTipAttribute : Attribute
    {
        public GridToolTipAttribute(string value) { Value = value; }
        public string Value { get; }
    }

    /// <summary>The column's cells cannot be edited.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class GridReadOnlyAttribute : Attribute
    {
    }

    /// <summary>Format string of the column's cells.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class GridFormatAttribute : Attribute
    {
        public GridFormatAttribute(string value) { Value = value; }
        public string Value { get; }
    }

    /// <summary>Text alignment of the column's cells.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class GridContentAlignAttribute : Attribute
    {
        public GridContentAlignAttribute(iGContentAlignment value) { Value = value; }
        public iGContentAlignment Value { get; }
    }

    /// <summary>Back colour (a known colour name) of cells and drop-down items holding this enum value.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class GridEnumColorAttribute : Attribute
    {
        public GridEnumColorAttribute(string colorName) { ColorName = colorName; }
        public string ColorName { get; }
    }

    /// <summary>Text shown for this enum value instead of its name.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class GridEnumFriendlyNameAttribute : Attribute
    {
        public GridEnumFriendlyNameAttribute(string friendlyName) { FriendlyName = friendlyName; }
        public string FriendlyName { get; }
    }
}
