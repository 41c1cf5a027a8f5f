using System.Drawing;
using System.ComponentModel;

namespace EvteRio.Windows.iGridLib.Filtering
{
	/// <summary>
	/// Defines the colors used by the auto filter button.
	/// </summary>
	public sealed class iGFilterButtonColors
	{
		private static readonly Color cDefaultBackColor = Color.GhostWhite;
		private static readonly Color cDefaultBackColorHot = Color.BlanchedAlmond;
		private static readonly Color cDefaultForeColor = Color.FromArgb(30, 30, 30);

		private Color fBackColor = cDefaultBackColor;
		private Color fBackColorHot = cDefaultBackColorHot;
		private Color fForeColor = cDefaultForeColor;

		/// <summary>
		/// The constructor is internal, so only the library can create the colour set.
		/// </summary>
		internal iGFilterButtonColors()
		{
		}

		/// <summary>
		/// Gets or sets the basic color of the filter button background when the mouse pointer is not over it.
		/// </summary>
		[Description("The basic color of the filter button background when the mouse pointer is not over it.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Color BackColor
		{
			get
			{
				return fBackColor;
			}
			set
			{
				fBackColor = value;
			}
		}

		/// <summary>
		/// This and the other ShouldSerialize and Reset methods are found by name through
		/// reflection in the designer; renaming them stops the designer from skipping default
		/// colours and from offering Reset.
		/// </summary>
		private bool ShouldSerializeBackColor()
		{
			return fBackColor != cDefaultBackColor;
		}

		private void ResetBackColor()
		{
			fBackColor = cDefaultBackColor;
		}

		/// <summary>
		/// Gets or sets the basic color of the filter button background when the mouse pointer is over it
		/// or the filter box is opened.
		/// </summary>
		[Description("The basic color of the filter button background when the mouse pointer is over it or the filter box is opened.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Color BackColorHot
		{
			get
			{
				return fBackColorHot;
			}
			set
			{
				fBackColorHot = value;
			}
		}

		private bool ShouldSerializeBackColorHot()
		{
			return fBackColorHot != cDefaultBackColorHot;
		}

		private void ResetBackColorHot()
		{
			fBackColorHot = cDefaultBackColorHot;
		}

		/// <summary>
		/// Gets or sets the main color used to draw the filter button contents and its border.
		/// </summary>
		[Description("The main color used to draw the filter button contents and its border.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Color ForeColor
		{
			get
			{
				return fForeColor;
			}
			set
			{
				fForeColor = value;
			}
		}

		private bool ShouldSerializeForeColor()
		{
			return fForeColor != cDefaultForeColor;
		}

		private void ResetForeColor()
		{
			fForeColor = cDefaultForeColor;
		}
	}
}
