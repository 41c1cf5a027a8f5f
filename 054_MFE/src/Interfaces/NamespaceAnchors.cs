// Anchors for namespaces of the MFE code that its files import (using) but from which no type is
// used; each holds one empty internal class so that the namespace exists.
namespace CKernel { internal static class NamespaceAnchor { } }
namespace Chromatography { internal static class NamespaceAnchor { } }
namespace Mfe2 { internal static class NamespaceAnchor { } }
namespace CompoundMetadata { internal static class NamespaceAnchor { } }
namespace OrderedSequence { internal static class NamespaceAnchor { } }
namespace BaseCommon { internal static class NamespaceAnchor { } }
namespace ChemStation.Engine.Core { internal static class NamespaceAnchor { } }
namespace Agilent.MassSpectrometry.DataAnalysis.Base { internal static class NamespaceAnchor { } }
namespace Agilent.MassSpectrometry.DataAnalysis.Interfaces { internal static class NamespaceAnchor { } }
namespace Mathematics.Interpolation { internal static class NamespaceAnchor { } }
