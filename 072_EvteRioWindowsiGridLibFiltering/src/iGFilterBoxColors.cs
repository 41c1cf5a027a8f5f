using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib.Filtering
{
	/// <summary>
    /// Defines the colors used by the auto filter box.
    /// </summary>
	public sealed class iGFilterBoxColors
    {
		/// <summary>
		/// The defaults are read from system colours when the type is initialised, so they follow
		/// the Windows theme in effect at that moment.
		/// </summary>
		private static readonly Color cDefaultBackColor = SystemColors.ControlLightLight;
		private static readonly Color cDefaultForeColor = SystemColors.ControlText;
		private static readonly Color cDefaultItemBackColor = SystemColors.Window;
		private static readonly Color cDefaultItemForeColor = SystemColors.WindowText;
		private static readonly Color cDefaultSearchBoxWatermarkColor = SystemColors.GrayText;
		private static readonly Color cDefaultSelItemBackColor = SystemColors.Highlight;
		private static readonly Color cDefaultSelItemForeColor = SystemColors.HighlightText;
		private static readonly Color cDefaultSelItemBackColorNoFocus = SystemColors.Control;
		private static readonly Color cDefaultSelItemForeColorNoFocus = SystemColors.WindowText;

		private readonly iGAutoFilterManager fAFM;

		private ProfessionalColorTable fToolStripColorTable;
		private Color fBackColor = cDefaultBackColor;
		private Color fForeColor = cDefaultForeColor;
		private Color fItemBackColor = cDefaultItemBackColor;
		private Color fItemForeColor = cDefaultItemForeColor;
		private Color fSearchBoxWatermarkColor = cDefaultSearchBoxWatermarkColor;
		private Color fSelItemBackColor = cDefaultSelItemBackColor;
		private Color fSelItemForeColor = cDefaultSelItemForeColor;
		private Color fSelItemBackColorNoFocus = cDefaultSelItemBackColorNoFocus;
		private Color fSelItemForeColorNoFocus = cDefaultSelItemForeColorNoFocus;

		/// <summary>
		/// The manager is required; every setter dereferences it, so a null manager fails on the
		/// first assignment.
		/// </summary>
		internal iGFilterBoxColors(iGAutoFilterManager afm)
		{
			fAFM = afm;
		}

		/// <summary>
        /// Gets or sets the background color of the filter box.
        /// </summary>
		[Description("The background color of the filter box.")]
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
				// Every setter stores the value and then asks the manager to reapply the main
				// colours, so an open filter box picks up the change.
				fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.MainColors);
			}
		}

		private bool ShouldSerializeBackColor()
		{
			return fBackColor != cDefaultBackColor;
		}

		private void ResetBackColor()
		{
			// Reset methods only assign the field and do not call CheckApplyFilterBoxSettings,
			// unlike the setters.
			fBackColor = cDefaultBackColor;
		}

		/// <summary>
        /// Gets or sets the foreground color of the filter box.
        /// </summary>
		[Description("The foreground color of the filter box.")]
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
				fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.MainColors);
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

		/// <summary>
        /// Gets or sets the background color of item text in the filter box.
        /// </summary>
		[Description("The background color of item text in the filter box.")]
        [RefreshProperties(RefreshProperties.Repaint)]
		public Color ItemBackColor
		{
			get
			{
				return fItemBackColor;
			}
			set
			{
				fItemBackColor = value;
				fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.MainColors);
			}
		}

		private bool ShouldSerializeItemBackColor()
		{
			return fItemBackColor != cDefaultItemBackColor;
		}

		private void ResetItemBackColor()
		{
			fItemBackColor = cDefaultItemBackColor;
		}

		/// <summary>
        /// Gets or sets the foreground color of item text in the filter box.
        /// </summary>
		[Description("The foreground color of item text in the filter box.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public Color ItemForeColor
		{
			get
			{
				return fItemForeColor;
			}
			set
			{
				fItemForeColor = value;
				fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.MainColors);
			}
		}

		private bool ShouldSerializeItemForeColor()
		{
			return fItemForeColor != cDefaultItemForeColor;
		}

		private void ResetItemForeColor()
		{
			fItemForeColor = cDefaultItemForeColor;
		}

		/// <summary>
        /// Gets or sets the foreground color of the watermark text in the filter box search box.
        /// </summary>
		[Description("The foreground color of the watermark text in the filter box search box.")]
        [RefreshProperties(RefreshProperties.Repaint)]
		public Color SearchBoxWatermarkColor
		{
			get
			{
				return fSearchBoxWatermarkColor;
			}
			set
			{
				fSearchBoxWatermarkColor = value;
				fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.MainColors);
			}
		}

		private bool ShouldSerializeSearchBoxWatermarkColor()
		{
			return fSearchBoxWatermarkColor != cDefaultSearchBoxWatermarkColor;
		}

		private void ResetSearchBoxWatermarkColor()
		{
			fSearchBoxWatermarkColor = cDefaultSearchBoxWatermarkColor;
		}

		/// <summary>
        /// Gets or sets the background color of selected item text in the filter box in a control with input focus.
        /// </summary>
		[Description("The background color of selected item text in the filter box in a control with input focus.")]
        [RefreshProperties(RefreshProperties.Repaint)]
		public Color SelItemBackColor
		{
			get
			{
				return fSelItemBackColor;
			}
			set
			{
				fSelItemBackColor = value;
				fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.MainColors);
			}
		}

		private bool ShouldSerializeSelItemBackColor()
		{
			return fSelItemBackColor != cDefaultSelItemBackColor;
		}

		private void ResetSelItemBackColor()
		{
			fSelItemBackColor = cDefaultSelItemBackColor;
		}

		/// <summary>
        /// Gets or sets the foreground color of selected item text in the filter box in a control with input focus.
        /// </summary>
		[Description("The foreground color of selected item text in the filter box in a control with input focus.")]
        [RefreshProperties(RefreshProperties.Repaint)]
		public Color SelItemForeColor
		{
			get
			{
				return fSelItemForeColor;
			}
			set
			{
				fSelItemForeColor = value;
				fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.MainColors);
			}
		}

		private bool ShouldSerializeSelItemForeColor()
		{
			return fSelItemForeColor != cDefaultSelItemForeColor;
		}

		private void ResetSelItemForeColor()
		{
			fSelItemForeColor = cDefaultSelItemForeColor;
		}

		/// <summary>
        /// Gets or sets the background color of selected item text in the filter box in controls without input focus.
        /// </summary>
		[Description("The background color of selected item text in the filter box in controls without input focus.")]
        [RefreshProperties(RefreshProperties.Repaint)]
		public Color SelItemBackColorNoFocus
		{
			get
			{
				return fSelItemBackColorNoFocus;
			}
			set
			{
				fSelItemBackColorNoFocus = value;
				fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.MainColors);
			}
		}

		private bool ShouldSerializeSelItemBackColorNoFocus()
		{
			return fSelItemBackColorNoFocus != cDefaultSelItemBackColorNoFocus;
		}

		private void ResetSelItemBackColorNoFocus()
		{
			fSelItemBackColorNoFocus = cDefaultSelItemBackColorNoFocus;
		}

		/// <summary>
        /// Gets or sets the foreground color of selected item text in the filter box in controls without input focus.
        /// </summary>
		[Description("The foreground color of selected item text in the filter box in controls without input focus.")]
        [RefreshProperties(RefreshProperties.Repaint)]
		public Color SelItemForeColorNoFocus
		{
			get
			{
				return fSelItemForeColorNoFocus;
			}
			set
			{
				fSelItemForeColorNoFocus = value;
				fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.MainColors);
			}
		}

		private bool ShouldSerializeSelItemForeColorNoFocus()
		{
			return fSelItemForeColorNoFocus != cDefaultSelItemForeColorNoFocus;
		}

		private void ResetSelItemForeColorNoFocus()
		{
			fSelItemForeColorNoFocus = cDefaultSelItemForeColorNoFocus;
		}

		/// <summary>
        /// Gets or sets the <see cref="ProfessionalColorTable"/> used to customize the colors used by the filter box toolstrip.
        /// </summary>
		[Browsable(false)]
		public ProfessionalColorTable ToolStripColorTable
		{
			get
			{
				return fToolStripColorTable;
			}
			set
			{
				// Null is accepted and passed on to the renderer as is.
				fToolStripColorTable = value;
				// The renderer is rebuilt before the settings are applied, so the toolstrip is
				// redrawn with the new table; the order matters.
				fAFM.RecreateToolStripRenderer();
				fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.ToolStripColors);
			}
		}
	}
}
