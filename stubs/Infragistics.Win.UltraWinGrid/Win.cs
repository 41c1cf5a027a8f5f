// Stands in for the grid suite's shared types (namespace Infragistics.Win): defaultable boolean, appearance, value lists.
using System.Collections.ObjectModel;

namespace Infragistics.Win
{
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

    public class Appearance
    {
        public TextTrimming TextTrimming { get; set; }

        public HAlign TextHAlign { get; set; }
    }

    public class ValueListItem
    {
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

    public class ValueList
    {
        private readonly ValueListItemsCollection m_items = new ValueListItemsCollection();

        public ValueListItemsCollection ValueListItems
        {
            get { return m_items; }
        }
    }
}
