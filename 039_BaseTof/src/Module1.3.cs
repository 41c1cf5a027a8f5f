/*
 * Low-level helpers for native-style containers of peaks, isotope clusters, peak lists and
 * follower records, plus a few numeric tests used when grouping peaks into isotope clusters.
 * Container and iterator objects are handled as raw memory. Most helpers treat the first 8 bytes
 * of an object as a pointer: they read it to reach a buffer or list node, or write it to rebind an
 * iterator. Allocation helpers bound the element count so that count times element size cannot
 * wrap a 64-bit size before @new is called, and report failure through ThrowBadAlloc. Matching
 * deallocators, FreeNode and FreeStorage hand blocks back to delete. The numeric routines depend
 * only on their arguments, except that fyi also reads the shared field bsk.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// The body is empty, so nothing is done to the slot or to the Peak it points at.
    /// </summary>
    internal static unsafe void DestroyPeakPointer(std.jm* self, IsotopeGrouper.Peak** _Ptr)
    {
    }

    /// <summary>
    /// Copies *value into the slot at _Ptr only when _Ptr is non-null; a null slot is skipped
    /// without error. The done flag is set only after the copy completes.
    /// </summary>
    internal static unsafe void fsk(std.jb* self, std.gv** _Ptr, std.gv** value)
    {
        std.gv** ptr = _Ptr;
        bool done = false;
        try
        {
            if (_Ptr != null)
            {
                *_Ptr = *value;
            }
            done = true;
        }
        finally
        {
            // This is reached only when an exception escapes before done is set. On the normal
            // path the slot keeps its new value and nothing is passed to delete.
            if (!done)
            {
                delete((void*)ptr, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Same guarded copy as fsk, here for hb pointer slots; self is not read.
    /// </summary>
    internal static unsafe void fsl(std.jc* self, std.hb** _Ptr, std.hb** value)
    {
        std.hb** ptr = _Ptr;
        bool done = false;
        try
        {
            if (_Ptr != null)
            {
                *_Ptr = *value;
            }
            done = true;
        }
        finally
        {
            if (!done)
            {
                delete((void*)ptr, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Same guarded copy for da pointer slots; the std.ef parameter is not read.
    /// </summary>
    internal static unsafe void fsn(std.ef* self, std.da** _Ptr, std.da** value)
    {
        std.da** ptr = _Ptr;
        bool done = false;
        try
        {
            if (_Ptr != null)
            {
                *_Ptr = *value;
            }
            done = true;
        }
        finally
        {
            if (!done)
            {
                delete((void*)ptr, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Identity: the unchecked form of a plain uint pointer is the pointer itself.
    /// </summary>
    internal static unsafe uint* UncheckedIterator(uint* _Src)
    {
        return _Src;
    }

    /// <summary>
    /// Writes _Src into the iterator slot at _Dest and returns _Dest so the call can be chained.
    /// _Dest must be non-null and writable.
    /// </summary>
    internal static unsafe uint** RecheckIterator(uint** _Dest, uint* _Src)
    {
        *_Dest = _Src;
        return _Dest;
    }

    /// <summary>
    /// Guarded copy of an il pointer into _Ptr, following the same done-flag pattern as fsk.
    /// </summary>
    internal static unsafe void fsr(std.jm* self, std.il** _Ptr, std.il** value)
    {
        std.il** ptr = _Ptr;
        bool done = false;
        try
        {
            if (_Ptr != null)
            {
                *_Ptr = *value;
            }
            done = true;
        }
        finally
        {
            if (!done)
            {
                delete((void*)ptr, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Returns self unchanged; other is never read.
    /// </summary>
    internal static unsafe std.ck* fst(std.ck* self, std.jb* other)
    {
        return self;
    }

    /// <summary>
    /// Copies the 8-byte pointer at the start of self into target and returns target. For example,
    /// if self holds address A, target ends up holding A.
    /// </summary>
    internal static unsafe std.fn* fsy(std.fk* self, std.fn* target)
    {
        *(long*)target = *(long*)self;
        return target;
    }

    /// <summary>
    /// Reads the 8-byte pointer stored at self and reinterprets it as the address of a Peak
    /// pointer, without adding any offset.
    /// </summary>
    internal static unsafe IsotopeGrouper.Peak** Dereference(std.fq* self)
    {
        return (IsotopeGrouper.Peak**)(*(long*)self);
    }

    /// <summary>
    /// Same read as the std.fq overload, reinterpreted as a float address.
    /// </summary>
    internal static unsafe float* Dereference(std.fs* self)
    {
        return (float*)(*(long*)self);
    }

    /// <summary>
    /// Exchanges the two cluster pointers through a temporary. Passing the same slot twice leaves
    /// it unchanged.
    /// </summary>
    internal static unsafe void Swap(IsotopeGrouper.IsotopeCluster** _Left, IsotopeGrouper.IsotopeCluster** _Right)
    {
        IsotopeGrouper.IsotopeCluster* _Tmp = *_Left;
        *_Left = *_Right;
        *_Right = _Tmp;
    }

    /// <summary>
    /// Returns null whatever the argument, and reads nothing through it.
    /// </summary>
    internal static unsafe long* DistanceTypeOf(IsotopeGrouper.IsotopeCluster** arg)
    {
        return null;
    }

    internal static unsafe long* DistanceTypeOf(std.fv arg)
    {
        return null;
    }

    /// <summary>
    /// Also returns null without reading arg.
    /// </summary>
    internal static unsafe IsotopeGrouper.IsotopeCluster* ValueTypeOf(std.fv arg)
    {
        return null;
    }

    /// <summary>
    /// Guarded copy of a Peak pointer into _Ptr; the std.jb argument is not read.
    /// </summary>
    internal static unsafe void fub(std.jb* _Al, IsotopeGrouper.Peak** _Ptr, IsotopeGrouper.Peak** value)
    {
        IsotopeGrouper.Peak** ptr = _Ptr;
        bool done = false;
        try
        {
            if (_Ptr != null)
            {
                *_Ptr = *value;
            }
            done = true;
        }
        finally
        {
            if (!done)
            {
                delete((void*)ptr, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Guarded copy of an IsotopeCluster pointer into _Ptr, skipped when _Ptr is null.
    /// </summary>
    internal static unsafe void fuc(std.jc* _Al, IsotopeGrouper.IsotopeCluster** _Ptr, IsotopeGrouper.IsotopeCluster** value)
    {
        IsotopeGrouper.IsotopeCluster** ptr = _Ptr;
        bool done = false;
        try
        {
            if (_Ptr != null)
            {
                *_Ptr = *value;
            }
            done = true;
        }
        finally
        {
            if (!done)
            {
                delete((void*)ptr, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Returns a default-initialised tag. Neither range end is dereferenced, so an empty or null
    /// range is accepted.
    /// </summary>
    internal static unsafe std._Scalar_ptr_iterator_tag PointerCategory(IsotopeGrouper.Peak** first, IsotopeGrouper.Peak** last)
    {
        return default(std._Scalar_ptr_iterator_tag);
    }

    /// <summary>
    /// Empty body: the follower at _Ptr is left as it is.
    /// </summary>
    internal static unsafe void fue(std.hl* _Al, IsotopeGrouper.FirstFollower* _Ptr)
    {
    }

    internal static unsafe std._Scalar_ptr_iterator_tag PointerCategory(float* first, float* last)
    {
        return default(std._Scalar_ptr_iterator_tag);
    }

    internal static unsafe std.bidirectional_iterator_tag* fun(std.bidirectional_iterator_tag* self, std.fk* other)
    {
        return self;
    }

    /// <summary>
    /// Passes the node to delete without touching anything the node points to.
    /// </summary>
    internal static unsafe void FreeNode(std.ci* self, std.da* _Pnode)
    {
        delete((void*)_Pnode);
    }

    internal static unsafe void FreeNode(std.gt* self, std.il* _Pnode)
    {
        delete((void*)_Pnode);
    }

    /// <summary>
    /// Reinterprets the fv object as a jq and returns whatever fuz yields for it. The two types
    /// must therefore share the layout that fuz reads.
    /// </summary>
    internal static unsafe IsotopeGrouper.IsotopeCluster* fuv(std.fv* self)
    {
        return fuz((std.jq*)self);
    }

    /// <summary>
    /// Same pointer exchange as Swap, over IsotopeCluster slots.
    /// </summary>
    internal static unsafe void fvd(IsotopeGrouper.IsotopeCluster** _Left, IsotopeGrouper.IsotopeCluster** _Right)
    {
        IsotopeGrouper.IsotopeCluster* _Tmp = *_Left;
        *_Left = *_Right;
        *_Right = _Tmp;
    }

    /// <summary>
    /// Returns its argument as is.
    /// </summary>
    internal static unsafe IsotopeGrouper.IsotopeCluster*** fve(IsotopeGrouper.IsotopeCluster*** _Arg)
    {
        return _Arg;
    }

    internal static unsafe IsotopeGrouper.IsotopeCluster** fvf(IsotopeGrouper.IsotopeCluster** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Guarded copy of a Peak pointer. When _Ptr is null nothing is written and nothing is freed.
    /// </summary>
    internal static unsafe void ConstructPeakPointer(std.jb* self, IsotopeGrouper.Peak** _Ptr, IsotopeGrouper.Peak** value)
    {
        IsotopeGrouper.Peak** ptr = _Ptr;
        bool done = false;
        try
        {
            if (_Ptr != null)
            {
                *_Ptr = *value;
            }
            done = true;
        }
        finally
        {
            if (!done)
            {
                delete((void*)ptr, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Guarded copy of a cluster pointer into _Ptr under the std.jc allocator.
    /// </summary>
    internal static unsafe void ConstructIsotopeClusterPointer(std.jc* self, IsotopeGrouper.IsotopeCluster** _Ptr, IsotopeGrouper.IsotopeCluster** value)
    {
        IsotopeGrouper.IsotopeCluster** ptr = _Ptr;
        bool done = false;
        try
        {
            if (_Ptr != null)
            {
                *_Ptr = *value;
            }
            done = true;
        }
        finally
        {
            if (!done)
            {
                delete((void*)ptr, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Empty body: destroying a follower record releases nothing.
    /// </summary>
    internal static unsafe void DestroyFirstFollower(std.hl* self, IsotopeGrouper.FirstFollower* _Ptr)
    {
    }

    /// <summary>
    /// Guarded copy of an int, skipped when _Ptr is null.
    /// </summary>
    internal static unsafe void ConstructInt(std.dz* self, int* _Ptr, int* value)
    {
        int* ptr = _Ptr;
        bool done = false;
        try
        {
            if (_Ptr != null)
            {
                *_Ptr = *value;
            }
            done = true;
        }
        finally
        {
            if (!done)
            {
                delete((void*)ptr, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Same guarded Peak-pointer copy as the std.jb overload; self is not read.
    /// </summary>
    internal static unsafe void ConstructPeakPointer(std.ji* self, IsotopeGrouper.Peak** _Ptr, IsotopeGrouper.Peak** value)
    {
        IsotopeGrouper.Peak** ptr = _Ptr;
        bool done = false;
        try
        {
            if (_Ptr != null)
            {
                *_Ptr = *value;
            }
            done = true;
        }
        finally
        {
            if (!done)
            {
                delete((void*)ptr, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Returns its argument as is.
    /// </summary>
    internal static unsafe IsotopeGrouper.IsotopeCluster* fvs(IsotopeGrouper.IsotopeCluster* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Guarded int copy, identical in effect to ConstructInt.
    /// </summary>
    internal static unsafe void fvt(std.ef* _Al, int* _Ptr, int* value)
    {
        int* ptr = _Ptr;
        bool done = false;
        try
        {
            if (_Ptr != null)
            {
                *_Ptr = *value;
            }
            done = true;
        }
        finally
        {
            if (!done)
            {
                delete((void*)ptr, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Guarded Peak-pointer copy under the std.jm allocator.
    /// </summary>
    internal static unsafe void fvu(std.jm* _Al, IsotopeGrouper.Peak** _Ptr, IsotopeGrouper.Peak** value)
    {
        IsotopeGrouper.Peak** ptr = _Ptr;
        bool done = false;
        try
        {
            if (_Ptr != null)
            {
                *_Ptr = *value;
            }
            done = true;
        }
        finally
        {
            if (!done)
            {
                delete((void*)ptr, (void*)_Ptr);
            }
        }
    }

    internal static unsafe IsotopeGrouper.FirstFollower* fvv(IsotopeGrouper.FirstFollower* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Guarded int copy for the std.ef allocator; self is not read.
    /// </summary>
    internal static unsafe void ConstructInt(std.ef* self, int* _Ptr, int* value)
    {
        int* ptr = _Ptr;
        bool done = false;
        try
        {
            if (_Ptr != null)
            {
                *_Ptr = *value;
            }
            done = true;
        }
        finally
        {
            if (!done)
            {
                delete((void*)ptr, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Guarded Peak-pointer copy; the std.jm argument is not read.
    /// </summary>
    internal static unsafe void ConstructPeakPointer(std.jm* self, IsotopeGrouper.Peak** _Ptr, IsotopeGrouper.Peak** value)
    {
        IsotopeGrouper.Peak** ptr = _Ptr;
        bool done = false;
        try
        {
            if (_Ptr != null)
            {
                *_Ptr = *value;
            }
            done = true;
        }
        finally
        {
            if (!done)
            {
                delete((void*)ptr, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Empty body, like each of the next five methods on kd through ki; calling them changes no
    /// state.
    /// </summary>
    internal static unsafe void fws(std.kc* self)
    {
    }

    internal static unsafe void fwu(std.kd* self)
    {
    }

    internal static unsafe void fwy(std.kf* self)
    {
    }

    internal static unsafe void fwz(std.kg* self)
    {
    }

    internal static unsafe void fxe(std.kh* self)
    {
    }

    internal static unsafe void fxh(std.ki* self)
    {
    }

    /// <summary>
    /// Tests whether the fractional part of mass falls inside a band centred at mass × 0.00048 with
    /// half-width mass × 0.00013 + 0.2. The band wraps around whole-number boundaries, and masses
    /// at or above 2307.6923076923076 always pass.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsPeptideMassDefectInWindow(double mass)
    {
        // Large masses return true before any arithmetic, so the (int) cast below only ever sees
        // values under the threshold.
        if (!(mass >= 2307.6923076923076))
        {
            double pts = mass * 0.00013 + 0.2;
            double dM = mass * 0.00048;
            double ub = dM + pts;
            double lb = dM - pts;
            // The cast truncates toward zero, so a mass of 1000.5 gives a fraction of 0.5.
            double fracPart = mass - (double)((int)mass);
            // The band dips below zero, so a fraction near the top of a unit is also accepted by
            // shifting it down by 1. Example: mass 100 gives pts 0.213, dM 0.048, ub 0.261, lb
            // −0.165. Fraction 0.9 becomes −0.1, which is ≥ −0.165, so it passes; fraction 0.3
            // fails both tests.
            if (lb <= 0.0)
            {
                return fracPart <= ub || fracPart - 1.0 >= lb;
            }
            // The band lies inside [0, 1], so an ordinary interval test applies. Example: mass
            // 1000.5 gives pts ≈ 0.3301, dM ≈ 0.4802, ub ≈ 0.8103, lb ≈ 0.1502, and fraction 0.5
            // passes.
            if (ub <= 1.0)
            {
                return fracPart <= ub && fracPart >= lb;
            }
            // The band runs past 1, so the part above 1 wraps to the start of the unit. Example:
            // mass 2000.3 gives pts ≈ 0.46, dM ≈ 0.96, ub ≈ 1.42, lb ≈ 0.50, and fraction ≈ 0.3
            // passes because it is ≤ 0.42.
            return fracPart <= ub - 1.0 || fracPart >= lb;
        }

        return true;
    }

    /// <summary>
    /// Returns the whole part of the positive root of n² + n = 1 / locationError. Example: 0.01
    /// gives sqrt(401) ≈ 20.025, minus 1 is 19.025, halved is 9.51, so the result is 9 (9 × 10 = 90
    /// ≤ 100, while 10 × 11 = 110 would exceed it). A locationError of 1.0 gives 0.
    /// </summary>
    internal static int fxx(float locationError)
    {
        return (int)((Math.Sqrt(4.0 / (double)locationError + 1.0) - 1.0) * 0.5);
    }

    /// <summary>
    /// Returns the smaller of two truncated quotients. Example: m 1000 and maxMassSpan 10 give 1000
    /// × ≈0.9 / 78.9183379 ≈ 11.40 → 11, and 10 / 1.9979 ≈ 5.005 → 5, so the result is 5. On a tie,
    /// either value is the same.
    /// </summary>
    internal static int fya(float m, float maxMassSpan)
    {
        int result1 = (int)((double)m * 0.8999999761581421 / 78.9183379);
        int result2 = (int)((double)maxMassSpan / 1.9979000091552734);
        int result;
        if (result1 >= result2)
        {
            result = result2;
        }
        else
        {
            result = result1;
        }
        return result;
    }

    /// <summary>
    /// The cluster passes only when both PassesUpperHeightLimit and PassesLowerHeightLimit accept it. PassesLowerHeightLimit is not called once PassesUpperHeightLimit rejects
    /// it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ClusterPassesHeightChecks(IsotopeGrouper_008.IsotopeCluster* cluster, int z,
        [MarshalAs(UnmanagedType.U1)] bool carbonIsotopeAssumed,
        float height, int maxCarbonCount, int minCarbonCount, int maxBromineCount)
    {
        bool result;
        if (!PassesUpperHeightLimit(cluster, carbonIsotopeAssumed, height, maxCarbonCount, maxBromineCount))
        {
            result = false;
        }
        else
        {
            if (PassesLowerHeightLimit(cluster, height, minCarbonCount))
            {
                result = true;
            }
            else
            {
                result = false;
            }
        }
        return result;
    }

    /// <summary>
    /// Adds 15% of the summed heights as an expected extra share, then forms a ratio whose
    /// denominator depends on which peak is taller. The check passes when that ratio is at most
    /// maxPredictedRatio.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool fyf(float prevHeight, float thisPeakHeight, float maxPredictedRatio)
    {
        float exPeakHeight = (float)(((double)prevHeight + (double)thisPeakHeight) * 0.15000000596046448);
        float ratio;
        if ((double)thisPeakHeight > (double)prevHeight)
        {
            // Taller current peak. Example: prev 100 and this 200 give an extra of 45 and a ratio
            // of 200 / 145 ≈ 1.379.
            ratio = (float)((double)thisPeakHeight /
                             ((double)exPeakHeight + (double)prevHeight));
        }
        else
        {
            // Equal or smaller current peak. Example: prev 100 and this 50 give an extra of 22.5
            // and a ratio of 27.5 / 100 = 0.275. When both heights are 0 this is 0 / 0, a NaN
            // ratio, and the comparison returns false.
            ratio = (float)(((double)thisPeakHeight - (double)exPeakHeight) / (double)prevHeight);
        }
        return (double)ratio <= (double)maxPredictedRatio;
    }

    /// <summary>
    /// (n − m) / (m + 1) equals C(n, m+1) / C(n, m), and the result is that ratio scaled by
    /// pOver1_p. Example: n 10, m 2, pOver1_p 0.1 give 8 × 0.1 / 3 ≈ 0.2667.
    /// </summary>
    internal static float fyg(int n, int m, float pOver1_p)
    {
        return (float)((double)(float)(n - m) * (double)pOver1_p / (float)(m + 1));
    }

    /// <summary>
    /// Uses the same 15% extra share as fyf, but caps it at bsk × thisPeakHeight. The check then
    /// requires (extra + this) / prev to reach minPredictedRatio.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool fyi(float prevHeight, float thisPeakHeight, float minPredictedRatio)
    {
        float exPeakHeight = (float)(((double)prevHeight + (double)thisPeakHeight) * 0.15000000596046448);
        double heightCap = (double)bsk * (double)thisPeakHeight;
        if ((double)exPeakHeight > heightCap)
        {
            exPeakHeight = (float)heightCap;
        }
        // Example: prev 100 and this 50 give an extra of 22.5 (unless the cap is lower) and a
        // ratio of 72.5 / 100 = 0.725. A zero prevHeight gives +∞ when the sum is positive, which
        // passes, and NaN when the sum is zero, which fails.
        return (double)(float)(((double)exPeakHeight + (double)thisPeakHeight) / (double)prevHeight) >= (double)minPredictedRatio;
    }

    /// <summary>
    /// Copies the list's leading 8-byte pointer into target and returns target.
    /// </summary>
    internal static unsafe std.kl* fyn(std.ListOfPeakPointer008* self, std.kl* target)
    {
        *(long*)target = *(long*)self;
        return target;
    }

    internal static unsafe std.jx* fyn(std.ListOfPeakPointer008* self, std.jx* target)
    {
        *(long*)target = *(long*)self;
        return target;
    }

    /// <summary>
    /// Forwards the vector pointer to gbi.
    /// </summary>
    internal static unsafe void fyt(std.VectorOfPeakPointer008* self)
    {
        gbi(self);
    }

    /// <summary>
    /// The buffer start is the pointer at offset 0 of the vector, and each element is an 8-byte
    /// pointer, so _Pos 3 yields start + 24. _Pos is not checked, so callers must keep it below the
    /// vector's size.
    /// </summary>
    internal static unsafe IsotopeGrouper_008.Peak** ElementAt(std.VectorOfPeakPointer008* self, ulong _Pos)
    {
        return (IsotopeGrouper_008.Peak**)((long)(_Pos * 8uL) + *(long*)self);
    }

    /// <summary>
    /// Same address arithmetic as the ElementAt overload above.
    /// </summary>
    internal static unsafe IsotopeGrouper_008.Peak** iig(std.VectorOfPeakPointer008* self, ulong _Pos)
    {
        return (IsotopeGrouper_008.Peak**)((long)(_Pos * 8uL) + *(long*)self);
    }

    /// <summary>
    /// Peaks are stored 24 bytes apart, so _Pos 2 yields start + 48.
    /// </summary>
    internal static unsafe IsotopeGrouper_008.Peak* ElementAt(std.VectorOfPeak008* self, ulong _Pos)
    {
        return (IsotopeGrouper_008.Peak*)((long)(_Pos * 24uL) + *(long*)self);
    }

    internal static unsafe void fzg(std.kb* self)
    {
        gbn(self);
    }

    /// <summary>
    /// Reinterprets the kc as a kd and defers to fzj, as fzk does without a cast.
    /// </summary>
    internal static unsafe IsotopeGrouper_008.IsotopeCluster* fzh(std.kc* self)
    {
        return fzj((std.kd*)self);
    }

    internal static unsafe IsotopeGrouper_008.IsotopeCluster* fzk(std.kd* self)
    {
        return fzj(self);
    }

    /// <summary>
    /// Reinterprets the kh as a ki for gcp.
    /// </summary>
    internal static unsafe IsotopeGrouper_008.PeakList* gae(std.kh* self)
    {
        return gcp((std.ki*)self);
    }

    /// <summary>
    /// Clears the stored node address so the iterator refers to no node.
    /// </summary>
    internal static unsafe std.jx* InitIterator(std.jx* self)
    {
        *(long*)self = 0L;
        return self;
    }

    /// <summary>
    /// A node's stored value sits 16 bytes past the node's start; NextNodeField places the next
    /// link at offset 0.
    /// </summary>
    internal static unsafe IsotopeGrouper_008.Peak** Dereference(std.jx* self)
    {
        return (IsotopeGrouper_008.Peak**)(*(long*)self + 16L);
    }

    /// <summary>
    /// Compares only the stored node addresses, so two iterators on the same node are equal.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorNotEquals(std.jx* self, std.jx* _Right)
    {
        return *(long*)self != *(long*)_Right;
    }

    internal static unsafe void gam(std.VectorOfFirstFollower008* self)
    {
        gcz(self);
    }

    /// <summary>
    /// Follower records are 4 bytes apart, so _Pos 5 yields start + 20.
    /// </summary>
    internal static unsafe IsotopeGrouper_008.FirstFollower* ElementAt(std.VectorOfFirstFollower008* self, ulong _Pos)
    {
        return (IsotopeGrouper_008.FirstFollower*)((long)(_Pos * 4uL) + *(long*)self);
    }

    internal static unsafe IsotopeGrouper_008.FirstFollower* iih(std.VectorOfFirstFollower008* self, ulong _Pos)
    {
        return (IsotopeGrouper_008.FirstFollower*)((long)(_Pos * 4uL) + *(long*)self);
    }

    /// <summary>
    /// Deletes the node address stored at offset 0 of self. The stored address itself is not
    /// cleared.
    /// </summary>
    internal static unsafe void FreeHeadNode(std.ko* self)
    {
        delete((void*)(*(long*)self));
    }

    /// <summary>
    /// Copies the list's leading pointer into target and returns target.
    /// </summary>
    internal static unsafe std.kp* gar(std.ListOfPeakPointer008* self, std.kp* target)
    {
        *(long*)target = *(long*)self;
        return target;
    }

    internal static unsafe void gat(std.ListOfPeakPointer008* self)
    {
        gdk(self);
    }

    internal static unsafe std.AllocatorOfPeakPointer008* gav(std.AllocatorOfPeakPointer008* self)
    {
        return self;
    }

    internal static unsafe void FreeHeadNode(std.kr* self)
    {
        delete((void*)(*(long*)self));
    }

    internal static unsafe std.WrappedAllocatorOfPeakPointer008* gax(std.WrappedAllocatorOfPeakPointer008* self, std.WrappedAllocatorOfPeakPointer008* result)
    {
        return result;
    }

    internal static unsafe IsotopeGrouper_008.Peak** AllocatePeakPointers(std.WrappedAllocatorOfPeakPointer008* self, ulong _Count)
    {
        void* ptr;
        if (_Count == 0uL)
        {
            ptr = null;
        }
        else
        {
            if (0x1FFFFFFFFFFFFFFFuL < _Count)
            {
                ThrowBadAlloc();
                return null;
            }
            ptr = @new(_Count * 8uL);
            if (ptr == null)
            {
                ThrowBadAlloc();
                return null;
            }
        }
        return (IsotopeGrouper_008.Peak**)ptr;
    }

    /// <summary>
    /// Returns the node's own address as its next-link field, so that link occupies the first 8
    /// bytes of every node.
    /// </summary>
    internal static unsafe std.ListNodeOfPeakPointer008** NextNodeField(std.ListNodeOfPeakPointer008* _Pnode)
    {
        return (std.ListNodeOfPeakPointer008**)(_Pnode);
    }

    /// <summary>
    /// Copies the vector's buffer pointer into the iterator at target.
    /// </summary>
    internal static unsafe std.jy* gbb(std.VectorOfPeakPointer008* self, std.jy* target)
    {
        *(long*)target = *(long*)self;
        return target;
    }

    /// <summary>
    /// Empty body: the pointers in the range need no teardown here.
    /// </summary>
    internal static unsafe void DestroyRange(std.VectorOfPeakPointer008* self, IsotopeGrouper_008.Peak** _First, IsotopeGrouper_008.Peak** _Last)
    {
    }

    internal static unsafe void gbj(std.VectorOfPeakPointer008* self, IsotopeGrouper_008.Peak** first, IsotopeGrouper_008.Peak** last)
    {
    }

    internal static unsafe std.WrappedAllocatorOfPeakPointer008* gbl(std.kz* self, std.WrappedAllocatorOfPeakPointer008* result)
    {
        return result;
    }

    internal static unsafe std.AllocatorOfIsotopeCluster008* gbo(std.AllocatorOfIsotopeCluster008* self)
    {
        return self;
    }

    internal static unsafe std.WrappedAllocatorOfIsotopeCluster008* gbr(std.lb* self, std.WrappedAllocatorOfIsotopeCluster008* result)
    {
        return result;
    }

    /// <summary>
    /// 0xAAAAAAAAAAAAAAA × 24 = 2^64 − 16, the largest multiple of 24 that fits, so any count above
    /// it is refused before the multiplication.
    /// </summary>
    internal static unsafe IsotopeGrouper_008.IsotopeCluster* AllocateIsotopeClusters(std.WrappedAllocatorOfIsotopeCluster008* self, ulong _Count)
    {
        void* ptr;
        if (_Count == 0uL)
        {
            ptr = null;
        }
        else
        {
            if (0xAAAAAAAAAAAAAAAuL < _Count)
            {
                ThrowBadAlloc();
                return null;
            }
            ptr = @new(_Count * 24uL);
            if (ptr == null)
            {
                ThrowBadAlloc();
                return null;
            }
        }
        return (IsotopeGrouper_008.IsotopeCluster*)ptr;
    }

    internal static unsafe IsotopeGrouper_008.IsotopeCluster* gbu(std.kc* self)
    {
        return fzj((std.kd*)self);
    }

    /// <summary>
    /// Binds the iterator to the deque's leading 8-byte pointer. A null deque leaves the iterator
    /// unchanged.
    /// </summary>
    internal static unsafe void gbw(std.kd* self, std.lg* _Pdeque)
    {
        if (_Pdeque != null)
        {
            *(long*)self = *(long*)_Pdeque;
        }
    }

    internal static unsafe std.WrappedAllocatorOfPeakPointer008* gcb(std.lh* self, std.WrappedAllocatorOfPeakPointer008* result)
    {
        return result;
    }

    /// <summary>
    /// Same binding as gbw, for the li deque type.
    /// </summary>
    internal static unsafe void gce(std.kf* self, std.li* _Pdeque)
    {
        if (_Pdeque != null)
        {
            *(long*)self = *(long*)_Pdeque;
        }
    }

    internal static unsafe std.AllocatorOfPeakList008* gci(std.AllocatorOfPeakList008* self)
    {
        return self;
    }

    internal static unsafe std.WrappedAllocatorOfPeakList008* gcl(std.lk* self, std.WrappedAllocatorOfPeakList008* result)
    {
        return result;
    }

    /// <summary>
    /// 0xFFFFFFFFFFFFFFF × 16 = 2^64 − 16, so the 16-byte PeakList block size cannot wrap.
    /// </summary>
    internal static unsafe IsotopeGrouper_008.PeakList* AllocatePeakLists(std.WrappedAllocatorOfPeakList008* self, ulong _Count)
    {
        void* ptr;
        if (_Count == 0uL)
        {
            ptr = null;
        }
        else
        {
            if (0xFFFFFFFFFFFFFFFuL < _Count)
            {
                ThrowBadAlloc();
                return null;
            }
            ptr = @new(_Count * 16uL);
            if (ptr == null)
            {
                ThrowBadAlloc();
                return null;
            }
        }
        return (IsotopeGrouper_008.PeakList*)ptr;
    }

    /// <summary>
    /// Stores _Pnode as the iterator's position; _Plist is not recorded.
    /// </summary>
    internal static unsafe std.jx* InitIterator(std.jx* self, std.ListNodeOfPeakPointer008* _Pnode, std.kx* _Plist)
    {
        *(long*)self = (long)_Pnode;
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorEquals(std.jx* self, std.jx* _Right)
    {
        return *(long*)self == *(long*)_Right;
    }

    internal static unsafe std.jw* InitIterator(std.jw* self)
    {
        *(long*)self = 0L;
        return self;
    }

    /// <summary>
    /// Same node binding as the std.jx overload; the list argument is not kept.
    /// </summary>
    internal static unsafe std.kl* InitIterator(std.kl* self, std.ListNodeOfPeakPointer008* _Pnode, std.kx* _Plist)
    {
        *(long*)self = (long)_Pnode;
        return self;
    }

    /// <summary>
    /// Returns the address 16 bytes into the current node, where the Peak pointer is stored.
    /// </summary>
    internal static unsafe IsotopeGrouper_008.Peak** Dereference(std.kl* self)
    {
        return (IsotopeGrouper_008.Peak**)(*(long*)self + 16L);
    }

    internal static unsafe std.AllocatorOfFirstFollower008* gda(std.AllocatorOfFirstFollower008* self)
    {
        return self;
    }

    internal static unsafe std.WrappedAllocatorOfFirstFollower008* gdc(std.lr* self, std.WrappedAllocatorOfFirstFollower008* result)
    {
        return result;
    }

    internal static unsafe IsotopeGrouper_008.IsotopeCluster* gdd(IsotopeGrouper_008.IsotopeCluster* _Val)
    {
        return _Val;
    }

    internal static unsafe IsotopeGrouper_008.IsotopeCluster* gde(IsotopeGrouper_008.IsotopeCluster* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Reinterprets the deque as _Container_base12 and forwards to that overload, so the deque must
    /// begin with that base's layout.
    /// </summary>
    internal static unsafe void OrphanAll(std.lg* self)
    {
        OrphanAll((std._Container_base12*)self);
    }

    internal static unsafe void OrphanAll(std.li* self)
    {
        OrphanAll((std._Container_base12*)self);
    }

    internal static unsafe void OrphanAll(std.lp* self)
    {
        OrphanAll((std._Container_base12*)self);
    }

    /// <summary>
    /// Passes the list node to delete; the Peak it holds is not freed.
    /// </summary>
    internal static unsafe void FreeNode(std.ko* self, std.ListNodeOfPeakPointer008* _Pnode)
    {
        delete((void*)_Pnode);
    }

    internal static unsafe IsotopeGrouper_008.Peak** AllocatePeakPointers(std.AllocatorOfPeakPointer008* self, ulong _Count)
    {
        void* ptr;
        if (_Count == 0uL)
        {
            ptr = null;
        }
        else
        {
            // The same 8-byte bound as the std.WrappedAllocatorOfPeakPointer008 overload keeps _Count × 8 from wrapping.
            if (0x1FFFFFFFFFFFFFFFuL < _Count)
            {
                ThrowBadAlloc();
                return null;
            }
            ptr = @new(_Count * 8uL);
            if (ptr == null)
            {
                ThrowBadAlloc();
                return null;
            }
        }
        return (IsotopeGrouper_008.Peak**)ptr;
    }

    internal static unsafe void FreeNode(std.kr* self, std.ListNodeOfPeakPointer008* _Pnode)
    {
        delete((void*)_Pnode);
    }

    internal static unsafe std.WrappedAllocatorOfPeakPointer008* gdp(std.WrappedAllocatorOfPeakPointer008* self)
    {
        return self;
    }

    internal static unsafe std.WrappedAllocatorOfPeakPointer008* gdp(std.WrappedAllocatorOfPeakPointer008* self, std.AllocatorOfPeakPointer008* _Right)
    {
        return self;
    }

    /// <summary>
    /// _Count is not used; the whole block goes to delete.
    /// </summary>
    internal static unsafe void DeallocatePeakPointers(std.WrappedAllocatorOfPeakPointer008* self, IsotopeGrouper_008.Peak** _Ptr, ulong _Count)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe std.AllocatorOfPeakPointer008* gdr(std.AllocatorOfPeakPointer008* self, std.AllocatorOfPeakPointer008* _Al)
    {
        return self;
    }

    /// <summary>
    /// Matches the count bound used by the 8-byte pointer allocators.
    /// </summary>
    internal static unsafe ulong MaxSize(std.VectorOfPeakPointer008* self)
    {
        return 0x1FFFFFFFFFFFFFFFuL;
    }

    /// <summary>
    /// Matches the bound used by the 24-byte IsotopeCluster allocators.
    /// </summary>
    internal static unsafe ulong MaxSize(std.kb* self)
    {
        return 0xAAAAAAAAAAAAAAAuL;
    }

    /// <summary>
    /// Same 24-byte bound and failure path as the wrapped-allocator overload.
    /// </summary>
    internal static unsafe IsotopeGrouper_008.IsotopeCluster* AllocateIsotopeClusters(std.AllocatorOfIsotopeCluster008* self, ulong _Count)
    {
        void* ptr;
        if (_Count == 0uL)
        {
            ptr = null;
        }
        else
        {
            if (0xAAAAAAAAAAAAAAAuL < _Count)
            {
                ThrowBadAlloc();
                return null;
            }
            ptr = @new(_Count * 24uL);
            if (ptr == null)
            {
                ThrowBadAlloc();
                return null;
            }
        }
        return (IsotopeGrouper_008.IsotopeCluster*)ptr;
    }

    /// <summary>
    /// ReleaseProxy runs on the container before its buffer is released. Zeroing the pointer afterwards
    /// leaves no stale buffer address behind.
    /// </summary>
    internal static unsafe void FreeStorage(std.lb* self)
    {
        ReleaseProxy((std._Container_base12*)self);
        delete((void*)(*(long*)self));
        *(long*)self = 0L;
    }

    internal static unsafe std.WrappedAllocatorOfIsotopeCluster008* gef(std.WrappedAllocatorOfIsotopeCluster008* self)
    {
        return self;
    }

    internal static unsafe void DeallocateIsotopeClusters(std.WrappedAllocatorOfIsotopeCluster008* self, IsotopeGrouper_008.IsotopeCluster* _Ptr, ulong _Count)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe IsotopeGrouper_008.IsotopeCluster** AllocateIsotopeClusterPointers(std.WrappedAllocatorOfIsotopeClusterPointer008* self, ulong _Count)
    {
        void* ptr;
        if (_Count == 0uL)
        {
            ptr = null;
        }
        else
        {
            if (0x1FFFFFFFFFFFFFFFuL < _Count)
            {
                ThrowBadAlloc();
                return null;
            }
            ptr = @new(_Count * 8uL);
            if (ptr == null)
            {
                ThrowBadAlloc();
                return null;
            }
        }
        return (IsotopeGrouper_008.IsotopeCluster**)ptr;
    }

    /// <summary>
    /// The count is ignored; delete receives the block start.
    /// </summary>
    internal static unsafe void DeallocateIsotopeClusterPointers(std.WrappedAllocatorOfIsotopeClusterPointer008* self, IsotopeGrouper_008.IsotopeCluster** _Ptr, ulong _Count)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe void gek(std.kd* self, std.kd* other)
    {
    }

    /// <summary>
    /// Same 8-byte-element bound as the pointer allocators.
    /// </summary>
    internal static unsafe ulong MaxSize(std.km* self)
    {
        return 0x1FFFFFFFFFFFFFFFuL;
    }

    /// <summary>
    /// Same release-then-zero sequence as the std.lb overload, for the std.lh container.
    /// </summary>
    internal static unsafe void FreeStorage(std.lh* self)
    {
        ReleaseProxy((std._Container_base12*)self);
        delete((void*)(*(long*)self));
        *(long*)self = 0L;
    }

    /// <summary>
    /// Uses the 8-byte bound, since each element is a single pointer.
    /// </summary>
    internal static unsafe IsotopeGrouper_008.Peak*** AllocatePeakPointerPointers(std.WrappedAllocatorOfPeakPointerPointer008* self, ulong _Count)
    {
        void* ptr;
        if (_Count == 0uL)
        {
            ptr = null;
        }
        else
        {
            if (0x1FFFFFFFFFFFFFFFuL < _Count)
            {
                ThrowBadAlloc();
                return null;
            }
            ptr = @new(_Count * 8uL);
            if (ptr == null)
            {
                ThrowBadAlloc();
                return null;
            }
        }
        return (IsotopeGrouper_008.Peak***)ptr;
    }

    internal static unsafe void DeallocatePeakPointerPointers(std.WrappedAllocatorOfPeakPointerPointer008* self, IsotopeGrouper_008.Peak*** _Ptr, ulong _Count)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe void gev(std.kf* self, std.kf* other)
    {
    }

    /// <summary>
    /// Matches the 16-byte PeakList allocation bound.
    /// </summary>
    internal static unsafe ulong MaxSize(std.kn* self)
    {
        return 0xFFFFFFFFFFFFFFFuL;
    }

    internal static unsafe IsotopeGrouper_008.PeakList* AllocatePeakLists(std.AllocatorOfPeakList008* self, ulong _Count)
    {
        void* ptr;
        if (_Count == 0uL)
        {
            ptr = null;
        }
        else
        {
            if (0xFFFFFFFFFFFFFFFuL < _Count)
            {
                ThrowBadAlloc();
                return null;
            }
            ptr = @new(_Count * 16uL);
            if (ptr == null)
            {
                ThrowBadAlloc();
                return null;
            }
        }
        return (IsotopeGrouper_008.PeakList*)ptr;
    }

    /// <summary>
    /// Release-then-zero sequence for the std.lk container.
    /// </summary>
    internal static unsafe void FreeStorage(std.lk* self)
    {
        ReleaseProxy((std._Container_base12*)self);
        delete((void*)(*(long*)self));
        *(long*)self = 0L;
    }

    internal static unsafe std.WrappedAllocatorOfPeakList008* gfd(std.WrappedAllocatorOfPeakList008* self)
    {
        return self;
    }

    internal static unsafe void DeallocatePeakLists(std.WrappedAllocatorOfPeakList008* self, IsotopeGrouper_008.PeakList* _Ptr, ulong _Count)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Pointer-sized elements, so the same 2^64 − 8 limit applies.
    /// </summary>
    internal static unsafe IsotopeGrouper_008.PeakList** AllocatePeakListPointers(std.WrappedAllocatorOfPeakListPointer008* self, ulong _Count)
    {
        void* ptr;
        if (_Count == 0uL)
        {
            ptr = null;
        }
        else
        {
            if (0x1FFFFFFFFFFFFFFFuL < _Count)
            {
                ThrowBadAlloc();
                return null;
            }
            ptr = @new(_Count * 8uL);
            if (ptr == null)
            {
                ThrowBadAlloc();
                return null;
            }
        }
        return (IsotopeGrouper_008.PeakList**)ptr;
    }

    internal static unsafe void DeallocatePeakListPointers(std.WrappedAllocatorOfPeakListPointer008* self, IsotopeGrouper_008.PeakList** _Ptr, ulong _Count)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe void gfk(std.ki* self, std.ki* other)
    {
    }

    /// <summary>
    /// Binds the iterator to the lp deque's leading pointer; a null deque is ignored.
    /// </summary>
    internal static unsafe void gfl(std.ki* self, std.lp* _Pdeque)
    {
        if (_Pdeque != null)
        {
            *(long*)self = *(long*)_Pdeque;
        }
    }

    internal static unsafe std.jw* InitIterator(std.jw* self, std.ListNodeOfPeakPointer008* _Pnode, std.kx* _Plist)
    {
        *(long*)self = (long)_Pnode;
        return self;
    }

    /// <summary>
    /// 0x3FFFFFFFFFFFFFFF × 4 = 2^64 − 4, the largest count whose 4-byte block fits; this matches
    /// AllocateFirstFollowers.
    /// </summary>
    internal static unsafe ulong MaxSize(std.VectorOfFirstFollower008* self)
    {
        return 0x3FFFFFFFFFFFFFFFuL;
    }

    /// <summary>
    /// Empty body: follower records in the range are not torn down individually.
    /// </summary>
    internal static unsafe void DestroyRange(std.VectorOfFirstFollower008* self, IsotopeGrouper_008.FirstFollower* _First, IsotopeGrouper_008.FirstFollower* _Last)
    {
    }

    internal static unsafe std.WrappedAllocatorOfFirstFollower008* gfs(std.WrappedAllocatorOfFirstFollower008* self)
    {
        return self;
    }

    internal static unsafe void DeallocateFirstFollowers(std.WrappedAllocatorOfFirstFollower008* self, IsotopeGrouper_008.FirstFollower* _Ptr, ulong _Count)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe std.kp* InitIterator(std.kp* self, std.ListNodeOfPeakPointer008* _Pnode, std.kx* _Plist)
    {
        *(long*)self = (long)_Pnode;
        return self;
    }

    /// <summary>
    /// Stores _Parg as the iterator's position; the vector base is not recorded.
    /// </summary>
    internal static unsafe std.jy* InitIterator(std.jy* self, IsotopeGrouper_008.Peak** _Parg, std._Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }

    internal static unsafe std.AllocatorOfPeakPointer008* gfx(std.AllocatorOfPeakPointer008* self, std.AllocatorOfPeakPointer008* result)
    {
        return result;
    }

    [SpecialName]
    internal static unsafe std.AllocatorOfPeakPointer008* gav(std.AllocatorOfPeakPointer008* self, std.AllocatorOfPeakPointer008* other)
    {
        return self;
    }

    internal static unsafe void DeallocatePeakPointers(std.AllocatorOfPeakPointer008* self, IsotopeGrouper_008.Peak** _Ptr, ulong __unnamed001)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Delegates to the three-argument BuyNode with both extra arguments set to zero.
    /// </summary>
    internal static unsafe std.ListNodeOfPeakPointer008* BuyNode(std.kr* self)
    {
        return BuyNode(self, 0L, 0L);
    }

    internal static unsafe std.WrappedAllocatorOfListNode008* gga(std.kr* self, std.WrappedAllocatorOfListNode008* result)
    {
        return result;
    }

    internal static unsafe ulong MaxSize(std.WrappedAllocatorOfPeakPointer008* self)
    {
        return 0x1FFFFFFFFFFFFFFFuL;
    }

    /// <summary>
    /// The count is ignored; only the node address reaches delete.
    /// </summary>
    internal static unsafe void DeallocateListNodes(std.WrappedAllocatorOfListNode008* self, std.ListNodeOfPeakPointer008* _Ptr, ulong _Count)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe void DeallocateIsotopeClusters(std.AllocatorOfIsotopeCluster008* self, IsotopeGrouper_008.IsotopeCluster* _Ptr, ulong __unnamed001)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe ulong MaxSize(std.WrappedAllocatorOfIsotopeCluster008* self)
    {
        return 0xAAAAAAAAAAAAAAAuL;
    }

    internal static unsafe void DeallocateIsotopeClusterPointers(std.AllocatorOfIsotopeClusterPointer008* self, IsotopeGrouper_008.IsotopeCluster** _Ptr, ulong __unnamed001)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Same zero-count and overflow handling as the wrapped cluster-pointer allocator.
    /// </summary>
    internal static unsafe IsotopeGrouper_008.IsotopeCluster** AllocateIsotopeClusterPointers(std.AllocatorOfIsotopeClusterPointer008* self, ulong _Count)
    {
        void* ptr;
        if (_Count == 0uL)
        {
            ptr = null;
        }
        else
        {
            if (0x1FFFFFFFFFFFFFFFuL < _Count)
            {
                ThrowBadAlloc();
                return null;
            }
            ptr = @new(_Count * 8uL);
            if (ptr == null)
            {
                ThrowBadAlloc();
                return null;
            }
        }
        return (IsotopeGrouper_008.IsotopeCluster**)ptr;
    }

    internal static unsafe void DeallocatePeakPointerPointers(std.AllocatorOfPeakPointerPointer008* self, IsotopeGrouper_008.Peak*** _Ptr, ulong __unnamed001)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// The element is a pointer, so counts above 0x1FFFFFFFFFFFFFFF are refused.
    /// </summary>
    internal static unsafe IsotopeGrouper_008.Peak*** AllocatePeakPointerPointers(std.AllocatorOfPeakPointerPointer008* self, ulong _Count)
    {
        void* ptr;
        if (_Count == 0uL)
        {
            ptr = null;
        }
        else
        {
            if (0x1FFFFFFFFFFFFFFFuL < _Count)
            {
                ThrowBadAlloc();
                return null;
            }
            ptr = @new(_Count * 8uL);
            if (ptr == null)
            {
                ThrowBadAlloc();
                return null;
            }
        }
        return (IsotopeGrouper_008.Peak***)ptr;
    }

    internal static unsafe void DeallocatePeakLists(std.AllocatorOfPeakList008* self, IsotopeGrouper_008.PeakList* _Ptr, ulong __unnamed001)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe ulong MaxSize(std.WrappedAllocatorOfPeakList008* self)
    {
        return 0xFFFFFFFFFFFFFFFuL;
    }

    internal static unsafe void DeallocatePeakListPointers(std.AllocatorOfPeakListPointer008* self, IsotopeGrouper_008.PeakList** _Ptr, ulong __unnamed001)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe IsotopeGrouper_008.PeakList** AllocatePeakListPointers(std.AllocatorOfPeakListPointer008* self, ulong _Count)
    {
        void* ptr;
        if (_Count == 0uL)
        {
            ptr = null;
        }
        else
        {
            if (0x1FFFFFFFFFFFFFFFuL < _Count)
            {
                ThrowBadAlloc();
                return null;
            }
            ptr = @new(_Count * 8uL);
            if (ptr == null)
            {
                ThrowBadAlloc();
                return null;
            }
        }
        return (IsotopeGrouper_008.PeakList**)ptr;
    }

    /// <summary>
    /// Reads the stored node address back out of the iterator.
    /// </summary>
    internal static unsafe std.ListNodeOfPeakPointer008* GetNode(std.jw* self)
    {
        return (std.ListNodeOfPeakPointer008*)(*(long*)self);
    }

    internal static unsafe void DeallocateFirstFollowers(std.AllocatorOfFirstFollower008* self, IsotopeGrouper_008.FirstFollower* _Ptr, ulong __unnamed001)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// A zero count gives null without allocating. Larger counts are limited so that count × 4
    /// cannot exceed 2^64 − 4.
    /// </summary>
    internal static unsafe IsotopeGrouper_008.FirstFollower* AllocateFirstFollowers(std.WrappedAllocatorOfFirstFollower008* self, ulong _Count)
    {
        void* ptr;
        if (_Count == 0uL)
        {
            ptr = null;
        }
        else
        {
            if (0x3FFFFFFFFFFFFFFFuL < _Count)
            {
                ThrowBadAlloc();
                return null;
            }
            ptr = @new(_Count * 4uL);
            if (ptr == null)
            {
                ThrowBadAlloc();
                return null;
            }
        }
        return (IsotopeGrouper_008.FirstFollower*)ptr;
    }
}
