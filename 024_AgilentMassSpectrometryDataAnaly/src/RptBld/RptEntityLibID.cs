/*
 * Four report entity classes hold library-identification, combined-identification, noise-region
 * and coelution-ion values as plain fields behind explicit interface properties. Each derives from
 * RptEntity and has a parameterless constructor that leaves every field null or false. Each also
 * has a copy constructor that chains to base(src) before copying its own fields. The VClone
 * overrides return a new instance built by that copy constructor, so a clone holds exactly the
 * fields the copy constructor lists. Setters store the value as given and getters return it
 * unchanged, with no checks in between.
 */
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis.RptBld
{
	/// <summary>
	/// Represents a ILibIdResultPublic for property editor.
	/// </summary>
	public class RptEntityLibID : RptEntity, IRptEntityLibID
	{
		/// <summary>
		/// Every field is nullable and starts null, so a property that was never set reads null
		/// rather than 0 or an empty string; consumers must treat null as not supplied.
		/// </summary>
		private int? m_combinedId = null;
        private int? m_specId = null;
        /// <summary>
        /// Backs IsFragMsMatch despite the different name; null, true and false are three distinct
        /// states.
        /// </summary>
        private bool? m_tgtSpecIsFragMs = null;
        private double? m_collisionEnergy = null;
        private double? m_precursorMZ = null;
        private double? m_matchScore = null;
        private double? m_forwardScore = null;
		private double? m_reverseScore = null;
		private int? m_numSpecPeaks = null;
		private string m_libraryPath = null;
		private string m_notes = null;
		private string m_ionSpecies = null;
		private string m_hitFlags = null;
		private string m_name = null;

		#region Constructors
		public RptEntityLibID() : base()
		{
		}

		/// <summary>
		/// base(src) runs before these assignments, so the base state is copied first, and then all
		/// 14 fields are copied. A field added to this class must also be copied here, or VClone's
		/// copies will carry its default null instead.
		/// </summary>
		public RptEntityLibID(RptEntityLibID src) : base(src)
		{
			m_combinedId = src.m_combinedId;
			m_specId = src.m_specId;
			m_collisionEnergy = src.m_collisionEnergy;
            m_precursorMZ = src.m_precursorMZ;
            m_matchScore = src.m_matchScore;
			m_forwardScore = src.m_forwardScore;
			m_reverseScore = src.m_reverseScore;
			m_numSpecPeaks = src.m_numSpecPeaks;
			m_libraryPath = src.m_libraryPath;
			m_notes = src.m_notes;
			m_ionSpecies = src.m_ionSpecies;
			m_hitFlags = src.m_hitFlags;
            m_name = src.m_name;
            m_tgtSpecIsFragMs = src.m_tgtSpecIsFragMs;
		}
		#endregion

		/// <summary>
		/// Create polymophic copy of itself, and reset key if needed 
		/// </summary>
		/// <returns></returns>
		protected override IRptEntity VClone()
		{
			// This class's own fields share nothing mutable with the copy, because each is a
			// nullable value or an immutable string.
			return new RptEntityLibID(this);
		}

		#region IRptEntityLibID Members

		/// <summary>
		/// Explicit interface implementation: these properties are reachable only through an
		/// IRptEntityLibID reference, not on a variable typed RptEntityLibID.
		/// </summary>
		int? IRptEntityLibID.CombinedID
		{
			get { return m_combinedId; }
			set { m_combinedId = value; }
		}

        int? IRptEntityLibID.SpecID
        {
            get { return m_specId; }
            set { m_specId = value; }
        }

        bool? IRptEntityLibID.IsFragMsMatch
        {
            get { return m_tgtSpecIsFragMs; }
            set { m_tgtSpecIsFragMs = value; }
        }

        double? IRptEntityLibID.CollisionEnergy
		{
			get { return m_collisionEnergy; }
			set { m_collisionEnergy = value; }
		}
        double? IRptEntityLibID.PrecursorMZ
        {
            get { return m_precursorMZ; }
            set { m_precursorMZ = value; }
        }
        double? IRptEntityLibID.MatchScore
		{
			get { return m_matchScore; }
			set { m_matchScore = value; }
        }

        double? IRptEntityLibID.ForwardScore
        {
            get { return m_forwardScore; }
            set { m_forwardScore = value; }
        }

        double? IRptEntityLibID.ReverseScore
		{
			get { return m_reverseScore; }
			set { m_reverseScore = value; }
		}
		int? IRptEntityLibID.NumSpecPeaks
		{
			get { return m_numSpecPeaks; }
			set { m_numSpecPeaks = value; }
		}

		/// <summary>
		/// Strings are stored as given, so null and an empty string stay distinct.
		/// </summary>
		string IRptEntityLibID.LibraryPath 
		{
			get { return m_libraryPath; }			
			set { m_libraryPath = value; }			
		}

		string IRptEntityLibID.Notes 
		{
			get { return m_notes; }			
			set { m_notes = value; }			
		}

		string IRptEntityLibID.IonSpecies 
		{
			get { return m_ionSpecies; }			
			set { m_ionSpecies = value; }			
		}

		string IRptEntityLibID.HitFlags 
		{
			get { return m_hitFlags; }			
			set { m_hitFlags = value; }			
		}
        string IRptEntityLibID.Name
        {
			get { return m_name;	}			
			set { m_name = value;	}
        }
		#endregion
	}

	/// <summary>
	/// Represents a IRptEntityCombinedID for property editor.
	/// </summary>
	public class RptEntityCombinedID : RptEntity, IRptEntityCombinedID
	{
		private int? m_cpdId = null;
		private int? m_specId = null;
        /// <summary>
        /// Unlike the nullable IsFragMsMatch in RptEntityLibID, these are plain bools defaulting to
        /// false, so an entity that was never set reports no match rather than unknown.
        /// </summary>
        private bool m_hasMsLibMatch = false;
        private bool m_hasFragMsLibMatch = false;
		private IMergedIDHitPlus m_mergedHitIdPlus = null;

		#region Constructors
		public RptEntityCombinedID() : base()
		{
		}

		public RptEntityCombinedID(RptEntityCombinedID src) : base(src)
		{
			m_cpdId = src.m_cpdId;
			m_specId = src.m_specId;
			m_hasMsLibMatch = src.m_hasMsLibMatch;
			m_hasFragMsLibMatch = src.m_hasFragMsLibMatch;
			// Copies the reference, so the clone and its source share one IMergedIDHitPlus object,
			// and a change made through either is seen by both.
			m_mergedHitIdPlus = src.m_mergedHitIdPlus;
		}
		#endregion

		/// <summary>
		/// Create polymophic copy of itself, and reset key if needed 
		/// </summary>
		/// <returns></returns>
		protected override IRptEntity VClone()
		{
			return new RptEntityCombinedID(this);
		}

		#region IRptEntityCombinedID Members

		int? IRptEntityCombinedID.CpdID
		{
			get { return m_cpdId; }
			set { m_cpdId = value; }
		}

		int? IRptEntityCombinedID.SpecID
		{
			get { return m_specId; }
			set { m_specId = value; }
		}

		bool IRptEntityCombinedID.HasMsLibMatch
		{
			get { return m_hasMsLibMatch; }
			set { m_hasMsLibMatch = value; }
		}
		bool IRptEntityCombinedID.HasFragMsLibMatch
		{
			get { return m_hasFragMsLibMatch; }
			set { m_hasFragMsLibMatch = value; }
		}

		IMergedIDHitPlus IRptEntityCombinedID.MergedIDHitPlus
		{
			get { return m_mergedHitIdPlus; }
			set { m_mergedHitIdPlus = value; }
		}

		#endregion
	}

	/// <summary>
	/// Represents a IRptEntityNoiseRegion for property editor.
	/// </summary>
	public class RptEntityNoiseRegion : RptEntity, IRptEntityNoiseRegion
	{
		/// <summary>
		/// ChromID, Start and End are each independently nullable. Nothing here requires Start to
		/// be at most End, or both to be set together.
		/// </summary>
		private int?		m_chromId   = null;
		private double? m_minStart  = null;
		private double? m_maxEnd    = null;

		#region Constructors
		public RptEntityNoiseRegion() : base()
		{

		}

		/// <summary>
		/// All three fields are value types, so after base(src) the copy is independent of its
		/// source.
		/// </summary>
		public RptEntityNoiseRegion(RptEntityNoiseRegion src) : base(src)
		{
			m_chromId  = src.m_chromId;
			m_minStart = src.m_minStart;
			m_maxEnd   = src.m_maxEnd;
		}
		#endregion

		/// <summary>
		/// Create polymophic copy of itself, and reset key if needed 
		/// </summary>
		/// <returns></returns>
		protected override IRptEntity VClone()
		{
			return new RptEntityNoiseRegion(this);
		}

		#region IRptEntityNoiseRegion Members
		int? IRptEntityNoiseRegion.ChromID 
		{
			get { return m_chromId; }
			set { m_chromId = value; }
		}

		/// <summary>
		/// Start is stored in m_minStart and End in m_maxEnd, and each setter accepts any value,
		/// null included.
		/// </summary>
		double? IRptEntityNoiseRegion.Start
		{
			get { return m_minStart; }
			set { m_minStart = value; }
		}

		double? IRptEntityNoiseRegion.End
		{
			get { return m_maxEnd; }
			set { m_maxEnd = value; }
		}
		#endregion
	}

	/// <summary>
	/// Represents a IRptEntityCoelutionIon for property editor.
	/// </summary>
	public class RptEntityCoelutionIon : RptEntity, IRptEntityCoelutionIon
	{
		private int? m_cpdId = null;
		private IIdentificationResults m_chromPeakInfoPerFragIon = null;
		private double? m_diff_ppm = null;

		#region Constructors
		public RptEntityCoelutionIon() : base()
		{
		}

		public RptEntityCoelutionIon(RptEntityCoelutionIon src) : base(src)
		{
			m_cpdId = src.m_cpdId;
			// Shares the IIdentificationResults object with src, as the merged hit is shared in
			// RptEntityCombinedID.
			m_chromPeakInfoPerFragIon = src.m_chromPeakInfoPerFragIon;
			m_diff_ppm = src.m_diff_ppm;
		}
		#endregion

		/// <summary>
		/// Create polymophic copy of itself, and reset key if needed 
		/// </summary>
		/// <returns></returns>
		protected override IRptEntity VClone()
		{
			return new RptEntityCoelutionIon(this);
		}

		#region IRptEntityCoelutionIon Members

		int? IRptEntityCoelutionIon.CpdID
		{
			get { return m_cpdId; }
			set { m_cpdId = value; }
		}

		IIdentificationResults IRptEntityCoelutionIon.ChromPeakInfoPerFragIon
		{
			get { return m_chromPeakInfoPerFragIon; }
			set { m_chromPeakInfoPerFragIon = value; }
		}

		#endregion
	}
}
