// Namespaces that iGrid.CellAndColHdrMouseEvents.cs and iGrid.CurCellAndSelection.cs import. The design-time types (designers, serializers,
// converters) live in a separate design assembly that the run time does not need; the layout's
// XML serialization is in iGLayout.
namespace EvteRio.Windows.iGridLib.Design { internal static class iGDesignNamespace { } }
namespace EvteRio.Windows.iGridLib.ExtendedXLib { internal static class iGExtendedXLibNamespace { } }
namespace EvteRio.Windows.iGridLib.XmlSerialization { internal static class iGXmlSerializationNamespace { } }
namespace EvteRio.Windows.iGridLib.iGWinAPI { internal static class iGWinAPINamespace { } }
