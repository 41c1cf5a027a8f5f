/*
 * Lets the user choose between default plot titles and a custom title built from ordered elements.
 * SetValues lists the chosen elements checked in their given order, then the other available
 * elements unchecked. GetElements returns the checked ones in the current list order. SetButtons
 * runs after every selection or radio change: it enables the move buttons for the selected
 * position and enables the list only while the custom option is selected.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs
{
    public partial class PlotTitleElementControl : UserControl
    {
        public PlotTitleElementControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Setting this writes both radio buttons explicitly, and SetButtons then enables or
        /// disables the list to match.
        /// </summary>
        public bool ShowDefaultTitles
        {
            get { return m_radioButtonDefault.Checked; }
            set
            {
                m_radioButtonDefault.Checked = value;
                m_radioButtonCustom.Checked = !value;
                SetButtons();
            }
        }

        public void SetValues(bool showDefaultTitle, PlotTitleElement[] availableElements, PlotTitleElement[] elements)
        {
            m_radioButtonDefault.Checked = showDefaultTitle;
            m_radioButtonCustom.Checked = !showDefaultTitle;
            m_checkedListBox.Items.Clear();
            // Starts as every available element and loses each one already in elements; what is
            // left gets appended unchecked below. availableElements must not be null, since it is
            // enumerated directly.
            var elementsNotInList = new HashSet<PlotTitleElement>();
            foreach (var element in availableElements)
            {
                elementsNotInList.Add(element);
            }

            var resourceManager = UIUtils.Properties.Resources.ResourceManager;
            if (elements != null)
            {
                for (var i = 0; i < elements.Length; i++)
                {
                    // Captions come from the UIUtils resources under the key PlotTitleElement_
                    // followed by the enum name, falling back to the name itself when the lookup
                    // is null or empty.
                    var caption = resourceManager.GetString("PlotTitleElement_" + elements[i]);
                    if (string.IsNullOrEmpty(caption))
                    {
                        caption = elements[i].ToString();
                    }
                    var item = new EnumItem<PlotTitleElement>(elements[i], caption);
                    // Entries from elements are added checked even when they are not in
                    // availableElements.
                    m_checkedListBox.Items.Add(item, true);
                    if (elementsNotInList.Contains(elements[i]))
                    {
                        elementsNotInList.Remove(elements[i]);
                    }
                }
            }

            // Leftover elements are added in the HashSet's enumeration order, which need not match
            // the order of availableElements.
            foreach (var element in elementsNotInList)
            {
                var caption = resourceManager.GetString("PlotTitleElement_" + element);
                if (string.IsNullOrEmpty(caption))
                {
                    caption = element.ToString();
                }
                var item = new EnumItem<PlotTitleElement>(element, caption);
                m_checkedListBox.Items.Add(item, false);
            }

            SetButtons();
        }

        public PlotTitleElement[] GetElements()
        {
            var elements = new List<PlotTitleElement>();
            for (var i = 0; i < m_checkedListBox.Items.Count; i++)
            {
                if (m_checkedListBox.GetItemChecked(i))
                {
                    var item = (EnumItem<PlotTitleElement>)m_checkedListBox.Items[i];
                    elements.Add(item.Value);
                }
            }

            return elements.ToArray();
        }

        private void CheckedListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetButtons();
        }

        private void SetButtons()
        {
            var n = m_checkedListBox.SelectedIndex;
            m_buttonMoveUp.Enabled = 0 < n;
            m_buttonMoveDown.Enabled = 0 <= n && n < m_checkedListBox.Items.Count - 1;
            // The list is usable only in custom mode; the move buttons follow the selection alone.
            m_checkedListBox.Enabled = m_radioButtonCustom.Checked;
        }

        private void ButtonMoveUp_Click(object sender, EventArgs e)
        {
            int index = m_checkedListBox.SelectedIndex;
            if (0 < index)
            {
                var item = m_checkedListBox.Items[index];
                bool check = m_checkedListBox.GetItemChecked(index);

                // Swaps the two entries in place through the indexer, copying each check state
                // along with its item.
                m_checkedListBox.Items[index] = m_checkedListBox.Items[index - 1];
                m_checkedListBox.SetItemChecked(index, m_checkedListBox.GetItemChecked(index - 1));
                m_checkedListBox.Items[index - 1] = item;
                m_checkedListBox.SetItemChecked(index - 1, check);
                // Moving the selection with the item raises SelectedIndexChanged, which refreshes
                // the move buttons.
                m_checkedListBox.SelectedIndex = index - 1;
                Invalidate();
            }
        }

        private void ButtomMoveDown_Click(object sender, EventArgs e)
        {
            int index = m_checkedListBox.SelectedIndex;
            // Unlike move up, this test also rejects the no-selection index -1 as well as the last
            // item.
            if (0 <= index && index < m_checkedListBox.Items.Count - 1)
            {
                var item = m_checkedListBox.Items[index];
                bool isChcked = m_checkedListBox.GetItemChecked(index);
                m_checkedListBox.Items[index] = m_checkedListBox.Items[index + 1];
                m_checkedListBox.SetItemChecked(index, m_checkedListBox.GetItemChecked(index + 1));
                m_checkedListBox.Items[index + 1] = item;
                m_checkedListBox.SetItemChecked(index + 1, isChcked);
                m_checkedListBox.SelectedIndex = index + 1;
                Invalidate();
            }
        }

        /// <summary>
        /// Both radio buttons share this handler, so one toggle runs SetButtons twice, once per
        /// changed button.
        /// </summary>
        private void RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            SetButtons();
        }
    }
}
