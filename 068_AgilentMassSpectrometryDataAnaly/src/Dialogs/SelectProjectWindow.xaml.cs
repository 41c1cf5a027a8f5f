/*
 * WPF window that asks the user to pick a project from key/value pairs and can remember a "don't
 * ask again" choice. The combo box shows each pair's Value, and selection is read and written by
 * Key. The button handler lets ProjectSelected subscribers keep the window open by cancelling.
 * Otherwise it closes with a true DialogResult.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs
{
	/// <summary>
	/// SelectProjectWindow.xaml の相互作用ロジック
	/// </summary>
	public partial class SelectProjectWindow : Window
	{
		public SelectProjectWindow()
		{
			InitializeComponent();
		}

		/// <summary>
		/// For a pair such as ("p1", "Project One") the list shows "Project One" and
		/// SelectedProject returns "p1".
		/// </summary>
		public void SetProjects(KeyValuePair<string, string>[] projects)
		{
			m_comboBox.ItemsSource = projects;
			m_comboBox.DisplayMemberPath = "Value";
			m_comboBox.SelectedValuePath = "Key";
		}

		public string SelectedProject
		{
			get
			{
				// Since it is SelectedValuePath is SelectedItem.Key
				string key = m_comboBox.SelectedValue as string;
				return key;
			}
			set
			{
				// Since it is SelectedValuePath is SelectedItem.Key
				m_comboBox.SelectedValue = value;
			}
		}

		public bool DontAskAgain
		{
			get
			{
				// IsChecked is a nullable bool, so an indeterminate (null) check box counts as
				// false.
				return (true == m_checkBoxDontAskAgain.IsChecked);
			}
			set
			{
				m_checkBoxDontAskAgain.IsChecked = value;
			}
		}

		public event CancelEventHandler ProjectSelected;

		private void Button_Click(object sender, RoutedEventArgs e)
		{
			// With no subscribers the window always closes; a subscriber sets Cancel to keep it
			// open, e.g. when the choice is not accepted.
			if (null != ProjectSelected)
			{
				CancelEventArgs args = new CancelEventArgs();
				ProjectSelected(this, args);
				if (true == args.Cancel)
				{
					// do not close window when it is cancelled.
					return;
				}
			}
			// When the window was opened with ShowDialog, this closes it and ShowDialog returns
			// true.
			this.DialogResult = true;
		}
	}
}
