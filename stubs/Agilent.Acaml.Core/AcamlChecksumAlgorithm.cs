// Stand-in for the ACAML pipeline checksum algorithms (None: the document carries no checksum).
namespace Agilent.Acaml.Core
{
	public enum AcamlChecksumAlgorithm
	{
		None,
		SHA1,
		MD5
	}
}
