/*
 * Shows a modal WinForms dialog where the user picks a marker color, a fill flag and one of three
 * sizes. Callers set Color, Fill and Size before showing it and read them back once it closes. The
 * properties read and write the controls directly, so the dialog keeps no copy of its own. OK sets
 * DialogResult in code, while Cancel closes through its button's DialogResult.
 */
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs
{
	public class SelectedMzMarkerDialog : Form
	{
		/// <summary>
		/// Pairs a numeric size with its display label; the size combo box binds to these through
		/// ValueMember and DisplayMember.
		/// </summary>
		private class SizeItem
		{
			private int m_size;

			private string m_label;

			public int Size
			{
				get
				{
					return this.m_size;
				}
			}

			public string Label
			{
				get
				{
					return this.m_label;
				}
			}

			internal SizeItem(int size, string label)
			{
				this.m_size = size;
				this.m_label = label;
			}
		}

		private IContainer components;

		private Label label1;

		private Controls2.ColorComboBox m_comboBoxColor;

		private Label label2;

		private CheckBox m_checkBoxFill;

		private ComboBox m_comboBoxSize;

		private Button m_buttonOk;

		private Button m_buttonCancel;

		public Color? Color
		{
			get
			{
				return this.m_comboBoxColor.SelectedColor;
			}
			set
			{
				// A null value clears the selection instead of choosing a color.
				if (!value.HasValue)
				{
					this.m_comboBoxColor.SelectedIndex = -1;
				}
				else
				{
					this.m_comboBoxColor.SetSelectedColor(value.Value);
				}
			}
		}

		public bool Fill
		{
			get
			{
				return this.m_checkBoxFill.Checked;
			}
			set
			{
				this.m_checkBoxFill.Checked = value;
			}
		}

		public int? Size
		{
			get
			{
				object selectedValue = this.m_comboBoxSize.SelectedValue;
				// SelectedValue is the bound Size of the chosen item, so anything other than an
				// int reads as no size.
				if (selectedValue is int)
				{
					return new int?((int)selectedValue);
				}
				return default(int?);
			}
			set
			{
				// Matched against the bound Size values 4, 6 and 8, which exist only after the
				// constructor sets DataSource.
				this.m_comboBoxSize.SelectedValue = value;
			}
		}

		public SelectedMzMarkerDialog()
		{
			this.InitializeComponent();
			this.m_comboBoxColor.Initialize(Controls2.ColorComboBoxItem.GetStandardColorItems());
			List<SizeItem> sizeItems = new List<SizeItem>();
			sizeItems.AddRange(new SizeItem[3]
			{
				new SizeItem(4, Quantitative.UIUtils.Properties.Resources.Label_Small),
				new SizeItem(6, Quantitative.UIUtils.Properties.Resources.Label_Medium),
				new SizeItem(8, Quantitative.UIUtils.Properties.Resources.Label_Large)
			});
			this.m_comboBoxSize.DataSource = sizeItems;
			this.m_comboBoxSize.DisplayMember = "Label";
			this.m_comboBoxSize.ValueMember = "Size";
		}

		private void ButtonOk_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.OK;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectedMzMarkerDialog));
			this.label1 = new System.Windows.Forms.Label();
			this.m_comboBoxColor = new Agilent.MassSpectrometry.DataAnalysis.Quantitative.Controls2.ColorComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.m_checkBoxFill = new System.Windows.Forms.CheckBox();
			this.m_comboBoxSize = new System.Windows.Forms.ComboBox();
			this.m_buttonOk = new System.Windows.Forms.Button();
			this.m_buttonCancel = new System.Windows.Forms.Button();
			base.SuspendLayout();
			resources.ApplyResources(label1, "label1");
			label1.Name = "label1";
			this.m_comboBoxColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.m_comboBoxColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(m_comboBoxColor, "m_comboBoxColor");
			this.m_comboBoxColor.Name = "m_comboBoxColor";
			resources.ApplyResources(label2, "label2");
			label2.Name = "label2";
			resources.ApplyResources(m_checkBoxFill, "m_checkBoxFill");
			this.m_checkBoxFill.Name = "m_checkBoxFill";
			this.m_checkBoxFill.UseVisualStyleBackColor = true;
			this.m_comboBoxSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_comboBoxSize.FormattingEnabled = true;
			resources.ApplyResources(m_comboBoxSize, "m_comboBoxSize");
			this.m_comboBoxSize.Name = "m_comboBoxSize";
			resources.ApplyResources(m_buttonOk, "m_buttonOk");
			this.m_buttonOk.Name = "m_buttonOk";
			this.m_buttonOk.UseVisualStyleBackColor = true;
			this.m_buttonOk.Click += new System.EventHandler(ButtonOk_Click);
			resources.ApplyResources(m_buttonCancel, "m_buttonCancel");
			this.m_buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_buttonCancel.Name = "m_buttonCancel";
			this.m_buttonCancel.UseVisualStyleBackColor = true;
			base.AcceptButton = this.m_buttonOk;
			resources.ApplyResources(this, "$this");
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.CancelButton = this.m_buttonCancel;
			base.Controls.Add(this.m_buttonCancel);
			base.Controls.Add(this.m_buttonOk);
			base.Controls.Add(this.m_comboBoxSize);
			base.Controls.Add(this.m_checkBoxFill);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.m_comboBoxColor);
			base.Controls.Add(this.label1);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "SelectedMzMarkerDialog";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
