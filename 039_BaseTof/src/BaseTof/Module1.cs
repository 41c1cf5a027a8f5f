/*
 * Native-memory helpers for the isotope grouping containers, plus three setters for peak-finding
 * parameters. Each Allocate routine turns an element count into one @new call of count times a
 * fixed element size: 24 bytes for IsotopeCluster slots and list nodes, 16 for PeakList slots, 8
 * for pointer slots. Each routine's matching MaxSize or limit routine returns the same count
 * ceiling, so a count that passes one also passes the other. Each Deallocate and FreeNode routine
 * hands its pointer to delete and ignores any count. Position helpers keep one pointer in the
 * first slot of their struct: InitIterator writes it, GetNode and Dereference read it, and
 * Increment steps it by 56 bytes.
 */
using System.Runtime.InteropServices;

namespace BaseTof
{
    partial class Module1
    {
        internal unsafe static IsotopeGrouper2005.IsotopeCluster* AllocateIsotopeClusters(std.WrappedAllocatorOfIsotopeCluster2005* self, ulong _Count)
        {
            // Starts as null, so a zero count skips both branches and the final return yields
            // null.
            void* ptr = null;
            if (_Count != 0UL)
            {
                // The count is checked before multiplying so the 64-bit product cannot wrap. For
                // example, 768614336404564651 * 24 would be 18446744073709551624, which wraps to 8
                // and would ask for a tiny block.
                if (768614336404564650UL < _Count)
                {
                    // Both an oversized count and a failed @new call ThrowBadAlloc and then return null.
                    ThrowBadAlloc();
                    return null;
                }
                else
                {
                    // Byte size is _Count * 24, so 3 clusters take 72 bytes.
                    ptr = @new(_Count * 24UL);
                    if (ptr == null)
                    {
                        ThrowBadAlloc();
                        return null;
                    }
                }
            }
            // The cast only reinterprets the untyped block; no IsotopeCluster is constructed here.
            return (IsotopeGrouper2005.IsotopeCluster*)ptr;
        }
        /// <summary>
        /// Reinterprets the std.mu pointer as std.mw and returns whatever gtk yields. The cast
        /// relies on the std.mu data being readable through the std.mw layout.
        /// </summary>
        internal unsafe static IsotopeGrouper2005.IsotopeCluster* gtj(std.mu* self)
        {
            return Module1.gtk((std.mw*)self);
        }
        /// <summary>
        /// Copies the first pointer-sized field of _Pdeque into the first field of self. A null
        /// _Pdeque leaves self unchanged rather than clearing it.
        /// </summary>
        internal unsafe static void gtm(std.mw* self, std.ny* _Pdeque)
        {
            if (_Pdeque != null)
            {
                *(void**)self = *(void**)_Pdeque;
            }
        }
        /// <summary>
        /// The body is empty, so no element in [_First, _Last) is touched and no memory is released
        /// here. The buffer itself must be freed through a Deallocate routine.
        /// </summary>
        internal unsafe static void DestroyRange(std.VectorOfPeakPointer2005* self, IsotopeGrouper2005.Peak** _First, IsotopeGrouper2005.Peak** _Last)
        {
        }
        internal unsafe static void gts(std.VectorOfPeakPointer2005* self, IsotopeGrouper2005.Peak** _First, IsotopeGrouper2005.Peak** _Last)
        {
        }
        /// <summary>
        /// Ignores self and returns the caller-supplied result pointer unchanged.
        /// </summary>
        internal unsafe static std.WrappedAllocatorOfPeakPointer2005* gtu(std.nz* self, std.WrappedAllocatorOfPeakPointer2005* result)
        {
            return result;
        }
        /// <summary>
        /// Stores _Pnode in the first pointer slot of self. _Plist is not recorded, so the position
        /// holds only the node address.
        /// </summary>
        internal unsafe static std.mq* InitIterator(std.mq* self, std.ListNodeOfPeakPointer2005* _Pnode, std.ng* _Plist)
        {
            *(std.ListNodeOfPeakPointer2005**)self = _Pnode;
            return self;
        }
        /// <summary>
        /// Compares only the stored node addresses, so two positions are equal exactly when they
        /// hold the same node pointer, including when both are null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal unsafe static bool IteratorEquals(std.mq* self, std.mq* _Right)
        {
            return *(void**)self == *(void**)_Right;
        }
        /// <summary>
        /// Clears the stored node pointer, so GetNode on this position returns null.
        /// </summary>
        internal unsafe static std.mp* InitIterator(std.mp* self)
        {
            *(void**)self = null;
            return self;
        }
        /// <summary>
        /// Same store as the std.mq overload. Dereference(std.na*) later adds 16 to the address
        /// stored here.
        /// </summary>
        internal unsafe static std.na* InitIterator(std.na* self, std.ListNodeOfPeakPointer2005* _Pnode, std.ng* _Plist)
        {
            *(std.ListNodeOfPeakPointer2005**)self = _Pnode;
            return self;
        }
        /// <summary>
        /// Returns the address of the Peak* stored in a node. The value sits at byte offset 16, so
        /// with an 8-byte pointer it fills a node to the 24 bytes that AllocateListNodes allocates.
        /// </summary>
        internal unsafe static IsotopeGrouper2005.Peak** Dereference(std.na* self)
        {
            return (IsotopeGrouper2005.Peak**)(*(byte**)self + 16);
        }
        /// <summary>
        /// Returns its argument unchanged; gub, gxv, gxw and gyt do the same for IsotopeCluster
        /// pointers.
        /// </summary>
        internal unsafe static IsotopeGrouper2005.IsotopeCluster* gua(IsotopeGrouper2005.IsotopeCluster* _Val)
        {
            return _Val;
        }
        internal unsafe static IsotopeGrouper2005.IsotopeCluster* gub(IsotopeGrouper2005.IsotopeCluster* _Val)
        {
            return _Val;
        }
        internal unsafe static void OrphanAll(std.nr* self)
        {
            // Passes the container to OrphanAll through its _Container_base12 view, which relies on that
            // base being at offset zero.
            OrphanAll((std._Container_base12*)self);
        }
        /// <summary>
        /// Uses the same base-at-offset-zero cast as the std.nr overload.
        /// </summary>
        internal unsafe static void OrphanAll(std.ny* self)
        {
            OrphanAll((std._Container_base12*)self);
        }
        /// <summary>
        /// Passes the single node block to delete; self is not consulted. The Peak* value inside
        /// the node is not followed.
        /// </summary>
        internal unsafe static void FreeNode(std.nc* self, std.ListNodeOfPeakPointer2005* _Pnode)
        {
            delete((void*)_Pnode);
        }
        /// <summary>
        /// Same single-node delete as the std.nc overload.
        /// </summary>
        internal unsafe static void FreeNode(std.nf* self, std.ListNodeOfPeakPointer2005* _Pnode)
        {
            delete((void*)_Pnode);
        }
        /// <summary>
        /// Returns self unchanged.
        /// </summary>
        internal unsafe static std.WrappedAllocatorOfPeakPointer2005* guk(std.WrappedAllocatorOfPeakPointer2005* self)
        {
            return self;
        }
        /// <summary>
        /// _Count is ignored, and the whole block goes to delete in one call. _Ptr must therefore
        /// be the start address that the matching AllocatePeakPointers returned, not an interior
        /// slot.
        /// </summary>
        internal unsafe static void DeallocatePeakPointers(std.WrappedAllocatorOfPeakPointer2005* self, IsotopeGrouper2005.Peak** _Ptr, ulong _Count)
        {
            delete((void*)_Ptr);
        }
        /// <summary>
        /// Maximum element count for 16-byte elements: floor((2^64 - 1) / 16) = 2^60 - 1 =
        /// 1152921504606846975. It must stay equal to the limit in AllocatePeakLists and the other 16-byte
        /// allocators.
        /// </summary>
        internal unsafe static ulong MaxSize(std.nb* self)
        {
            return 1152921504606846975UL;
        }
        /// <summary>
        /// Allocator for 16-byte PeakList slots. It uses the same zero and overflow rules as AllocateIsotopeClusters,
        /// with the limit 2^60 - 1, since (2^60 - 1) * 16 = 2^64 - 16 still fits.
        /// </summary>
        internal unsafe static IsotopeGrouper2005.PeakList* AllocatePeakLists(std.AllocatorOfPeakList2005* self, ulong _Count)
        {
            void* ptr = null;
            if (_Count != 0UL)
            {
                if (1152921504606846975UL < _Count)
                {
                    ThrowBadAlloc();
                    return null;
                }
                else
                {
                    // For example, 5 PeakLists ask @new for 80 bytes.
                    ptr = @new(_Count * 16UL);
                    if (ptr == null)
                    {
                        ThrowBadAlloc();
                        return null;
                    }
                }
            }
            return (IsotopeGrouper2005.PeakList*)ptr;
        }
        /// <summary>
        /// Calls ReleaseProxy on the container base before freeing the buffer. The slot is then set to null
        /// so it no longer points at freed memory.
        /// </summary>
        internal unsafe static void FreeStorage(std.nk* self)
        {
            ReleaseProxy((std._Container_base12*)self);
            // Reads the buffer address from the first pointer slot of self. Because the slot is
            // nulled right after, a repeated call hands null to delete instead of the old address.
            delete(*(void**)self);
            *(void**)self = null;
        }
        /// <summary>
        /// Returns self unchanged.
        /// </summary>
        internal unsafe static std.WrappedAllocatorOfPeakList2005* gut(std.WrappedAllocatorOfPeakList2005* self)
        {
            return self;
        }
        /// <summary>
        /// As with the other deallocators, _Count plays no part and the block is freed whole.
        /// </summary>
        internal unsafe static void DeallocatePeakLists(std.WrappedAllocatorOfPeakList2005* self, IsotopeGrouper2005.PeakList* _Ptr, ulong _Count)
        {
            delete((void*)_Ptr);
        }
        /// <summary>
        /// Allocates 8-byte pointer slots with the limit 2305843009213693951, which is 2^61 - 1 =
        /// floor((2^64 - 1) / 8). At that count the request is 2^64 - 8 bytes, so the
        /// multiplication stays in range.
        /// </summary>
        internal unsafe static IsotopeGrouper2005.PeakList** AllocatePeakListPointers(std.WrappedAllocatorOfPeakListPointer2005* self, ulong _Count)
        {
            void* ptr = null;
            if (_Count != 0UL)
            {
                if (2305843009213693951UL < _Count)
                {
                    ThrowBadAlloc();
                    return null;
                }
                else
                {
                    // For example, 4 pointers ask for 32 bytes.
                    ptr = @new(_Count * 8UL);
                    if (ptr == null)
                    {
                        ThrowBadAlloc();
                        return null;
                    }
                }
            }
            return (IsotopeGrouper2005.PeakList**)ptr;

        }
        /// <summary>
        /// Frees the pointer array in one delete; _Count is unused.
        /// </summary>
        internal unsafe static void DeallocatePeakListPointers(std.WrappedAllocatorOfPeakListPointer2005* self, IsotopeGrouper2005.PeakList** _Ptr, ulong _Count)
        {
            delete((void*)_Ptr);
        }
        /// <summary>
        /// Same 24-byte limit as AllocateIsotopeClusters. Every max-size routine must agree with the check in the
        /// allocator it pairs with, or a count this routine accepts could be refused at allocation.
        /// </summary>
        internal unsafe static ulong MaxSize(std.ms* self)
        {
            return 768614336404564650UL;
        }
        /// <summary>
        /// Same as the std.WrappedAllocatorOfIsotopeCluster2005 overload, for a different allocator type: 24-byte IsotopeCluster slots, null for
        /// zero, ThrowBadAlloc and null on overflow or failure.
        /// </summary>
        internal unsafe static IsotopeGrouper2005.IsotopeCluster* AllocateIsotopeClusters(std.AllocatorOfIsotopeCluster2005* self, ulong _Count)
        {
            void* ptr = null;
            if (_Count != 0UL)
            {
                if (768614336404564650UL < _Count)
                {
                    ThrowBadAlloc();
                    return null;
                }
                else
                {
                    ptr = @new(_Count * 24UL);
                    if (ptr == null)
                    {
                        ThrowBadAlloc();
                        return null;
                    }
                }
            }
            return (IsotopeGrouper2005.IsotopeCluster*)ptr;
        }
        /// <summary>
        /// Same order as the std.nk overload: ReleaseProxy runs on the live buffer, then the buffer is freed, then the slot
        /// is cleared.
        /// </summary>
        internal unsafe static void FreeStorage(std.nt* self)
        {
            ReleaseProxy((std._Container_base12*)self);
            delete(*(void**)self);
            *(void**)self = null;
        }
        /// <summary>
        /// Returns self unchanged.
        /// </summary>
        internal unsafe static std.WrappedAllocatorOfIsotopeCluster2005* gvf(std.WrappedAllocatorOfIsotopeCluster2005* self)
        {
            return self;
        }
        /// <summary>
        /// Frees the 24-byte slot block whole; the clusters are not destroyed one by one first.
        /// </summary>
        internal unsafe static void DeallocateIsotopeClusters(std.WrappedAllocatorOfIsotopeCluster2005* self, IsotopeGrouper2005.IsotopeCluster* _Ptr, ulong _Count)
        {
            delete((void*)_Ptr);
        }
        /// <summary>
        /// Uses the same 8-byte zero, limit and failure handling as AllocatePeakListPointers, typed
        /// for IsotopeCluster* slots.
        /// </summary>
        internal unsafe static IsotopeGrouper2005.IsotopeCluster** AllocateIsotopeClusterPointers(std.WrappedAllocatorOfIsotopeClusterPointer2005* self, ulong _Count)
        {
            void* ptr = null;
            if (_Count != 0UL)
            {
                if (2305843009213693951UL < _Count)
                {
                    ThrowBadAlloc();
                    return null;
                }
                else
                {
                    // For example, 6 cluster pointers ask for 48 bytes.
                    ptr = @new(_Count * 8UL);
                    if (ptr == null)
                    {
                        ThrowBadAlloc();
                        return null;
                    }
                }
            }
            return (IsotopeGrouper2005.IsotopeCluster**)ptr;
        }
        /// <summary>
        /// Frees the pointer array in one delete. The clusters it points at are not touched.
        /// </summary>
        internal unsafe static void DeallocateIsotopeClusterPointers(std.WrappedAllocatorOfIsotopeClusterPointer2005* self, IsotopeGrouper2005.IsotopeCluster** _Ptr, ulong _Count)
        {
            delete((void*)_Ptr);
        }
        /// <summary>
        /// The body is empty: other is not read and self is not changed.
        /// </summary>
        internal unsafe static void gvm(std.mv* self, std.mv* other)
        {
        }
        /// <summary>
        /// Same guarded first-field copy as gtm, with std.nr as the source and std.mv as the
        /// target.
        /// </summary>
        internal unsafe static void gvn(std.mv* self, std.nr* _Pdeque)
        {
            if (_Pdeque != null)
            {
                *(void**)self = *(void**)_Pdeque;
            }
        }
        /// <summary>
        /// The body is empty, so self keeps whatever it held before.
        /// </summary>
        internal unsafe static void gvo(std.mw* self, std.mw* other)
        {
        }
        /// <summary>
        /// Reports the 8-byte limit 2^61 - 1, matching the check in AllocatePeakPointers.
        /// </summary>
        internal unsafe static ulong MaxSize(std.VectorOfPeakPointer2005* self)
        {
            return 2305843009213693951UL;
        }
        /// <summary>
        /// Stores _Pnode for GetNode to read back; _Plist is dropped.
        /// </summary>
        internal unsafe static std.mp* InitIterator(std.mp* self, std.ListNodeOfPeakPointer2005* _Pnode, std.ng* _Plist)
        {
            *(std.ListNodeOfPeakPointer2005**)self = _Pnode;
            return self;
        }
        /// <summary>
        /// Same node-pointer store as the std.mp and std.mq overloads.
        /// </summary>
        internal unsafe static std.nd* InitIterator(std.nd* self, std.ListNodeOfPeakPointer2005* _Pnode, std.ng* _Plist)
        {
            *(std.ListNodeOfPeakPointer2005**)self = _Pnode;
            return self;
        }
        /// <summary>
        /// Frees the whole Peak* array; _Count is not read.
        /// </summary>
        internal unsafe static void DeallocatePeakPointers(std.AllocatorOfPeakPointer2005* self, IsotopeGrouper2005.Peak** _Ptr, ulong _Count)
        {
            delete((void*)_Ptr);
        }
        /// <summary>
        /// Passes null for both pointer arguments of the three-argument BuyNode.
        /// </summary>
        internal unsafe static std.ListNodeOfPeakPointer2005* BuyNode(std.nf* self)
        {
            return Module1.BuyNode(self, null, null);
        }
        /// <summary>
        /// Ignores self and returns result unchanged.
        /// </summary>
        internal unsafe static std.WrappedAllocatorOfListNode2005* gvy(std.nf* self, std.WrappedAllocatorOfListNode2005* result)
        {
            return result;
        }
        internal unsafe static IsotopeGrouper2005.Peak** AllocatePeakPointers(std.WrappedAllocatorOfPeakPointer2005* self, ulong _Count)
        {
            void* ptr = null;
            if (_Count != 0UL)
            {
                if (2305843009213693951UL < _Count)
                {
                    ThrowBadAlloc();
                    return null;
                }
                else
                {
                    ptr = @new(_Count * 8UL);
                    if (ptr == null)
                    {
                        ThrowBadAlloc();
                        return null;
                    }
                }
            }
            return (IsotopeGrouper2005.Peak**)ptr;
        }
        /// <summary>
        /// Must stay equal to the 2^61 - 1 check in AllocatePeakPointers.
        /// </summary>
        internal unsafe static ulong MaxSize(std.WrappedAllocatorOfPeakPointer2005* self)
        {
            return 2305843009213693951UL;
        }
        /// <summary>
        /// Frees a node block whole, whatever the count.
        /// </summary>
        internal unsafe static void DeallocateListNodes(std.WrappedAllocatorOfListNode2005* self, std.ListNodeOfPeakPointer2005* _Ptr, ulong _Count)
        {
            delete((void*)_Ptr);
        }
        /// <summary>
        /// Same whole-block delete as the wrapped-allocator overload.
        /// </summary>
        internal unsafe static void DeallocatePeakLists(std.AllocatorOfPeakList2005* self, IsotopeGrouper2005.PeakList* _Ptr, ulong _Count)
        {
            delete((void*)_Ptr);
        }
        /// <summary>
        /// Reports the 16-byte limit 2^60 - 1 used by AllocatePeakLists.
        /// </summary>
        internal unsafe static ulong MaxSize(std.WrappedAllocatorOfPeakList2005* self)
        {
            return 1152921504606846975UL;
        }
        /// <summary>
        /// Frees the array without reading _Count.
        /// </summary>
        internal unsafe static void DeallocatePeakListPointers(std.AllocatorOfPeakListPointer2005* self, IsotopeGrouper2005.PeakList** _Ptr, ulong _Count)
        {
            delete((void*)_Ptr);
        }
        /// <summary>
        /// Same 8-byte rules as the other AllocatePeakListPointers overloads; self is not read.
        /// </summary>
        internal unsafe static IsotopeGrouper2005.PeakList** AllocatePeakListPointers(std.AllocatorOfPeakListPointer2005* self, ulong _Count)
        {
            void* ptr = null;
            if (_Count != 0UL)
            {
                if (2305843009213693951UL < _Count)
                {
                    ThrowBadAlloc();
                    return null;
                }
                else
                {
                    ptr = @new(_Count * 8UL);
                    if (ptr == null)
                    {
                        ThrowBadAlloc();
                        return null;
                    }
                }
            }
            return (IsotopeGrouper2005.PeakList**)ptr;
        }
        /// <summary>
        /// Frees the cluster block whole; _Count is unused.
        /// </summary>
        internal unsafe static void DeallocateIsotopeClusters(std.AllocatorOfIsotopeCluster2005* self, IsotopeGrouper2005.IsotopeCluster* _Ptr, ulong _Count)
        {
            delete((void*)_Ptr);
        }
        /// <summary>
        /// Reports the 24-byte limit used by AllocateIsotopeClusters on this allocator.
        /// </summary>
        internal unsafe static ulong MaxSize(std.WrappedAllocatorOfIsotopeCluster2005* self)
        {
            return 768614336404564650UL;
        }
        /// <summary>
        /// Frees the pointer array in one delete.
        /// </summary>
        internal unsafe static void DeallocateIsotopeClusterPointers(std.AllocatorOfIsotopeClusterPointer2005* self, IsotopeGrouper2005.IsotopeCluster** _Ptr, ulong _Count)
        {
            delete((void*)_Ptr);
        }
        /// <summary>
        /// Zero yields null, counts above 2^61 - 1 call ThrowBadAlloc, and otherwise the array
        /// takes _Count * 8 bytes.
        /// </summary>
        internal unsafe static IsotopeGrouper2005.IsotopeCluster** AllocateIsotopeClusterPointers(std.AllocatorOfIsotopeClusterPointer2005* self, ulong _Count)
        {
            void* ptr = null;
            if (_Count != 0UL)
            {
                if (2305843009213693951UL < _Count)
                {
                    ThrowBadAlloc();
                    return null;
                }
                else
                {
                    ptr = @new(_Count * 8UL);
                    if (ptr == null)
                    {
                        ThrowBadAlloc();
                        return null;
                    }
                }
            }
            return (IsotopeGrouper2005.IsotopeCluster**)ptr;
        }
        /// <summary>
        /// Reads back the node pointer stored by the std.mp or std.mq InitIterator.
        /// </summary>
        internal unsafe static std.ListNodeOfPeakPointer2005* GetNode(std.mp* self)
        {
            return *(std.ListNodeOfPeakPointer2005**)self;
        }
        /// <summary>
        /// Same behaviour as the wrapped-allocator AllocatePeakPointers; the allocator pointer is
        /// not read.
        /// </summary>
        internal unsafe static IsotopeGrouper2005.Peak** AllocatePeakPointers(std.AllocatorOfPeakPointer2005* self, ulong _Count)
        {
            void* ptr = null;
            if (_Count != 0UL)
            {
                if (2305843009213693951UL < _Count)
                {
                    ThrowBadAlloc();
                    return null;
                }
                else
                {
                    ptr = @new(_Count * 8UL);
                    if (ptr == null)
                    {
                        ThrowBadAlloc();
                        return null;
                    }
                }
            }
            return (IsotopeGrouper2005.Peak**)ptr;
        }
        /// <summary>
        /// Returns the same 2^61 - 1 as MaxSize(std.AllocatorOfPeakPointer2005) without reading
        /// _Al.
        /// </summary>
        internal unsafe static ulong gwr(std.AllocatorOfPeakPointer2005* _Al)
        {
            return 2305843009213693951UL;
        }
        /// <summary>
        /// Returns self unchanged.
        /// </summary>
        internal unsafe static std.WrappedAllocatorOfListNode2005* gws(std.WrappedAllocatorOfListNode2005* self)
        {
            return self;
        }
        /// <summary>
        /// Frees a node block whole; _Count is ignored.
        /// </summary>
        internal unsafe static void DeallocateListNodes(std.AllocatorOfListNode2005* self, std.ListNodeOfPeakPointer2005* _Ptr, ulong _Count)
        {
            delete((void*)_Ptr);
        }
        /// <summary>
        /// Returns the 16-byte limit 2^60 - 1; _Al is not read.
        /// </summary>
        internal unsafe static ulong gwu(std.AllocatorOfPeakList2005* _Al)
        {
            return 1152921504606846975UL;
        }
        /// <summary>
        /// Returns the 24-byte limit; _Al is not read.
        /// </summary>
        internal unsafe static ulong gwv(std.AllocatorOfIsotopeCluster2005* _Al)
        {
            return 768614336404564650UL;
        }
        /// <summary>
        /// Must match the 2^61 - 1 check in AllocatePeakPointers for this allocator.
        /// </summary>
        internal unsafe static ulong MaxSize(std.AllocatorOfPeakPointer2005* self)
        {
            return 2305843009213693951UL;
        }
        /// <summary>
        /// Allocates 24-byte std.ListNodeOfPeakPointer2005 nodes, the size that matches the Peak* field at offset 16 read
        /// by Dereference.
        /// </summary>
        internal unsafe static std.ListNodeOfPeakPointer2005* AllocateListNodes(std.WrappedAllocatorOfListNode2005* self, ulong _Count)
        {
            void* ptr = null;
            if (_Count != 0UL)
            {
                if (768614336404564650UL < _Count)
                {
                    ThrowBadAlloc();
                    return null;
                }
                else
                {
                    // For example, 10 nodes need 240 bytes.
                    ptr = @new(_Count * 24UL);
                    if (ptr == null)
                    {
                        ThrowBadAlloc();
                        return null;
                    }
                }
            }
            return (std.ListNodeOfPeakPointer2005*)ptr;
        }
        /// <summary>
        /// Returns self unchanged.
        /// </summary>
        internal unsafe static std.AllocatorOfListNode2005* gwy(std.AllocatorOfListNode2005* self)
        {
            return self;
        }
        /// <summary>
        /// Must match the 2^60 - 1 check in the 16-byte allocators.
        /// </summary>
        internal unsafe static ulong MaxSize(std.AllocatorOfPeakList2005* self)
        {
            return 1152921504606846975UL;
        }
        /// <summary>
        /// Must match the 24-byte check in AllocateIsotopeClusters.
        /// </summary>
        internal unsafe static ulong MaxSize(std.AllocatorOfIsotopeCluster2005* self)
        {
            return 768614336404564650UL;
        }
        /// <summary>
        /// Uses the same 24-byte node allocation as the wrapped-allocator overload.
        /// </summary>
        internal unsafe static std.ListNodeOfPeakPointer2005* AllocateListNodes(std.AllocatorOfListNode2005* self, ulong _Count)
        {
            void* ptr = null;
            if (_Count != 0UL)
            {
                if (768614336404564650UL < _Count)
                {
                    ThrowBadAlloc();
                    return null;
                }
                else
                {
                    ptr = @new(_Count * 24UL);
                    if (ptr == null)
                    {
                        ThrowBadAlloc();
                        return null;
                    }
                }
            }
            return (std.ListNodeOfPeakPointer2005*)ptr;
        }
        /// <summary>
        /// Returns its argument unchanged, as gxe, gyp and gyy also do.
        /// </summary>
        internal unsafe static IsotopeGrouper2005.Peak** gxd(IsotopeGrouper2005.Peak** _Val)
        {
            return _Val;
        }
        internal unsafe static IsotopeGrouper2005.Peak** gxe(IsotopeGrouper2005.Peak** _Val)
        {
            return _Val;
        }
        /// <summary>
        /// Builds a PeakList in place at _Ptr by handing both addresses to gqo as
        /// std.ListOfPeakPointer2005. That cast relies on PeakList starting with that layout. A
        /// null _Ptr skips construction entirely.
        /// </summary>
        internal unsafe static void ConstructPeakList(std.WrappedAllocatorOfPeakList2005* self, IsotopeGrouper2005.PeakList* _Ptr, IsotopeGrouper2005.PeakList* _Val)
        {
            if (_Ptr != null)
            {
                try
                {
                    gqo((std.ListOfPeakPointer2005*)_Ptr, (std.ListOfPeakPointer2005*)_Val);
                }
                catch
                {
                    delete((void*)_Ptr, (void*)_Ptr);
                    // A bare throw rethrows the original exception unchanged, so the caller still
                    // sees the failure from gqo.
                    throw;
                }
            }
        }
        /// <summary>
        /// Copies the Peak* value from *_Val into *_Ptr. _Val is dereferenced only when _Ptr is
        /// non-null, so a null destination never reads the source.
        /// </summary>
        internal unsafe static void ConstructPeakPointer(std.WrappedAllocatorOfPeakPointer2005* self, IsotopeGrouper2005.Peak** _Ptr, IsotopeGrouper2005.Peak** _Val)
        {
            if (_Ptr != null)
            {
                *_Ptr = *_Val;
            }
        }
        /// <summary>
        /// Same guarded copy as ConstructPeakPointer for this allocator.
        /// </summary>
        internal unsafe static void gxj(std.WrappedAllocatorOfPeakPointer2005* self, IsotopeGrouper2005.Peak** _Ptr, IsotopeGrouper2005.Peak** _Val)
        {
            if (_Ptr != null)
            {
                *_Ptr = *_Val;
            }
        }
        /// <summary>
        /// Returns self; _Right is never read.
        /// </summary>
        internal unsafe static std.WrappedAllocatorOfPeakListPointer2005* gxk(std.WrappedAllocatorOfPeakListPointer2005* self, std.WrappedAllocatorOfPeakList2005* _Right)
        {
            return self;
        }
        /// <summary>
        /// The body is empty, so the PeakList* range is left as is.
        /// </summary>
        internal unsafe static void DestroyRange(IsotopeGrouper2005.PeakList** _First, IsotopeGrouper2005.PeakList** _Last, std.WrappedAllocatorOfPeakListPointer2005* _Al)
        {
        }
        /// <summary>
        /// The body is empty; *_Ptr is not read or changed.
        /// </summary>
        internal unsafe static void DestroyPeakListPointer(std.WrappedAllocatorOfPeakList2005* self, IsotopeGrouper2005.PeakList** _Ptr)
        {
        }
        /// <summary>
        /// Returns self; _Right is never read.
        /// </summary>
        internal unsafe static std.WrappedAllocatorOfIsotopeClusterPointer2005* gxp(std.WrappedAllocatorOfIsotopeClusterPointer2005* self, std.WrappedAllocatorOfIsotopeCluster2005* _Right)
        {
            return self;
        }
        /// <summary>
        /// The body is empty, so the cluster-pointer range is left as is.
        /// </summary>
        internal unsafe static void DestroyRange(IsotopeGrouper2005.IsotopeCluster** _First, IsotopeGrouper2005.IsotopeCluster** _Last, std.WrappedAllocatorOfIsotopeClusterPointer2005* _Al)
        {
        }
        /// <summary>
        /// The body is empty; *_Ptr is not touched.
        /// </summary>
        internal unsafe static void DestroyIsotopeClusterPointer(std.WrappedAllocatorOfIsotopeCluster2005* self, IsotopeGrouper2005.IsotopeCluster** _Ptr)
        {
        }
        /// <summary>
        /// The body is empty, so the Peak* range is left as is.
        /// </summary>
        internal unsafe static void DestroyRange(IsotopeGrouper2005.Peak** _First, IsotopeGrouper2005.Peak** _Last, std.WrappedAllocatorOfPeakPointer2005* _Al)
        {
        }
        internal unsafe static IsotopeGrouper2005.IsotopeCluster* gxv(IsotopeGrouper2005.IsotopeCluster* _Val)
        {
            return _Val;
        }
        internal unsafe static IsotopeGrouper2005.IsotopeCluster* gxw(IsotopeGrouper2005.IsotopeCluster* _Val)
        {
            return _Val;
        }
        /// <summary>
        /// Returns its argument unchanged, as gzw does.
        /// </summary>
        internal unsafe static std.ListNodeOfPeakPointer2005** gxx(std.ListNodeOfPeakPointer2005** _Val)
        {
            return _Val;
        }
        /// <summary>
        /// The body is empty, so the stored node pointer is left in place.
        /// </summary>
        internal unsafe static void DestroyListNodePointer(std.WrappedAllocatorOfListNode2005* self, std.ListNodeOfPeakPointer2005** _Ptr)
        {
        }
        /// <summary>
        /// The body is empty; the Peak* slot is not changed.
        /// </summary>
        internal unsafe static void DestroyPeakPointer(std.WrappedAllocatorOfListNode2005* self, IsotopeGrouper2005.Peak** _Ptr)
        {
        }
        /// <summary>
        /// The hint argument is never read; size limits and zero and overflow handling are the same
        /// as the std.AllocatorOfPeakList2005 overload.
        /// </summary>
        internal unsafe static IsotopeGrouper2005.PeakList* AllocatePeakLists(ulong _Count, IsotopeGrouper2005.PeakList* hint)
        {
            void* ptr = null;
            if (_Count != 0UL)
            {
                if (1152921504606846975UL < _Count)
                {
                    ThrowBadAlloc();
                    return null;
                }
                else
                {
                    ptr = @new(_Count * 16UL);
                    if (ptr == null)
                    {
                        ThrowBadAlloc();
                        return null;
                    }
                }
            }
            return (IsotopeGrouper2005.PeakList*)ptr;
        }
        /// <summary>
        /// Same rules as the other 24-byte AllocateIsotopeClusters overloads; hint is ignored.
        /// </summary>
        internal unsafe static IsotopeGrouper2005.IsotopeCluster* AllocateIsotopeClusters(ulong _Count, IsotopeGrouper2005.IsotopeCluster* hint)
        {
            void* ptr = null;
            if (_Count != 0UL)
            {
                if (768614336404564650UL < _Count)
                {
                    ThrowBadAlloc();
                    return null;
                }
                else
                {
                    ptr = @new(_Count * 24UL);
                    if (ptr == null)
                    {
                        ThrowBadAlloc();
                        return null;
                    }
                }
            }
            return (IsotopeGrouper2005.IsotopeCluster*)ptr;
        }
        /// <summary>
        /// The hint is ignored; the 8-byte limit and null handling match the other PeakList*
        /// allocators.
        /// </summary>
        internal unsafe static IsotopeGrouper2005.PeakList** AllocatePeakListPointers(ulong _Count, IsotopeGrouper2005.PeakList** hint)
        {
            void* ptr = null;
            if (_Count != 0UL)
            {
                if (2305843009213693951UL < _Count)
                {
                    ThrowBadAlloc();
                    return null;
                }
                else
                {
                    ptr = @new(_Count * 8UL);
                    if (ptr == null)
                    {
                        ThrowBadAlloc();
                        return null;
                    }
                }
            }
            return (IsotopeGrouper2005.PeakList**)ptr;

        }
        /// <summary>
        /// The hint is ignored; the zero, limit and failure rules match
        /// AllocateIsotopeClusterPointers.
        /// </summary>
        internal unsafe static IsotopeGrouper2005.IsotopeCluster** AllocateIsotopeClusterPointers(ulong _Count, IsotopeGrouper2005.IsotopeCluster** hint)
        {
            void* ptr = null;
            if (_Count != 0UL)
            {
                if (2305843009213693951UL < _Count)
                {
                    ThrowBadAlloc();
                    return null;
                }
                else
                {
                    ptr = @new(_Count * 8UL);
                    if (ptr == null)
                    {
                        ThrowBadAlloc();
                        return null;
                    }
                }
            }
            return (IsotopeGrouper2005.IsotopeCluster**)ptr;
        }
        /// <summary>
        /// The hint is ignored; this matches AllocatePeakPointers in every case.
        /// </summary>
        internal unsafe static IsotopeGrouper2005.Peak** AllocatePeakPointers(ulong _Count, IsotopeGrouper2005.Peak** hint)
        {
            void* ptr = null;
            if (_Count != 0UL)
            {
                if (2305843009213693951UL < _Count)
                {
                    ThrowBadAlloc();
                    return null;
                }
                else
                {
                    ptr = @new(_Count * 8UL);
                    if (ptr == null)
                    {
                        ThrowBadAlloc();
                        return null;
                    }
                }
            }
            return (IsotopeGrouper2005.Peak**)ptr;
        }
        /// <summary>
        /// Copies the node pointer from *_Val only when _Ptr is non-null.
        /// </summary>
        internal unsafe static void ConstructListNodePointer(std.WrappedAllocatorOfListNode2005* self, std.ListNodeOfPeakPointer2005** _Ptr, std.ListNodeOfPeakPointer2005** _Val)
        {
            if (_Ptr != null)
            {
                *_Ptr = *_Val;
            }
        }
        /// <summary>
        /// The hint is ignored; this uses the same 24-byte node allocation and limit as the other
        /// AllocateListNodes overloads.
        /// </summary>
        internal unsafe static std.ListNodeOfPeakPointer2005* AllocateListNodes(ulong _Count, std.ListNodeOfPeakPointer2005* hint)
        {
            void* ptr = null;
            if (_Count != 0UL)
            {
                if (768614336404564650UL < _Count)
                {
                    ThrowBadAlloc();
                    return null;
                }
                else
                {
                    ptr = @new(_Count * 24UL);
                    if (ptr == null)
                    {
                        ThrowBadAlloc();
                        return null;
                    }
                }
            }
            return (std.ListNodeOfPeakPointer2005*)ptr;
        }
        /// <summary>
        /// Equals the 24-byte node limit checked in AllocateListNodes.
        /// </summary>
        internal unsafe static ulong MaxSize(std.ListOfPeakPointer2005* self)
        {
            return 768614336404564650UL;
        }
        /// <summary>
        /// Must stay equal to the limit in AllocateListNodes.
        /// </summary>
        internal unsafe static ulong MaxSize(std.WrappedAllocatorOfListNode2005* self)
        {
            return 768614336404564650UL;
        }
        /// <summary>
        /// Returns the node limit without reading _Al.
        /// </summary>
        internal unsafe static ulong gyn(std.AllocatorOfListNode2005* _Al)
        {
            return 768614336404564650UL;
        }
        /// <summary>
        /// Must stay equal to the limit in AllocateListNodes for this allocator.
        /// </summary>
        internal unsafe static ulong MaxSize(std.AllocatorOfListNode2005* self)
        {
            return 768614336404564650UL;
        }
        /// <summary>
        /// Returns its argument unchanged, as gyr does for PeakList pointers.
        /// </summary>
        internal unsafe static IsotopeGrouper2005.Peak** gyp(IsotopeGrouper2005.Peak** _Arg)
        {
            return _Arg;
        }
        internal unsafe static IsotopeGrouper2005.PeakList* gyr(IsotopeGrouper2005.PeakList* _Arg)
        {
            return _Arg;
        }
        /// <summary>
        /// Same in-place gqo construction and catch-and-rethrow as ConstructPeakList; _Al is not
        /// read.
        /// </summary>
        internal unsafe static void gys(std.AllocatorOfPeakList2005* _Al, IsotopeGrouper2005.PeakList* _Ptr, IsotopeGrouper2005.PeakList* _Val)
        {
            if (_Ptr != null)
            {
                try
                {
                    Module1.gqo((std.ListOfPeakPointer2005*)_Ptr, (std.ListOfPeakPointer2005*)_Val);
                }
                catch
                {
                    delete((void*)_Ptr, (void*)_Ptr);
                    throw;
                }
            }
        }
        /// <summary>
        /// Returns its argument unchanged.
        /// </summary>
        internal unsafe static IsotopeGrouper2005.IsotopeCluster* gyt(IsotopeGrouper2005.IsotopeCluster* _Arg)
        {
            return _Arg;
        }
        /// <summary>
        /// Ignores _Ptr and always returns a null pointer typed as Peak**.
        /// </summary>
        internal unsafe static IsotopeGrouper2005.Peak** ValueTypeOf(IsotopeGrouper2005.Peak** _Ptr)
        {
            return null;
        }
        /// <summary>
        /// Ignores both bounds and returns a default tag, so the result is the same for any range.
        /// Its type matches the tag parameter of the four-argument DestroyRange.
        /// </summary>
        internal unsafe static std._Scalar_ptr_iterator_tag PointerCategory(IsotopeGrouper2005.Peak** _First, IsotopeGrouper2005.Peak** _Last)
        {
            std._Scalar_ptr_iterator_tag result = default(std._Scalar_ptr_iterator_tag);
            return result;
        }
        internal unsafe static IsotopeGrouper2005.Peak** gyy(IsotopeGrouper2005.Peak** _Arg)
        {
            return _Arg;
        }
        /// <summary>
        /// Same guarded Peak* copy as ConstructPeakPointer; _Al is not read.
        /// </summary>
        internal unsafe static void gyz(std.AllocatorOfPeakPointer2005* _Al, IsotopeGrouper2005.Peak** _Ptr, IsotopeGrouper2005.Peak** _Val)
        {
            if (_Ptr != null)
            {
                *_Ptr = *_Val;
            }
        }
        /// <summary>
        /// Same body as gyz.
        /// </summary>
        internal unsafe static void gza(std.AllocatorOfPeakPointer2005* _Al, IsotopeGrouper2005.Peak** _Ptr, IsotopeGrouper2005.Peak** _Val)
        {
            if (_Ptr != null)
            {
                *_Ptr = *_Val;
            }
        }
        /// <summary>
        /// Returns self; other is never read.
        /// </summary>
        internal unsafe static std.AllocatorOfPeakListPointer2005* gzb(std.AllocatorOfPeakListPointer2005* self, std.AllocatorOfPeakList2005* other)
        {
            return self;
        }
        /// <summary>
        /// Returns the raw pointer unchanged.
        /// </summary>
        internal unsafe static IsotopeGrouper2005.PeakList** UncheckedIterator(IsotopeGrouper2005.PeakList** _Src)
        {
            return _Src;
        }
        /// <summary>
        /// Writes _Src into *_Dest and returns _Dest. With raw pointers this is a plain assignment.
        /// </summary>
        internal unsafe static IsotopeGrouper2005.PeakList*** RecheckIterator(IsotopeGrouper2005.PeakList*** _Dest, IsotopeGrouper2005.PeakList** _Src)
        {
            *_Dest = _Src;
            return _Dest;
        }
        /// <summary>
        /// Ignores _Ptr and always returns a null PeakList** pointer.
        /// </summary>
        internal unsafe static IsotopeGrouper2005.PeakList** ValueTypeOf(IsotopeGrouper2005.PeakList** _Ptr)
        {
            return null;
        }
        /// <summary>
        /// Returns a default tag for any range; the bounds are not read.
        /// </summary>
        internal unsafe static std._Scalar_ptr_iterator_tag PointerCategory(IsotopeGrouper2005.PeakList** _First, IsotopeGrouper2005.PeakList** _Last)
        {
            std._Scalar_ptr_iterator_tag result = default(std._Scalar_ptr_iterator_tag);
            return result;
        }
        /// <summary>
        /// The body is empty, and the tag argument does not change that.
        /// </summary>
        internal unsafe static void DestroyRange(IsotopeGrouper2005.PeakList** _First, IsotopeGrouper2005.PeakList** _Last, std.WrappedAllocatorOfPeakListPointer2005* _Al, std._Scalar_ptr_iterator_tag tag)
        {
        }
        /// <summary>
        /// The body is empty; neither argument is read.
        /// </summary>
        internal unsafe static void gzi(std.AllocatorOfPeakList2005* _Al, IsotopeGrouper2005.PeakList** _Ptr)
        {
        }
        /// <summary>
        /// Returns self; other is never read.
        /// </summary>
        internal unsafe static std.AllocatorOfIsotopeClusterPointer2005* gzj(std.AllocatorOfIsotopeClusterPointer2005* self, std.AllocatorOfIsotopeCluster2005* other)
        {
            return self;
        }
        internal unsafe static IsotopeGrouper2005.IsotopeCluster** UncheckedIterator(IsotopeGrouper2005.IsotopeCluster** _Src)
        {
            return _Src;
        }
        /// <summary>
        /// Stores _Src through _Dest and returns _Dest.
        /// </summary>
        internal unsafe static IsotopeGrouper2005.IsotopeCluster*** RecheckIterator(IsotopeGrouper2005.IsotopeCluster*** _Dest, IsotopeGrouper2005.IsotopeCluster** _Src)
        {
            *_Dest = _Src;
            return _Dest;
        }
        /// <summary>
        /// Always returns a null IsotopeCluster** pointer.
        /// </summary>
        internal unsafe static IsotopeGrouper2005.IsotopeCluster** ValueTypeOf(IsotopeGrouper2005.IsotopeCluster** _Ptr)
        {
            return null;
        }
        /// <summary>
        /// Returns a default tag regardless of the bounds.
        /// </summary>
        internal unsafe static std._Scalar_ptr_iterator_tag PointerCategory(IsotopeGrouper2005.IsotopeCluster** _First, IsotopeGrouper2005.IsotopeCluster** _Last)
        {
            std._Scalar_ptr_iterator_tag result = default(std._Scalar_ptr_iterator_tag);
            return result;
        }
        /// <summary>
        /// The body is empty, so nothing in the range is released.
        /// </summary>
        internal unsafe static void DestroyRange(IsotopeGrouper2005.IsotopeCluster** _First, IsotopeGrouper2005.IsotopeCluster** _Last, std.WrappedAllocatorOfIsotopeClusterPointer2005* _Al, std._Scalar_ptr_iterator_tag tag)
        {
        }
        /// <summary>
        /// The body is empty.
        /// </summary>
        internal unsafe static void gzq(std.AllocatorOfIsotopeCluster2005* _Al, IsotopeGrouper2005.IsotopeCluster** _Ptr)
        {
        }
        /// <summary>
        /// The body is empty; the Peak* range and tag are not read.
        /// </summary>
        internal unsafe static void DestroyRange(IsotopeGrouper2005.Peak** _First, IsotopeGrouper2005.Peak** _Last, std.WrappedAllocatorOfPeakPointer2005* _Al, std._Scalar_ptr_iterator_tag tag)
        {
        }
        /// <summary>
        /// The body is empty; the node pointer slot is left unchanged.
        /// </summary>
        internal unsafe static void gzr(std.AllocatorOfListNode2005* _Al, std.ListNodeOfPeakPointer2005** _Ptr)
        {
        }
        /// <summary>
        /// The body is empty.
        /// </summary>
        internal unsafe static void gzs(std.AllocatorOfListNode2005* _Al, IsotopeGrouper2005.Peak** _Ptr)
        {
        }
        internal unsafe static std.ListNodeOfPeakPointer2005** gzw(std.ListNodeOfPeakPointer2005** _Arg)
        {
            return _Arg;
        }
        /// <summary>
        /// Copies the node pointer only when _Ptr is non-null; _Al is not read.
        /// </summary>
        internal unsafe static void gzx(std.AllocatorOfListNode2005* _Al, std.ListNodeOfPeakPointer2005** _Ptr, std.ListNodeOfPeakPointer2005** _Val)
        {
            if (_Ptr != null)
            {
                *_Ptr = *_Val;
            }
        }
        /// <summary>
        /// Copies *_Val into *_Ptr when _Ptr is non-null.
        /// </summary>
        internal unsafe static void ConstructPeakPointer(std.AllocatorOfPeakPointer2005* self, IsotopeGrouper2005.Peak** _Ptr, IsotopeGrouper2005.Peak** _Val)
        {
            if (_Ptr != null)
            {
                *_Ptr = *_Val;
            }
        }
        /// <summary>
        /// Same in-place copy as the std.WrappedAllocatorOfPeakList2005 overload. When gqo throws, the slot goes to the two-argument delete and
        /// the exception propagates.
        /// </summary>
        internal unsafe static void ConstructPeakList(std.AllocatorOfPeakList2005* self, IsotopeGrouper2005.PeakList* _Ptr, IsotopeGrouper2005.PeakList* _Val)
        {
            if (_Ptr != null)
            {
                try
                {
                    gqo((std.ListOfPeakPointer2005*)_Ptr, (std.ListOfPeakPointer2005*)_Val);
                }
                catch
                {
                    delete((void*)_Ptr, (void*)_Ptr);
                    throw;
                }
            }
        }
        /// <summary>
        /// Runs gqo with self as the target and _Right as the source, then returns self so the call
        /// can be used as an expression.
        /// </summary>
        internal unsafe static IsotopeGrouper2005.PeakList* gpo(IsotopeGrouper2005.PeakList* self, IsotopeGrouper2005.PeakList* _Right)
        {
            gqo((std.ListOfPeakPointer2005*)self, (std.ListOfPeakPointer2005*)_Right);
            return self;
        }
        /// <summary>
        /// Ignores self and returns result.
        /// </summary>
        internal unsafe static std.WrappedAllocatorOfListNode2005* hab(std.WrappedAllocatorOfListNode2005* self, std.WrappedAllocatorOfListNode2005* result)
        {
            return result;
        }
        /// <summary>
        /// Returns self; _Right is never read.
        /// </summary>
        internal unsafe static std.WrappedAllocatorOfListNode2005* gws(std.WrappedAllocatorOfListNode2005* self, std.AllocatorOfListNode2005* _Right)
        {
            return self;
        }
        /// <summary>
        /// Returns self; _Al is never read.
        /// </summary>
        internal unsafe static std.AllocatorOfListNode2005* hac(std.AllocatorOfListNode2005* self, std.AllocatorOfListNode2005* _Al)
        {
            return self;
        }
        /// <summary>
        /// Ignores self and returns result.
        /// </summary>
        internal unsafe static std.AllocatorOfListNode2005* had(std.AllocatorOfListNode2005* self, std.AllocatorOfListNode2005* result)
        {
            return result;
        }
        /// <summary>
        /// Returns self; other is never read.
        /// </summary>
        internal unsafe static std.AllocatorOfListNode2005* gwy(std.AllocatorOfListNode2005* self, std.AllocatorOfListNode2005* other)
        {
            return self;
        }
        /// <summary>
        /// Same null-guarded Peak* copy as the other ConstructPeakPointer overloads.
        /// </summary>
        internal unsafe static void ConstructPeakPointer(std.WrappedAllocatorOfListNode2005* self, IsotopeGrouper2005.Peak** _Ptr, IsotopeGrouper2005.Peak** _Val)
        {
            if (_Ptr != null)
            {
                *_Ptr = *_Val;
            }
        }
        /// <summary>
        /// Same null-guarded copy; self is not read.
        /// </summary>
        internal unsafe static void hag(std.AllocatorOfPeakPointer2005* self, IsotopeGrouper2005.Peak** _Ptr, IsotopeGrouper2005.Peak** _Val)
        {
            if (_Ptr != null)
            {
                *_Ptr = *_Val;
            }
        }
        /// <summary>
        /// The body is empty.
        /// </summary>
        internal unsafe static void DestroyPeakListPointer(std.AllocatorOfPeakList2005* self, IsotopeGrouper2005.PeakList** _Ptr)
        {
        }
        /// <summary>
        /// The body is empty.
        /// </summary>
        internal unsafe static void DestroyIsotopeClusterPointer(std.AllocatorOfIsotopeCluster2005* self, IsotopeGrouper2005.IsotopeCluster** _Ptr)
        {
        }
        /// <summary>
        /// The body is empty, so the node pointer stays as it was.
        /// </summary>
        internal unsafe static void DestroyListNodePointer(std.AllocatorOfListNode2005* self, std.ListNodeOfPeakPointer2005** _Ptr)
        {
        }
        /// <summary>
        /// The body is empty.
        /// </summary>
        internal unsafe static void DestroyPeakPointer(std.AllocatorOfListNode2005* self, IsotopeGrouper2005.Peak** _Ptr)
        {
        }
        /// <summary>
        /// Returns the raw Peak** unchanged.
        /// </summary>
        internal unsafe static IsotopeGrouper2005.Peak** UncheckedIterator(IsotopeGrouper2005.Peak** _Src)
        {
            return _Src;
        }
        /// <summary>
        /// Writes _Src into *_Dest and returns _Dest.
        /// </summary>
        internal unsafe static IsotopeGrouper2005.Peak*** RecheckIterator(IsotopeGrouper2005.Peak*** _Dest, IsotopeGrouper2005.Peak** _Src)
        {
            *_Dest = _Src;
            return _Dest;
        }
        /// <summary>
        /// Copies the node pointer only when _Ptr is non-null.
        /// </summary>
        internal unsafe static void ConstructListNodePointer(std.AllocatorOfListNode2005* self, std.ListNodeOfPeakPointer2005** _Ptr, std.ListNodeOfPeakPointer2005** _Val)
        {
            if (_Ptr != null)
            {
                *_Ptr = *_Val;
            }
        }
        /// <summary>
        /// Returns self; other is never read.
        /// </summary>
        internal unsafe static std.AllocatorOfPeakPointer2005* hav(std.AllocatorOfPeakPointer2005* self, std.AllocatorOfListNode2005* other)
        {
            return self;
        }
        /// <summary>
        /// Copies the stored node pointer from the std.mq position into result and returns result;
        /// self is not changed.
        /// </summary>
        internal unsafe static std.mp* hay(std.mq* self, std.mp* result)
        {
            *(void**)result = *(void**)self;
            return result;
        }
        /// <summary>
        /// Same null-guarded Peak* copy; _Al is not read.
        /// </summary>
        internal unsafe static void hbb(std.AllocatorOfListNode2005* _Al, IsotopeGrouper2005.Peak** _Ptr, IsotopeGrouper2005.Peak** _Val)
        {
            if (_Ptr != null)
            {
                *_Ptr = *_Val;
            }
        }
        /// <summary>
        /// Returns self; the iterator argument is not read.
        /// </summary>
        internal unsafe static std.bidirectional_iterator_tag* hbd(std.bidirectional_iterator_tag* self, std.mq* iterator)
        {
            return self;
        }
        /// <summary>
        /// Same null-guarded Peak* copy as the other ConstructPeakPointer overloads.
        /// </summary>
        internal unsafe static void ConstructPeakPointer(std.AllocatorOfListNode2005* self, IsotopeGrouper2005.Peak** _Ptr, IsotopeGrouper2005.Peak** _Val)
        {
            if (_Ptr != null)
            {
                *_Ptr = *_Val;
            }
        }
        /// <summary>
        /// Returns self unchanged.
        /// </summary>
        internal unsafe static std._Ignore* hbi(std._Ignore* self)
        {
            return self;
        }
        /// <summary>
        /// Returns self; other is never read.
        /// </summary>
        internal unsafe static std.ov* hbj(std.ov* self, std.ov* other)
        {
            return self;
        }
        /// <summary>
        /// Stores both height-rejection values in static fields without any range or sign check.
        /// Negative values and NaN are kept exactly as given.
        /// </summary>
        internal static void SetPeakFilterParms(double htFilterAbs, double htFilterPct)
        {
            Module1.m_HeightRejectAbs = htFilterAbs;
            Module1.m_HeightRejectPct = htFilterPct;
        }
        /// <summary>
        /// Writes valley into m_dRequiredValley unchecked; any double is accepted.
        /// </summary>
        internal static void SetPeakLocateParms(double valley)
        {
            Module1.m_dRequiredValley = valley;
        }
        /// <summary>
        /// Stores maxCount with negatives clamped to 0. For example, SetMaxPeakCount(-5) leaves 0
        /// and SetMaxPeakCount(10) leaves 10; zero is kept as 0.
        /// </summary>
        internal static void SetMaxPeakCount(int maxCount)
        {
            // The raw value is stored first, and the clamped value written at the end replaces it.
            Module1.m_maxPkCount = maxCount;
            int maxPkCount;
            if (maxCount >= 0)
            {
                // For a non-negative input this re-reads the field just written, which still
                // equals maxCount.
                maxPkCount = Module1.m_maxPkCount;
            }
            else
            {
                maxPkCount = 0;
            }
            Module1.m_maxPkCount = maxPkCount;
        }
        /// <summary>
        /// Copies the first pointer field of self into result and returns result.
        /// </summary>
        internal unsafe static std.ou* hbm(std.ow* self, std.ou* result)
        {
            *(void**)result = *(void**)self;
            return result;
        }
        /// <summary>
        /// Clears the stored SPeakLoc pointer, so Dereference on this position returns null.
        /// </summary>
        internal unsafe static std.ou* InitIterator(std.ou* self)
        {
            *(void**)self = null;
            return self;
        }
        /// <summary>
        /// Dereference and hbu both return the raw SPeakLoc pointer held in the position.
        /// </summary>
        internal unsafe static SPeakLoc* Dereference(std.ou* self)
        {
            return *(SPeakLoc**)self;
        }
        internal unsafe static SPeakLoc* hbu(std.ou* self)
        {
            return *(SPeakLoc**)self;
        }
        /// <summary>
        /// The body is empty, so the SPeakLoc range is left as is.
        /// </summary>
        internal unsafe static void DestroyRange(std.ow* self, SPeakLoc* _First, SPeakLoc* _Last)
        {
        }
        /// <summary>
        /// The body is empty.
        /// </summary>
        internal unsafe static void hcb(std.ow* self, SPeakLoc* _First, SPeakLoc* _Last)
        {
        }
        /// <summary>
        /// Ignores self and returns result.
        /// </summary>
        internal unsafe static std.oy* hcc(std.ox* self, std.oy* result)
        {
            return result;
        }
        /// <summary>
        /// Stores _Parg as the current position; _Pvector is not recorded.
        /// </summary>
        internal unsafe static std.ou* InitIterator(std.ou* self, SPeakLoc* _Parg, std._Container_base0* _Pvector)
        {
            *(SPeakLoc**)self = _Parg;
            return self;
        }
        /// <summary>
        /// Advances the stored address by 56 bytes and returns self. For example, an address of
        /// 4096 becomes 4152. No bounds check is made against any end position.
        /// </summary>
        internal unsafe static std.ou* Increment(std.ou* self)
        {
            *(byte**)self += 56;
            return self;
        }
        /// <summary>
        /// Sets the stored pointer to null.
        /// </summary>
        internal unsafe static std.pb* InitIterator(std.pb* self)
        {
            *(void**)self = null;
            return self;
        }
        /// <summary>
        /// Returns the SPeakLoc pointer held in the position without checking it for null.
        /// </summary>
        internal unsafe static SPeakLoc* Dereference(std.pb* self)
        {
            return *(SPeakLoc**)self;
        }
        /// <summary>
        /// Returns its argument unchanged.
        /// </summary>
        internal unsafe static SPeakLoc* hcf(SPeakLoc* _Val)
        {
            return _Val;
        }
    }
}
