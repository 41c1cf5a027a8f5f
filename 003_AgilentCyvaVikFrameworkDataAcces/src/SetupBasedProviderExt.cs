using System.Collections.Generic;
using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure
{
	/// <summary>
	/// Base class for SetupBasedProvider derived providers.
	/// </summary>
	/// <typeparam name="TRoot"></typeparam>
	/// <typeparam name="TResult"></typeparam>
	/// <typeparam name="TMeas"></typeparam>
	/// <typeparam name="TSetup"></typeparam>
	internal abstract class SetupBasedProviderExt<TRoot, TResult, TMeas, TSetup> : SetupBasedProvider<TRoot, TMeas,TSetup>
		where TRoot : class
		where TResult : IObjectBaseType
		where TMeas : IObjectBaseType
		where TSetup : IObjectBaseType
	{
		/// <summary>
		/// Results sit beside the MeasData and Setups of the base class, so derived providers
		/// expose all three collections.
		/// </summary>
		public abstract IEnumerable<TResult> Results
		{
			get;
		}
	}
}
