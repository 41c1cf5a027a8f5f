// Stand-ins for the native (C++) types of BaseTof that this C++/CLI fragment handles only through
// pointers: STL containers, allocators and iterators (named by element and grouper generation where
// their use shows it, the rest under their mangled names), the three isotope grouper generations and
// SPeakLoc. Empty unmanaged structs; the native code that fills them is not part of the repository.
#pragma warning disable 0169

namespace std
{
	/// <summary>
	/// Every type in this file is an empty struct with no fields, so managed code can neither read
	/// nor set anything through it; C# still gives an empty struct a size of one byte.
	/// </summary>
	internal struct _Container_base0 { }
	internal struct _Container_base12 { }
	internal struct _Ignore { }
	internal struct _Nonscalar_ptr_iterator_tag { }
	internal struct _Scalar_ptr_iterator_tag { }
	/// <summary>
	/// Like every other type in this file, the iterator tag types are only type markers here and
	/// hold no data.
	/// </summary>
	internal struct bidirectional_iterator_tag { }
	internal struct ci { }
	internal struct ck { }
	internal struct da { }
	internal struct dz { }
	internal struct ef { }
	internal struct fk { }
	internal struct fn { }
	internal struct fq { }
	internal struct fs { }
	internal struct fv { }
	internal struct gj { }
	internal struct gt { }
	internal struct gv { }
	internal struct hb { }
	internal struct hl { }
	internal struct il { }
	internal struct jb { }
	internal struct jc { }
	internal struct ji { }
	internal struct jm { }
	internal struct jq { }
	internal struct jw { }
	internal struct jx { }
	internal struct jy { }
	internal struct jz { }
	/// <summary>
	/// Names ending in 008 go with IsotopeGrouper_008 and names ending in 2005 go with
	/// IsotopeGrouper2005. Because they are distinct struct types, the C# compiler rejects a
	/// pointer of one generation where another generation's pointer type is declared.
	/// </summary>
	internal struct VectorOfPeak008 { }
	internal struct kb { }
	internal struct kc { }
	internal struct kd { }
	internal struct VectorOfPeakPointer008 { }
	internal struct kf { }
	internal struct kg { }
	internal struct kh { }
	internal struct ki { }
	internal struct VectorOfFirstFollower008 { }
	internal struct ListOfPeakPointer008 { }
	internal struct kl { }
	internal struct km { }
	internal struct kn { }
	internal struct ko { }
	internal struct kp { }
	/// <summary>
	/// A plain allocator and a wrapped allocator exist for the same element type. They are separate
	/// types, so one cannot stand in for the other in a signature without a cast.
	/// </summary>
	internal struct AllocatorOfPeakPointer008 { }
	internal struct kr { }
	internal struct WrappedAllocatorOfPeakPointer008 { }
	internal struct kx { }
	/// <summary>
	/// The list node types are distinct from the list types that hold them, so a pointer to a node
	/// and a pointer to its list cannot be mixed up.
	/// </summary>
	internal struct ListNodeOfPeakPointer008 { }
	internal struct kz { }
	internal struct AllocatorOfIsotopeCluster008 { }
	internal struct lb { }
	internal struct WrappedAllocatorOfIsotopeCluster008 { }
	internal struct lg { }
	internal struct lh { }
	internal struct li { }
	internal struct AllocatorOfPeakList008 { }
	internal struct lk { }
	internal struct WrappedAllocatorOfPeakList008 { }
	internal struct lp { }
	internal struct AllocatorOfFirstFollower008 { }
	internal struct lr { }
	internal struct WrappedAllocatorOfFirstFollower008 { }
	internal struct WrappedAllocatorOfIsotopeClusterPointer008 { }
	internal struct WrappedAllocatorOfPeakPointerPointer008 { }
	internal struct WrappedAllocatorOfPeakListPointer008 { }
	internal struct WrappedAllocatorOfListNode008 { }
	internal struct AllocatorOfIsotopeClusterPointer008 { }
	internal struct AllocatorOfPeakPointerPointer008 { }
	internal struct AllocatorOfPeakListPointer008 { }
	internal struct AllocatorOfListNode008 { }
	internal struct mn { }
	internal struct mp { }
	internal struct mq { }
	/// <summary>
	/// The 2005 generation has no first-follower vector or allocator here, matching
	/// IsotopeGrouper2005, which declares no FirstFollower.
	/// </summary>
	internal struct VectorOfPeak2005 { }
	internal struct ms { }
	internal struct mt { }
	internal struct mu { }
	internal struct mv { }
	internal struct mw { }
	internal struct VectorOfPeakPointer2005 { }
	internal struct ListOfPeakPointer2005 { }
	internal struct na { }
	internal struct nb { }
	internal struct nc { }
	internal struct nd { }
	internal struct AllocatorOfPeakPointer2005 { }
	internal struct nf { }
	internal struct ng { }
	internal struct ListNodeOfPeakPointer2005 { }
	internal struct AllocatorOfPeakList2005 { }
	internal struct nk { }
	internal struct WrappedAllocatorOfPeakList2005 { }
	internal struct nr { }
	internal struct AllocatorOfIsotopeCluster2005 { }
	internal struct nt { }
	internal struct WrappedAllocatorOfIsotopeCluster2005 { }
	internal struct ny { }
	internal struct nz { }
	internal struct WrappedAllocatorOfPeakPointer2005 { }
	internal struct WrappedAllocatorOfPeakListPointer2005 { }
	internal struct WrappedAllocatorOfIsotopeClusterPointer2005 { }
	internal struct WrappedAllocatorOfListNode2005 { }
	internal struct AllocatorOfPeakListPointer2005 { }
	internal struct AllocatorOfIsotopeClusterPointer2005 { }
	internal struct AllocatorOfListNode2005 { }
	internal struct ou { }
	internal struct ov { }
	internal struct ow { }
	internal struct ox { }
	internal struct oy { }
	internal struct pb { }
	internal struct random_access_iterator_tag { }
}

/// <summary>
/// Nested types are reached as IsotopeGrouper.Peak and the like, so they are distinct from
/// IsotopeGrouper2005.Peak and IsotopeGrouper_008.Peak even though all are empty. Of the three
/// grouper structs, only this one declares enums.
/// </summary>
internal struct IsotopeGrouper
{
	internal struct FirstFollower { }
	/// <summary>
	/// The members take the default values Ok = 0, TooLow = 1 and TooHigh = 2, and a zeroed value
	/// reads as Ok. Inserting a member ahead of others renumbers every member after it and so
	/// changes any value kept or compared as an int.
	/// </summary>
	internal enum HeightCheckResult { Ok, TooLow, TooHigh }
	/// <summary>
	/// The values run from Organic = 0 to Inorganic = 4 in declaration order, and
	/// default(IsotopeCharacteristics) is Organic.
	/// </summary>
	internal enum IsotopeCharacteristics { Organic, Peptide, Glycan, Lipid, Inorganic }
	internal struct IsotopeCluster { }
	internal struct Peak { }
	/// <summary>
	/// InWindow = 0, TooNear = 1 and TooFar = 2, so a zero-initialised status reads as InWindow.
	/// </summary>
	internal enum PeakInClusterStatus { InWindow, TooNear, TooFar }
	internal struct SimpleMassDefectModel { }
}

internal struct IsotopeGrouper2005
{
	internal struct IsotopeCluster { }
	internal struct Peak { }
	internal struct PeakList { }
}

/// <summary>
/// This generation declares FirstFollower, as IsotopeGrouper does, and PeakList, as
/// IsotopeGrouper2005 does, along with its own IsotopeCluster and Peak.
/// </summary>
internal struct IsotopeGrouper_008
{
	internal struct FirstFollower { }
	internal struct IsotopeCluster { }
	internal struct Peak { }
	internal struct PeakList { }
}

/// <summary>
/// SPeakLoc is declared at global scope, outside std and outside every grouper struct, so it has
/// one type name whichever grouper refers to it.
/// </summary>
internal struct SPeakLoc { }
