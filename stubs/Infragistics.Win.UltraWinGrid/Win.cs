// Stands in for the grid suite's shared types (namespace Infragistics.Win): defaultable boolean, appearance, value lists.
using System.Collections.ObjectModel;

namespace Infragistics.Win
{
    /// <summary>
    /// The shared types here keep only a few members: the appearance has text trimming, alignment
    /// and three colors, without the real class's font and image settings, and a value list's
    /// Dispose just sets Disposed.
    /// </summary>
    public enum DefaultableBoolean
    {
        Default,
        True,
        False
    }

    public enum TextTrimming
    {
        Default,
        None,
        Character,
        Word,
        EllipsisCharacter,
        EllipsisWord,
        EllipsisPath
    }

    public enum HAlign
    {
        Default,
        Left,
        Center,
        Right
    }

    public class AppearanceBase
    {
        public TextTrimming TextTrimming { get; set; }

        public HAlign TextHAlign { get; set; }

        public System.Drawing.Color BackColor { get; set; }

        public System.Drawing.Color ForeColor { get; set; }

        public System.Drawing.Color BorderColor { get; set; }

        public void ResetBackColor() { BackColor = System.Drawing.Color.Empty; }

        public void ResetForeColor() { ForeColor = System.Drawing.Color.Empty; }

        public void ResetBorderColor() { BorderColor = System.Drawing.Color.Empty; }
    }

    public class Appearance : AppearanceBase
    {
    }

    public class ValueListItem
    {
        public ValueListItem()
        {
        }

        public ValueListItem(object dataValue, string displayText)
        {
            DataValue = dataValue;
            DisplayText = displayText;
        }

        public object DataValue { get; set; }

        public string DisplayText { get; set; }

        public override string ToString()
        {
            return DisplayText;
        }
    }

    public class ValueListItemsCollection : Collection<ValueListItem>
    {
        public ValueListItem Add(object dataValue, string displayText)
        {
            var item = new ValueListItem(dataValue, displayText);
            Add(item);
            return item;
        }
    }

    public class ValueList : Infragistics.Shared.SubObjectBase, System.IDisposable
    {
        public bool Disposed { get; private set; }

        public void Dispose()
        {
            Disposed = true;
        }

        private readonly ValueListItemsCollection m_items = new ValueListItemsCollection();

        public ValueListItemsCollection ValueListItems
        {
            get { return m_items; }
        }
    }
}
