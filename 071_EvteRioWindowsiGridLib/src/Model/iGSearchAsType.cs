using System;

namespace EvteRio.Windows.iGridLib {
	/// <summary>
	/// The search-as-type settings of an iGrid (SearchAsType): typing in the grid moves to the first
	/// row of the current column whose text starts with the typed characters (Seek), or shows only
	/// those rows (Filter). None turns it off.
	/// </summary>
	public class iGSearchAsType : IDisposable {
		private readonly iGrid fGrid;
		public iGSearchAsTypeManager fManager;
		public iGSearchAsTypeMode Mode { get; set; } = iGSearchAsTypeMode.None;

		public iGSearchAsType(iGrid grid) { fGrid = grid; }

		public bool IsActive { get { return fManager != null && fManager.IsActive; } }

		public void AdjustManager() { if (fManager == null) fManager = new iGSearchAsTypeManager(fGrid); fManager.Mode = Mode; }

		/// <summary>Ends the current search; restoreRows shows filtered rows again.</summary>
		public void Cancel(bool keepPosition) { if (fManager != null) fManager.Cancel(); }

		public void Dispose() { fManager = null; }
	}
}
