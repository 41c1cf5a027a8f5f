// Stand-ins for the native globals and functions that this part of the BaseTof fragment (its own
// Module1 class) reaches; the peak-finder settings are kept as plain fields, the calls go to the
// stand-ins of the global Module1.
namespace BaseTof
{
    unsafe partial class Module1
    {
        internal static double m_HeightRejectAbs;
        internal static double m_HeightRejectPct;
        internal static double m_dRequiredValley;
        internal static int m_maxPkCount;

        internal static void* @new(ulong size) { return global::Module1.@new(size); }
        internal static void delete(void* ptr) { global::Module1.delete(ptr); }
        internal static void delete(void* ptr, void* place) { global::Module1.delete(ptr, place); }
        internal static void ThrowBadAlloc() { global::Module1.ThrowBadAlloc(); }
        internal static void OrphanAll(std._Container_base12* self) { global::Module1.OrphanAll(self); }
        internal static void ReleaseProxy(std._Container_base12* self) { global::Module1.ReleaseProxy(self); }
        internal static void gqo(std.ListOfPeakPointer2005* ptr, std.ListOfPeakPointer2005* val) { global::Module1.gqo(ptr, val); }
        internal static IsotopeGrouper2005.IsotopeCluster* gtk(std.mw* self) { return global::Module1.gtk(self); }
        internal static std.ListNodeOfPeakPointer2005* BuyNode(std.nf* self, void* a, void* b) { return global::Module1.BuyNode(self, a, b); }
    }
}
