// Stand-ins for the native (C++) types of BaseTof that this C++/CLI fragment handles only through
// pointers: STL containers and iterators (mangled names), the three isotope grouper generations and
// SPeakLoc. Empty unmanaged structs; the native code that fills them is not part of the repository.
#pragma warning disable 0169

namespace std
{
	internal struct _Container_base0 { }
	internal struct _Container_base12 { }
	internal struct _Ignore { }
	internal struct _Nonscalar_ptr_iterator_tag { }
	internal struct _Scalar_ptr_iterator_tag { }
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
	internal struct ka { }
	internal struct kb { }
	internal struct kc { }
	internal struct kd { }
	internal struct ke { }
	internal struct kf { }
	internal struct kg { }
	internal struct kh { }
	internal struct ki { }
	internal struct kj { }
	internal struct kk { }
	internal struct kl { }
	internal struct km { }
	internal struct kn { }
	internal struct ko { }
	internal struct kp { }
	internal struct kq { }
	internal struct kr { }
	internal struct ks { }
	internal struct kx { }
	internal struct ky { }
	internal struct kz { }
	internal struct la { }
	internal struct lb { }
	internal struct lc { }
	internal struct lg { }
	internal struct lh { }
	internal struct li { }
	internal struct lj { }
	internal struct lk { }
	internal struct ll { }
	internal struct lp { }
	internal struct lq { }
	internal struct lr { }
	internal struct ls { }
	internal struct lz { }
	internal struct mb { }
	internal struct mc { }
	internal struct me { }
	internal struct mf { }
	internal struct mg { }
	internal struct mh { }
	internal struct mi { }
	internal struct mn { }
	internal struct mp { }
	internal struct mq { }
	internal struct mr { }
	internal struct ms { }
	internal struct mt { }
	internal struct mu { }
	internal struct mv { }
	internal struct mw { }
	internal struct mx { }
	internal struct my { }
	internal struct na { }
	internal struct nb { }
	internal struct nc { }
	internal struct nd { }
	internal struct ne { }
	internal struct nf { }
	internal struct ng { }
	internal struct ni { }
	internal struct nj { }
	internal struct nk { }
	internal struct nm { }
	internal struct nr { }
	internal struct ns { }
	internal struct nt { }
	internal struct nu { }
	internal struct ny { }
	internal struct nz { }
	internal struct oa { }
	internal struct og { }
	internal struct oh { }
	internal struct oj { }
	internal struct ok { }
	internal struct ol { }
	internal struct oo { }
	internal struct ou { }
	internal struct ov { }
	internal struct ow { }
	internal struct ox { }
	internal struct oy { }
	internal struct pb { }
	internal struct random_access_iterator_tag { }
}

internal struct IsotopeGrouper
{
	internal struct FirstFollower { }
	internal enum HeightCheckResult { Ok, TooLow, TooHigh }
	internal enum IsotopeCharacteristics { Organic, Peptide, Glycan, Lipid, Inorganic }
	internal struct IsotopeCluster { }
	internal struct Peak { }
	internal enum PeakInClusterStatus { InWindow, TooNear, TooFar }
	internal struct SimpleMassDefectModel { }
}

internal struct IsotopeGrouper2005
{
	internal struct IsotopeCluster { }
	internal struct Peak { }
	internal struct PeakList { }
}

internal struct IsotopeGrouper_008
{
	internal struct FirstFollower { }
	internal struct IsotopeCluster { }
	internal struct Peak { }
	internal struct PeakList { }
}

internal struct SPeakLoc { }
