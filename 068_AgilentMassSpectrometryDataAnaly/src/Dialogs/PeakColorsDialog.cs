/*
 * Modal dialog for choosing five peak colors: accepted, inspected, rejected, manual integrated and
 * alternate peaks. Every combo box gets the same list, with a Transparent "no fill" entry first
 * and then the standard colors. Each property reads or writes one combo box, and a combo box with
 * nothing selected reads as Transparent. The OK and Cancel buttons set DialogResult, which closes
 * the dialog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Controls2;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs
{
	public partial class PeakColorsDialog : Form
	{
		public PeakColorsDialog()
		{
			InitializeComponent();

			// Skipped at design time, so the designer does not fill the color lists.
			if (false == this.DesignMode)
			{
				Initialize();
			}
		}

		internal void Initialize()
		{
			List<ColorComboBoxItem> items = new List<ColorComboBoxItem>();
			ColorComboBoxItem[] standardItems = ColorComboBoxItem.GetStandardColorItems();

			// Transparent goes first, so "no fill" heads every list and is also what an empty
			// selection reads back as.
			items.Add(new ColorComboBoxItem(Color.Transparent, UIUtils.Properties.Resources.Label_NoFill));
			items.AddRange(standardItems);

			// ToArray builds a new array for each call, so no two combo boxes share an item array,
			// though they do share the item objects.
			m_comboBoxAccepted.Initialize(items.ToArray());
			m_comboBoxInspected.Initialize(items.ToArray());
			m_comboBoxRejected.Initialize(items.ToArray());
			m_comboBoxManualIntegrated.Initialize(items.ToArray());
			m_comboBoxAlternatePeak.Initialize(items.ToArray());
		}

		// Accepted property
		public Color Accepted
		{
			get
			{
				Color? selectedColor = m_comboBoxAccepted.SelectedColor;
				// A missing selection and the "no fill" entry both return Transparent, so callers
				// cannot tell them apart.
				return (null == selectedColor) ? Color.Transparent : selectedColor.Value;
			}
			set
			{
				m_comboBoxAccepted.SetSelectedColor(value);
			}
		}

		// Inspected property
		public Color Inspected
		{
			get
			{
				Color? selectedColor = m_comboBoxInspected.SelectedColor;
				return (null == selectedColor) ? Color.Transparent : selectedColor.Value;
			}
			set
			{
				m_comboBoxInspected.SetSelectedColor(value);
			}
		}

		// Rejected property
		public Color Rejected
		{
			get
			{
				Color? selectedColor = m_comboBoxRejected.SelectedColor;
				return (null == selectedColor) ? Color.Transparent : selectedColor.Value;
			}
			set
			{
				m_comboBoxRejected.SetSelectedColor(value);
			}
		}

		// ManualIntegrated property
		public Color ManualIntegrated
		{
			get
			{
				Color? selectedColor = m_comboBoxManualIntegrated.SelectedColor;
				return (null == selectedColor) ? Color.Transparent : selectedColor.Value;
			}
			set
			{
				m_comboBoxManualIntegrated.SetSelectedColor(value);
			}
		}

		// Alternate property
		public Color Alternate
		{
			get
			{
				Color? selectedColor = m_comboBoxAlternatePeak.SelectedColor;
				return (null == selectedColor) ? Color.Transparent : selectedColor.Value;
			}
			set
			{
				m_comboBoxAlternatePeak.SetSelectedColor(value);
			}
		}

		private void ButtonOk_Click(object sender, EventArgs e)
		{
			// Setting DialogResult on a dialog shown modally closes it and returns OK to the
			// caller.
			DialogResult = DialogResult.OK;
		}

		private void ButtonCancel_Click(object sender, EventArgs e)
		{
			// The Cancel button already carries DialogResult.Cancel, so this handler sets the same
			// result.
			DialogResult = DialogResult.Cancel;
		}
	}
}
