/*
 * Tracks highlight state of items keyed by Int32 ids: query which or whether any are highlighted,
 * set all or a given list, highlight only a list, or delete the highlighted items.
 */
using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IItemHighlighting
    {
        List<Int32> GetHighLightedItems();
        Boolean DeleteAllHighlightedItems();
        Boolean IsAnyItemHighLighted();

        void SetAllItems(Boolean bHighLighted);
        void SetHighlightOfItems(List<Int32> itemIDs, Boolean bHighlighted);
        void HighlightOnlyItems(List<Int32> itemIDs);
    }
}
