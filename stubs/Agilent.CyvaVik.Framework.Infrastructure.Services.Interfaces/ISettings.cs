// Stand-in for the CyvaVik framework services contract ISettings (members as the default services implement them).
using System;
using System.Collections.Generic;
using System.IO;
using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;

namespace Agilent.CyvaVik.Framework.Infrastructure.Services.Interfaces
{
	public interface ISettings
	{
		bool Exists(string key);
		T GetValue<T>(string key, T defaultValue);
		void SetValue<T>(string key, T value);
		void Reset();
	}
}
