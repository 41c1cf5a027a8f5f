using System.ComponentModel;
using System.Drawing.Design;
using EvteRio.Windows.iGridLib.iGInternalInfrastructure;

#pragma warning disable 1591

namespace EvteRio.Windows.iGridLib.Filtering
{
	///<summary>
	/// Contains string resources used to display text in the user interface.
	///</summary>
	public sealed class iGUIStrings
	{
		/// <summary>
		/// The type converter is named by an assembly-qualified string so the design-time assembly
		/// is only loaded by the designer; the version inside it must match the deployed design
		/// assembly.
		/// </summary>
		private const string cExpandableTypeConverter = "EvteRio.Windows.iGridLib.Design.iGExpandableTypeConverter, EvteRio.Windows.iGridLib.Design.11.2.0.net4, Version=11.2.0.0";

		private readonly iGAutoFilterManager fAFM;
		private readonly iGUIStringsCustomFilterOperators fUIStringsCustomFilterOperators;
		private readonly iGUIStringsMainControlsTexts fUIStringsMainControlsTexts;
		private readonly iGUIStringsItemList fUIStringsItemList;
		private readonly iGUIStringsFilterToolTip fUIStringsFilterToolTip;
		private readonly iGUIStringsMainControlsToolTips fUIStringsMainControlsToolTips;
		private readonly iGUIStringsDialogs fUIStringsDialogs;

		/// <summary>
		/// Every string group receives the same manager, so a change in any group notifies this
		/// manager.
		/// </summary>
		internal iGUIStrings(iGAutoFilterManager afm)
		{
			fAFM = afm;
			fUIStringsCustomFilterOperators = new iGUIStringsCustomFilterOperators(afm);
			fUIStringsMainControlsTexts = new iGUIStringsMainControlsTexts(afm);
			fUIStringsItemList = new iGUIStringsItemList(afm);
			fUIStringsFilterToolTip = new iGUIStringsFilterToolTip(afm);
			fUIStringsMainControlsToolTips = new iGUIStringsMainControlsToolTips(afm);
			fUIStringsDialogs = new iGUIStringsDialogs(afm);
		}

		/// <summary>
		/// Gets all operators used to construct custom filter.
		/// </summary>
		[Description("All operators used to construct custom filter.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[TypeConverter(cExpandableTypeConverter)]
		public iGUIStringsCustomFilterOperators CustomFilterOperators
		{
			get
			{
				return fUIStringsCustomFilterOperators;
			}
		}

		/// <summary>
		/// Gets all strings used as captions of the main filter box controls.
		/// </summary>
		[Description("The strings used as the captions of the main filter box controls.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[TypeConverter(cExpandableTypeConverter)]
		public iGUIStringsMainControlsTexts MainControlsTexts
		{
			get
			{
				return fUIStringsMainControlsTexts;
			}
		}

		/// <summary>
		/// Gets all strings used in an item list.
		/// </summary>
		[Description("The strings used in the item list.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[TypeConverter(cExpandableTypeConverter)]
		public iGUIStringsItemList ItemList
		{
			get
			{
				return fUIStringsItemList;
			}
		}

		/// <summary>
		/// Gets all strings used to construct filter tooltip text.
		/// </summary>
		[Description("The strings used to construct filter tooltip text.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[TypeConverter(cExpandableTypeConverter)]
		public iGUIStringsFilterToolTip FilterToolTip
		{
			get
			{
				return fUIStringsFilterToolTip;
			}
		}

		/// <summary>
		/// Gets all strings used to build the tooltips for the main filter box controls.
		/// </summary>
		[Description("The strings used to build the tooltips for the main filter box controls.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[TypeConverter(cExpandableTypeConverter)]
		public iGUIStringsMainControlsToolTips MainControlsToolTips
		{
			get
			{
				return fUIStringsMainControlsToolTips;
			}
		}

		/// <summary>
		/// Gets all strings related to the dialogs.
		/// </summary>
		[Description("The string used in the dialogs.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[TypeConverter(cExpandableTypeConverter)]
		public iGUIStringsDialogs Dialogs
		{
			get
			{
				return fUIStringsDialogs;
			}
		}

		/// <summary>
		/// Serialisation is delegated to iGSerializeManager, which decides for the whole group
		/// whether anything differs from its defaults.
		/// </summary>
		private bool ShouldSerializeCustomFilterOperators()
		{
			return iGSerializeManager.ShouldSerialize(this.CustomFilterOperators);
		}

		private void ResetCustomFilterOperators()
		{
			iGSerializeManager.Reset(this.CustomFilterOperators);
		}

		private bool ShouldSerializeMainControlsTexts()
		{
			return iGSerializeManager.ShouldSerialize(this.MainControlsTexts);
		}

		private void ResetMainControlsTexts()
		{
			iGSerializeManager.Reset(this.MainControlsTexts);
		}

		private bool ShouldSerializeItemList()
		{
			return iGSerializeManager.ShouldSerialize(this.ItemList);
		}

		private void ResetItemList()
		{
			iGSerializeManager.Reset(this.ItemList);
		}

		private bool ShouldSerializeFilterToolTip()
		{
			return iGSerializeManager.ShouldSerialize(this.FilterToolTip);
		}

		private void ResetFilterToolTip()
		{
			iGSerializeManager.Reset(this.FilterToolTip);
		}

		private bool ShouldSerializeMainControlsToolTips()
		{
			return iGSerializeManager.ShouldSerialize(this.MainControlsToolTips);
		}

		private void ResetMainControlsToolTips()
		{
			iGSerializeManager.Reset(this.MainControlsToolTips);
		}

		private bool ShouldSerializeDialogs()
		{
			return iGSerializeManager.ShouldSerialize(this.Dialogs);
		}

		private void ResetDialogs()
		{
			iGSerializeManager.Reset(this.Dialogs);
		}

		/// <summary>
		/// Allows to postpone setting different UIStrings or filter box style properties
		/// until all necessary changes were done.
		/// </summary>
		public void BeginUpdate()
		{
			// Calls must be paired with EndUpdate; changes made in between are postponed until
			// then.
			fAFM.BeginUpdateUIStrings();
		}

		/// <summary>
		/// Used in pair with BeginUpdate.
		/// </summary>
		public void EndUpdate()
		{
			// Apply the changes postponed since BeginUpdate.
			fAFM.EndUpdateUIStrings();
		}
	}

	public sealed class iGUIStringsDialogs
	{
		private const string cDefaultOpenSaveFileFilter = "AutoFilter XML File (*.xml)|*.xml|All Files (*.*)|*.*";
		private const string cDefaultAutoFilterFileLoadError = "Error loading autofilter file.";
		private const string cDefaultMessageBoxCaption = "AutoFilter";

		private readonly iGAutoFilterManager fAFM;
		private string fOpenSaveFileFilter = cDefaultOpenSaveFileFilter;
		private string fAutoFilterFileLoadError = cDefaultAutoFilterFileLoadError;
		private string fMessageBoxCaption = cDefaultMessageBoxCaption;

		internal iGUIStringsDialogs(iGAutoFilterManager afm)
		{
			fAFM = afm;
		}

		/// <summary>
		/// The file filter string for the Open/Save filter dialog.
		/// </summary>
		[Description("The file filter string for the Open/Save filter dialog.")]
		[DefaultValue(cDefaultOpenSaveFileFilter)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string OpenSaveFileFilter
		{
			get
			{
				return fOpenSaveFileFilter;
			}
			set
			{
				fOpenSaveFileFilter = value;
				// The setter notifies the manager so that an open filter box uses the new string.
				fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
			}
		}

		/// <summary>
		/// The message displayed when loading autofilter file fails.
		/// </summary>
		[Description("The message displayed when loading autofilter file fails.")]
		[DefaultValue(cDefaultAutoFilterFileLoadError)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string AutoFilterFileLoadError
		{
			get
			{
				return fAutoFilterFileLoadError;
			}
			set
			{
				fAutoFilterFileLoadError = value;
				fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
			}
		}

		/// <summary>
		/// The caption for all displayed message boxes.
		/// </summary>
		[Description("The caption for all displayed message boxes.")]
		[DefaultValue(cDefaultMessageBoxCaption)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string MessageBoxCaption
		{
			get
			{
				return fMessageBoxCaption;
			}
			set
			{
				fMessageBoxCaption = value;
				fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
			}
		}
	}
}
