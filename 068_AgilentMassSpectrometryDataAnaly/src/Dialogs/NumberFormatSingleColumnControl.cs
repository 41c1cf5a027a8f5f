/*
 * Lets the user pick a number format pattern and a precision, either of which may be left unset
 * (null). The combo box is filled with every NumberFormatPattern except DateTime, and a null
 * pattern is shown as no selection (SelectedIndex -1). A null precision is an empty text in the
 * up-down box. The default pattern and precision are only stored until SetDefault copies them into
 * the two controls. Choosing SignificantFigures raises the precision minimum from 0 to 1.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs
{
	public partial class NumberFormatSingleColumnControl : UserControl
	{
		private NumberFormatPattern? m_defaultPattern = null;
		private int? m_defaultPrecision = null;

		public NumberFormatSingleColumnControl()
		{
			InitializeComponent();

			// Skipped at design time, so the designer does not load captions or bind the combo
			// box.
			if (false == this.DesignMode)
			{
				InitControls();
			}
		}

		private void InitControls()
		{
			// Initialize the m_comboBox
			List<EnumItem<NumberFormatPattern>> patternItems = new List<EnumItem<NumberFormatPattern>>();
			var resources = UIUtils.Properties.Resources.ResourceManager;
			foreach (NumberFormatPattern format in Enum.GetValues(typeof(NumberFormatPattern)))
			{
				// This column is single column so do not include this.
				if (NumberFormatPattern.DateTime == format)
				{
					continue;
				}

				// The key is the enum name with a prefix, e.g. SignificantFigures looks up
				// "NumberFormatPattern_SignificantFigures".
				string caption = resources.GetString("NumberFormatPattern_" + format);
				patternItems.Add(new EnumItem<NumberFormatPattern>(format, caption));
			}
			// SelectedValue then returns the enum Value of the chosen EnumItem, which
			// FormatPattern casts back to NumberFormatPattern.
			m_comboBox.ValueMember = "Value";
			m_comboBox.DisplayMember = "DisplayText";
			m_comboBox.DataSource = patternItems;
		}

		public NumberFormatPattern? FormatPattern
		{
			get
			{
				// With no selection SelectedValue is null and the cast would fail, so null is
				// returned first.
				if (-1 == m_comboBox.SelectedIndex)
				{
					return null;
				}

				return (NumberFormatPattern)m_comboBox.SelectedValue;
			}
			set
			{
				if (null == value)
				{
					m_comboBox.SelectedIndex = -1;
				}
				else
				{
					m_comboBox.SelectedValue = value.Value;
				}
			}
		}

		public int? Precision
		{
			get
			{
				// An empty text means "no precision"; Value is read only when some text is shown.
				if (String.IsNullOrEmpty(m_numericUpDown.Text))
				{
					return null;
				}
				else
				{
					return (int)m_numericUpDown.Value;
				}
			}
			set
			{
				if (null == value)
				{
					m_numericUpDown.ResetText();
				}
				else
				{
					// NumericUpDown throws if the value is outside Minimum..Maximum, e.g. 0 while
					// SignificantFigures sets Minimum to 1, so set the pattern before the
					// precision.
					m_numericUpDown.Value = value.Value;
				}
			}
		}

		/// <summary>
		/// Setting this changes nothing on screen until SetDefault is called.
		/// </summary>
		public NumberFormatPattern? DefaultFormatPattern
		{
			get
			{
				return m_defaultPattern;
			}
			set
			{
				m_defaultPattern = value;
			}
		}

		public int? DefaultPrecision
		{
			get
			{
				return m_defaultPrecision;
			}
			set
			{
				m_defaultPrecision = value;
			}
		}

		/// <summary>
		/// Applies the stored defaults the same way the FormatPattern and Precision setters do,
		/// pattern first so the minimum is adjusted before the precision is set.
		/// </summary>
		public void SetDefault()
		{
			// FormatPattern
			if (null == m_defaultPattern)
			{
				m_comboBox.SelectedIndex = -1;
			}
			else
			{
				m_comboBox.SelectedValue = m_defaultPattern.Value;
			}

			// Precision
			if (null == m_defaultPrecision)
			{
				m_numericUpDown.ResetText();
			}
			else
			{
				m_numericUpDown.Value = m_defaultPrecision.Value;
			}
		}

		/// <summary>
		/// When Minimum is raised above the current Value, NumericUpDown raises Value to match, so
		/// a precision of 0 becomes 1 on switching to SignificantFigures.
		/// </summary>
		private void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (-1 == m_comboBox.SelectedIndex)
			{
				return;
			}

			if (NumberFormatPattern.SignificantFigures == (NumberFormatPattern)m_comboBox.SelectedValue)
			{
				m_numericUpDown.Minimum = 1;
			}
			else
			{
				m_numericUpDown.Minimum = 0;
			}
		}
	}
}
