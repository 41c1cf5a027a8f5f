/*
 * Lets the user switch add-ins on and off through a checked list. When the form is first shown it
 * asks the add-in manager for every ID, wraps each add-in it finds in an Item and checks it
 * according to its Enabled flag. Pressing OK writes the checkbox states back to Enabled, while
 * Cancel closes without touching any add-in.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils2;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF;
using WaitCursor = Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils.ShowWaitCursor;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs
{
	public class AddinsDialog : System.Windows.Forms.Form
	{
        private IUIState m_uiState;
		private IAddInManager m_manager;

		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Button m_buttonCancel;
		private System.Windows.Forms.Button m_buttonOK;
		private System.Windows.Forms.CheckedListBox m_checkedListBox;

		public AddinsDialog (IUIState uiState, IAddInManager manager)
		{
			InitializeComponent();
			m_uiState = uiState;
			m_manager = manager;
			
		}
		
		/// <summary>
		/// Wraps an add-in so the CheckedListBox shows its DisplayName. The list is sorted, so rows
		/// appear in DisplayName order rather than ID order, and the OK handler casts each row back
		/// to Item to reach the add-in.
		/// </summary>
		private class Item
		{
			private IAddIn m_addin;

			internal Item (IAddIn addin)
			{
				m_addin = addin;
			}

			internal IAddIn AddIn
			{
				get { return m_addin; }
			}

			public override string ToString()
			{
				return m_addin.DisplayName;
			}
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown (e);

			// The wait cursor covers the whole load and is restored when the using block ends,
			// including on the early return.
			using (WaitCursor wait = new WaitCursor (this))
			{
                string[] IDs = m_manager.GetIDs();
                // With no ID array the list stays empty, and OK then changes nothing.
                if (null == IDs)
                {
                    return;
                }

                for (int ii = 0; ii < IDs.Length; ++ii)
                {
                    IAddIn addin = m_manager[IDs[ii]];
                    // IDs that the manager cannot resolve to an add-in are skipped rather than
                    // shown.
                    if (null != addin)
                    {
                        Item item = new Item(addin);
                        m_checkedListBox.Items.Add(item, addin.Enabled);
                    }
                }
			}
		}

		private void ButtonOk_Click(object sender, System.EventArgs e)
		{
			// Copies and sorts the checked indices so each row's membership can be tested by
			// binary search.
			List<int> checkedIndices = new List<int>();
			foreach (int index in m_checkedListBox.CheckedIndices)
			{
				checkedIndices.Add (index);
			}
			checkedIndices.Sort();

			for (int ii=0; ii < m_checkedListBox.Items.Count; ++ii)
			{
				// For example, with three rows and rows 2 and 0 checked, the sorted list is [0,
				// 2]. Row 1 gets a negative search result and is treated as unchecked.
				bool check = 0 <= checkedIndices.BinarySearch (ii);
				Item item = (Item) m_checkedListBox.Items[ii];
				// Enabled is assigned only when it differs, so add-ins the user left alone see no
				// setter call.
				if (item.AddIn.Enabled != check)
				{
					item.AddIn.Enabled = check;
				}
			}
			
			DialogResult = DialogResult.OK;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddinsDialog));
			this.m_buttonCancel = new System.Windows.Forms.Button();
			this.m_buttonOK = new System.Windows.Forms.Button();
			this.m_checkedListBox = new System.Windows.Forms.CheckedListBox();
			this.SuspendLayout();
			// 
			// m_buttonCancel
			// 
			resources.ApplyResources(this.m_buttonCancel, "m_buttonCancel");
			this.m_buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_buttonCancel.Name = "m_buttonCancel";
			this.m_buttonCancel.UseVisualStyleBackColor = true;
			// 
			// m_buttonOK
			// 
			resources.ApplyResources(this.m_buttonOK, "m_buttonOK");
			this.m_buttonOK.Name = "m_buttonOK";
			this.m_buttonOK.UseVisualStyleBackColor = true;
			this.m_buttonOK.Click += new System.EventHandler(this.ButtonOk_Click);
			// 
			// m_checkedListBox
			// 
			resources.ApplyResources(this.m_checkedListBox, "m_checkedListBox");
			this.m_checkedListBox.CheckOnClick = true;
			this.m_checkedListBox.FormattingEnabled = true;
			this.m_checkedListBox.Name = "m_checkedListBox";
			this.m_checkedListBox.Sorted = true;
			// 
			// AddinsDialog
			// 
			this.AcceptButton = this.m_buttonOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.m_buttonCancel;
			this.Controls.Add(this.m_checkedListBox);
			this.Controls.Add(this.m_buttonOK);
			this.Controls.Add(this.m_buttonCancel);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AddinsDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);

		}
		#endregion
	}
}
