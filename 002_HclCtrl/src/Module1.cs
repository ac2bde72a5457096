/*
 * Supports a native control host in unsafe code with 32-bit layouts. It covers a vector of 24-byte
 * wide strings, wide and narrow character helpers, GCHandle bridging to a managed
 * HclCtrlHelperCli, and some ATL-style and Win32 utilities. A wide string is read at fixed
 * offsets: the length is at 16 and the capacity at 20. The characters sit inline from offset 0
 * while the capacity is below 8; otherwise offset 0 holds a pointer to them. A vector keeps its
 * first, last and capacity-end pointers at offsets 0, 4 and 8 and steps 24 bytes per element. The
 * helper object keeps a GCHandle at offset 8 and site pointers from 12 to 36, which
 * InitializeHelperSites fills and the Get…Site accessors read back.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
    /// <summary>
    /// Reads the string pointer through one extra level of indirection, so the caller passes the
    /// address of the slot and not the string itself.
    /// </summary>
    internal unsafe static string PointerToNullableString(ushort** _from_object)
    {
        // A null slot gives a null managed string; otherwise the characters are read up to the
        // first zero char.
        return (*_from_object == null) ? (string) null : new string((char*) *_from_object);
    }

    /// <summary>
    /// Stores the result of dix(_size) in the block's first pointer slot and returns the same
    /// block, so calls can be chained.
    /// </summary>
    internal unsafe static NativeHandleBlock* AllocateHandleBlock(NativeHandleBlock* _newval, uint _size)
    {
        *(void**) _newval = dix(_size);
        return _newval;
    }

    internal unsafe static void FreeHandleBlock(NativeHandleBlock* _val)
    {
        // Passes whatever pointer the block currently holds, which is null after DetachHandleBlock
        // has run.
        djd(*(void**) _val);
    }

    internal unsafe static sbyte* GetHandleBlockPointer(NativeHandleBlock* _val)
    {
        // Returns the stored pointer without changing the block, so the block still holds it
        // afterwards.
        return (sbyte*) *(void**) _val;
    }

    /// <summary>
    /// Hands the stored pointer to the caller and leaves the block holding null, so a later
    /// FreeHandleBlock does not pass that pointer to djd again.
    /// </summary>
    internal unsafe static sbyte* DetachHandleBlock(NativeHandleBlock* _val)
    {
        void* _Tmp = *(void**)_val;
        *(void**)_val = (void*)0;
        return (sbyte*)_Tmp;
    }

    /// <summary>
    /// Appends by moving the value into a new slot at the vector's last position, then advancing
    /// last by one 24-byte element.
    /// </summary>
    internal unsafe static void AppendCopyToVector(StringVector* _Pdest, WideString* _Val)
    {
        // Offset 4 is the vector's last pointer; the value counts as inside the vector when first
        // <= _Val < last.
        void* _Last = *(void**) ((nint) _Pdest + 4);
        // When the value lives inside the vector, it is tracked by index, because bly may run
        // before the value is read.
        if (_Val < _Last && *(void**) _Pdest <= _Val)
        {
            // Keeps the element index, not the address. For example, _Val 72 bytes past first
            // gives index 3.
            nint num = ((nint) _Val - (nint) (*(void**) _Pdest)) / 24;
            // bly is called only when last equals the capacity end at offset 8, that is, when no
            // free slot remains.
            if (_Last == *(void**) ((nint) _Pdest + 8))
            {
                bly(_Pdest, 1U);
            }
            // Finds the source element again from the vector's current first pointer, using the
            // index saved earlier.
            WideString* cx = (WideString*) (num * 24 + (nint) (*(void**) _Pdest));
            // Reads last after bly, so the new slot is taken from the vector's current state.
            WideString* _Newptr1 = *(WideString**) ((nint) _Pdest + 4);
            bool _Constructed = false;
            try
            {
                // Clears the slot's length and capacity before bou and the move, so the slot
                // starts as an empty string using inline storage.
                if (_Newptr1 != null)
                {
                    *(int*) ((nint) _Newptr1 + 16) = 0;
                    *(int*) ((nint) _Newptr1 + 20) = 0;
                    bou(_Newptr1, false, 0U);
                    // Takes the contents of the source element; MoveAssignString also empties the
                    // source's heap pointer when the source used heap storage.
                    MoveAssignString(_Newptr1, cx);
                }
                _Constructed = true;
            }
            finally
            {
                // Runs only if the block above did not finish; the two-argument delete in this
                // class has an empty body.
                if (!_Constructed)
                    delete((void*) _Newptr1, (void*) _Newptr1);
            }
            *(int*) ((nint) _Pdest + 4) = *(int*) ((nint) _Pdest + 4) + 24;
        }
        else
        {
            // Same path for a value outside the vector: its address is not derived from the
            // vector's storage, so no index is needed.
            if (_Last == *(void**) ((nint) _Pdest + 8))
            {
                bly(_Pdest, 1U);
            }
            // Reads the slot only after any bly call, so it reflects the vector as bly left it.
            WideString* _Newptr1 = *(WideString**) ((nint) _Pdest + 4);
            bool _Constructed = false;
            try
            {
                // Same slot setup as the inside-the-vector path, but the move uses _Val directly.
                if (_Newptr1 != null)
                {
                    *(int*) ((nint) _Newptr1 + 16) = 0;
                    *(int*) ((nint) _Newptr1 + 20) = 0;
                    bou(_Newptr1, false, 0U);
                    // Moves from the caller's string, which gives up its heap buffer if it had
                    // one.
                    MoveAssignString(_Newptr1, _Val);
                }
                // Set only once construction finishes, so the finally block can tell whether to
                // release the slot.
                _Constructed = true;
            }
            finally
            {
                // Same guard as the other path, calling the empty two-argument delete.
                if (!_Constructed)
                    delete((void*) _Newptr1, (void*) _Newptr1);
            }
            *(int*) ((nint) _Pdest + 4) = *(int*) ((nint) _Pdest + 4) + 24;
        }
    }

    /// <summary>
    /// Empties the vector but keeps its storage: each element is destroyed, then last is set back
    /// to first, while the capacity end at offset 8 is left alone.
    /// </summary>
    internal unsafe static void EraseAllElements(StringVector* _this)
    {
        // diw runs on the container base before any element is destroyed.
        diw((std._Container_base0*) _this);
        // Destroys the range [first, last) as it stood before last is reset.
        DestroyElementRange(_this, *(WideString**) _this, *(WideString**) ((nint) _this + 4));
        *(int*) ((nint) _this + 4) = *(int*) _this;
    }

    /// <summary>
    /// Calls bou(…, true, 0) on each 24-byte element of the half-open range; an empty range (_First
    /// == _Last) does nothing. _Left is not used.
    /// </summary>
    internal unsafe static void DestroyElementRange(StringVector* _Left, WideString* _First, WideString* _Last)
    {
      // Uses != rather than <, so _Last must be reachable from _First in 24-byte steps or the loop
      // will not stop at it.
      while (_First != _Last)
      {
        bou(_First, true, 0U);
        _First = (WideString*) ((nint) _First + 24);
      }
    }

    /// <summary>
    /// Marshals the result as a single byte, 1 or 0.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsPointerInVectorRange(StringVector* _Pdest, WideString* _Ptr)
    {
        // Half-open test over the live elements: a pointer equal to last, or anywhere in the spare
        // capacity, counts as outside.
        return _Ptr < *(void**) ((nint) _Pdest + 4) && *(void**) _Pdest <= _Ptr;
    }

    /// <summary>
    /// Takes a range and does nothing with it; callers can invoke it without any check happening.
    /// </summary>
    internal unsafe static void VerifyRangeNoOp(StringVector* _this, WideString* A_0, WideString* A_1)
    {
    }

    /// <summary>
    /// Returns the allocator it is given and ignores the first argument.
    /// </summary>
    internal unsafe static StringVectorAllocator* PassThroughAllocator(StringVectorAllocatorRef* _Find_all_unwrapped, StringVectorAllocator* _First)
    {
        return _First;
    }

    /// <summary>
    /// Returns its argument unchanged.
    /// </summary>
    internal unsafe static StringVectorAllocator* IdentityAllocator(StringVectorAllocator* _Base)
    {
        return _Base;
    }

    /// <summary>
    /// Free slots are (capacity end − last) / 24; for example, a 240-byte gap gives 10.
    /// </summary>
    internal unsafe static uint GetFreeSlotCount(StringVector* _Reserve1)
    {
        // The pointers are read as 32-bit ints, so this relies on the 32-bit layout.
        return (uint) ((*(int*) ((nint) _Reserve1 + 8) - *(int*) ((nint) _Reserve1 + 4)) / 24);
    }

    /// <summary>
    /// Live element count is (last − first) / 24; an empty vector gives 0.
    /// </summary>
    internal unsafe static uint GetSize(StringVector* _Pdest)
    {
        return (uint) ((*(int*) ((nint) _Pdest + 4) - *(int*) _Pdest) / 24);
    }

    /// <summary>
    /// The same element cap of 178956970 is used by the growth and allocation helpers below;
    /// 178956970 * 24 = 4294967280 still fits in a uint.
    /// </summary>
    internal unsafe static uint GetMaxElementCount(StringVector* _Alty)
    {
        return 178956970U;
    }

    /// <summary>
    /// Grows by half the current capacity, but never below the requested count. For example,
    /// capacity 10 with _Count 12 gives 15, and _Count 16 gives 16.
    /// </summary>
    internal unsafe static uint CalculateGrowthCapacity(StringVector* _Op1, uint _Count)
    {
        // Capacity in elements, computed from first (offset 0) and the capacity end (offset 8).
        uint _Capacity = (uint) ((*(int*) ((nint) _Op1 + 8) - *(int*) _Op1) / 24);
        uint _Half = _Capacity >> 1;
        uint _Newcap;
        // Checks for overflow before adding. If capacity + half would exceed the cap, _Newcap
        // becomes 0 so that _Count is chosen; with capacity 178956970, half is 89478485 and the
        // test is true.
        if (178956970U - _Half < _Capacity)
            _Newcap = 0U;
        else
            _Newcap = _Half + _Capacity;
        // Returns the larger of the grown capacity and the requested count.
        return _Newcap >= _Count ? _Newcap : _Count;
    }

    /// <summary>
    /// Returns its argument unchanged.
    /// </summary>
    internal unsafe static WideStringAllocator* IdentityAllocatorView(WideStringAllocator* _Init)
    {
        return _Init;
    }

    /// <summary>
    /// Allocates raw storage for _Count 24-byte elements without constructing them; a count of 0
    /// returns null and allocates nothing.
    /// </summary>
    internal unsafe static WideString* AllocateElements(StringVectorAllocator* _Al, uint _Count)
    {
        void* _Ptr = (void*) 0;
        if (_Count != 0U)
        {
            // The count is checked before the multiplication, so _Count * 24 cannot wrap a 32-bit
            // uint; a null result from @new takes the same failure path.
            if (178956970U < _Count || (_Ptr = @new(_Count * 24U)) == null)
            {
                // djc is called on failure, and null is returned if control comes back.
                djc();
                return null;
            }
        }
        return (WideString*) _Ptr;
    }

    /// <summary>
    /// Frees the buffer with delete; the allocator and the count are not used.
    /// </summary>
    internal unsafe static void DeallocateElements(StringVectorAllocator* A_0, WideString* _Ptr, uint _Count)
    {
        delete((void*) _Ptr);
    }

    /// <summary>
    /// Same element cap as GetMaxElementCount.
    /// </summary>
    internal unsafe static uint GetMaxAllocationCount(StringVectorAllocator* _Alty)
    {
        return 178956970U;
    }

    /// <summary>
    /// Same result as the capacity part of CalculateGrowthCapacity: (capacity end − first) / 24.
    /// </summary>
    internal unsafe static uint GetCapacity(StringVector* _Reserve2)
    {
        return (uint) ((*(int*) ((nint) _Reserve2 + 8) - *(int*) _Reserve2) / 24);
    }

    /// <summary>
    /// Frees the buffer; the allocator and the count are ignored.
    /// </summary>
    internal unsafe static void DeallocateBuffer(WideStringAllocator* A_0, WideString* _Ptr, uint __unnamed001)
    {
        delete((void*) _Ptr);
    }

    internal unsafe static WideString* AllocateBuffer(WideStringAllocator* _Al, uint _Count)
    {
        void* _Ptr = (void*) 0;
        if (_Count != 0U)
        {
            // The cap keeps _Count * 24 within a uint.
            if (178956970U < _Count || (_Ptr = @new(_Count * 24U)) == null)
            {
                djc();
                return null;
            }
        }
        return (WideString*) _Ptr;
    }

    /// <summary>
    /// Same element cap, seen through the string allocator.
    /// </summary>
    internal unsafe static uint GetMaxAllocatorSize(WideStringAllocator* A_0)
    {
        return 178956970U;
    }

    /// <summary>
    /// Same element cap, seen through the string allocator.
    /// </summary>
    internal unsafe static uint GetMaxBufferSize(WideStringAllocator* A_0)
    {
        return 178956970U;
    }

    /// <summary>
    /// Null gives a null managed string; otherwise the characters are copied up to the first zero
    /// char.
    /// </summary>
    internal unsafe static string WideStringFromPointer(ushort* _from_std_string)
    {
        return _from_std_string == null ? (string) null : new string((char*) _from_std_string);
    }

    /// <summary>
    /// Builds an element in place by clearing length and capacity, calling bou(…, false, 0), and
    /// then moving _Val in. A null _Ptr skips all of that.
    /// </summary>
    internal unsafe static void ConstructElementAt(StringVectorAllocator* _Alty, WideString* _Ptr, WideString* _Val)
    {
        // Tracks whether the try block finished, so the finally block only acts when an exception
        // left it early.
        bool _Constructed = false;
        try
        {
          // Skips construction when the destination is null; the flag is still set, so nothing is
          // released.
          if (_Ptr != null)
          {
            *(int*) ((nint) _Ptr + 16) = 0;
            *(int*) ((nint) _Ptr + 20) = 0;
            // bou runs only after length and capacity are both zero, which is the state
            // MoveAssignString expects in the destination.
            bou(_Ptr, false, 0U);
            MoveAssignString(_Ptr, _Val);
          }
          // Set after the move, so the finally block sees true whenever construction finished.
          _Constructed = true;
        }
        finally
        {
          // Calls the two-argument delete, whose body in this class is empty.
          if (!_Constructed)
            delete((void*) _Ptr, (void*) _Ptr);
        }
    }

    /// <summary>
    /// Same loop as DestroyElementRange, with the allocator argument unused.
    /// </summary>
    internal unsafe static void DestroyRange(WideString* _First, WideString* _Last, StringVectorAllocator* _Al)
    {
        // Stops on pointer equality, so the range must be a whole number of 24-byte elements long.
        while (_First != _Last)
        {
            // bou(…, true, 0) is the per-element teardown used throughout this class.
            bou(_First, true, 0U);
            // Moves to the next element, 24 bytes on.
            _First = (WideString*) ((nint) _First + 24);
        }
    }

    /// <summary>
    /// Same allocation rules as AllocateElements; the second argument is ignored.
    /// </summary>
    internal unsafe static WideString* AllocateRawBlock(uint _Count, WideString* __unnamed001)
    {
        void* _Ptr = (void*) 0;
        if (_Count != 0U)
        {
            // The cap keeps _Count * 24 within a uint.
            if (178956970U < _Count || (_Ptr = @new(_Count * 24U)) == null)
            {
                // djc is called on a failed or oversized request.
                djc();
                return null;
            }
        }
        return (WideString*) _Ptr;
    }

    /// <summary>
    /// Same in-place construction as ConstructElementAt, reached through the string allocator type.
    /// </summary>
    internal unsafe static void ConstructElementWithValue(WideStringAllocator* A_0, WideString* _Ptr, WideString* _Val)
    {
        // Tracks whether construction finished.
        bool _Constructed = false;
        try
        {
          // A null destination is skipped.
          if (_Ptr != null)
          {
            *(int*) ((nint) _Ptr + 16) = 0;
            *(int*) ((nint) _Ptr + 20) = 0;
            // Resets the destination before the move.
            bou(_Ptr, false, 0U);
            MoveAssignString(_Ptr, _Val);
          }
          // Set once construction finishes.
          _Constructed = true;
        }
        finally
        {
          // Calls the empty two-argument delete.
          if (!_Constructed)
            delete((void*) _Ptr, (void*) _Ptr);
        }
    }

    /// <summary>
    /// Returns a default tag value; both pointers are ignored and serve only to choose this
    /// overload.
    /// </summary>
    internal unsafe static std._Nonscalar_ptr_iterator_tag GetIteratorCategoryTag(WideString* A_0, WideString* A_1)
    {
        std._Nonscalar_ptr_iterator_tag _Result = new std._Nonscalar_ptr_iterator_tag();
        return _Result;
    }

    /// <summary>
    /// Same destroy loop as DestroyRange; the tag parameter only selects this overload.
    /// </summary>
    internal unsafe static void DestroyRangeWithTag(WideString* _First, WideString* _Last, StringVectorAllocator* _Al, std._Nonscalar_ptr_iterator_tag __unnamed003)
    {
        // Destroys each element in the half-open range.
        while (_First != _Last)
        {
            // Tears down one 24-byte element.
            bou(_First, true, 0U);
            // Advances one element.
            _First = (WideString*) ((nint) _First + 24);
        }
    }

    /// <summary>
    /// Forwards to bng with 0 and a default tag; the result is whatever pointer bng returns.
    /// </summary>
    internal unsafe static WideString* CopyRangeToUninitialized(WideString* _First, WideString* _Last, WideString* _Dest, StringVectorAllocator* _Al)
    {
        // A fresh default tag is enough here, since the tag carries no data.
        std._Nonscalar_ptr_iterator_tag _Unchecked_tag = new std._Nonscalar_ptr_iterator_tag();
        return bng(_First, _Last, _Dest, _Al, 0, _Unchecked_tag);
    }

    /// <summary>
    /// Another copy of the in-place construction used by ConstructElementAt.
    /// </summary>
    internal unsafe static void ConstructElementInBuffer(WideStringAllocator* _Al, WideString* _Ptr, WideString* _Val)
    {
        // Tracks whether construction finished.
        bool _Constructed = false;
        try
        {
          // A null destination is skipped.
          if (_Ptr != null)
          {
            *(int*) ((nint) _Ptr + 16) = 0;
            *(int*) ((nint) _Ptr + 20) = 0;
            // Resets the destination before the move.
            bou(_Ptr, false, 0U);
            MoveAssignString(_Ptr, _Val);
          }
          // Set once construction finishes.
          _Constructed = true;
        }
        finally
        {
          // Calls the empty two-argument delete.
          if (!_Constructed)
            delete((void*) _Ptr, (void*) _Ptr);
        }
    }

    /// <summary>
    /// Tears down one element with bou(…, true, 0) but does not free its 24-byte slot.
    /// </summary>
    internal unsafe static void DestroyElement(StringVectorAllocator* _Al, WideString* _Ptr)
    {
        bou(_Ptr, true, 0U);
    }

    /// <summary>
    /// Returns its argument unchanged.
    /// </summary>
    internal unsafe static WideString* IdentityElementPointer(WideString* _Src)
    {
        return _Src;
    }

    /// <summary>
    /// Same forwarding to bng as CopyRangeToUninitialized.
    /// </summary>
    internal unsafe static WideString* CopyRangeToUninitializedAlloc(WideString* _First, WideString* _Last, WideString* _Dest, StringVectorAllocator* _Al)
    {
        // The default tag carries no data.
        std._Nonscalar_ptr_iterator_tag _Unchecked_tag = new std._Nonscalar_ptr_iterator_tag();
        return bng(_First, _Last, _Dest, _Al, 0, _Unchecked_tag);
    }

    /// <summary>
    /// Writes _Src into the slot and returns the slot, so calls can be chained.
    /// </summary>
    internal unsafe static WideString** AssignPointer(WideString** _Dest, WideString* _Src)
    {
        *_Dest = _Src;
        return _Dest;
    }

    /// <summary>
    /// Tears down one element without freeing its memory.
    /// </summary>
    internal unsafe static void DestroyBufferElement(WideStringAllocator* _Al, WideString* _Ptr)
    {
        bou(_Ptr, true, 0U);
    }

    /// <summary>
    /// Always returns null, whatever the argument.
    /// </summary>
    internal unsafe static WideString* GetNullElementPointer(WideString* A_0)
    {
        return (WideString*) 0;
    }

    /// <summary>
    /// Tears down one element without freeing its memory.
    /// </summary>
    internal unsafe static void DestroyAllocatedElement(WideStringAllocator* _Al, WideString* _Ptr)
    {
        bou(_Ptr, true, 0U);
    }

    /// <summary>
    /// Tears down the element, then frees it only when bit 0 of A_0 is set; for example, 1 frees it
    /// and 0 keeps the memory. The pointer is returned in either case.
    /// </summary>
    internal unsafe static void* DestroyAndFreeElement(WideString* _Ptr, uint A_0)
    {
        bou(_Ptr, true, 0U);
        if ((A_0 & 1U) != 0U)
            delete((void*) _Ptr);
        return (void*) _Ptr;
    }

    /// <summary>
    /// Returns its argument unchanged.
    /// </summary>
    internal unsafe static WideString* IdentityElementValue(WideString* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Forwards to diy and returns the same string object, so calls can be chained.
    /// </summary>
    internal unsafe static CHncStringW* AssignFromWideString(CHncStringW* _this, ushort* src)
    {
        diy(_this, src);
        return _this;
    }

    /// <summary>
    /// Returns the first pointer-sized field of the CHncStringW object as its character pointer.
    /// </summary>
    internal unsafe static ushort* GetWideStringData(CHncStringW* _this)
    {
      return *(ushort**) _this;
    }

    /// <summary>
    /// Counts wide chars up to the first zero. For example, "ab" followed by a zero char ends 4
    /// bytes past the start, and 4 &gt;&gt; 1 gives 2.
    /// </summary>
    internal unsafe static uint GetWideStringLength(ushort* _First)
    {
        ushort* _Next1 = _First;
        // There is no length limit, so _First must be zero-terminated.
        while (*_Next1 != (ushort) 0)
            _Next1 = (ushort*) ((nint) _Next1 + 2);
        // The byte distance is halved because each char is 2 bytes.
        uint _Result = (uint)((nint)_Next1 - (nint)_First >> 1);
        return _Result;
    }

    /// <summary>
    /// Assigns the zero-terminated text through bnn, using the length measured above; the
    /// terminator itself is not counted.
    /// </summary>
    internal unsafe static WideString* AssignWideStringNullTerminated(WideString* _this, ushort* _Ptr)
    {
        return bnn(_this, _Ptr, GetWideStringLength(_Ptr));
    }

    /// <summary>
    /// Resets the string to empty inline state (length and capacity 0), calls bou(…, false, 0), and
    /// then assigns _Ptr's text.
    /// </summary>
    internal unsafe static WideString* ResetAndAssignWideString(WideString* _this, ushort* _Ptr)
    {
        *(int*) ((nint) _this + 16) = 0;
        *(int*) ((nint) _this + 20) = 0;
        bou(_this, false, 0U);
        bnn(_this, _Ptr, GetWideStringLength(_Ptr));
        return _this;
    }

    /// <summary>
    /// Moves _Right into _this. Inline text (capacity below 8) is copied; heap text has its pointer
    /// taken and _Right's pointer zeroed.
    /// </summary>
    internal unsafe static void MoveAssignString(WideString* _this, WideString* _Right)
    {
        // Capacity below 8 means the chars live inside the 24-byte object, so they are copied
        // rather than shared.
        if ((uint)(*(int*)((nint)_Right + 20)) < 8U)
        {
            // Adds one to the length to include the terminator; for example, length 3 copies 4
            // chars, which is 8 bytes.
            uint _Count = (uint)(*(int*)((nint)_Right + 16) + 1);
            if (_Count != 0U)
                memmove((void*)_this, (void*)_Right, _Count << 1);
        }
        else
        {
            // For heap storage, only the pointer at offset 0 is transferred, and clearing _Right's
            // copy keeps the buffer from having two holders.
            if (_this != null)
                *(int*)_this = *(int*)_Right;
            *(int*)_Right = 0;
        }
        *(int*)((nint)_this + 16) = *(int*)((nint)_Right + 16);
        *(int*)((nint)_this + 20) = *(int*)((nint)_Right + 20);
        // Length and capacity are copied first, and only then is _Right passed to bou(…, false,
        // 0).
        bou(_Right, false, 0U);
    }

    /// <summary>
    /// Returns its argument unchanged.
    /// </summary>
    internal unsafe static WideString* IdentityStringArg(WideString* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Clears the destination to empty inline state before MoveAssignString, so whatever it held
    /// before is not kept.
    /// </summary>
    internal unsafe static WideString* ResetAndMoveAssign(WideString* _this, WideString* _Right)
    {
        *(int*) ((nint) _this + 16) = 0;
        *(int*) ((nint) _this + 20) = 0;
        bou(_this, false, 0U);
        MoveAssignString(_this, _Right);
        return _this;
    }

    /// <summary>
    /// Tears down a string with the same bou(…, true, 0) call used for vector elements.
    /// </summary>
    internal unsafe static void DestroyString(WideString* _this)
    {
        bou(_this, true, 0U);
    }

    /// <summary>
    /// Zeroes only length and capacity; offset 0 is left as it was, and a capacity of 0 selects
    /// inline storage.
    /// </summary>
    internal unsafe static StringHeader* ClearStringHeader(StringHeader* _this)
    {
        *(int*) ((nint) _this + 16) = 0;
        *(int*) ((nint) _this + 20) = 0;
        return _this;
    }

    /// <summary>
    /// Same reset as ClearStringHeader; the allocator argument is ignored.
    /// </summary>
    internal unsafe static StringHeaderBase* InitializeStringHeaderWith(StringHeaderBase* _this, WideCharAllocator* A_0)
    {
        *(int*) ((nint) _this + 16) = 0;
        *(int*) ((nint) _this + 20) = 0;
        return _this;
    }

    /// <summary>
    /// Marshals the result as a single byte.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsPointerInsideString(WideString* _this, ushort* _Ptr)
    {
        // A null pointer is never inside.
        if (_Ptr == null)
          return false;
        ushort* _Plocal;
        // Picks the char buffer the same way the rest of the class does: a heap pointer when
        // capacity is at least 8, otherwise the object itself.
        if (8U <= (uint) (*(int*) ((nint) _this + 20)))
            _Plocal = *(ushort**) _this;
        else
            _Plocal = (ushort*) _this;
        // The range checked is [start, start + length), so the terminator slot counts as outside.
        if (_Ptr >= _Plocal)
        {
            // Length is in chars, so it is doubled to get bytes; for example, length 5 puts the
            // end 10 bytes past the start.
            ushort* _Last = (ushort*) ((nint) _Plocal + (nint) (*(int*) ((nint) _this + 16) * 2));
            if (_Last > _Ptr)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Returns the char count stored at offset 16, which does not include the terminator.
    /// </summary>
    internal unsafe static uint GetStringLength(WideString* _this)
    {
      return (uint) (*(int*) ((nint) _this + 16));
    }

    /// <summary>
    /// Moves _N wide chars, that is _N * 2 bytes; memmove handles overlapping ranges.
    /// </summary>
    internal unsafe static ushort* wmemmove(ushort* _S1, ushort* _S2, uint _N)
    {
        return (ushort*) memmove((void*) _S1, (void*) _S2, _N << 1);
    }

    /// <summary>
    /// A count of 0 returns _First1 without calling memmove.
    /// </summary>
    internal unsafe static ushort* CopyWideCharsOverlapping(ushort* _First1, ushort* _First2, uint _Count)
    {
      return _Count == 0U ? _First1 : (ushort*) memmove((void*) _First1, (void*) _First2, _Count << 1);
    }

    /// <summary>
    /// Upper bound on the char count, int.MaxValue.
    /// </summary>
    internal unsafe static uint GetMaxCharCount(WideCharAllocator* A_0)
    {
        return int.MaxValue;
    }

    /// <summary>
    /// Same char-count bound.
    /// </summary>
    internal unsafe static uint GetMaxCharCountAlloc(WideCharAllocator* A_0)
    {
        return int.MaxValue;
    }

    /// <summary>
    /// Same char-count bound, for the view type.
    /// </summary>
    internal unsafe static uint GetMaxCharCountView(WideCharAllocatorView* A_0)
    {
        return int.MaxValue;
    }

    /// <summary>
    /// One below int.MaxValue, leaving a char for the terminator.
    /// </summary>
    internal unsafe static uint GetMaxCharCountMinusOne(WideString* A_0)
    {
        return int.MaxValue - 1;
    }

    /// <summary>
    /// Allocates _Count wide chars. The cap of 2147483647 keeps _Count &lt;&lt; 1 within a uint (at
    /// most 4294967294 bytes), and 0 returns null.
    /// </summary>
    internal unsafe static ushort* AllocateWideChars(uint _Count, ushort* __unnamed001)
    {
        void* _Ptr = (void*) 0;
        if (_Count != 0U)
        {
            // Oversized requests and a null result from @new both lead to djc.
            if (2147483647U < _Count || (_Ptr = @new(_Count << 1)) == null)
            {
                djc();
                return null;
            }
        }
        return (ushort*) _Ptr;
    }

    /// <summary>
    /// Same rules as AllocateWideChars; the allocator is ignored.
    /// </summary>
    internal unsafe static ushort* AllocateWideBuffer(WideCharAllocator* _Alval3, uint _Count)
    {
        void* _Ptr = (void*) 0;
        if (_Count != 0U)
        {
            // The cap keeps the byte count within a uint.
            if (2147483647U < _Count || (_Ptr = @new(_Count << 1)) == null)
            {
                djc();
                return null;
            }
        }
        return (ushort*) _Ptr;
    }

    /// <summary>
    /// Same rules as AllocateWideChars, for the view allocator.
    /// </summary>
    internal unsafe static ushort* AllocateWideCharView(WideCharAllocatorView* _Al, uint _Count)
    {
        void* _Ptr = (void*) 0;
        if (_Count != 0U)
        {
            // The cap keeps the byte count within a uint.
            if (2147483647U < _Count || (_Ptr = @new(_Count << 1)) == null)
            {
                djc();
                return null;
            }
        }
        return (ushort*) _Ptr;
    }

    /// <summary>
    /// Copies one pointer into the slot when the slot is not null.
    /// </summary>
    internal unsafe static void ConstructPointerSlot(WideCharAllocator* A_0, ushort** _Ptr, ushort** _Val3)
    {
        // Tracks whether the copy finished.
        bool _Constructed = false;
        try
        {
            // A null slot skips the copy.
            if (_Ptr != null)
                *_Ptr = *_Val3;
            // Set once the copy finishes.
            _Constructed = true;
        }
        finally
        {
            // Calls the empty two-argument delete.
            if (!_Constructed)
                delete((void*)_Ptr, (void*)_Ptr);
        }
    }

    /// <summary>
    /// Same slot copy as ConstructPointerSlot.
    /// </summary>
    internal unsafe static void ConstructPointerSlotFromValue(WideCharAllocator* _Alval3, ushort** _Ptr, ushort** _Val3)
    {
        // Tracks whether the copy finished.
        bool _Constructed = false;
        try
        {
            // A null slot skips the copy.
            if (_Ptr != null)
                *_Ptr = *_Val3;
            // Set once the copy finishes.
            _Constructed = true;
        }
        finally
        {
            // Calls the empty two-argument delete.
            if (!_Constructed)
                delete((void*)_Ptr, (void*)_Ptr);
        }
    }

    /// <summary>
    /// Returns its argument unchanged.
    /// </summary>
    internal unsafe static ushort** IdentityPointerSlot(ushort** _Init)
    {
        return _Init;
    }

    /// <summary>
    /// Same slot copy, for the view allocator.
    /// </summary>
    internal unsafe static void ConstructPointerSlotView(WideCharAllocatorView* A_0, ushort** _Ptr, ushort** _Val3)
    {
        // Tracks whether the copy finished.
        bool _Constructed = false;
        try
        {
            // A null slot skips the copy.
            if (_Ptr != null)
                *_Ptr = *_Val3;
            // Set once the copy finishes.
            _Constructed = true;
        }
        finally
        {
            // Calls the empty two-argument delete.
            if (!_Constructed)
                delete((void*)_Ptr, (void*)_Ptr);
        }
    }

    /// <summary>
    /// A pointer slot needs no teardown, so the body is empty.
    /// </summary>
    internal unsafe static void DestroyPointerSlotNoOp(WideCharAllocator* A_0, ushort** A_1)
    {
    }

    /// <summary>
    /// Empty, as for the other pointer-slot types.
    /// </summary>
    internal unsafe static void DestroyPointerSlotAlloc(WideCharAllocator* _Alval3, ushort** A_1)
    {
    }

    /// <summary>
    /// Empty, as for the other pointer-slot types.
    /// </summary>
    internal unsafe static void DestroyPointerSlotView(WideCharAllocatorView* _Al, ushort** A_1)
    {
    }

    /// <summary>
    /// Frees the buffer; the count is ignored.
    /// </summary>
    internal unsafe static void DeallocateWideChars(WideCharAllocator* A_0, ushort* _Ptr, uint __unnamed001)
    {
        delete((void*) _Ptr);
    }

    /// <summary>
    /// Frees the buffer; the count is ignored.
    /// </summary>
    internal unsafe static void DeallocateWideCharView(WideCharAllocatorView* A_0, ushort* _Ptr, uint _Count)
    {
        delete((void*) _Ptr);
    }

    /// <summary>
    /// Returns its argument unchanged.
    /// </summary>
    internal unsafe static WideCharAllocator* IdentityAllocatorRef(WideCharAllocator* _Al)
    {
        return _Al;
    }

    /// <summary>
    /// Returns its argument unchanged.
    /// </summary>
    internal unsafe static WideCharAllocatorView* IdentityViewRef(WideCharAllocatorView* _Al)
    {
        return _Al;
    }

    /// <summary>
    /// Returns the second argument and ignores the header.
    /// </summary>
    internal unsafe static WideCharAllocatorView* SelectViewFromHeader(StringHeaderBase* A_0, WideCharAllocatorView* _First)
    {
        return _First;
    }

    /// <summary>
    /// Copies one wide char.
    /// </summary>
    internal unsafe static void AssignWideChar(ushort* _Left, ushort* _Right)
    {
        *_Left = *_Right;
    }

    /// <summary>
    /// Sets the length and writes a zero char right after the last one. For example, length 3
    /// zeroes the char 6 bytes into the buffer.
    /// </summary>
    internal unsafe static void SetStringLength(WideString* _this, uint _Newsize)
    {
      *(int*) ((nint) _this + 16) = (int)_Newsize;
      // The buffer is chosen using the current capacity, so the capacity must already match where
      // the chars live.
      ushort* _Ptr;
      if (8U <= (uint) (*(int*) ((nint) _this + 20)))
        _Ptr = *(ushort**) _this;
      else
        _Ptr = (ushort*) _this;
      *(short*)((nint)((int)(_Newsize * 2U)) + (nint) _Ptr) = 0;
    }

    /// <summary>
    /// Returns its argument unchanged.
    /// </summary>
    internal unsafe static ushort* IdentityWideChar(ushort* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Placement allocation: returns _Where as it is and ignores the size.
    /// </summary>
    internal unsafe static void* AllocatePlacement(uint __unnamed000, void* _Where)
    {
        return _Where;
    }

    /// <summary>
    /// Has an empty body, so every finally block above that calls it releases nothing.
    /// </summary>
    internal unsafe static void delete(void* A_0, void* A_1)
    {
    }

    /// <summary>
    /// Initializes the helper once. The byte at +4 works as a done flag, and it is set only when
    /// the GCHandle at +8 has a live target.
    /// </summary>
    internal unsafe static void InitializeHelperSites(HclCtrl.CHclCtrlHelper* _this)
    {
        // A non-zero flag means an earlier call already ran.
        if (*((byte*)_this + 4) == 0)
        {
            GcHandleRef* _Site_cast = (GcHandleRef*)((nint)_this + 8);
            // A handle with no target leaves the flag at 0, so a later call will try again.
            if (GetGcHandleTarget(_Site_cast) != null)
            {
                *((sbyte*)_this + 4) = (sbyte) 1;
                // The flag is set before Init, so a second call made during Init returns at once.
                GetHelperCliFromHandle(_Site_cast).Init();
                // If no office frame site is returned, none of the seven site slots (+12 to +36)
                // are written.
                if ((object)GetHelperCliFromHandle(_Site_cast).GetOfficeFrameSiteCli() != null)
                {
                    // The office framework site is created first because its handle is passed to
                    // CreateTableResSite below.
                    IntPtr _Tmp0 = HncOfficeModule.SiteCreator.CreateOfficeFrameworkSite(GetHelperCliFromHandle(_Site_cast).GetOfficeFrameSiteCli());
                    *(void**)((nint)_this + 12) = _Tmp0.ToPointer();
                    // Each remaining site goes into the next 4-byte slot, so the slot order must
                    // match the Get…Site accessors.
                    IntPtr _Tmp1 = HncOfficeModule.SiteCreator.CreateShapeEngineResSite((HncOfficeModule.IShapeEngineResSiteCli)GetHelperCliFromHandle(_Site_cast).GetShapeEngineResSiteCli());
                    *(void**)((nint)_this + 16) = _Tmp1.ToPointer();
                    // UI engine site goes in +20.
                    IntPtr _Tmp2 = HncOfficeModule.SiteCreator.CreateUIEngineResSite((HncOfficeModule.IUIEngineResSiteCli)GetHelperCliFromHandle(_Site_cast).GetUIEngineResSiteCli());
                    *(void**)((nint)_this + 20) = _Tmp2.ToPointer();
                    // Editor site goes in +24.
                    IntPtr _Tmp3 = HncOfficeModule.SiteCreator.CreateEditorResSite((HncOfficeModule.IEditorResSiteCli)GetHelperCliFromHandle(_Site_cast).GetEditorResSiteCli());
                    *(void**)((nint)_this + 24) = _Tmp3.ToPointer();
                    // The table site is the only one created with another site: the framework site
                    // made above.
                    IntPtr _Tmp4 = HncOfficeModule.SiteCreator.CreateTableResSite((HncOfficeModule.ITableResSiteCli)GetHelperCliFromHandle(_Site_cast).GetTableResSiteCli(), _Tmp0);
                    *(void**)((nint)_this + 28) = _Tmp4.ToPointer();
                    // Chart site goes in +32.
                    IntPtr _Tmp5 = HncOfficeModule.SiteCreator.CreateChartResSite((HncOfficeModule.IChartResSiteCli)GetHelperCliFromHandle(_Site_cast).GetChartResSiteCli());
                    *(void**)((nint)_this + 32) = _Tmp5.ToPointer();
                    // Diagram site goes in +36, the last slot.
                    IntPtr _Tmp6 = HncOfficeModule.SiteCreator.CreateDiagramEngineResSite((HncOfficeModule.IDiagramEngineResSiteCli)GetHelperCliFromHandle(_Site_cast).GetDiagramEngineResSiteCli());
                    *(void**)((nint)_this + 36) = _Tmp6.ToPointer();
                }
            }
        }
    }

    /// <summary>
    /// Has an empty body; the site pointers cached by InitializeHelperSites are not touched here.
    /// </summary>
    internal unsafe static void ShutdownHelperSites(HclCtrl.CHclCtrlHelper* _this)
    {
    }

    /// <summary>
    /// Reads the slot at +12 filled by InitializeHelperSites, without checking whether it was ever
    /// set.
    /// </summary>
    internal unsafe static HncOfficeUtil.IOfficeFrameworkSite* GetOfficeFrameworkSite(HclCtrl.CHclCtrlHelper* _this)
    {
        return *(HncOfficeUtil.IOfficeFrameworkSite**)((nint)_this + 12);
    }

    /// <summary>
    /// Reads the slot at +16.
    /// </summary>
    internal unsafe static Hnc.Shape.IShapeEngineResSite* GetShapeEngineResSite(HclCtrl.CHclCtrlHelper* _this)
    {
        return *(Hnc.Shape.IShapeEngineResSite**)((nint)_this + 16);
    }

    /// <summary>
    /// Reads the slot at +20.
    /// </summary>
    internal unsafe static Hnc.Shape.UI.IUIEngineResSite* GetUIEngineResSite(HclCtrl.CHclCtrlHelper* _this)
    {
        return *(Hnc.Shape.UI.IUIEngineResSite**)((nint)_this + 20);
    }

    /// <summary>
    /// Reads the slot at +24.
    /// </summary>
    internal unsafe static Hnc.Shape.Editor.IEditorResSite* GetEditorResSite(HclCtrl.CHclCtrlHelper* _this)
    {
        return *(Hnc.Shape.Editor.IEditorResSite**)((nint)_this + 24);
    }

    /// <summary>
    /// Reads the slot at +28.
    /// </summary>
    internal unsafe static Hnc.Shape.Table.ITableResSite* GetTableResSite(HclCtrl.CHclCtrlHelper* _this)
    {
        return *(Hnc.Shape.Table.ITableResSite**)((nint)_this + 28);
    }

    /// <summary>
    /// Reads the slot at +32.
    /// </summary>
    internal unsafe static Hnc.Shape.Chart.IChartResSite* GetChartResSite(HclCtrl.CHclCtrlHelper* _this)
    {
        return *(Hnc.Shape.Chart.IChartResSite**)((nint)_this + 32);
    }

    /// <summary>
    /// Reads the slot at +36.
    /// </summary>
    internal unsafe static Hnc.Shape.Diagram.IDiagramEngineResSite* GetDiagramEngineResSite(HclCtrl.CHclCtrlHelper* _this)
    {
        return *(Hnc.Shape.Diagram.IDiagramEngineResSite**)((nint)_this + 36);
    }

    /// <summary>
    /// Passes the window to the managed helper; does nothing if the handle has no target.
    /// </summary>
    internal unsafe static void SetHelperOwnerWindow(HclCtrl.CHclCtrlHelper* _this, HWND__* hwnd)
    {
        // The GCHandle sits at +8 in every forwarding method here.
        GcHandleRef* _Site_cast = (GcHandleRef*)((nint)_this + 8);
        // Checks the target first so that SetOwner is never called on null.
        if (GetGcHandleTarget(_Site_cast) != null)
        {
            // Looks the target up again through GetHelperCliFromHandle, which has the same body as
            // GetGcHandleTarget.
            GetHelperCliFromHandle(_Site_cast).SetOwner(hwnd);
        }
    }

    /// <summary>
    /// Passes the marker to the managed helper when the handle has a target.
    /// </summary>
    internal unsafe static void SetHelperCurrentMarker(HclCtrl.CHclCtrlHelper* _this, IHclMarker* marker)
    {
        // The same handle slot at +8.
        GcHandleRef* _Site_cast = (GcHandleRef*)((nint)_this + 8);
        // Does nothing if there is no target.
        if (GetGcHandleTarget(_Site_cast) != null)
        {
            // Looks up the same target again.
            GetHelperCliFromHandle(_Site_cast).SetCurrentMarker(marker);
        }
    }

    /// <summary>
    /// Shows the managed open-file dialog and turns its bool into 1 or 0. With no target it returns
    /// 0 without showing anything.
    /// </summary>
    internal unsafe static int ShowOpenFileDialog(HclCtrl.CHclCtrlHelper* _this, StringVector* vecFilePath, uint* nOpenAttr, ushort* lpszFileFilter, int nFilterIndex, ushort* lpszDialogTitle, int bAllowMultiSelect)
    {
        // The same handle slot at +8.
        GcHandleRef* _Site_cast = (GcHandleRef*)((nint)_this + 8);
        // No target gives 0, the same as a cancelled dialog.
        if (GetGcHandleTarget(_Site_cast) != null)
        {
            // Normalizes the int flag, so any non-zero value means multi-select.
            int _Tmp0;
            if (bAllowMultiSelect == 0)
                _Tmp0 = 0;
            else
                _Tmp0 = 1;
            // The vector, the attribute pointer and the strings are passed through unchanged, for
            // the managed side to fill in.
            bool _Tmp = GetHelperCliFromHandle(_Site_cast).GetOpenFileNameW(vecFilePath, nOpenAttr, lpszFileFilter, nFilterIndex, lpszDialogTitle, _Tmp0 != 0);
            // Turns true into 1.
            if (_Tmp)
            {
                // 1 reports success.
                int _Tmp1 = 1;
                // Returned when the managed call reports success.
                return _Tmp1;
            }
            else
            {
                // 0 reports failure.
                int _Tmp2 = 0;
                // Returned when the managed call returns false.
                return _Tmp2;
            }
        }
        // Reached only when the handle has no target.
        return 0;
    }

    /// <summary>
    /// Same pattern for the save dialog: 1 on success, 0 on failure or when there is no target.
    /// </summary>
    internal unsafe static int ShowSaveFileDialog(HclCtrl.CHclCtrlHelper* _this, CHncStringW* path, uint* nSaveAttr, int* nFilterIndex, ushort* lpszInitialFileName, ushort* lpszFileFilter, ushort* lpszDialogTitle)
    {
        // The same handle slot at +8.
        GcHandleRef* _Site_cast = (GcHandleRef*)((nint)_this + 8);
        // No target gives 0.
        if (GetGcHandleTarget(_Site_cast) != null)
        {
            // The path, the attribute and the filter index are pointers for the managed side to
            // write through.
            bool _Tmp3 = GetHelperCliFromHandle(_Site_cast).GetSaveAsFileName(path, nSaveAttr, nFilterIndex, lpszInitialFileName, lpszFileFilter, lpszDialogTitle);
            // Turns true into 1.
            if (_Tmp3)
            {
                // 1 reports success.
                int _Tmp4 = 1;
                // Returned when the managed call reports success.
                return _Tmp4;
            }
            else
            {
                // 0 reports failure.
                int _Tmp5 = 0;
                // Returned when the managed call returns false.
                return _Tmp5;
            }
        }
        else
            return 0;
    }

    /// <summary>
    /// Allocates a GCHandle with a null target and stores it in the first slot of h, so it can be
    /// given a target later with SetGcHandleTarget.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal unsafe static GcHandleRef* AllocateEmptyGcHandle(GcHandleRef* h)
    {
        // GCHandle's explicit conversion gives the handle's IntPtr value.
        IntPtr _Tmp1 = (IntPtr) GCHandle.Alloc((Object)null);
        *(void**) h = _Tmp1.ToPointer();
        // Returns h, so calls can be chained.
        return h;
    }

    /// <summary>
    /// Allocates a handle that keeps obj reachable until FreeGcHandle runs.
    /// </summary>
    internal unsafe static GcHandleRef* AllocateGcHandleForTarget(GcHandleRef* h, HclCtrl.HclCtrlHelperCli obj)
    {
        // A normal GCHandle keeps its target from being collected.
        IntPtr _Tmp1 = (IntPtr) GCHandle.Alloc((Object)obj);
        *(void**) h = _Tmp1.ToPointer();
        // Returns h, so calls can be chained.
        return h;
    }

    /// <summary>
    /// Rebuilds the GCHandle from the stored value, frees it, and zeroes the slot. Freeing it is
    /// what lets the target be collected.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void FreeGcHandle(GcHandleRef* _this)
    {
        // The handle value is read as a 32-bit int, as with every pointer in this class.
        GCHandle _Handle = (GCHandle) new IntPtr(*(int*) _this);
        // GCHandle.Free throws if the handle was never allocated.
        _Handle.Free();
        *(int*) _this = (int) 0;
    }

    /// <summary>
    /// Points this handle at src's target. Both handles stay allocated, and both must be freed
    /// separately.
    /// </summary>
    internal unsafe static GcHandleRef* SetGcHandleTarget(GcHandleRef* _this, GcHandleRef* src)
    {
        // Reads src's target first; a null target is allowed and makes this handle empty.
        HclCtrl.HclCtrlHelperCli _Target = GetGcHandleTarget(src);
        // Rebuilds this side's GCHandle from its stored value.
        GCHandle _Handle = (GCHandle) new IntPtr(*(int*) _this);
        // Setting Target changes only this handle, not src.
        _Handle.Target = (Object) _Target;
        // Returns _this, so calls can be chained.
        return _this;
    }

    /// <summary>
    /// Returns the handle's target cast to HclCtrlHelperCli. The callers above treat null as "no
    /// helper".
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static HclCtrl.HclCtrlHelperCli GetGcHandleTarget(GcHandleRef* _ptr)
    {
        // Rebuilds the GCHandle from the 32-bit value stored at the start of the slot.
        GCHandle _Handle = (GCHandle) new IntPtr(*(int*) _ptr);
        // The cast throws if the target is some other type.
        return (HclCtrl.HclCtrlHelperCli) _Handle.Target;
    }

    /// <summary>
    /// Same body as GetGcHandleTarget; the forwarding methods use it after checking for null.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static HclCtrl.HclCtrlHelperCli GetHelperCliFromHandle(GcHandleRef* _ptr)
    {
        // Rebuilds the GCHandle from the stored value.
        GCHandle _Handle = (GCHandle) new IntPtr(*(int*) _ptr);
        // Casts the target to HclCtrlHelperCli.
        return (HclCtrl.HclCtrlHelperCli) _Handle.Target;
    }

    /// <summary>
    /// Passes the stored string pointer to SysFreeString and leaves the field holding the old
    /// value.
    /// </summary>
    internal unsafe static void FreeStringDispId(ATL.CComTypeInfoHolder.stringdispid* _this)
    {
        SysFreeString(*((ushort**)_this));
    }

    /// <summary>
    /// Frees the stored string but does not clear the field, so calling it twice frees the same
    /// pointer twice.
    /// </summary>
    internal unsafe static void FreeComBstr(ATL.CComBSTR* _this)
    {
        SysFreeString(*((ushort**)_this));
    }

    /// <summary>
    /// Zeroes the data pointer, the count and the third int without freeing anything. Use
    /// FreeArrayBuffer when a buffer is held.
    /// </summary>
    internal unsafe static ArrayBufferHeader* ResetArrayBufferHeader(ArrayBufferHeader* _this)
    {
        *(int*) _this = 0;
        *(int*) ((nint) _this + 4) = 0;
        *(int*) ((nint) _this + 8) = 0;
        return _this;
    }

    /// <summary>
    /// Follows the usual HRESULT_FROM_WIN32 rule: values at or below 0 (read as int) are returned
    /// as they are. Otherwise the low 16 bits are ORed into the Win32-facility failure code; for
    /// example, 5 becomes 0x80070005.
    /// </summary>
    internal static int HRESULT_FROM_WIN32(uint x)
    {
      // Because x is cast to int before the comparison, codes with the top bit set count as
      // already negative and are returned unchanged.
      return unchecked ((int)((int) x <= 0 ? x : (uint) ((int) x & (int) ushort.MaxValue | -2147024896)));
    }

    /// <summary>
    /// Returns 0 on success; when dje returns 0, GetLastError is turned into an HRESULT.
    /// </summary>
    internal unsafe static int InitializeCriticalSectionHr(ATL.CComCriticalSection* _this)
    {
        // Starts at 0, the success value.
        int _Result = 0;
        // dje receives two zero arguments besides the section.
        if (dje((_RTL_CRITICAL_SECTION*)_this, 0U, 0U) == 0)
        {
            // GetLastError must be read right after dje, before anything else can overwrite it.
            uint dwErr = GetLastError();
            // Converts the Win32 code to a failure HRESULT.
            _Result = HRESULT_FROM_WIN32(dwErr);
        }
        // Returns 0 or the converted error.
        return _Result;
    }

    /// <summary>
    /// Checks the module before initializing it: a null pointer, or a first int other than 44,
    /// gives the same negative failure HRESULT.
    /// </summary>
    internal unsafe static int InitializeWinModule(ATL._ATL_WIN_MODULE70* pWinModule)
    {
        // A null module is rejected.
        if (pWinModule == null)
            return -2147024809;
        // The first int must equal 44.
        if (*(int*)pWinModule != 44)
            return -2147024809;
        *(int*) ((nint) pWinModule + 28) = 0;
        // The critical section is at +4; its HRESULT becomes the result of this call.
        int _Result = InitializeCriticalSectionHr((ATL.CComCriticalSection*) ((nint) pWinModule + 4));
        return _Result;
    }

    /// <summary>
    /// Has an empty body.
    /// </summary>
    internal unsafe static void ReleaseCriticalSectionStub(ATL.CComCriticalSection* _this)
    {
    }

    /// <summary>
    /// Frees the buffer and zeroes all three fields.
    /// </summary>
    internal unsafe static void ClearArray(ArrayBufferHeader* _this)
    {
        FreeArrayBuffer(_this);
    }

    /// <summary>
    /// Reads the element count from the second int.
    /// </summary>
    internal unsafe static int GetArrayCount(ArrayBufferHeader* _this)
    {
      return *(int*) ((nint) _this + 4);
    }

    /// <summary>
    /// Raises a structured exception with no arguments.
    /// </summary>
    internal unsafe static void RaiseExceptionWithCode(uint dwExceptionCode, uint dwExceptionFlags)
    {
        // Passes zero arguments and a null argument array.
        RaiseException(dwExceptionCode, dwExceptionFlags, 0U, (uint*) 0);
    }

    /// <summary>
    /// Returns a pointer to the 2-byte element at nIndex. For example, index 3 is 6 bytes past the
    /// data pointer. An index below 0 or at or above the count raises an exception.
    /// </summary>
    internal unsafe static ushort* GetArrayElementAt(ArrayBufferHeader* _this, int nIndex)
    {
      // The count is read from +4.
      if (nIndex >= 0 && nIndex < *(int*) ((nint) _this + 4))
        return (ushort*) ((nint) nIndex * 2 + (nint) (*(void**) _this));
      // Raises a structured exception with flags 1.
      RaiseException(3221225612U, 1U, 0U, (uint*) 0);
      // Reached only if execution continues after RaiseException.
      return (ushort*) null;
    }

    /// <summary>
    /// Frees the data pointer if one is held, then zeroes the count and the third int, leaving the
    /// header in the same state as ResetArrayBufferHeader.
    /// </summary>
    internal unsafe static void FreeArrayBuffer(ArrayBufferHeader* _this)
    {
        // Reads the data pointer from offset 0.
        void* ptr0 = *(void**)_this;
        // A null pointer skips free.
        if (ptr0 != (void*) 0)
        {
            // The pointer is released with free, so the buffer must have come from a matching C
            // allocator.
            free(ptr0);
            *(int*)_this = 0;
        }
        *(int*)((nint)_this + 4) = 0;
        *(int*)((nint)_this + 8) = 0;
    }

    /// <summary>
    /// Always returns 0, because DeleteCriticalSection reports nothing.
    /// </summary>
    internal unsafe static int DeleteCriticalSectionHr(ATL.CComCriticalSection* _this)
    {
        // Deletes the section that InitializeCriticalSectionHr set up.
        DeleteCriticalSection((_RTL_CRITICAL_SECTION*)_this);
        // Returns 0.
        return 0;
    }

    /// <summary>
    /// Reads the instance handle from offset 4.
    /// </summary>
    internal unsafe static HINSTANCE__* GetModuleInstance(ATL.CAtlBaseModule* _this)
    {
      return *(HINSTANCE__**) ((nint) _this + 4);
    }

    /// <summary>
    /// Forwards to the C runtime _hypot, which gives sqrt(x² + y²); for example, 3 and 4 give 5.
    /// </summary>
    internal static double hypot(double _X, double _Y)
    {
        return _hypot(_X, _Y);
    }

    /// <summary>
    /// Copies the exception pointer through __ExceptionPtrCopy and returns _this, so calls can be
    /// chained.
    /// </summary>
    internal unsafe static std.exception_ptr* AssignExceptionPtr(std.exception_ptr* _this, std.exception_ptr* _Rhs)
    {
        // Copies _Rhs into _this.
        __ExceptionPtrCopy((void*)_this, (void*)_Rhs);
        // Returns _this.
        return _this;
    }

    /// <summary>
    /// Counts bytes up to the first zero. For example, "abc" gives 3. There is no limit, so the
    /// text must be zero-terminated.
    /// </summary>
    internal unsafe static uint GetNarrowStringLength(sbyte* _First)
    {
        // Starts the scan at the first byte.
        sbyte* _Next1 = _First;
        // Stops at the first zero byte.
        while (*_Next1 != (sbyte) 0)
            ++_Next1 ;
        // The byte distance equals the char count because each narrow char is one byte.
        uint _Result = (uint) ((nint) _Next1 - (nint) _First);
        // Returns the length without the terminator.
        return _Result;
    }

    /// <summary>
    /// A count of 0 returns _First1 without calling memmove; memmove handles overlapping ranges.
    /// </summary>
    internal unsafe static sbyte* CopyNarrowCharsOverlapping(sbyte* _First1, sbyte* _First2, uint _Count)
    {
      return _Count == 0U ? _First1 : (sbyte*) memmove((void*) _First1, (void*) _First2, _Count);
    }

    /// <summary>
    /// Copies one byte.
    /// </summary>
    internal unsafe static void AssignNarrowChar(sbyte* _Left, sbyte* _Right)
    {
        *_Left = *_Right;
    }

    /// <summary>
    /// Has an empty body.
    /// </summary>
    internal unsafe static void ValidateIteratorNoOp(std._Iterator_base0* _this, void* _Right)
    {
    }

    /// <summary>
    /// Copies the first int of the parent container into the iterator; a null parent leaves the
    /// iterator unchanged.
    /// </summary>
    internal unsafe static void AssignIteratorContainer(std._Iterator_base12* _this, std._Container_base12* _Parent)
    {
      // Null parent: return without writing.
      if (_Parent == null)
        return;
      *(int*) _this = *(int*) _Parent;
    }

    /// <summary>
    /// Returns _this unchanged and ignores other, so nothing is copied.
    /// </summary>
    internal unsafe static AssignableValueType* IdentityJuAssignment(AssignableValueType* _this, AssignableValueType* other)
    {
        return _this;
    }
}
