using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Agilent.CyvaVik.Framework.Common.Utilities;
using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces;
using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Properties;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure
{
	/// <summary>
	/// Base class for all lookup caches.
	/// </summary>
	/// <typeparam name="TRoot"></typeparam>
	/// <typeparam name="TProvider"></typeparam>
	public abstract class ProviderLookupCacheBase<TRoot, TProvider> : IProviderLookupCache
		where TRoot : class
		where TProvider : class, IProvider
	{
		/// <summary>
		/// Backs SyncRoot, which derived caches use to guard their dictionaries.
		/// </summary>
		readonly object syncRoot = new object();
		readonly Guid docId;

		/// <summary>
		/// Creates a new <see cref="ProviderLookupCacheBase{TRoot,TProvider}"/> instance.
		/// </summary>
		/// <param name="docId">The Id of the document that comprises the associated provider.</param>
		/// <param name="dataRoot">The top level object of the doucment's object hierachy. This object is the source of all lookup requests.</param>
		/// <param name="provider">The provider that is almost always used in conjuction with this lookup cache.</param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters",
			MessageId = "Agilent.Chromatography.DataAnalysis.Diagnostics.TraceBase.Warning(System.String)", Justification = "Traces must not be localized.")]
		protected ProviderLookupCacheBase(Guid docId, TRoot dataRoot, TProvider provider)
		{
			this.docId = docId;
			DataRoot = dataRoot;
			Provider = provider;

			// Dirty states are built before the subscription below, so the handler never meets a
			// missing dictionary.
			PopulateDirtyStates();

			// Without a provider the cache never subscribes to data changes and keeps every state
			// clean.
			if (Provider != null)
			{
				NotificationService.Instance.Subscribe<DataChangedEvent, DataChangedEventArgs>(DataChangedEventHandler);
				// Initialize all cache dictionaries from scratch.
				SetDirtyStates(true);
			}
			else
				TraceDataAccess.Log.Warning("No associated provider was specified.");
		}


		/// <summary>
		/// Returns the <see cref="Guid"/> of the document the cache is operating on.
		/// </summary>
		public Guid DocId { get { return docId; } }

		/// <summary>
		/// Gets the single object representing the entire document.
		/// </summary>
		protected TRoot DataRoot { get; private set; }

		/// <summary>
		/// Gets the dictionary for dirty states. Since this might be the hightest level document cache there must be an entry for the entire dictionary data, this means the top level
		/// dictionary, the dictionary for the top mapping entry (if any) and so on.
		/// </summary>
		protected Dictionary<string, bool> DirtyStates { get; private set; }

		/// <summary>
		/// Gets an instance implementing <see cref="IProvider"/>.
		/// </summary>
		protected TProvider Provider { get; private set; }

		/// <summary>
		/// Gets the sync root object of the cache.
		/// </summary>
		protected object SyncRoot { get { return syncRoot; } }
		

		public int DirtyDictionaryCount()
		{
			// Counts only entries set to true, so an empty dirty-state map gives 0.
			return DirtyStates.Count(d=>d.Value);	// count modified dictionaries
		}

		public bool HasDirtyDictionaries()
		{
			return DirtyStates.Any(d => d.Value);	// any modified dictionary
		}

		/// <summary>
		/// Resets the cache instance, i.e. unregisters the <see cref="IProvider"/> instance and removes all references to ACAML objects.
		/// </summary>
		public virtual void Reset()
		{
			// Unsubscribes first, so no change event can mark states dirty while the cache is
			// clearing.
			NotificationService.Instance.Unsubscribe<DataChangedEvent, DataChangedEventArgs>(DataChangedEventHandler);
			// Remove all cached data so that as much data as possible can be garbage collected.
			Clear();
			Provider = null;
		}

		/// <summary>
		/// Sets the state of all dictionaries to dirty (value= <c>true</c>) or up to date (value= <c>false</c>).
		/// </summary>
		/// <param name="value"></param>
		protected void SetDirtyStates(bool value)
		{
			// Keys are copied first, because changing a value while enumerating the live key
			// collection throws.
			foreach (string key in DirtyStates.Keys.ToList())
			{
				DirtyStates[key] = value;
			}
		}

		/// <summary>
		/// With no argument, the compiler fills in the caller's member name, e.g. "Peaks" when
		/// called from a Peaks getter.
		/// </summary>
		protected string GetMethodName([CallerMemberName] string propertyName = "")
		{
			return propertyName;
		}


		/// <summary>
		/// Removes all cached data.
		/// </summary>
		public abstract void Clear();

		protected abstract void DataChangedEventHandler(DataChangedEventArgs e);

		void PopulateDirtyStates()
		{
			// Get all relevant items
			DirtyStates = new Dictionary<string, bool>();

			// Every public instance property of the derived cache gets an entry in this map.
			IEnumerable<PropertyInfo> data = GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).ToList();
			foreach (PropertyInfo pi in data)
			{
				// One entry per property name; all start clean until SetDirtyStates changes them.
				DirtyStates.Add(pi.Name, false);
			}
		}
	}
}
