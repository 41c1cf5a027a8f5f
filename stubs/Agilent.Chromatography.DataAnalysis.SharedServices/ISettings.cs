// Stand-in for the data analysis shared services contract ISettings (members as the default services implement them).
using System;
using System.Collections.Generic;
using System.IO;

namespace Agilent.Chromatography.DataAnalysis.SharedServices
{
	public interface ISettings
	{
		bool Exists(string key);
		T GetValue<T>(string key, T defaultValue);
		void SetValue<T>(string key, T value);
		void Reset();
	}
}
