using System;
using System.Collections.Generic;
using System.Windows.Forms;


namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Event Args used toindicate that highlight state should change
    /// If element ID is -1, all items should be mashoff highlighted
    /// </summary>
    public class UIUpdateHighlightEventArgs : EventArgs
    {
        /// <summary>
        /// The ID is stored without any range check and cannot change after construction.
        /// </summary>
        private int m_ElementID;

        public UIUpdateHighlightEventArgs(int elementID) 
            : base()
        {
            m_ElementID = elementID;
        }
        public int ElementId
        {
            get
            {
                return m_ElementID;
            }
        }
    } // end of class


    /// <summary>
    /// Event Args used togenerically indicate the Mark Peak State should Change
    /// </summary>
    public class UIUpdateMarkEventArgs : EventArgs
    {
        /// <summary>
        /// This has the same shape as UIUpdateHighlightEventArgs. The ID is stored unchecked and is
        /// read-only afterwards.
        /// </summary>
        private int m_ElementID;

        public UIUpdateMarkEventArgs(int elementID)
            : base()
        {
            m_ElementID = elementID;
        }
        public int ElementId 
        {
            get 
            {
                return m_ElementID;
            }
        }
    } // end of class


    /// <summary>
    /// Event Args to updat ehighlight state of a collection of elements
    /// </summary>
    public class UIUpdateHighlightManyEventArgs : EventArgs
    {
        /// <summary>
        /// The array is kept by reference, not copied. Later changes the raiser makes to it are
        /// seen by every handler.
        /// </summary>
        private ItemStateChange[] m_Items;


        public UIUpdateHighlightManyEventArgs(ItemStateChange[] items)
            : base()
        {
            m_Items = items;
        }
        public ItemStateChange[] Items
        {
            get
            {
                return m_Items;
            }
        }
    } // end of class


    /// <summary>
    /// Event Args used to request a context menu be presented
    /// </summary>
    public class UIDisplayContextMenuEventArgs : EventArgs
    {
        /// <summary>
        /// These are protected so the plot and table subclasses can read them directly. All three
        /// are stored as passed, and peakNumbers is not copied.
        /// </summary>
        protected ContextMenuLocation m_location;
        protected IDataItem m_dataItem;
        protected int[] m_peakNumbers;
        /// <summary>
        /// Indication of where the context menu will be displayed
        /// </summary>
        public UIDisplayContextMenuEventArgs(ContextMenuLocation location, IDataItem dataItem, int[] peakNumbers)
            : base()
        {
            m_location = location;
            m_dataItem = dataItem;
            m_peakNumbers = peakNumbers;
        }

        public ContextMenuLocation Location
        {
            get
            {
                return m_location;
            }
        }

        /// <summary>
        /// DataItem that the user has region over that the context menu was requested for.
        /// </summary>
        public IDataItem DataItem
        {
            get
            {
                return m_dataItem;
            }
        }
        /// <summary>
        /// The PeakNumber of the peak that user has region over if any.
        /// </summary>
        public int[] PeakNumbers
        {
            get
            {
                return m_peakNumbers;
            }
        }
    } //end of class


    /// <summary>
    /// Event Args to requestion a context menu
    /// </summary>
    public class UIDisplayPlotContextMenuEventArgs : UIDisplayContextMenuEventArgs
    {
        /// <summary>
        /// Location, data item and peak numbers go to the base class. The items array and range
        /// collection are held by reference.
        /// </summary>
        private IDataItem[] m_items;
        private RangeCollection m_ranges;
        private bool m_unzoom;
        private bool m_AnnotationCaliperClicked;

        /// <summary>
        /// Indicates the Area where the context menu will be displayed
        /// </summary>
        public UIDisplayPlotContextMenuEventArgs(ContextMenuLocation location,
                IDataItem dataItem, int[] peakNumbers,
                IDataItem[] items, RangeCollection ranges, bool unzoom, bool annotationCaliperClicked)
            : base(location, dataItem, peakNumbers)
        {
            m_items = items;
            m_ranges = ranges;
            m_unzoom = unzoom;
            m_AnnotationCaliperClicked = annotationCaliperClicked;
        }

        /// <summary>
        /// DataItem that the user has region over that the context menu was requested for.
        /// </summary>
        public IDataItem[] Items
        {
            get
            {
                return m_items;
            }
        }
        public RangeCollection Ranges
        {
            get
            {
                return m_ranges;
            }
        }
        /// <summary>
        /// Inidicates whether the context menu should display an unzoom option
        /// </summary>
        public bool Unzoom
        {
            get
            {
                return m_unzoom;
            }
        }

        /// <summary>
        /// Inidicates whether the context menu dipslayed because of the user right click on annotation caliper object
        /// </summary>
        public bool ClickOnAnnotationCaliper
        {
            get
            {
                return m_AnnotationCaliperClicked;
            }
        }
    } // end of class


    /// <summary>
    /// Event Args for request a context menu for a Table
    /// </summary>
    public class UIDisplayTableContextMenuEventArgs : UIDisplayContextMenuEventArgs
    {
        /// <summary>
        /// All values are stored as passed. The column arrays are not copied, so handlers see any
        /// later change the raiser makes to them.
        /// </summary>
        private int m_level;

        private string[] m_hiddenColumns;
        private string[] m_visibleColumns;
        private string m_indicatedColumn;
        private IResultAttributeDefinitions m_resultAttributeDefinitions;

        private int m_colscrollRegion;

        public UIDisplayTableContextMenuEventArgs(ContextMenuLocation location, IDataItem dataItem,
            int[] peakNumbers, int level, string[] hiddenColumns, 
            string[] visibleColumns, string indicatedColumn, IResultAttributeDefinitions resultAttributeDefintions, int columnScrollRegionIndex)
            : base(location, dataItem, peakNumbers)
        {
            m_level = level;
            m_hiddenColumns = hiddenColumns;
            m_visibleColumns = visibleColumns;
            m_indicatedColumn = indicatedColumn;
            m_resultAttributeDefinitions = resultAttributeDefintions;
            m_colscrollRegion = columnScrollRegionIndex;
        }
        /// <summary>
        /// Table level identifier for which context menu is displayed.
        /// </summary>
        public int Level
        { get { return m_level; } }
        /// <summary>
        /// Columns that are not visible in the table.
        /// </summary>
        public string[] HiddenColumns
        { get { return m_hiddenColumns; } }
        /// <summary>
        /// Columns that are visible in the table
        /// </summary>
        public string[] VisibleColumns
        { get { return m_visibleColumns; } }
        /// <summary>
        /// The column that the user indicated in the Table (by Mouse cursor position)
        /// </summary>
        public string IndicatedColumn
        { get { return m_indicatedColumn; } }
        public IResultAttributeDefinitions ResultAttributeDefinitions
        { get { return m_resultAttributeDefinitions; } }
        public int ColumnScrollRegionIndex
        { get { return m_colscrollRegion; } }
    } // End of class

    /// <summary>
    /// EvertArgs used to request that some elements should be higlighted
    /// </summary>
    public class UIDisplayHighlightPeaksEventArgs : EventArgs
    {
        /// <summary>
        /// Unlike UIUpdateHighlightManyEventArgs, this pairs one element ID with the item changes.
        /// Both are stored unchecked, and the array is kept by reference.
        /// </summary>
        private int m_ElementID;
        private ItemStateChange[] m_Items;

        public UIDisplayHighlightPeaksEventArgs(int elementID, ItemStateChange[] items)
            : base()
        {
            m_ElementID = elementID;
            m_Items = items;
        }

        public ItemStateChange[] Items
        {
            get
            {
                return m_Items;
            }
        }
        public int ElementId 
        {
            get 
            {
                return m_ElementID;
            }
        }
    } // End of class



    /// <summary>
    /// Event Args used to request a default extracted chromatogram.
    /// </summary>
    public class UIGraphicsExtractDefaultEventArgs : EventArgs
    {
        /// <summary>
        /// Both values are stored as passed and are read-only afterwards.
        /// </summary>
        private RangeCollection m_RangeCollection;
        private IDataItem m_Item;
        /// <param name="rangeCollection">Ranges to use if custom</param>
        /// <param name="item">Data to extract from</param>
        public UIGraphicsExtractDefaultEventArgs(RangeCollection rangeCollection, 
            IDataItem item)
                : base()
        {
            m_RangeCollection = rangeCollection;
            m_Item = item;
        }

        /// <summary>
        /// Ranges to use if custom
        /// </summary>
        public RangeCollection RangeCollection
        {
            get
            {
                return m_RangeCollection;
            }
        }
        /// <summary>
        /// Data to extract from
        /// </summary>
        public IDataItem Item
        {
            get
            {
                return m_Item;
            }
        }
    } // end of class


    /// <summary>
    /// Event Args used to changed from Zoom to Pan mode.
    /// </summary>
    public class UIGraphicsMouseModeEventArgs : EventArgs
    {
        private MouseTool m_MouseMode;
        public UIGraphicsMouseModeEventArgs(MouseTool mouseMode)
            : base()
        {
            m_MouseMode = mouseMode;
        }

        public MouseTool MouseMode 
        {
            get 
            {
                return m_MouseMode;
            }
        }
    } // end of class


    /// <summary>
    /// Event Args to indicate changes in overlaid mode
    /// </summary>
    public class UIGraphicsOverlaidModeEventArgs : EventArgs
    {
        private bool m_OverlaidModeEnabled;

        public UIGraphicsOverlaidModeEventArgs(bool OverlaidModeEnabled)
            : base()
        {
            m_OverlaidModeEnabled = OverlaidModeEnabled;
        }

        public bool OverlaidModeEnabled
        { get { return m_OverlaidModeEnabled; } }
    } // end fo class


    /// <summary>
    /// Used to request a manual integration
    /// </summary>
    public class UIGraphicsManualIntegrationEventArgs : EventArgs
    {
        /// <summary>
        /// Start and end points are stored as given, with no ordering enforced between start and
        /// end.
        /// </summary>
        private int m_itemId;
        private double m_startX;
        private double m_startY;
        private double m_endX;
        private double m_endY;
        private bool m_newPeak;

        public UIGraphicsManualIntegrationEventArgs(int itemId, double startX, double startY, double endX, double endY)
            : base()
        {
            m_itemId = itemId;
            m_startX = startX;
            m_startY = startY;
            m_endX = endX;
            m_endY = endY;
            // CreatePk starts false and is the only settable member. A handler can set it, and the
            // raiser can read that choice after the event returns.
            m_newPeak = false;
        }

        public bool CreatePk 
        { 
            get { return m_newPeak; }
            set { m_newPeak = value; }
        }
        public int ItemId { get { return m_itemId; } }
        public double startX { get { return m_startX; } }
        public double startY { get { return m_startY; } }
        public double endX { get { return m_endX; } }
        public double endY { get { return m_endY; } }
    } // end of class


    /// <summary>
    /// Used to request a change threshold
    /// </summary>
    public class UIGraphicsAdjustPeakThresholdEventArgs : EventArgs
    {
        /// <summary>
        /// NewThreshold is stored even when ChangeThreshold is false.
        /// </summary>
        private bool m_changeThreshold;
        private double m_newThreshold;

        public UIGraphicsAdjustPeakThresholdEventArgs(bool changeThreshold, double newThreshold)
            : base()
        {
            m_changeThreshold = changeThreshold;
            m_newThreshold = newThreshold;
        }

        public bool ChangeThreshold { get { return m_changeThreshold; } }
        public double NewThreshold { get { return m_newThreshold; } }
    }


    /// <summary>
    /// Used to request downstream processing of a settings button
    /// </summary>
    public class UISettingsButtonPressEventArgs : EventArgs
    {
        /// <summary>
        /// The constructor takes the settings item first and the button second.
        /// </summary>
        private ParamControlButtons m_button;
        private ISettingsEditorItem m_SettingsItem;

        public UISettingsButtonPressEventArgs(ISettingsEditorItem settingsItem, ParamControlButtons button)
            : base()
        {
            m_button = button;
            m_SettingsItem = settingsItem;
        }

        public ParamControlButtons Button { get { return m_button; } }
        public ISettingsEditorItem SettingsEditorItem { get { return m_SettingsItem; } }
    } // end of class


    /// <summary>
    /// Used to request downstream processing of a view organization change
    /// </summary>
    public class UIViewOrganizationChangedEventArgs : EventArgs
    {
        private DataView m_Organization;
        public UIViewOrganizationChangedEventArgs(DataView organization)
            : base()
        {
            m_Organization = organization;
        }
        public DataView Organization { get { return m_Organization; } }
    } //end of class


    /// <summary>
    /// Used to indicate changes in highlisted peak. IOW the state of formula selction
    /// </summary>
    public class UIFormulaSelectedChangedEventArgs : EventArgs
    {
        private ChangeCategoryFlag m_changeCategory;
        private IDataItem m_dataItem;
        private int[] m_ids;

        /// <summary>
        /// Categories of change
        /// </summary>
        public enum ChangeCategoryFlag
        {
            /// <summary>
            /// Values are implicitly 0, 1 and 2 in declaration order, so reordering members changes
            /// their numeric values.
            /// </summary>
            BestFormula,
            HighlightedFormula,
            CollisionEnergyFormula
        } // end of enum
        

        public UIFormulaSelectedChangedEventArgs(IDataItem dataItem, ChangeCategoryFlag changeCategory, int[] ids)
            : base()
        {
            m_changeCategory = changeCategory;
            m_dataItem = dataItem;
            // The ids array is kept by reference, not copied.
            m_ids = ids;
        }

        public ChangeCategoryFlag ChangeCategory { get { return m_changeCategory; } }
        public IDataItem DataItem { get { return m_dataItem; } }
        public int[] Ids { get { return m_ids; } }
    } // end of class


    /// <summary>
    /// Used to indicate changes in selected sequence definition. That is, which
    /// subview on the sequence definition should be visible.
    /// </summary>
    public class UISelectedSequenceDefintionChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The string.Empty initializer is overwritten by the constructor, so UsageKey returns null
        /// if null is passed.
        /// </summary>
        private string m_usageKey = string.Empty;

        public UISelectedSequenceDefintionChangedEventArgs(string usageKey)
            : base()
        {
            m_usageKey = usageKey;
        }

        public string UsageKey
        {
            get { return m_usageKey; }
        }
    } // end of class


    /// <summary>
    /// Used to indicate should show Link Dialog. 
    /// </summary>
    public class UIShowLinkDialogEventArgs : EventArgs
    {
        /// <summary>
        /// The string.Empty initializer is overwritten by the constructor, so UsageKey returns null
        /// if null is passed.
        /// </summary>
        private string m_usageKey = string.Empty;

        public UIShowLinkDialogEventArgs(string usageKey)
            : base()
        {
            m_usageKey = usageKey;
        }

        public string UsageKey
        {
            get { return m_usageKey; }
        }
    } // end of class


    /// <summary>
    /// Represents event arguments for when a fragment ion should be highlighted.
    /// </summary>
    public class UIFragmentIonChangeHighlightEventArgs : EventArgs
    {
        /// <summary>
        /// Both values are stored as passed. FragementIonMZ returns the mzvalue argument unchanged.
        /// </summary>
        private int m_dataItemID;
        private double m_mzvalue;

        public UIFragmentIonChangeHighlightEventArgs(int dataItemID, double mzvalue) : base()
        {
            m_dataItemID = dataItemID;
            m_mzvalue = mzvalue;
        }

        public int DataItemID
        {
            get { return m_dataItemID; }
        }

        public double FragementIonMZ
        {
            get { return m_mzvalue; }
        }
    } // end of class

    /// <summary>
    /// Represents event arguments for when relative quant flag changed for a target
    /// </summary>
    public class UIRelativeQuantFlagChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Both IDs are stored as passed, without checks, and are read-only afterwards.
        /// </summary>
        private int m_dataItemID;
        private int m_id;

        public UIRelativeQuantFlagChangedEventArgs(int dataItemID, int id) : base()
        {
            m_dataItemID = dataItemID;
            m_id = id;
        }

        public int DataItemID
        {
            get { return m_dataItemID; }
        }

        public int Id
        {
            get { return m_id; }
        }
    } // end of class

    /// <summary>
    /// Event Args to update highlight state of a collection of elements
    /// The dictionary takes dataItem.ItemID as a key which identifies the plots.
    /// </summary>
    public class UIUpdateRelativeQuantHighlightManyEventArgs : EventArgs
    {
        /// <summary>
        /// The dictionary is held by reference, not copied, and each value array is shared as well.
        /// </summary>
        private IDictionary<int, ItemStateChange[]> m_Items;


        public UIUpdateRelativeQuantHighlightManyEventArgs(IDictionary<int, ItemStateChange[]> items)
            : base()
        {
            m_Items = items;
        }
        public IDictionary<int, ItemStateChange[]> Items
        {
            get
            {
                return m_Items;
            }
        }
    } // end of class

    /// <summary>
    /// Represents event arguments for when relative quant flag changed for all targets in a raw data file.
    /// </summary>
    public class UIUseInDARCalFlagChangedEventArgs : EventArgs
    {
        /// <summary>
        /// This has the same two-ID shape as UIRelativeQuantFlagChangedEventArgs. Both IDs are
        /// stored unchecked.
        /// </summary>
        private int m_dataItemID;
        private int m_id;

        public UIUseInDARCalFlagChangedEventArgs(int dataItemID, int id) : base()
        {
            m_dataItemID = dataItemID;
            m_id = id;
        }

        public int DataItemID
        {
            get { return m_dataItemID; }
        }

        public int Id
        {
            get { return m_id; }
        }
    } // end of class

    /// <summary>
    /// Represents event arguments for when relative quant flag changed for all targets in a raw data file.
    /// </summary>
    public class UIRelativeQuantFlagChangedAllEventArgs : EventArgs
    {
        /// <summary>
        /// The flag is nullable, so handlers receive one of three states: true, false or null.
        /// </summary>
        private bool? m_relativeQuantSelectedAll;

        public UIRelativeQuantFlagChangedAllEventArgs(bool? relativeQuantSelectedAll) : base()
        {
            m_relativeQuantSelectedAll = relativeQuantSelectedAll;
        }

        public bool? RelativeQuantSelectedAll
        {
            get { return m_relativeQuantSelectedAll; }
        }
    } // end of class
} // end of namespace
