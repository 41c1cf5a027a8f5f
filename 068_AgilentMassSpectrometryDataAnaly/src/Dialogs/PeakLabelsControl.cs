/*
 * Lets the user choose which chromatogram peak label types to show, in what order, and three
 * display flags. Initialize fills a checked list with the given types checked first and every
 * other enum value unchecked after them. The move buttons reorder items, and GetPeakLabelTypes
 * reads the checked ones back in list order. Every user edit goes through SetDirty, which sets
 * IsDirty and raises PeakLabelsChanged until the owner calls ClearDirty.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs
{
    public sealed partial class PeakLabelsControl : UserControl
    {
        /// <summary>
        /// Key under which PeakLabelsChanged handlers are stored in the control's Events list; the
        /// add, remove and raise paths all use this same constant.
        /// </summary>
        private const string EvtPeakLabelsChanged = "PeakLabelsChanged";
        /// <summary>
        /// True only while Initialize is loading values, so the change handlers skip SetDirty for
        /// the checks it sets itself.
        /// </summary>
        private bool m_updating;
        private bool m_dirty;

        public PeakLabelsControl()
        {
            InitializeComponent();
        }

        public bool IsDirty => m_dirty;

        public void ClearDirty() => m_dirty = false;

        public ChromatogramPeakLabelType[] GetPeakLabelTypes()
        {
            var labelTypes = new List<ChromatogramPeakLabelType>();
            // Walks items in display order, so the result follows the user's arrangement rather
            // than enum order; an empty array means nothing is checked.
            for (int i = 0; i < m_listBox.Items.Count; i++)
            {
                if (m_listBox.GetItemChecked(i))
                {
                    labelTypes.Add(((Item)m_listBox.Items[i]).Type);
                }
            }

            return labelTypes.ToArray();
        }

        public bool ShowLabelNames => m_checkBoxLabelNames.Checked;

        public bool ShowUnits => m_checkBoxUnits.Checked;

        public bool ShowAlternativePeakLabels => m_checkBoxAlternativePeakLabels.Checked;

        public event EventHandler PeakLabelsChanged
        {
            add => Events.AddHandler(EvtPeakLabelsChanged, value);
            remove => Events.RemoveHandler(EvtPeakLabelsChanged, value);
        }

        private void SetDirty()
        {
            m_dirty = true;
            // The stored delegate is null when no handler is attached, and the null-conditional
            // call then does nothing.
            var tmpEventHandler = (EventHandler)Events[EvtPeakLabelsChanged];
            tmpEventHandler?.DynamicInvoke(this, EventArgs.Empty);
        }

        public void Initialize(InstrumentType instrumentType, ChromatogramPeakLabelType[] types, bool showLabelNames, bool showUnits, bool? showAlternativePeakLabels = null)
        {
            m_updating = true;
            m_listBox.BeginUpdate();
            m_listBox.Items.Clear();
            // Records the types already placed so the enum pass below adds each remaining value
            // once; a type repeated in types makes Dictionary.Add throw.
            Dictionary<ChromatogramPeakLabelType, bool> items = new Dictionary<ChromatogramPeakLabelType, bool>();
            if (types != null)
            {
                for (int i = 0; i < types.Length; i++)
                {
                    m_listBox.Items.Add(new Item(types[i], instrumentType), true);
                    items.Add(types[i], true);
                }
            }

            // Example: for enum values A, B, C and types [C, A], the list becomes C and A checked,
            // then B unchecked.
            foreach (ChromatogramPeakLabelType type in Enum.GetValues(typeof(ChromatogramPeakLabelType)))
            {
                if (!items.ContainsKey(type))
                {
                    m_listBox.Items.Add(new Item(type, instrumentType), false);
                }
            }

            m_listBox.EndUpdate();
            m_checkBoxLabelNames.Checked = showLabelNames;
            m_checkBoxUnits.Checked = showUnits;

            // A null flag hides the third check box; its Checked state is then left as it was.
            if (showAlternativePeakLabels == null)
            {
                m_checkBoxAlternativePeakLabels.Visible = false;
            }
            else
            {
                m_checkBoxAlternativePeakLabels.Visible = true;
                m_checkBoxAlternativePeakLabels.Checked = showAlternativePeakLabels.Value;
            }

            SetButtons();
            m_updating = false;
        }

        private void SetButtons()
        {
            // Example with three items: index 0 enables only Down, index 2 only Up, index 1 both,
            // and -1 (no selection) neither.
            m_buttonMoveUp.Enabled = 0 < m_listBox.SelectedIndex;
            m_buttonMoveDown.Enabled = 0 <= m_listBox.SelectedIndex && m_listBox.SelectedIndex < m_listBox.Items.Count - 1;
        }

        private void OnListBoxItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (!m_updating)
            {
                SetDirty();
            }
        }

        private void OnCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            if (!m_updating)
            {
                SetDirty();
            }
        }

        private void OnListBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            SetButtons();
        }

        private void OnButtonMoveUpClick(object sender, EventArgs e)
        {
            var selectedIndex = m_listBox.SelectedIndex;
            if (0 < selectedIndex)
            {
                m_listBox.BeginUpdate();
                bool isChecked = m_listBox.GetItemChecked(selectedIndex);
                var item = (Item)m_listBox.Items[selectedIndex];
                m_listBox.Items.RemoveAt(selectedIndex);
                // Removing and reinserting drops the item's check state, which is why it was
                // captured above and is reapplied below.
                m_listBox.Items.Insert(selectedIndex - 1, item);
                // When isChecked is true this also raises ItemCheck, so PeakLabelsChanged can fire
                // twice for one move.
                m_listBox.SetItemChecked(selectedIndex - 1, isChecked);
                // Reselecting the moved item raises SelectedIndexChanged, which refreshes the move
                // buttons for its new position.
                m_listBox.SelectedIndex = selectedIndex - 1;
                m_listBox.EndUpdate();
                // A move always marks the control dirty, because the list order has changed.
                SetDirty();
            }
        }

        private void OnButtonMoveDownClick(object sender, EventArgs e)
        {
            var selectedIndex = m_listBox.SelectedIndex;
            if (selectedIndex < m_listBox.Items.Count - 1)
            {
                m_listBox.BeginUpdate();
                bool isChecked = m_listBox.GetItemChecked(selectedIndex);
                var item = (Item)m_listBox.Items[selectedIndex];
                m_listBox.Items.RemoveAt(selectedIndex);
                m_listBox.Items.Insert(selectedIndex + 1, item);
                // Same reorder as moving up, shifted one place toward the end.
                m_listBox.SetItemChecked(selectedIndex + 1, isChecked);
                m_listBox.SelectedIndex = selectedIndex + 1;
                m_listBox.EndUpdate();
                SetDirty();
            }
        }

        private class Item
        {
            private readonly ChromatogramPeakLabelType m_type;
            private readonly string m_label;
            internal Item(ChromatogramPeakLabelType type, InstrumentType instrumentType)
            {
                m_type = type;
                // The caption depends on the instrument type and is computed once; ToString
                // returns it so the list box shows it as the item text.
                m_label = Configuration.ChromSpecConfiguration.GetCaptionFromPeakLabelType(m_type, instrumentType);
            }

            internal ChromatogramPeakLabelType Type => m_type;

            public override string ToString() => m_label;
        }
    }
}
