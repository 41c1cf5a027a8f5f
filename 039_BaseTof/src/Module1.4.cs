partial class Module1
{
    /// <summary>
    /// Returns ulong.MaxValue / 4. That is the largest count of 4-byte elements whose byte size
    /// still fits in a ulong, and it is the same value as the AllocatorOfFirstFollower008 overload.
    /// The allocator argument is not read.
    /// </summary>
    internal static unsafe ulong MaxSize(std.WrappedAllocatorOfFirstFollower008* allocator)
    {
        return 4611686018427387903ul;
    }

    /// <summary>
    /// Returns ulong.MaxValue / 8, the largest count of 8-byte Peak* slots whose byte size still
    /// fits in a ulong. The allocator argument is not read.
    /// </summary>
    internal static unsafe ulong MaxSize(std.AllocatorOfPeakPointer008* _Al)
    {
        return 2305843009213693951ul;
    }

    /// <summary>
    /// Returns the pointer it receives, so the allocator object is left exactly as it was.
    /// </summary>
    internal static unsafe std.WrappedAllocatorOfListNode008* ggy(std.WrappedAllocatorOfListNode008* self)
    {
        return self;
    }

    /// <summary>
    /// Passes only _Ptr to delete. The count does not enter that call, so the whole block goes to
    /// delete whatever count is given.
    /// </summary>
    internal static unsafe void DeallocateListNodes(std.AllocatorOfListNode008* allocator, std.ListNodeOfPeakPointer008* _Ptr, ulong count)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Returns ulong.MaxValue / 24, the bound that matches the 24 bytes AllocateIsotopeClusters
    /// requests per element.
    /// </summary>
    internal static unsafe ulong MaxSize(std.AllocatorOfIsotopeCluster008* _Al)
    {
        return 768614336404564650ul;
    }

    /// <summary>
    /// Returns ulong.MaxValue / 16, the bound that matches the 16 bytes AllocatePeakLists requests
    /// per element.
    /// </summary>
    internal static unsafe ulong MaxSize(std.AllocatorOfPeakList008* _Al)
    {
        return 1152921504606846975ul;
    }

    /// <summary>
    /// Allocates room for _Count FirstFollower elements of 4 bytes each. The MaxSize limit is
    /// ulong.MaxValue / 4, so _Count * 4 cannot wrap. If the count exceeds that limit or the
    /// allocation fails, ThrowBadAlloc is called and null is returned. A zero count returns null without
    /// allocating.
    /// </summary>
    internal static unsafe IsotopeGrouper_008.FirstFollower* AllocateFirstFollowers(std.AllocatorOfFirstFollower008* allocator, ulong _Count)
    {
        // This overload checks the bound before it tests for zero, while the hint-taking overloads
        // test for zero first. Example: _Count 3 is under the bound and leads to a 12-byte
        // request.
        ulong _Size = MaxSize(allocator);
        if (_Size < _Count)
        {
            // ThrowBadAlloc is followed by a null return, so if that call ever returns normally
            // the caller still gets null and has to check for it.
            ThrowBadAlloc();
            return null;
        }

        void* _Ptr = null;
        if (_Count != 0)
        {
            // Example: _Count 1000 asks @new for 4000 bytes. The bound check above keeps this
            // product exact.
            _Ptr = @new(_Count * 4);
            if (_Ptr == null)
            {
                ThrowBadAlloc();
                return null;
            }
        }

        // No FirstFollower is written into the block here; filling the elements is left to later
        // calls.
        return (IsotopeGrouper_008.FirstFollower*)_Ptr;
    }

    /// <summary>
    /// This is the bound that AllocateFirstFollowers(AllocatorOfFirstFollower008*) reads:
    /// ulong.MaxValue / 4.
    /// </summary>
    internal static unsafe ulong MaxSize(std.AllocatorOfFirstFollower008* _Al)
    {
        return 4611686018427387903ul;
    }

    /// <summary>
    /// Returns the same ulong.MaxValue / 8 bound as MaxSize for AllocatorOfPeakPointer008. The
    /// allocator argument is not read.
    /// </summary>
    internal static unsafe ulong ghe(std.AllocatorOfPeakPointer008* allocator)
    {
        return 2305843009213693951ul;
    }

    /// <summary>
    /// Same scheme for 24-byte list-node elements, bounded by MaxSize (ulong.MaxValue / 24) so that _Count *
    /// 24 cannot wrap.
    /// </summary>
    internal static unsafe std.ListNodeOfPeakPointer008* AllocateListNodes(std.WrappedAllocatorOfListNode008* allocator, ulong _Count)
    {
        // Overload resolution picks the WrappedAllocatorOfListNode008 MaxSize, which returns
        // ulong.MaxValue / 24. Example: _Count 2 passes and requests 48 bytes.
        ulong _Size = MaxSize(allocator);
        if (_Size < _Count)
        {
            ThrowBadAlloc();
            return null;
        }

        void* _Ptr = null;
        if (_Count != 0)
        {
            _Ptr = @new(_Count * 24);
            if (_Ptr == null)
            {
                ThrowBadAlloc();
                return null;
            }
        }

        return (std.ListNodeOfPeakPointer008*)_Ptr;
    }

    /// <summary>
    /// Identity: returns self unchanged.
    /// </summary>
    internal static unsafe std.AllocatorOfListNode008* ghg(std.AllocatorOfListNode008* self)
    {
        return self;
    }

    /// <summary>
    /// Returns ulong.MaxValue / 24, the same as MaxSize for AllocatorOfIsotopeCluster008. The
    /// allocator argument is not read.
    /// </summary>
    internal static unsafe ulong ghh(std.AllocatorOfIsotopeCluster008* allocator)
    {
        return 768614336404564650ul;
    }

    /// <summary>
    /// Returns ulong.MaxValue / 16, the same as MaxSize for AllocatorOfPeakList008.
    /// </summary>
    internal static unsafe ulong ghi(std.AllocatorOfPeakList008* allocator)
    {
        return 1152921504606846975ul;
    }

    /// <summary>
    /// Returns ulong.MaxValue / 4, the same as MaxSize for AllocatorOfFirstFollower008.
    /// </summary>
    internal static unsafe ulong ghj(std.AllocatorOfFirstFollower008* allocator)
    {
        return 4611686018427387903ul;
    }

    /// <summary>
    /// Same as the std.WrappedAllocatorOfListNode008 overload, with the bound taken from the std.AllocatorOfListNode008 MaxSize.
    /// </summary>
    internal static unsafe std.ListNodeOfPeakPointer008* AllocateListNodes(std.AllocatorOfListNode008* allocator, ulong _Count)
    {
        // This call binds to the AllocatorOfListNode008 MaxSize, which is also ulong.MaxValue /
        // 24. Both allocator-taking AllocateListNodes overloads therefore accept exactly the same
        // counts.
        ulong _Size = MaxSize(allocator);
        if (_Size < _Count)
        {
            ThrowBadAlloc();
            return null;
        }

        void* _Ptr = null;
        if (_Count != 0)
        {
            _Ptr = @new(_Count * 24);
            if (_Ptr == null)
            {
                ThrowBadAlloc();
                return null;
            }
        }

        return (std.ListNodeOfPeakPointer008*)_Ptr;
    }

    /// <summary>
    /// Returns _Val as given. Nothing is dereferenced, so a null pointer passes straight through.
    /// </summary>
    internal static unsafe IsotopeGrouper_008.Peak** ghn(IsotopeGrouper_008.Peak** _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Same identity return as ghn.
    /// </summary>
    internal static unsafe IsotopeGrouper_008.Peak** gho(IsotopeGrouper_008.Peak** _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Copies the Peak* held at _Val into the slot at _Ptr as one 8-byte long. A null _Ptr skips
    /// the write, but whenever _Ptr is not null, _Val must point at readable memory.
    /// </summary>
    internal static unsafe void ConstructPeakPointer(std.WrappedAllocatorOfPeakPointer008* allocator, IsotopeGrouper_008.Peak** _Ptr, IsotopeGrouper_008.Peak** _Val)
    {
        IsotopeGrouper_008.Peak** _Ptr1 = _Ptr;
        // constructed becomes true only after the copy finishes. That lets the finally block tell
        // a completed copy from one that threw.
        bool constructed = false;
        try
        {
            if (_Ptr != null)
                *(long*)_Ptr = *(long*)_Val;
            constructed = true;
        }
        finally
        {
            // This branch runs only when the copy threw. delete gets the saved and the current
            // address, which are equal because _Ptr is never reassigned. The exception still
            // propagates once the finally block ends.
            if (!constructed)
            {
                delete((void*)_Ptr1, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Same copy as ConstructPeakPointer, but without the release on failure.
    /// </summary>
    internal static unsafe void ghs(std.WrappedAllocatorOfPeakPointer008* allocator, IsotopeGrouper_008.Peak** _Ptr, IsotopeGrouper_008.Peak** _Val)
    {
        // A null _Ptr makes this a no-op, and _Val is read only when _Ptr is not null.
        if (_Ptr != null)
            *(long*)_Ptr = *(long*)_Val;
    }

    /// <summary>
    /// Builds the PeakList at _Ptr from _Val by passing both, cast to ListOfPeakPointer008*, to
    /// fyk. If fyk throws, the finally block hands _Ptr to delete before the exception leaves.
    /// </summary>
    internal static unsafe void ConstructPeakList(std.WrappedAllocatorOfPeakList008* allocator, IsotopeGrouper_008.PeakList* _Ptr, IsotopeGrouper_008.PeakList* _Val)
    {
        IsotopeGrouper_008.PeakList* _Ptr1 = _Ptr;
        bool constructed = false;
        try
        {
            // When _Ptr is null, fyk is skipped and constructed still becomes true, so nothing is
            // deleted.
            if (_Ptr != null)
                fyk((std.ListOfPeakPointer008*)_Ptr, (std.ListOfPeakPointer008*)_Val);
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)_Ptr1, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Builds a default _Nonscalar_ptr_iterator_tag and forwards _First, _Count and _Al to gkh,
    /// with null as the fourth argument.
    /// </summary>
    internal static unsafe void ghv(IsotopeGrouper_008.FirstFollower* _First, ulong _Count, std.WrappedAllocatorOfFirstFollower008* _Al)
    {
        std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
        gkh(_First, _Count, _Al, null, tag);
    }

    /// <summary>
    /// Empty body: no Peak* in [_First, _Last) is touched and the allocator is not read, so nothing
    /// is released here.
    /// </summary>
    internal static unsafe void DestroyRange(IsotopeGrouper_008.Peak** _First, IsotopeGrouper_008.Peak** _Last, std.WrappedAllocatorOfPeakPointer008* _Al)
    {
    }

    /// <summary>
    /// Returns self without reading _Right, so this conversion between the two allocator types
    /// carries no state across.
    /// </summary>
    internal static unsafe std.WrappedAllocatorOfIsotopeClusterPointer008* ghx(std.WrappedAllocatorOfIsotopeClusterPointer008* self, std.WrappedAllocatorOfIsotopeCluster008* _Right)
    {
        return self;
    }

    /// <summary>
    /// Empty body, like the Peak** DestroyRange: the IsotopeCluster* slots stay as they are.
    /// </summary>
    internal static unsafe void DestroyRange(IsotopeGrouper_008.IsotopeCluster** _First, IsotopeGrouper_008.IsotopeCluster** _Last, std.WrappedAllocatorOfIsotopeClusterPointer008* _Al)
    {
    }

    /// <summary>
    /// Empty body: the slot at _Ptr keeps its value.
    /// </summary>
    internal static unsafe void DestroyIsotopeClusterPointer(std.WrappedAllocatorOfIsotopeCluster008* allocator, IsotopeGrouper_008.IsotopeCluster** _Ptr)
    {
    }

    /// <summary>
    /// Returns self; _Right is not read.
    /// </summary>
    internal static unsafe std.WrappedAllocatorOfPeakPointerPointer008* gic(std.WrappedAllocatorOfPeakPointerPointer008* self, std.WrappedAllocatorOfPeakPointer008* _Right)
    {
        return self;
    }

    /// <summary>
    /// Empty body: the Peak** slots in the range are left untouched.
    /// </summary>
    internal static unsafe void DestroyRange(IsotopeGrouper_008.Peak*** _First, IsotopeGrouper_008.Peak*** _Last, std.WrappedAllocatorOfPeakPointerPointer008* _Al)
    {
    }

    internal static unsafe void DestroyPeakPointerPointer(std.WrappedAllocatorOfPeakPointer008* allocator, IsotopeGrouper_008.Peak*** _Ptr)
    {
    }

    /// <summary>
    /// Returns self; _Right is not read.
    /// </summary>
    internal static unsafe std.WrappedAllocatorOfPeakListPointer008* gih(std.WrappedAllocatorOfPeakListPointer008* self, std.WrappedAllocatorOfPeakList008* _Right)
    {
        return self;
    }

    internal static unsafe void DestroyRange(IsotopeGrouper_008.PeakList** _First, IsotopeGrouper_008.PeakList** _Last, std.WrappedAllocatorOfPeakListPointer008* _Al)
    {
    }

    internal static unsafe void DestroyPeakListPointer(std.WrappedAllocatorOfPeakList008* allocator, IsotopeGrouper_008.PeakList** _Ptr)
    {
    }

    /// <summary>
    /// Identity return; null passes through unchanged.
    /// </summary>
    internal static unsafe IsotopeGrouper_008.IsotopeCluster* gim(IsotopeGrouper_008.IsotopeCluster* _Val)
    {
        return _Val;
    }

    internal static unsafe IsotopeGrouper_008.IsotopeCluster* gin(IsotopeGrouper_008.IsotopeCluster* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Identity return for a list-node pointer slot.
    /// </summary>
    internal static unsafe std.ListNodeOfPeakPointer008** gio(std.ListNodeOfPeakPointer008** _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Empty body: the node pointer at _Ptr is left as it is.
    /// </summary>
    internal static unsafe void DestroyListNodePointer(std.WrappedAllocatorOfListNode008* allocator, std.ListNodeOfPeakPointer008** _Ptr)
    {
    }

    internal static unsafe void DestroyPeakPointer(std.WrappedAllocatorOfListNode008* allocator, IsotopeGrouper_008.Peak** _Ptr)
    {
    }

    /// <summary>
    /// Allocates _Count Peak* slots of 8 bytes each. The bound ulong.MaxValue / 8 keeps _Count * 8
    /// from wrapping. Past that bound, or when allocation fails, ThrowBadAlloc is called and null is
    /// returned. hint is not used, and a zero count gives null.
    /// </summary>
    internal static unsafe IsotopeGrouper_008.Peak** AllocatePeakPointers(ulong _Count, IsotopeGrouper_008.Peak** hint)
    {
        // Zero is tested before the bound, so _Count 0 skips both the bound check and @new.
        // Example: _Count 4 asks @new for 32 bytes.
        void* _Ptr = null;
        if (_Count != 0)
        {
            if (2305843009213693951ul < _Count)
            {
                ThrowBadAlloc();
                return null;
            }

            _Ptr = @new(_Count * 8);
            if (_Ptr == null)
            {
                ThrowBadAlloc();
                return null;
            }
        }

        return (IsotopeGrouper_008.Peak**)_Ptr;
    }

    /// <summary>
    /// 24-byte IsotopeCluster elements, bounded by ulong.MaxValue / 24. Failure handling is the
    /// same as AllocatePeakPointers.
    /// </summary>
    internal static unsafe IsotopeGrouper_008.IsotopeCluster* AllocateIsotopeClusters(ulong _Count, IsotopeGrouper_008.IsotopeCluster* hint)
    {
        // Example: _Count 10 is under the ulong.MaxValue / 24 bound and asks @new for 240 bytes.
        void* _Ptr = null;
        if (_Count != 0)
        {
            if (768614336404564650ul < _Count)
            {
                ThrowBadAlloc();
                return null;
            }

            _Ptr = @new(_Count * 24);
            if (_Ptr == null)
            {
                ThrowBadAlloc();
                return null;
            }
        }

        return (IsotopeGrouper_008.IsotopeCluster*)_Ptr;
    }

    internal static unsafe void DestroyPeakPointer(std.WrappedAllocatorOfPeakPointer008* allocator, IsotopeGrouper_008.Peak** _Ptr)
    {
    }

    /// <summary>
    /// 16-byte PeakList elements, bounded by ulong.MaxValue / 16. Failure handling is the same as
    /// AllocatePeakPointers.
    /// </summary>
    internal static unsafe IsotopeGrouper_008.PeakList* AllocatePeakLists(ulong _Count, IsotopeGrouper_008.PeakList* hint)
    {
        // Example: _Count 5 gives an 80-byte request.
        void* _Ptr = null;
        if (_Count != 0)
        {
            if (1152921504606846975ul < _Count)
            {
                ThrowBadAlloc();
                return null;
            }

            _Ptr = @new(_Count * 16);
            if (_Ptr == null)
            {
                ThrowBadAlloc();
                return null;
            }
        }

        return (IsotopeGrouper_008.PeakList*)_Ptr;
    }

    /// <summary>
    /// Empty body: the FirstFollower elements in [_First, _Last) are left as they are.
    /// </summary>
    internal static unsafe void DestroyRange(IsotopeGrouper_008.FirstFollower* _First, IsotopeGrouper_008.FirstFollower* _Last, std.WrappedAllocatorOfFirstFollower008* _Al)
    {
    }

    /// <summary>
    /// 8-byte IsotopeCluster* slots, with the same bound and failure handling as AllocatePeakPointers.
    /// </summary>
    internal static unsafe IsotopeGrouper_008.IsotopeCluster** AllocateIsotopeClusterPointers(ulong _Count, IsotopeGrouper_008.IsotopeCluster** hint)
    {
        // Example: _Count 3 gives a 24-byte request.
        void* _Ptr = null;
        if (_Count != 0)
        {
            if (2305843009213693951ul < _Count)
            {
                ThrowBadAlloc();
                return null;
            }

            _Ptr = @new(_Count * 8);
            if (_Ptr == null)
            {
                ThrowBadAlloc();
                return null;
            }
        }

        return (IsotopeGrouper_008.IsotopeCluster**)_Ptr;
    }

    /// <summary>
    /// 8-byte Peak** slots, with the same bound and failure handling as AllocatePeakPointers.
    /// </summary>
    internal static unsafe IsotopeGrouper_008.Peak*** AllocatePeakPointerPointers(ulong _Count, IsotopeGrouper_008.Peak*** hint)
    {
        // Example: _Count 2 gives a 16-byte request for two Peak** slots.
        void* _Ptr = null;
        if (_Count != 0)
        {
            if (2305843009213693951ul < _Count)
            {
                ThrowBadAlloc();
                return null;
            }

            _Ptr = @new(_Count * 8);
            if (_Ptr == null)
            {
                ThrowBadAlloc();
                return null;
            }
        }

        return (IsotopeGrouper_008.Peak***)_Ptr;
    }

    /// <summary>
    /// 8-byte PeakList* slots, with the same bound and failure handling as AllocatePeakPointers.
    /// </summary>
    internal static unsafe IsotopeGrouper_008.PeakList** AllocatePeakListPointers(ulong _Count, IsotopeGrouper_008.PeakList** hint)
    {
        void* _Ptr = null;
        if (_Count != 0)
        {
            if (2305843009213693951ul < _Count)
            {
                ThrowBadAlloc();
                return null;
            }

            _Ptr = @new(_Count * 8);
            if (_Ptr == null)
            {
                ThrowBadAlloc();
                return null;
            }
        }

        return (IsotopeGrouper_008.PeakList**)_Ptr;
    }

    /// <summary>
    /// Uses the same 8-byte copy and release-on-failure scheme as ConstructPeakPointer, here for
    /// list-node pointer slots.
    /// </summary>
    internal static unsafe void ConstructListNodePointer(std.WrappedAllocatorOfListNode008* allocator, std.ListNodeOfPeakPointer008** _Ptr, std.ListNodeOfPeakPointer008** _Val)
    {
        std.ListNodeOfPeakPointer008** _Ptr1 = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
                *(long*)_Ptr = *(long*)_Val;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)_Ptr1, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Hint-taking variant: the zero test comes first, then the ulong.MaxValue / 4 bound, so _Count
    /// 0 returns null without reaching the bound. Example: _Count 6 asks for 24 bytes. hint is not
    /// read.
    /// </summary>
    internal static unsafe IsotopeGrouper_008.FirstFollower* AllocateFirstFollowers(ulong _Count, IsotopeGrouper_008.FirstFollower* hint)
    {
        void* _Ptr = null;
        if (_Count != 0)
        {
            if (4611686018427387903ul < _Count)
            {
                ThrowBadAlloc();
                return null;
            }

            _Ptr = @new(_Count * 4);
            if (_Ptr == null)
            {
                ThrowBadAlloc();
                return null;
            }
        }

        return (IsotopeGrouper_008.FirstFollower*)_Ptr;
    }

    /// <summary>
    /// 24-byte list-node elements, bounded by ulong.MaxValue / 24.
    /// </summary>
    internal static unsafe std.ListNodeOfPeakPointer008* AllocateListNodes(ulong _Count, std.ListNodeOfPeakPointer008* hint)
    {
        // Example: _Count 1 asks @new for a single 24-byte node.
        void* _Ptr = null;
        if (_Count != 0)
        {
            if (768614336404564650ul < _Count)
            {
                ThrowBadAlloc();
                return null;
            }

            _Ptr = @new(_Count * 24);
            if (_Ptr == null)
            {
                ThrowBadAlloc();
                return null;
            }
        }

        return (std.ListNodeOfPeakPointer008*)_Ptr;
    }

    /// <summary>
    /// The list reports the same limit as its node allocators, ulong.MaxValue / 24.
    /// </summary>
    internal static unsafe ulong MaxSize(std.ListOfPeakPointer008* self)
    {
        return 768614336404564650ul;
    }

    internal static unsafe ulong MaxSize(std.WrappedAllocatorOfListNode008* allocator)
    {
        return 768614336404564650ul;
    }

    internal static unsafe ulong MaxSize(std.AllocatorOfListNode008* _Al)
    {
        return 768614336404564650ul;
    }

    internal static unsafe ulong gjp(std.AllocatorOfListNode008* allocator)
    {
        return 768614336404564650ul;
    }

    internal static unsafe IsotopeGrouper_008.Peak** gjs(IsotopeGrouper_008.Peak** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Returns a null pointer whose static type is the only information it carries, so the result
    /// must never be dereferenced.
    /// </summary>
    internal static unsafe IsotopeGrouper_008.Peak** ValueTypeOf(IsotopeGrouper_008.Peak** ptr)
    {
        return null;
    }

    /// <summary>
    /// Pointer elements get the scalar tag, while PointerCategory for FirstFollower* returns the
    /// non-scalar tag. The tagged DestroyRange overloads take these tag types as their last
    /// parameter.
    /// </summary>
    internal static unsafe std._Scalar_ptr_iterator_tag PointerCategory(IsotopeGrouper_008.Peak** first, IsotopeGrouper_008.Peak** last)
    {
        std._Scalar_ptr_iterator_tag _Unused = default(std._Scalar_ptr_iterator_tag);
        return _Unused;
    }

    internal static unsafe IsotopeGrouper_008.Peak** gjy(IsotopeGrouper_008.Peak** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Copy and cleanup match the WrappedAllocatorOfPeakPointer008 overload; _Al is not read.
    /// </summary>
    internal static unsafe void ConstructPeakPointer(std.AllocatorOfPeakPointer008* _Al, IsotopeGrouper_008.Peak** _Ptr, IsotopeGrouper_008.Peak** _Val)
    {
        IsotopeGrouper_008.Peak** _Ptr1 = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
                *(long*)_Ptr = *(long*)_Val;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)_Ptr1, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Plain 8-byte copy with no cleanup path. It is skipped when _Ptr is null.
    /// </summary>
    internal static unsafe void gka(std.AllocatorOfPeakPointer008* _Al, IsotopeGrouper_008.Peak** _Ptr, IsotopeGrouper_008.Peak** _Val)
    {
        if (_Ptr != null)
            *(long*)_Ptr = *(long*)_Val;
    }

    internal static unsafe IsotopeGrouper_008.IsotopeCluster* gkb(IsotopeGrouper_008.IsotopeCluster* _Arg)
    {
        return _Arg;
    }

    internal static unsafe IsotopeGrouper_008.PeakList* gkd(IsotopeGrouper_008.PeakList* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Same in-place PeakList construction with release on failure as the std.WrappedAllocatorOfPeakList008 overload.
    /// </summary>
    internal static unsafe void ConstructPeakList(std.AllocatorOfPeakList008* _Al, IsotopeGrouper_008.PeakList* _Ptr, IsotopeGrouper_008.PeakList* _Val)
    {
        IsotopeGrouper_008.PeakList* _Ptr1 = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
                fyk((std.ListOfPeakPointer008*)_Ptr, (std.ListOfPeakPointer008*)_Val);
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)_Ptr1, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Returns null typed as FirstFollower*; only the type is meaningful.
    /// </summary>
    internal static unsafe IsotopeGrouper_008.FirstFollower* ValueTypeOf(IsotopeGrouper_008.FirstFollower* ptr)
    {
        return null;
    }

    internal static unsafe std._Nonscalar_ptr_iterator_tag PointerCategory(IsotopeGrouper_008.FirstFollower* first, IsotopeGrouper_008.FirstFollower* last)
    {
        std._Nonscalar_ptr_iterator_tag _Unused = default(std._Nonscalar_ptr_iterator_tag);
        return _Unused;
    }

    /// <summary>
    /// Tagged overload with an empty body; passing the scalar tag does not change that.
    /// </summary>
    internal static unsafe void DestroyRange(IsotopeGrouper_008.Peak** _First, IsotopeGrouper_008.Peak** _Last, std.WrappedAllocatorOfPeakPointer008* _Al, std._Scalar_ptr_iterator_tag tag)
    {
    }

    /// <summary>
    /// Returns self; right is not read.
    /// </summary>
    internal static unsafe std.AllocatorOfIsotopeClusterPointer008* gki(std.AllocatorOfIsotopeClusterPointer008* self, std.AllocatorOfIsotopeCluster008* right)
    {
        return self;
    }

    internal static unsafe IsotopeGrouper_008.IsotopeCluster** UncheckedIterator(IsotopeGrouper_008.IsotopeCluster** _Src)
    {
        return _Src;
    }

    /// <summary>
    /// Stores _Src into the slot at _Dest and returns _Dest, so the caller's iterator variable is
    /// updated in place. _Dest must not be null.
    /// </summary>
    internal static unsafe IsotopeGrouper_008.IsotopeCluster*** RecheckIterator(IsotopeGrouper_008.IsotopeCluster*** _Dest, IsotopeGrouper_008.IsotopeCluster** _Src)
    {
        *_Dest = _Src;
        return _Dest;
    }

    internal static unsafe IsotopeGrouper_008.IsotopeCluster** ValueTypeOf(IsotopeGrouper_008.IsotopeCluster** ptr)
    {
        return null;
    }

    internal static unsafe std._Scalar_ptr_iterator_tag PointerCategory(IsotopeGrouper_008.IsotopeCluster** first, IsotopeGrouper_008.IsotopeCluster** last)
    {
        std._Scalar_ptr_iterator_tag _Unused = default(std._Scalar_ptr_iterator_tag);
        return _Unused;
    }

    internal static unsafe void DestroyRange(IsotopeGrouper_008.IsotopeCluster** _First, IsotopeGrouper_008.IsotopeCluster** _Last, std.WrappedAllocatorOfIsotopeClusterPointer008* _Al, std._Scalar_ptr_iterator_tag tag)
    {
    }

    internal static unsafe void DestroyIsotopeClusterPointer(std.AllocatorOfIsotopeCluster008* _Al, IsotopeGrouper_008.IsotopeCluster** _Ptr)
    {
    }

    internal static unsafe std.AllocatorOfPeakPointerPointer008* gkq(std.AllocatorOfPeakPointerPointer008* self, std.AllocatorOfPeakPointer008* right)
    {
        return self;
    }

    /// <summary>
    /// Identity return for Peak*** iterators.
    /// </summary>
    internal static unsafe IsotopeGrouper_008.Peak*** UncheckedIterator(IsotopeGrouper_008.Peak*** _Src)
    {
        return _Src;
    }

    /// <summary>
    /// Writes _Src through _Dest and returns _Dest, like the IsotopeCluster** overload.
    /// </summary>
    internal static unsafe IsotopeGrouper_008.Peak**** RecheckIterator(IsotopeGrouper_008.Peak**** _Dest, IsotopeGrouper_008.Peak*** _Src)
    {
        *_Dest = _Src;
        return _Dest;
    }

    internal static unsafe IsotopeGrouper_008.Peak*** ValueTypeOf(IsotopeGrouper_008.Peak*** ptr)
    {
        return null;
    }

    internal static unsafe std._Scalar_ptr_iterator_tag PointerCategory(IsotopeGrouper_008.Peak*** first, IsotopeGrouper_008.Peak*** last)
    {
        std._Scalar_ptr_iterator_tag _Unused = default(std._Scalar_ptr_iterator_tag);
        return _Unused;
    }

    internal static unsafe void DestroyRange(IsotopeGrouper_008.Peak*** _First, IsotopeGrouper_008.Peak*** _Last, std.WrappedAllocatorOfPeakPointerPointer008* _Al, std._Scalar_ptr_iterator_tag tag)
    {
    }

    internal static unsafe void DestroyPeakPointerPointer(std.AllocatorOfPeakPointer008* _Al, IsotopeGrouper_008.Peak*** _Ptr)
    {
    }

    internal static unsafe std.AllocatorOfPeakListPointer008* gky(std.AllocatorOfPeakListPointer008* self, std.AllocatorOfPeakList008* right)
    {
        return self;
    }

    internal static unsafe IsotopeGrouper_008.PeakList** UncheckedIterator(IsotopeGrouper_008.PeakList** _Src)
    {
        return _Src;
    }

    internal static unsafe IsotopeGrouper_008.PeakList*** RecheckIterator(IsotopeGrouper_008.PeakList*** _Dest, IsotopeGrouper_008.PeakList** _Src)
    {
        *_Dest = _Src;
        return _Dest;
    }

    internal static unsafe IsotopeGrouper_008.PeakList** ValueTypeOf(IsotopeGrouper_008.PeakList** ptr)
    {
        return null;
    }

    internal static unsafe std._Scalar_ptr_iterator_tag PointerCategory(IsotopeGrouper_008.PeakList** first, IsotopeGrouper_008.PeakList** last)
    {
        std._Scalar_ptr_iterator_tag _Unused = default(std._Scalar_ptr_iterator_tag);
        return _Unused;
    }

    internal static unsafe void DestroyRange(IsotopeGrouper_008.PeakList** _First, IsotopeGrouper_008.PeakList** _Last, std.WrappedAllocatorOfPeakListPointer008* _Al, std._Scalar_ptr_iterator_tag tag)
    {
    }

    internal static unsafe void DestroyPeakListPointer(std.AllocatorOfPeakList008* _Al, IsotopeGrouper_008.PeakList** _Ptr)
    {
    }

    internal static unsafe void DestroyListNodePointer(std.AllocatorOfListNode008* _Al, std.ListNodeOfPeakPointer008** _Ptr)
    {
    }

    internal static unsafe void DestroyPeakPointer(std.AllocatorOfListNode008* _Al, IsotopeGrouper_008.Peak** _Ptr)
    {
    }

    internal static unsafe void DestroyPeakPointer(std.AllocatorOfPeakPointer008* _Al, IsotopeGrouper_008.Peak** _Ptr)
    {
    }

    /// <summary>
    /// Non-scalar tagged overload, also with an empty body.
    /// </summary>
    internal static unsafe void DestroyRange(IsotopeGrouper_008.FirstFollower* _First, IsotopeGrouper_008.FirstFollower* _Last, std.WrappedAllocatorOfFirstFollower008* _Al, std._Nonscalar_ptr_iterator_tag tag)
    {
    }

    /// <summary>
    /// Forwards to gof with a default _Nonscalar_ptr_iterator_tag and null as the fifth argument.
    /// gna makes the identical call.
    /// </summary>
    internal static unsafe IsotopeGrouper_008.FirstFollower* glm(IsotopeGrouper_008.FirstFollower* _First, IsotopeGrouper_008.FirstFollower* _Last, IsotopeGrouper_008.FirstFollower* _Dest, std.WrappedAllocatorOfFirstFollower008* _Al)
    {
        std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
        return gof(_First, _Last, _Dest, _Al, null, tag);
    }

    internal static unsafe std.ListNodeOfPeakPointer008** gln(std.ListNodeOfPeakPointer008** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Same 8-byte copy with release on failure, for list-node pointers, under
    /// AllocatorOfListNode008.
    /// </summary>
    internal static unsafe void ConstructListNodePointer(std.AllocatorOfListNode008* _Al, std.ListNodeOfPeakPointer008** _Ptr, std.ListNodeOfPeakPointer008** _Val)
    {
        std.ListNodeOfPeakPointer008** _Ptr1 = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
                *(long*)_Ptr = *(long*)_Val;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)_Ptr1, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// 8-byte copy with no cleanup; a null _Ptr skips it.
    /// </summary>
    internal static unsafe void glp(std.AllocatorOfPeakPointer008* _Al, IsotopeGrouper_008.Peak** _Ptr, IsotopeGrouper_008.Peak** _Val)
    {
        if (_Ptr != null)
            *(long*)_Ptr = *(long*)_Val;
    }

    /// <summary>
    /// Same shape as ConstructPeakList(AllocatorOfPeakList008*): fyk runs only for a non-null _Ptr,
    /// and delete runs only if fyk throws.
    /// </summary>
    internal static unsafe void glr(std.AllocatorOfPeakList008* _Al, IsotopeGrouper_008.PeakList* _Ptr, IsotopeGrouper_008.PeakList* _Val)
    {
        IsotopeGrouper_008.PeakList* _Ptr1 = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
                fyk((std.ListOfPeakPointer008*)_Ptr, (std.ListOfPeakPointer008*)_Val);
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)_Ptr1, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Passes self and r to fyk as ListOfPeakPointer008 pointers and returns self, so calls can be
    /// chained on the result.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe IsotopeGrouper_008.PeakList* fxc(IsotopeGrouper_008.PeakList* self, IsotopeGrouper_008.PeakList* r)
    {
        fyk((std.ListOfPeakPointer008*)self, (std.ListOfPeakPointer008*)r);
        return self;
    }

    /// <summary>
    /// Returns b, not self: the result is always the second argument.
    /// </summary>
    internal static unsafe std.WrappedAllocatorOfListNode008* glt(std.WrappedAllocatorOfListNode008* self, std.WrappedAllocatorOfListNode008* b)
    {
        return b;
    }

    /// <summary>
    /// Returns self and ignores r.
    /// </summary>
    internal static unsafe std.WrappedAllocatorOfListNode008* ggy(std.WrappedAllocatorOfListNode008* self, std.AllocatorOfListNode008* r)
    {
        return self;
    }

    internal static unsafe std.AllocatorOfListNode008* glu(std.AllocatorOfListNode008* self, std.AllocatorOfListNode008* _Al)
    {
        return self;
    }

    /// <summary>
    /// Returns b, the second argument, like glt.
    /// </summary>
    internal static unsafe std.AllocatorOfListNode008* glv(std.AllocatorOfListNode008* self, std.AllocatorOfListNode008* b)
    {
        return b;
    }

    /// <summary>
    /// Returns self; r is not read.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.AllocatorOfListNode008* ghg(std.AllocatorOfListNode008* self, std.AllocatorOfListNode008* r)
    {
        return self;
    }

    /// <summary>
    /// Returns self; right is not read.
    /// </summary>
    internal static unsafe std.random_access_iterator_tag* glx(std.random_access_iterator_tag* self, std.kc* right)
    {
        return self;
    }

    /// <summary>
    /// The tag parameter is not read in the body. The three iterators go to gny with two null
    /// trailing arguments.
    /// </summary>
    internal static unsafe void glz(std.jz _First, std.jz _Mid, std.jz _Last, std.random_access_iterator_tag tag)
    {
        gny(_First, _Mid, _Last, null, null);
    }

    /// <summary>
    /// Same 8-byte copy with release on failure as the other ConstructPeakPointer overloads, here
    /// under a list-node allocator.
    /// </summary>
    internal static unsafe void ConstructPeakPointer(std.WrappedAllocatorOfListNode008* allocator, IsotopeGrouper_008.Peak** _Ptr, IsotopeGrouper_008.Peak** _Val)
    {
        IsotopeGrouper_008.Peak** _Ptr1 = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
                *(long*)_Ptr = *(long*)_Val;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)_Ptr1, (void*)_Ptr);
            }
        }
    }

    internal static unsafe IsotopeGrouper_008.Peak** UncheckedIterator(IsotopeGrouper_008.Peak** _Src)
    {
        return _Src;
    }

    /// <summary>
    /// Writes _Src into *_Dest and returns _Dest; _Dest must not be null.
    /// </summary>
    internal static unsafe IsotopeGrouper_008.Peak*** RecheckIterator(IsotopeGrouper_008.Peak*** _Dest, IsotopeGrouper_008.Peak** _Src)
    {
        *_Dest = _Src;
        return _Dest;
    }

    /// <summary>
    /// Same body as ConstructPeakPointer(AllocatorOfPeakPointer008*).
    /// </summary>
    internal static unsafe void gmi(std.AllocatorOfPeakPointer008* allocator, IsotopeGrouper_008.Peak** _Ptr, IsotopeGrouper_008.Peak** _Val)
    {
        IsotopeGrouper_008.Peak** _Ptr1 = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
                *(long*)_Ptr = *(long*)_Val;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)_Ptr1, (void*)_Ptr);
            }
        }
    }

    internal static unsafe void DestroyFirstFollower(std.WrappedAllocatorOfFirstFollower008* allocator, IsotopeGrouper_008.FirstFollower* _Ptr)
    {
    }

    /// <summary>
    /// Empty bodies here and in the next few methods: calling them changes no memory.
    /// </summary>
    internal static unsafe void gmm(std.AllocatorOfIsotopeCluster008* allocator, IsotopeGrouper_008.IsotopeCluster** _Ptr)
    {
    }

    internal static unsafe void gmp(std.AllocatorOfPeakPointer008* allocator, IsotopeGrouper_008.Peak*** _Ptr)
    {
    }

    internal static unsafe void gms(std.AllocatorOfPeakList008* allocator, IsotopeGrouper_008.PeakList** _Ptr)
    {
    }

    internal static unsafe void gmt(std.AllocatorOfListNode008* allocator, std.ListNodeOfPeakPointer008** _Ptr)
    {
    }

    internal static unsafe void gmu(std.AllocatorOfListNode008* allocator, IsotopeGrouper_008.Peak** _Ptr)
    {
    }

    internal static unsafe void gmx(std.AllocatorOfPeakPointer008* allocator, IsotopeGrouper_008.Peak** _Ptr)
    {
    }

    internal static unsafe IsotopeGrouper_008.FirstFollower* UncheckedIterator(IsotopeGrouper_008.FirstFollower* _Src)
    {
        return _Src;
    }

    /// <summary>
    /// Makes the same gof call as glm.
    /// </summary>
    internal static unsafe IsotopeGrouper_008.FirstFollower* gna(IsotopeGrouper_008.FirstFollower* _First, IsotopeGrouper_008.FirstFollower* _Last, IsotopeGrouper_008.FirstFollower* _Dest, std.WrappedAllocatorOfFirstFollower008* _Al)
    {
        std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
        return gof(_First, _Last, _Dest, _Al, null, tag);
    }

    /// <summary>
    /// Stores _Src through _Dest and returns _Dest.
    /// </summary>
    internal static unsafe IsotopeGrouper_008.FirstFollower** RecheckIterator(IsotopeGrouper_008.FirstFollower** _Dest, IsotopeGrouper_008.FirstFollower* _Src)
    {
        *_Dest = _Src;
        return _Dest;
    }

    /// <summary>
    /// Same copy and cleanup scheme as ConstructListNodePointer(AllocatorOfListNode008*).
    /// </summary>
    internal static unsafe void gnc(std.AllocatorOfListNode008* allocator, std.ListNodeOfPeakPointer008** _Ptr, std.ListNodeOfPeakPointer008** _Val)
    {
        std.ListNodeOfPeakPointer008** _Ptr1 = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
                *(long*)_Ptr = *(long*)_Val;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)_Ptr1, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Returns self; r is not read.
    /// </summary>
    internal static unsafe std.AllocatorOfPeakPointer008* gne(std.AllocatorOfPeakPointer008* self, std.AllocatorOfListNode008* r)
    {
        return self;
    }

    /// <summary>
    /// Copies the first 8 bytes of self into b and returns b. Both must point at at least 8 bytes
    /// of valid memory.
    /// </summary>
    internal static unsafe std.jw* gni(std.jx* self, std.jw* b)
    {
        *(long*)b = *(long*)self;
        return b;
    }

    /// <summary>
    /// Reads the Peak** stored in the first 8 bytes of self; self must point at readable memory.
    /// </summary>
    internal static unsafe IsotopeGrouper_008.Peak** Dereference(std.jy* self)
    {
        return *(IsotopeGrouper_008.Peak***)self;
    }

    /// <summary>
    /// Returns a null long*, typed for a 64-bit distance; only the type matters.
    /// </summary>
    internal static unsafe long* DistanceTypeOf(std.jz iterator) => null;

    internal static unsafe IsotopeGrouper_008.IsotopeCluster* ValueTypeOf(std.jz iterator) => null;

    /// <summary>
    /// Same 8-byte copy with release on failure, under AllocatorOfListNode008.
    /// </summary>
    internal static unsafe void ConstructPeakPointer(std.AllocatorOfListNode008* _Al, IsotopeGrouper_008.Peak** _Ptr, IsotopeGrouper_008.Peak** _Val)
    {
        IsotopeGrouper_008.Peak** _Ptr1 = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
                *(long*)_Ptr = *(long*)_Val;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)_Ptr1, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Gives the same scalar tag as PointerCategory for Peak**.
    /// </summary>
    internal static unsafe std._Scalar_ptr_iterator_tag iii(IsotopeGrouper_008.Peak** first, IsotopeGrouper_008.Peak** last)
    {
        std._Scalar_ptr_iterator_tag _Unused = default(std._Scalar_ptr_iterator_tag);
        return _Unused;
    }

    internal static unsafe void DestroyFirstFollower(std.AllocatorOfFirstFollower008* _Al, IsotopeGrouper_008.FirstFollower* _Ptr)
    {
    }

    /// <summary>
    /// Returns self; right is not read.
    /// </summary>
    internal static unsafe std.bidirectional_iterator_tag* gog(std.bidirectional_iterator_tag* self, std.jx* right) => self;

    /// <summary>
    /// Reinterprets self as std.mn* and returns whatever gop yields.
    /// </summary>
    internal static unsafe IsotopeGrouper_008.IsotopeCluster* gol(std.jz* self)
    {
        return gop((std.mn*)self);
    }

    /// <summary>
    /// Same body as ConstructPeakPointer(AllocatorOfListNode008*).
    /// </summary>
    internal static unsafe void got(std.AllocatorOfListNode008* allocator, IsotopeGrouper_008.Peak** _Ptr, IsotopeGrouper_008.Peak** _Val)
    {
        IsotopeGrouper_008.Peak** _Ptr1 = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
                *(long*)_Ptr = *(long*)_Val;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)_Ptr1, (void*)_Ptr);
            }
        }
    }

    internal static unsafe void gou(std.AllocatorOfFirstFollower008* allocator, IsotopeGrouper_008.FirstFollower* _Ptr)
    {
    }

    internal static unsafe IsotopeGrouper_008.IsotopeCluster* gow(IsotopeGrouper_008.IsotopeCluster* _Arg)
    {
        return _Arg;
    }

    internal static unsafe IsotopeGrouper_008.FirstFollower* gox(IsotopeGrouper_008.FirstFollower* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Empty bodies: these four methods change nothing at self.
    /// </summary>
    internal static unsafe void gpq(std.mt* self)
    {
    }

    internal static unsafe void gps(std.mu* self)
    {
    }

    internal static unsafe void gpu(std.mv* self)
    {
    }

    internal static unsafe void gpw(std.mw* self)
    {
    }

    /// <summary>
    /// Returns true only when gqj and then gqh both accept the cluster for charge z; gqh is never
    /// called once gqj returns false. The MarshalAs(U1) attributes make each bool cross a native
    /// boundary as a single byte.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ClusterFitsCharge(IsotopeGrouper2005.IsotopeCluster* cluster, int z, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool carbonIsotopeAssumed, float height)
    {
        if (!gqj(cluster, z, carbonIsotopeAssumed, height))
            return false;

        return gqh(cluster, z, carbonIsotopeAssumed, height);
    }

    /// <summary>
    /// Computes (n - m) times the constant of about 0.0108, divided by (m + 1), in double and then
    /// narrows the result to float. Example: n 5, m 1 gives 4 * 0.0108 / 2 = 0.0216, and n equal to
    /// m gives 0. With m = -1 the divisor is zero, so the double division yields infinity or NaN
    /// instead of throwing.
    /// </summary>
    internal static float gqi(int n, int m)
    {
        return (float)((float)(n - m) * 0.01080000028014183 / (float)(m + 1));
    }

    /// <summary>
    /// Takes the positive root r of r*r + r - 1/locationError = 0 and truncates it toward zero.
    /// Example: 0.5 gives (sqrt(9) - 1) / 2 = 1; 0.04 gives (sqrt(101) - 1) / 2 ≈ 4.52, so 4; 1
    /// gives ≈ 0.618, so 0. A meaningful result needs locationError &gt; 0.
    /// </summary>
    internal static int GetSearchRadius(float locationError)
    {
        return (int)((System.Math.Sqrt(4d / locationError + 1d) - 1d) * 0.5);
    }

    /// <summary>
    /// Copies the first 8 bytes of the list into b and returns b. The std.mq* overload below does
    /// the same.
    /// </summary>
    internal static unsafe std.na* gqr(std.ListOfPeakPointer2005* self, std.na* b)
    {
        *(long*)b = *(long*)self;
        return b;
    }

    internal static unsafe std.mq* gqr(std.ListOfPeakPointer2005* self, std.mq* b)
    {
        *(long*)b = *(long*)self;
        return b;
    }

    /// <summary>
    /// Reads the base address from the first 8 bytes of the vector and adds _Pos * 24. Example:
    /// base 0x1000 and _Pos 2 give 0x1030. Nothing checks _Pos against the element count, so
    /// callers must keep it in range.
    /// </summary>
    internal static unsafe IsotopeGrouper2005.Peak* ElementAt(std.VectorOfPeak2005* self, ulong _Pos)
    {
        return (IsotopeGrouper2005.Peak*)((long)(_Pos * 24) + *(long*)self);
    }

    /// <summary>
    /// Forwards self to gsz.
    /// </summary>
    internal static unsafe void grj(std.ms* self)
    {
        gsz(self);
    }

    /// <summary>
    /// Casts self to std.mv* and returns what gth gives.
    /// </summary>
    internal static unsafe IsotopeGrouper2005.PeakList* grl(std.mt* self)
    {
        return gth((std.mv*)self);
    }

    /// <summary>
    /// Casts to std.mw* and calls gtk; grs below makes the same call without a cast.
    /// </summary>
    internal static unsafe IsotopeGrouper2005.IsotopeCluster* grp(std.mu* self)
    {
        return gtk((std.mw*)self);
    }

    internal static unsafe IsotopeGrouper2005.IsotopeCluster* grs(std.mw* self)
    {
        return gtk(self);
    }

    /// <summary>
    /// Forwards self to gtr.
    /// </summary>
    internal static unsafe void grw(std.VectorOfPeakPointer2005* self)
    {
        gtr(self);
    }

    /// <summary>
    /// Same scheme as the Peak overload, with an 8-byte stride. Example: _Pos 3 lands 24 bytes past
    /// the base.
    /// </summary>
    internal static unsafe IsotopeGrouper2005.Peak** ElementAt(std.VectorOfPeakPointer2005* self, ulong _Pos)
    {
        return (IsotopeGrouper2005.Peak**)((long)(_Pos * 8UL) + *(long*)self);
    }

    /// <summary>
    /// Same address calculation as ElementAt.
    /// </summary>
    internal static unsafe IsotopeGrouper2005.Peak** iij(std.VectorOfPeakPointer2005* self, ulong _Pos)
    {
        return (IsotopeGrouper2005.Peak**)((long)(_Pos * 8UL) + *(long*)self);
    }

    /// <summary>
    /// Clears the stored position to null. IteratorNotEquals then reports two cleared positions as equal.
    /// </summary>
    internal static unsafe std.mq* InitIterator(std.mq* self)
    {
        *(long*)self = 0L;
        return self;
    }

    /// <summary>
    /// The iterator holds a node address, and the element slot is taken 16 bytes past it. A cleared
    /// iterator would give address 16, so compare it against the end before dereferencing.
    /// </summary>
    internal static unsafe IsotopeGrouper2005.Peak** Dereference(std.mq* self)
    {
        return (IsotopeGrouper2005.Peak**)(*(long*)self + 16L);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IteratorNotEquals(std.mq* self, std.mq* _Right)
    {
        // Compares only the two stored addresses.
        return *(long*)self != *(long*)_Right;
    }

    /// <summary>
    /// Frees the block whose address is held in the first 8 bytes of self. The stored pointer is
    /// not cleared afterwards.
    /// </summary>
    internal static unsafe void FreeHeadNode(std.nc* self)
    {
        delete(*(void**)self);
    }

    /// <summary>
    /// Copies the first 8 bytes of the list into b and returns b.
    /// </summary>
    internal static unsafe std.nd* gsi(std.ListOfPeakPointer2005* self, std.nd* b)
    {
        *(long*)b = *(long*)self;
        return b;
    }

    /// <summary>
    /// Forwards self to gug.
    /// </summary>
    internal static unsafe void gsk(std.ListOfPeakPointer2005* self)
    {
        gug(self);
    }

    internal static unsafe std.AllocatorOfPeakPointer2005* gsm(std.AllocatorOfPeakPointer2005* self)
    {
        return self;
    }

    /// <summary>
    /// Same as the std.nc overload: deletes the address held at the start of self.
    /// </summary>
    internal static unsafe void FreeHeadNode(std.nf* self)
    {
        delete(*(void**)self);
    }

    /// <summary>
    /// Returns the node address retyped as the address of its first pointer field, which sits at
    /// offset 0.
    /// </summary>
    internal static unsafe std.ListNodeOfPeakPointer2005** NextNodeField(std.ListNodeOfPeakPointer2005* _Pnode)
    {
        return (std.ListNodeOfPeakPointer2005**)_Pnode;
    }

    internal static unsafe std.AllocatorOfPeakList2005* gss(std.AllocatorOfPeakList2005* self)
    {
        return self;
    }

    /// <summary>
    /// Returns b; self is not read.
    /// </summary>
    internal static unsafe std.WrappedAllocatorOfPeakList2005* gsv(std.nk* self, std.WrappedAllocatorOfPeakList2005* b)
    {
        return b;
    }

    /// <summary>
    /// 16-byte PeakList elements, with the same bound and failure handling as the hint-taking overload. The allocator
    /// argument is never read.
    /// </summary>
    internal static unsafe IsotopeGrouper2005.PeakList* AllocatePeakLists(std.WrappedAllocatorOfPeakList2005* allocator, ulong _Count)
    {
        // Zero is tested first, then the ulong.MaxValue / 16 bound. Example: _Count 4 gives a
        // 64-byte request.
        void* _Ptr = null;
        if (_Count != 0UL)
        {
            if (1152921504606846975ul < _Count)
            {
                ThrowBadAlloc();
                return null;
            }

            _Ptr = @new(_Count * 16);
            if (_Ptr == null)
            {
                ThrowBadAlloc();
                return null;
            }
        }

        return (IsotopeGrouper2005.PeakList*)_Ptr;
    }

    /// <summary>
    /// Identity: returns self unchanged.
    /// </summary>
    internal static unsafe std.AllocatorOfIsotopeCluster2005* gta(std.AllocatorOfIsotopeCluster2005* self)
    {
        return self;
    }

    /// <summary>
    /// Returns b; self is not read.
    /// </summary>
    internal static unsafe std.WrappedAllocatorOfIsotopeCluster2005* gtd(std.nt* self, std.WrappedAllocatorOfIsotopeCluster2005* b)
    {
        return b;
    }
}
