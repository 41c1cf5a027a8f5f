/*
 * Builds a combo cell's item list and the owner-drawn ListBox that shows it. The collection wraps
 * raw values in iGDropDownListItem objects, and lookups search it by value or by case-insensitive
 * text. GetDropDownControl copies the items into a fresh ListBox on every call and keeps
 * SelectedItem in step with the list's selection. A mouse click also asks the grid's drop-down
 * manager to close.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib {
	/// <summary>The items of an iGDropDownList.</summary>
	public class iGDropDownListItemCollection : List<iGDropDownListItem> {
		public iGDropDownListItem Add(object value) { iGDropDownListItem item = new iGDropDownListItem(value); base.Add(item); return item; }
		/// <summary>
		/// Goes through the one-argument Add and then overrides the label, so the stored value can
		/// differ from the text shown.
		/// </summary>
		public iGDropDownListItem Add(object value, string text) { iGDropDownListItem item = Add(value); item.Text = text; return item; }
	}

	/// <summary>
	/// The drop-down list of a combo cell (CellStyle.DropDownControl): the user picks one of its
	/// items, whose value becomes the cell's value. Items show in their own colors.
	/// </summary>
	public class iGDropDownList : IiGDropDownControl {
		public iGDropDownListItemCollection Items { get; } = new iGDropDownListItemCollection();
		public ImageList ImageList { get; set; }
		public bool AutoSubstitution { get; set; } = true;
		public bool CommitOnHide { get; set; }
		public bool HideColHdrDropDown { get; set; }
		public object SelectedItem { get; set; }

		/// <summary>
		/// Returns the first item whose Text matches under the current culture, ignoring case, or
		/// null if none does.
		/// </summary>
		public object GetItemByText(string text) { return Items.Find(i => string.Equals(i.Text, text, StringComparison.CurrentCultureIgnoreCase)); }

		public object GetItemByValue(object value, bool firstByText) {
			iGDropDownListItem item = Items.Find(i => object.Equals(i.Value, value));
			// With firstByText set, a value that matches no item's Value falls back to a text
			// search on value.ToString(). For example, a value of 5 with no item valued 5 still
			// finds an item whose text is "5".
			if (item == null && firstByText && value != null) item = (iGDropDownListItem)GetItemByText(value.ToString());
			return item;
		}

		public int GetItemImageIndex(object item) { iGDropDownListItem i = item as iGDropDownListItem; return i == null ? -1 : i.ImageIndex; }
		public object GetItemValue(object item) { iGDropDownListItem i = item as iGDropDownListItem; return i == null ? null : i.Value; }

		/// <summary>A list box of the items; choosing one closes the drop-down with it selected.</summary>
		public Control GetDropDownControl(iGrid grid, Font font, Type interfaceType) {
			ListBox list = new ListBox { Font = font, DrawMode = DrawMode.OwnerDrawFixed, IntegralHeight = false, BorderStyle = BorderStyle.FixedSingle };
			list.ItemHeight = font.Height + 2;
			foreach (iGDropDownListItem item in Items) list.Items.Add(item);
			list.SelectedItem = SelectedItem;
			list.DrawItem += (s, e) => {
				if (e.Index < 0) return;
				iGDropDownListItem item = (iGDropDownListItem)list.Items[e.Index];
				bool selected = (e.State & DrawItemState.Selected) != 0;
				// Selection colors take priority. Otherwise an item's own colors apply, and
				// Color.Empty falls back to the system window colors.
				Color back = selected ? SystemColors.Highlight : item.BackColor.IsEmpty ? SystemColors.Window : item.BackColor;
				Color fore = selected ? SystemColors.HighlightText : item.ForeColor.IsEmpty ? SystemColors.WindowText : item.ForeColor;
				using (SolidBrush b = new SolidBrush(back)) e.Graphics.FillRectangle(b, e.Bounds);
				int x = e.Bounds.X + 2;
				// The image is drawn only for an index inside the image list. The text then starts
				// after the image width plus 2 pixels.
				if (ImageList != null && item.ImageIndex >= 0 && item.ImageIndex < ImageList.Images.Count) {
					ImageList.Draw(e.Graphics, x, e.Bounds.Y + (e.Bounds.Height - ImageList.ImageSize.Height) / 2, item.ImageIndex);
					x += ImageList.ImageSize.Width + 2;
				}
				TextRenderer.DrawText(e.Graphics, item.Text, list.Font, new Rectangle(x, e.Bounds.Y, e.Bounds.Right - x, e.Bounds.Height), fore, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
			};
			list.SelectedIndexChanged += (s, e) => SelectedItem = list.SelectedItem;
			// The manager is told to cancel when the click leaves no item selected, and to commit
			// otherwise.
			list.MouseClick += (s, e) => { SelectedItem = list.SelectedItem; if (grid.fDropDownManager != null) grid.fDropDownManager.HideDropDown(SelectedItem == null); };
			return list;
		}
	}
}
