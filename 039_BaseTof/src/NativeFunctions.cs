// Stand-ins for the native functions and globals of BaseTof that this C++/CLI fragment calls but
// that are not in the repository (compiled native code). The C runtime allocation calls do their
// real work on the unmanaged heap; the STL debug-iterator hooks do nothing (as in a release build);
// every other native function throws, naming itself. Its values (xs, xz, bsk) are not known.
using System;
using System.Runtime.InteropServices;

internal static unsafe partial class Module1
{
	internal static float xs;
	internal static float xz;
	internal static float bsk;

	/// <summary>
	/// Builds the NotSupportedException that every function from ega onward throws, with the called
	/// name in the message so the failing entry point can be told apart. It returns the exception
	/// instead of throwing it, so each caller writes throw Native(...), which the compiler accepts
	/// as ending a method that has a return type.
	/// </summary>
	private static Exception Native(string name)
	{
		return new NotSupportedException("The native BaseTof function '" + name + "' is not part of the repository.");
	}

	/// <summary>operator new: unmanaged memory of the given size.</summary>
	internal static void* @new(ulong size)
	{
		// AllocHGlobal takes an IntPtr, so the unsigned size passes through long first. Math.Max
		// turns a request for 0 bytes into 1, as in new(0) allocating one byte, so even a
		// zero-size new gets its own non-null block.
		return (void*)Marshal.AllocHGlobal((IntPtr)(long)Math.Max(size, 1UL));
	}

	/// <summary>operator delete.</summary>
	internal static void delete(void* ptr)
	{
		// A null pointer is ignored, so deleting null does nothing, as with C++ delete.
		if (ptr != null)
		{
			// This must only receive pointers from @new above, since both calls work on the same
			// HGlobal heap; a pointer from any other allocator would be freed through the wrong
			// heap.
			Marshal.FreeHGlobal((IntPtr)ptr);
		}
	}

	/// <summary>Placement delete: nothing to free.</summary>
	internal static void delete(void* ptr, void* place)
	{
	}

	/// <summary>std::_Xbad_alloc: allocation failed.</summary>
	internal static void ThrowBadAlloc()
	{
		// An allocation failure reaches managed callers as an OutOfMemoryException, which callers
		// can catch like any other managed exception.
		throw new OutOfMemoryException();
	}

	/// <summary>_Container_base12::_Orphan_all (debug iterators only).</summary>
	internal static void OrphanAll(std._Container_base12* self)
	{
	}

	/// <summary>_Container_base12 proxy release (debug iterators only).</summary>
	internal static void ReleaseProxy(std._Container_base12* self)
	{
	}

	/// <summary>
	/// From here to the end, each function throws as soon as it is called, before it reads any
	/// argument. So any path that reaches one of them ends there with a NotSupportedException
	/// naming the function.
	/// </summary>
	internal static bool ega(IsotopeGrouper.SimpleMassDefectModel* model, double mz) { throw Native("ega"); }
	internal static bool egj(double a, double b, double c, double mass) { throw Native("egj"); }
	internal static bool egw(IsotopeGrouper.IsotopeCluster* c1, IsotopeGrouper.IsotopeCluster* c2) { throw Native("egw"); }
	internal static int GetMaxCarbonCount(float mass, float maxMassSpan) { throw Native("GetMaxCarbonCount"); }
	internal static bool PassesUpperHeightLimit(IsotopeGrouper.IsotopeCluster* cluster, IsotopeGrouper.IsotopeCharacteristics characteristics, float height, int maxCarbonCount, std.gj* maxRatios, int missingLeadingPeakCount, int sCount) { throw Native("PassesUpperHeightLimit"); }
	internal static float GetLocationError(IsotopeGrouper.IsotopeCluster* cluster, IsotopeGrouper.Peak* pk, float a2AnomalyFactor) { throw Native("GetLocationError"); }
	internal static bool PassesLowerHeightLimit(IsotopeGrouper.IsotopeCluster* cluster, float height, int minCarbonCount, int missingLeadingPeakCount, float maxTruncationError) { throw Native("PassesLowerHeightLimit"); }
	internal static IsotopeGrouper.IsotopeCluster* fuz(std.jq* self) { throw Native("fuz"); }
	/// <summary>
	/// This PassesUpperHeightLimit and the PassesLowerHeightLimit below it overload the ones above.
	/// They differ only in the cluster pointer type, IsotopeGrouper_008 rather than IsotopeGrouper,
	/// and they throw under the same name, so the message alone does not tell which overload was
	/// reached.
	/// </summary>
	internal static bool PassesUpperHeightLimit(IsotopeGrouper_008.IsotopeCluster* cluster, bool carbonIsotopeAssumed, float height, int maxCarbonCount, int maxBromineCount) { throw Native("PassesUpperHeightLimit"); }
	internal static bool PassesLowerHeightLimit(IsotopeGrouper_008.IsotopeCluster* cluster, float height, int minCarbonCount) { throw Native("PassesLowerHeightLimit"); }
	internal static void fyk(std.ListOfPeakPointer008* ptr, std.ListOfPeakPointer008* val) { throw Native("fyk"); }
	internal static IsotopeGrouper_008.IsotopeCluster* fzj(std.kd* self) { throw Native("fzj"); }
	internal static void gbi(std.VectorOfPeakPointer008* self) { throw Native("gbi"); }
	internal static void gbn(std.kb* self) { throw Native("gbn"); }
	internal static IsotopeGrouper_008.PeakList* gcp(std.ki* self) { throw Native("gcp"); }
	internal static void gcz(std.VectorOfFirstFollower008* self) { throw Native("gcz"); }
	internal static void gdk(std.ListOfPeakPointer008* self) { throw Native("gdk"); }
	/// <summary>
	/// This BuyNode throws under the same name as the overload taking std.nf* at the end of the
	/// class. The two differ only in their container and argument types.
	/// </summary>
	internal static std.ListNodeOfPeakPointer008* BuyNode(std.kr* self, long a, long b) { throw Native("BuyNode"); }
	internal static void gkh(IsotopeGrouper_008.FirstFollower* first, ulong count, std.WrappedAllocatorOfFirstFollower008* al, void* unused, std._Nonscalar_ptr_iterator_tag tag) { throw Native("gkh"); }
	internal static void gny(std.jz first, std.jz mid, std.jz last, void* a, void* b) { throw Native("gny"); }
	internal static IsotopeGrouper_008.FirstFollower* gof(IsotopeGrouper_008.FirstFollower* first, IsotopeGrouper_008.FirstFollower* last, IsotopeGrouper_008.FirstFollower* dest, std.WrappedAllocatorOfFirstFollower008* al, void* unused, std._Nonscalar_ptr_iterator_tag tag) { throw Native("gof"); }
	internal static IsotopeGrouper_008.IsotopeCluster* gop(std.mn* self) { throw Native("gop"); }
	internal static bool gqh(IsotopeGrouper2005.IsotopeCluster* cluster, int z, bool carbonIsotopeAssumed, float height) { throw Native("gqh"); }
	internal static bool gqj(IsotopeGrouper2005.IsotopeCluster* cluster, int z, bool carbonIsotopeAssumed, float height) { throw Native("gqj"); }
	/// <summary>
	/// BaseTof.Module1 forwards its gqo, gtk and BuyNode calls to gqo here, gtk and the std.nf*
	/// BuyNode below. Calls made through that class therefore end with the same exception.
	/// </summary>
	internal static void gqo(std.ListOfPeakPointer2005* ptr, std.ListOfPeakPointer2005* val) { throw Native("gqo"); }
	internal static void gsz(std.ms* self) { throw Native("gsz"); }
	internal static IsotopeGrouper2005.PeakList* gth(std.mv* self) { throw Native("gth"); }
	internal static IsotopeGrouper2005.IsotopeCluster* gtk(std.mw* self) { throw Native("gtk"); }
	internal static void gtr(std.VectorOfPeakPointer2005* self) { throw Native("gtr"); }
	internal static void gug(std.ListOfPeakPointer2005* self) { throw Native("gug"); }
	internal static std.ListNodeOfPeakPointer2005* BuyNode(std.nf* self, void* a, void* b) { throw Native("BuyNode"); }
}
