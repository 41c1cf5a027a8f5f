using System.Collections.Generic;
using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure
{
	/// <summary>
	/// Base class for MeasData based Providers.
	/// </summary>
	/// <typeparam name="TRoot"></typeparam>
	/// <typeparam name="TResult"></typeparam>
	/// <typeparam name="TMeas"></typeparam>
	internal abstract class MeasDataBasedProvider<TRoot, TResult, TMeas> : ProviderBase<TRoot>
		where TResult : IObjectBaseType
		where TMeas : IObjectBaseType
		where TRoot: class
	{

		/// <summary>
		/// Gets MeasData
		/// </summary>
		public abstract IEnumerable<TMeas> MeasData { get; }

		/// <summary>
		/// Gets the injection results
		/// </summary>
		public abstract IEnumerable<TResult> Results { get; }
		
		/// <summary>
		/// A caller-supplied context wins; without one, lookups run against the whole data root of
		/// the document.
		/// </summary>
		protected override object GetContext(object localContext = null)
		{
			return localContext ?? DataRoot;
		}
	
	}
}
