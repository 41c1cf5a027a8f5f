using System.Collections.Generic;
using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure
{
	/// <summary>
	/// Base class for SetupBased providers.
	/// </summary>
	/// <typeparam name="TRoot"></typeparam>
	/// <typeparam name="TMeas"></typeparam>
	/// <typeparam name="TSetup"></typeparam>
	internal abstract class SetupBasedProvider<TRoot, TMeas, TSetup> : ProviderBase<TRoot>
		where TRoot : class
		where TMeas : IObjectBaseType
		where TSetup : IObjectBaseType
	{
		/// <summary>
		/// Gets all MeasData
		/// </summary>
		public abstract IEnumerable<TMeas> MeasData { get; }

		/// <summary>
		/// Gets all Injection Setups
		/// </summary>
		public abstract IEnumerable<TSetup> Setups { get; }
		
		/// <summary>
		/// A caller-supplied context wins; otherwise the data root of the document serves as
		/// context.
		/// </summary>
		protected override object GetContext(object localContext = null)
		{
			return localContext ?? DataRoot;
		}
	}
}
