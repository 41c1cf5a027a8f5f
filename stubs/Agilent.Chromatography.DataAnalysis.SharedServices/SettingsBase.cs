// Stand-in for the data analysis shared services SettingsBase (members as the default services implement them).
// It stands in the namespace that encloses the default services, whose Settings names it without a using.
using System;
using System.Collections.Generic;
using System.IO;

using Agilent.Chromatography.DataAnalysis.SharedServices;

namespace Agilent.Chromatography.DataAnalysis
{
	/// <summary>
	/// Key/value settings: typed GetValue/SetValue over the string store that the derived class keeps.
	/// </summary>
	public abstract class SettingsBase : ISettings, IApplicationSettings
	{
		public virtual bool Exists(string key)
		{
			return !string.IsNullOrEmpty(key);
		}

		public T GetValue<T>(string key, T defaultValue)
		{
			if (!Exists(key))
				return defaultValue;
			var text = InternalGetValue(key);
			if (text == null)
				return defaultValue;
			var converter = System.ComponentModel.TypeDescriptor.GetConverter(typeof(T));
			return (T)converter.ConvertFromInvariantString(text);
		}

		public void SetValue<T>(string key, T value)
		{
			if (string.IsNullOrEmpty(key))
				throw new ArgumentNullException("key");
			var converter = System.ComponentModel.TypeDescriptor.GetConverter(typeof(T));
			InternalSetValue(key, value == null ? null : converter.ConvertToInvariantString(value));
		}

		public abstract void Reset();

		protected abstract string InternalGetValue(string key);

		protected abstract void InternalSetValue(string key, string value);
	}
}
