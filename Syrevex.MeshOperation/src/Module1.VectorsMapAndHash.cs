internal partial class Module1
{
    /// <summary>
    /// Appends one float to a vector stored as three 4-byte pointers: first element at offset 0,
    /// one past the last element at offset 4, and end of the allocation at offset 8. The value is
    /// written at the last pointer, and that pointer then moves forward by 4 bytes.
    /// </summary>
    internal static unsafe void FloatVectorPushBack(std.FloatVector* h, float* _Val)
    {
        uint _Mylast = *(uint*)((byte*)h + 4);

        // Detects a value that lives inside this vector's own elements (first <= _Val < last). A
        // reserve could move the buffer and leave such a pointer dangling, so this branch first
        // saves the value's position as an index.
        if ((uint)_Val < _Mylast && *(uint*)h <= (uint)_Val)
        {
            // The byte offset shifted right by 2 gives the element index; for example, _Val at
            // first + 8 gives index 2.
            int _Idx = (int)_Val - *(int*)h >> 2;

            // A full vector (last equals end of allocation) is grown by at least one element
            // before the write. _Mylast was read before this call, so the test uses the state
            // before growth.
            if (_Mylast == *(uint*)((byte*)h + 8))
                VectorReserve(h, 1);

            // Rebuilds the source address from the saved index and the current first pointer, so
            // after a reserve it points into the new buffer; index 2 yields first + 8 again.
            float* _Src = (float*)(_Idx * 4 + *(int*)h);
            // The write target is read again from offset 4 rather than taken from _Mylast, because
            // a reserve can change it.
            float* _Ptr = (float*)*(int*)((byte*)h + 4);
            try
            {
                if (_Ptr != null)
                    *_Ptr = *_Src;
            }
            catch
            {
                delete(_Ptr, _Ptr);
                throw;
            }
            *(int*)((byte*)h + 4) += 4;
        }
        else
        {
            // A value outside the vector is unaffected by the vector's reallocation, so it is read
            // directly after any growth.
            if (_Mylast == *(uint*)((byte*)h + 8))
                VectorReserve(h, 1);

            float* _Ptr = (float*)*(int*)((byte*)h + 4);
            try
            {
                if (_Ptr != null)
                    *_Ptr = *_Val;
            }
            catch
            {
                delete(_Ptr, _Ptr);
                throw;
            }
            *(int*)((byte*)h + 4) += 4;
        }
    }

    /// <summary>
    /// Returns first + 4 * _Pos with no comparison against the size, so _Pos must be below the
    /// element count for the result to address a stored element.
    /// </summary>
    internal static unsafe uint* eho(std.UIntVector* h, uint _Pos)
    {
        return (uint*)((int)(_Pos * 4) + *(int*)h);
    }

    /// <summary>
    /// The map keeps a head node pointer at offset 4; the end iterator is that head node, written
    /// into the one-word iterator.
    /// </summary>
    internal static unsafe std.abh* TreeEnd(std.UIntMap* h, std.abh* i__)
    {
        *(int*)i__ = *(int*)((byte*)h + 4);
        return i__;
    }

    internal static unsafe std.aaq* TreeEnd(std.UIntMap* h, std.aaq* i__)
    {
        *(int*)i__ = *(int*)((byte*)h + 4);
        return i__;
    }

    /// <summary>
    /// Zeroing all three pointers gives an empty vector with no allocation; VectorEmpty then
    /// reports true because first equals last.
    /// </summary>
    internal static unsafe std.ShortVector* VectorConstruct(std.ShortVector* h)
    {
        *(int*)h = 0;
        *(int*)((byte*)h + 4) = 0;
        *(int*)((byte*)h + 8) = 0;
        return h;
    }

    /// <summary>
    /// Frees the buffer when there is one and clears all three pointers, so a second call does
    /// nothing. OrphanAll runs while the buffer is still allocated.
    /// </summary>
    internal static unsafe void VectorDestruct(std.ShortVector* h)
    {
        if (*(int*)h != 0)
        {
            OrphanAll((std._Container_base0*)h);
            delete((void*)*(int*)h);
        }
        *(int*)h = 0;
        *(int*)((byte*)h + 4) = 0;
        *(int*)((byte*)h + 8) = 0;
    }

    /// <summary>
    /// Empty means first and last are equal, whether or not storage is allocated.
    /// </summary>
    internal static unsafe bool VectorEmpty(std.ShortVector* h)
    {
        return *(int*)h == *(int*)((byte*)h + 4);
    }

    /// <summary>
    /// The element address is first + 2 * _Pos, with no range check against the size.
    /// </summary>
    internal static unsafe short* VectorAt(std.ShortVector* h, uint _Pos)
    {
        return (short*)((int)(_Pos * 2) + *(int*)h);
    }

    /// <summary>
    /// Same append as FloatVectorPushBack, but for 2-byte elements. The index shift is therefore 1
    /// and the pointer step is 2.
    /// </summary>
    internal static unsafe void PushBack(std.ShortVector* h, short* _Val)
    {
        uint _Mylast = *(uint*)((byte*)h + 4);

        if ((uint)_Val < _Mylast && *(uint*)h <= (uint)_Val)
        {
            // Same index rule as the float version, but with a shift of 1: _Val at first + 6 gives
            // index 3.
            int _Idx = (int)_Val - *(int*)h >> 1;

            if (_Mylast == *(uint*)((byte*)h + 8))
                VectorReserve(h, 1);

            short* _Src = (short*)(_Idx * 2 + *(int*)h);
            short* _Ptr = (short*)*(int*)((byte*)h + 4);
            try
            {
                if (_Ptr != null)
                    *_Ptr = *_Src;
            }
            catch
            {
                delete(_Ptr, _Ptr);
                throw;
            }
            *(int*)((byte*)h + 4) += 2;
        }
        else
        {
            if (_Mylast == *(uint*)((byte*)h + 8))
                VectorReserve(h, 1);

            short* _Ptr = (short*)*(int*)((byte*)h + 4);
            try
            {
                if (_Ptr != null)
                    *_Ptr = *_Val;
            }
            catch
            {
                delete(_Ptr, _Ptr);
                throw;
            }
            *(int*)((byte*)h + 4) += 2;
        }
    }

    /// <summary>
    /// Iterators in this code are one word holding a node or element pointer, and 0 is their
    /// default value.
    /// </summary>
    internal static unsafe std.aaq* IteratorConstruct(std.aaq* h)
    {
        *(int*)h = 0;
        return h;
    }

    /// <summary>
    /// Compares only the stored pointers, so two iterators are equal exactly when they reference
    /// the same node.
    /// </summary>
    internal static unsafe bool IteratorEquals(std.aaq* h, std.aaq* _Right)
    {
        return *(int*)h == *(int*)_Right;
    }

    /// <summary>
    /// A tree node's value pair starts at offset 12, after the left, parent and right links. Adding
    /// 12 to the node pointer held by the iterator therefore yields the key-value pair.
    /// </summary>
    internal static unsafe std.UIntMapValue* djb(std.abm* h)
    {
        return (std.UIntMapValue*)(*(int*)h + 12);
    }

    internal static unsafe std.abc* VectorConstruct(std.abc* h)
    {
        *(int*)h = 0;
        *(int*)((byte*)h + 4) = 0;
        *(int*)((byte*)h + 8) = 0;
        return h;
    }

    /// <summary>
    /// Same append as FloatVectorPushBack, for 4-byte unsigned elements, growing through
    /// VectorReserve.
    /// </summary>
    internal static unsafe void PushBack(std.abc* h, uint* _Val)
    {
        uint _Mylast = *(uint*)((byte*)h + 4);

        if ((uint)_Val < _Mylast && *(uint*)h <= (uint)_Val)
        {
            // _Val at first + 12 gives index 3 with this shift of 2.
            int _Idx = (int)_Val - *(int*)h >> 2;

            if (_Mylast == *(uint*)((byte*)h + 8))
                VectorReserve(h, 1);

            uint* _Src = (uint*)(_Idx * 4 + *(int*)h);
            uint* _Ptr = (uint*)*(int*)((byte*)h + 4);
            try
            {
                if (_Ptr != null)
                    *(int*)_Ptr = *(int*)_Src;
            }
            catch
            {
                delete(_Ptr, _Ptr);
                throw;
            }
            *(int*)((byte*)h + 4) += 4;
        }
        else
        {
            if (_Mylast == *(uint*)((byte*)h + 8))
                VectorReserve(h, 1);

            uint* _Ptr = (uint*)*(int*)((byte*)h + 4);
            try
            {
                if (_Ptr != null)
                    *(int*)_Ptr = *(int*)_Val;
            }
            catch
            {
                delete(_Ptr, _Ptr);
                throw;
            }
            *(int*)((byte*)h + 4) += 4;
        }
    }

    /// <summary>
    /// Same steps as the ShortVector VectorDestruct: only a non-null buffer is freed, then all
    /// three pointers are zeroed, so a repeated call has nothing left to free.
    /// </summary>
    internal static unsafe void VectorDestruct(std.abc* h)
    {
        if (*(int*)h != 0)
        {
            OrphanAll((std._Container_base0*)h);
            delete((void*)*(int*)h);
        }
        *(int*)h = 0;
        *(int*)((byte*)h + 4) = 0;
        *(int*)((byte*)h + 8) = 0;
    }

    /// <summary>
    /// Size in elements is (last - first) / 4; for first 1000 and last 1016 it returns 4.
    /// </summary>
    internal static unsafe uint VectorSize(std.abc* h)
    {
        return (uint)(*(int*)((byte*)h + 4) - *(int*)h >> 2);
    }

    internal static unsafe uint* VectorAt(std.abc* h, uint _Pos)
    {
        return (uint*)((int)(_Pos * 4) + *(int*)h);
    }

    /// <summary>
    /// Sets the int value for a key, inserting the key when it is missing. Hash nodes hold the next
    /// link at offset 0, the key at 4 and the value at 8, as HashNodeConstruct writes them.
    /// </summary>
    internal static unsafe void HashSetAt(abd* h, uint* key, int* newValue)
    {
        rfHash.HashNode* _Where = HashFindNode((rfHash.HashTable*)h, key);
        // A new node is inserted with value 0 and then overwritten with *newValue, so both paths
        // leave the same value in the node.
        if (_Where == null)
            *(int*)((byte*)HashInsert((rfHash.HashTable*)h, key, 0) + 8) = *newValue;
        else
            *(int*)((byte*)_Where + 8) = *newValue;
    }

    /// <summary>
    /// Returns whether the key is present. *rValue is written only on a hit and is left untouched
    /// on a miss.
    /// </summary>
    internal static unsafe bool HashLookup(abe* h, uint* key, int* rValue)
    {
        rfHash.HashNode* _Where = HashFindNode((rfHash.HashTable*)h, key);
        if (_Where != null)
        {
            *rValue = *(int*)((byte*)_Where + 8);
            return true;
        }
        else
            return false;
    }

    /// <summary>
    /// The begin and end iterators copy the first and last pointers, so iterating from one to the
    /// other visits (last - first) / 4 floats.
    /// </summary>
    internal static unsafe std.abu* VectorBegin(std.FloatVector* h, std.abu* i__)
    {
        *(int*)i__ = *(int*)h;
        return i__;
    }

    internal static unsafe std.abu* VectorEnd(std.FloatVector* h, std.abu* i__)
    {
        *(int*)i__ = *(int*)((byte*)h + 4);
        return i__;
    }

    /// <summary>
    /// Stores into the iterator the node pointer that eie returns for the key, and returns the same
    /// iterator so calls can be chained.
    /// </summary>
    internal static unsafe std.abh* djq(std.UIntMap* h, std.abh* i__, uint* _Keyval)
    {
        *(int*)i__ = (int)eie(h, _Keyval);
        return i__;
    }

    internal static unsafe std.aaq* djq(std.UIntMap* h, std.aaq* i__, uint* _Keyval)
    {
        *(int*)i__ = (int)dlg(h, _Keyval);
        return i__;
    }

    /// <summary>
    /// Frees every node of the subtree at _Rootnode. Recursion handles each right subtree, while
    /// the left spine is walked in a loop, so recursion depth grows only with right links. Nil
    /// nodes are marked by a nonzero byte at offset 21 and are never deleted.
    /// </summary>
    internal static unsafe void TreeErase(std.UIntMap* h, std.aby._Node* _Rootnode)
    {
        std.aby._Node* _Root;
        _Root = _Rootnode;
        if (*((sbyte*)_Rootnode + 21) == 0)
            do
            {
                TreeErase(h, (std.aby._Node*)*(int*)((byte*)_Root + 8));
                // The left link is read before the node is freed; reading it after delete would
                // touch released memory.
                _Root = (std.aby._Node*)*(int*)_Root;
                delete(_Rootnode);
                _Rootnode = _Root;
            } while (*((sbyte*)_Root + 21) == 0);
    }

    /// <summary>
    /// These three accessors return slots of the head node: offset 0 for the left link, 8 for the
    /// right and 4 for the parent, matching NodeLeft, NodeRight and NodeParent. Each returns the
    /// slot's address, so a caller can both read and replace the stored pointer.
    /// </summary>
    internal static unsafe std.aby._Node** TreeLmost(std.UIntMap* h)
    {
        return (std.aby._Node**)*(int*)((byte*)h + 4);
    }

    internal static unsafe std.aby._Node** TreeRmost(std.UIntMap* h)
    {
        return (std.aby._Node**)(*(int*)((byte*)h + 4) + 8);
    }

    internal static unsafe std.aby._Node** TreeRoot(std.UIntMap* h)
    {
        return (std.aby._Node**)(*(int*)((byte*)h + 4) + 4);
    }

    internal static unsafe void djw(std.abz* h)
    {
        delete((void*)*(int*)((byte*)h + 4));
    }

    /// <summary>
    /// The key is the first 4 bytes of the value pair at offset 12, which is why NodeKey and
    /// NodeValue return the same address under different types.
    /// </summary>
    internal static unsafe uint* NodeKey(std.aby._Node* _Pnode)
    {
        return (uint*)((byte*)_Pnode + 12);
    }

    internal static unsafe std.UIntMapAllocator* TrivialConstruct(std.UIntMapAllocator* h)
    {
        return h;
    }

    /// <summary>
    /// Strict less-than on unsigned values, so equal keys compare false in both directions.
    /// </summary>
    internal static unsafe bool Less(std.less* h, uint* _Left, uint* _Right)
    {
        return *_Left < *_Right;
    }

    internal static unsafe std.aca* VectorBegin(std.ShortVector* h, std.aca* i__)
    {
        *(int*)i__ = *(int*)h;
        return i__;
    }

    internal static unsafe std.aca* VectorEnd(std.ShortVector* h, std.aca* i__)
    {
        *(int*)i__ = *(int*)((byte*)h + 4);
        return i__;
    }

    /// <summary>
    /// True only for first &lt;= _Ptr &lt; last. A pointer exactly at last, or any pointer tested
    /// against an empty vector, gives false.
    /// </summary>
    internal static unsafe bool VectorInside(std.ShortVector* h, short* _Ptr)
    {
        int i__;
        if ((uint)_Ptr >= *(uint*)((byte*)h + 4) || *(uint*)h > (uint)_Ptr)
            i__ = 0;
        else
            i__ = 1;
        return (byte)i__ != 0;
    }

    /// <summary>
    /// Same steps as VectorDestruct: the vector is left empty and unallocated.
    /// </summary>
    internal static unsafe void VectorTidy(std.ShortVector* h)
    {
        if (*(int*)h != 0)
        {
            OrphanAll((std._Container_base0*)h);
            delete((void*)*(int*)h);
        }
        *(int*)h = 0;
        *(int*)((byte*)h + 4) = 0;
        *(int*)((byte*)h + 8) = 0;
    }

    /// <summary>
    /// Empty body, so calls have no effect.
    /// </summary>
    internal static unsafe void dkg(std.ShortVector* h, short* i__, short* m)
    {
    }

    /// <summary>
    /// Sets the three pointers to 0; the allocator argument is not stored.
    /// </summary>
    internal static unsafe std.acb* ConstructWithAllocator(std.acb* h, std.ShortAllocator* _Al)
    {
        *(int*)h = 0;
        *(int*)((byte*)h + 4) = 0;
        *(int*)((byte*)h + 8) = 0;
        return h;
    }

    internal static unsafe void EmptyDestructor(std.acb* h)
    {
    }

    internal static unsafe std.ShortAllocator* TrivialConstruct(std.ShortAllocator* h)
    {
        return h;
    }

    internal static unsafe std.ShortAllocator* TrivialConstruct(std.ShortAllocator* h, std.ShortAllocator* i__)
    {
        return h;
    }

    /// <summary>
    /// Stores the node pointer only; the container argument is not recorded.
    /// </summary>
    internal static unsafe std.aaq* IteratorConstruct(std.aaq* h, std.aby._Node* _Pnode, std.abz* _Plist)
    {
        *(int*)h = (int)_Pnode;
        return h;
    }

    internal static unsafe std.abm* IteratorConstruct(std.abm* h)
    {
        *(int*)h = 0;
        return h;
    }

    internal static unsafe std.UIntMapValue* dkl(std.abm* h)
    {
        return (std.UIntMapValue*)(*(int*)h + 12);
    }

    internal static unsafe std.aby._Node* IteratorNode(std.abm* h)
    {
        return (std.aby._Node*)*(int*)h;
    }

    internal static unsafe std.abh* IteratorConstruct(std.abh* h, std.aby._Node* _Pnode, std.abz* _Plist)
    {
        *(int*)h = (int)_Pnode;
        return h;
    }

    internal static unsafe std.UIntMapValue* dko(std.abh* h)
    {
        return (std.UIntMapValue*)(*(int*)h + 12);
    }

    /// <summary>
    /// Copies the key and then the mapped value into the 8-byte pair; pair offsets 0 and 4 sit at
    /// node offsets 12 and 16.
    /// </summary>
    internal static unsafe std.UIntMapValue* PairConstruct(std.UIntMapValue* h, uint* _Val1, uint* _Val2)
    {
        *(int*)h = *(int*)_Val1;
        *(int*)((byte*)h + 4) = *(int*)_Val2;
        return h;
    }

    internal static unsafe bool VectorInside(std.abc* h, uint* _Ptr)
    {
        int i__;
        if ((uint)_Ptr >= *(uint*)((byte*)h + 4) || *(uint*)h > (uint)_Ptr)
            i__ = 0;
        else
            i__ = 1;
        return (byte)i__ != 0;
    }

    internal static unsafe void VectorTidy(std.abc* h)
    {
        if (*(int*)h != 0)
        {
            OrphanAll((std._Container_base0*)h);
            delete((void*)*(int*)h);
        }
        *(int*)h = 0;
        *(int*)((byte*)h + 4) = 0;
        *(int*)((byte*)h + 8) = 0;
    }

    internal static unsafe void dkt(std.abc* h, uint* i__, uint* m)
    {
    }

    internal static unsafe std.acc* ConstructWithAllocator(std.acc* h, std.UIntAllocator* _Al)
    {
        *(int*)h = 0;
        *(int*)((byte*)h + 4) = 0;
        *(int*)((byte*)h + 8) = 0;
        return h;
    }

    internal static unsafe void EmptyDestructor(std.acc* h)
    {
    }

    internal static unsafe std.UIntAllocator* TrivialConstruct(std.UIntAllocator* h)
    {
        return h;
    }

    internal static unsafe std.UIntAllocator* TrivialConstruct(std.UIntAllocator* h, std.UIntAllocator* i__)
    {
        return h;
    }

    internal static unsafe rfHash.HashNode* HashFind(rfHash.HashTable* h, uint* _Key)
    {
        return HashFindNode(h, _Key);
    }

    /// <summary>
    /// Node layout used by these accessors: left at 0, parent at 4, right at 8, value at 12, color
    /// byte at 20 and nil flag byte at 21.
    /// </summary>
    internal static unsafe sbyte* NodeIsnil(std.aby._Node* _Pnode)
    {
        return (sbyte*)((byte*)_Pnode + 21);
    }

    internal static unsafe std.aby._Node** NodeLeft(std.aby._Node* _Pnode)
    {
        return (std.aby._Node**)_Pnode;
    }

    internal static unsafe std.aby._Node** NodeParent(std.aby._Node* _Pnode)
    {
        return (std.aby._Node**)((byte*)_Pnode + 4);
    }

    internal static unsafe std.aby._Node** NodeRight(std.aby._Node* _Pnode)
    {
        return (std.aby._Node**)((byte*)_Pnode + 8);
    }

    internal static unsafe std.UIntMapValue* NodeValue(std.aby._Node* _Pnode)
    {
        return (std.UIntMapValue*)((byte*)_Pnode + 12);
    }

    internal static unsafe std.UIntMapAllocator* TrivialConstruct(std.UIntMapAllocator* h, std.UIntMapAllocator* i__)
    {
        return h;
    }

    internal static unsafe void NodeDeallocate(std.NodeAllocator* h, std.aby._Node* _Ptr, uint __unnamed001)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Capacity in elements is (end - first) / 2, while size is (last - first) / 2.
    /// </summary>
    internal static unsafe uint VectorCapacity(std.ShortVector* h)
    {
        return (uint)(*(int*)((byte*)h + 8) - *(int*)h >> 1);
    }

    internal static unsafe uint VectorSize(std.ShortVector* h)
    {
        return (uint)(*(int*)((byte*)h + 4) - *(int*)h >> 1);
    }

    internal static unsafe uint VectorMaxSize(std.ShortVector* h)
    {
        return 2147483647;
    }

    internal static unsafe void dlt(std.ShortVector* h, short* _First, short* _Last)
    {
    }

    /// <summary>
    /// Computes a new element capacity of at least _Count. The current capacity grows by half, so
    /// 10 becomes 15. If that would pass 2147483647, the geometric value drops to 0 and the result
    /// falls back to _Count. Capacity 10 with _Count 20 returns 20; capacity 10 with _Count 12
    /// returns 15.
    /// </summary>
    internal static unsafe uint VectorGrowTo(std.ShortVector* h, uint _Count)
    {
        uint _Ans;

        uint _Newcapacity = (uint)(*(int*)((byte*)h + 8) - *(int*)h >> 1);
        uint _Geometric = _Newcapacity >> 1;
        // The subtraction tests for overflow before adding: capacity + capacity / 2 fits only when
        // capacity <= max - capacity / 2.
        if (unchecked(2147483647 - _Geometric) < _Newcapacity)
            _Ans = 0;
        else
            _Ans = _Geometric + _Newcapacity;

        uint _Newcapacity_1;

        if (_Ans < _Count)
            _Newcapacity_1 = _Count;
        else
            _Newcapacity_1 = _Ans;

        return _Newcapacity_1;
    }

    /// <summary>
    /// The size argument is ignored; delete releases the block by its pointer alone.
    /// </summary>
    internal static unsafe void ShortDeallocate(std.ShortAllocator* h, short* _Ptr, uint __unnamed001)
    {
        delete(_Ptr);
    }

    internal static unsafe std.UIntMapValue* dlx(std.aaq* h)
    {
        return (std.UIntMapValue*)(*(int*)h + 12);
    }

    internal static unsafe std.abm* IteratorConstruct(std.abm* h, std.aby._Node* _Pnode, std.abz* _Plist)
    {
        *(int*)h = (int)_Pnode;
        return h;
    }

    internal static unsafe std.ach* PairConstruct(std.ach* h, uint* _Val1, uint* _Val2)
    {
        *(int*)h = *(int*)_Val1;
        *(int*)((byte*)h + 4) = *(int*)_Val2;
        return h;
    }

    internal static unsafe uint VectorCapacity(std.abc* h)
    {
        return (uint)(*(int*)((byte*)h + 8) - *(int*)h >> 2);
    }

    internal static unsafe uint VectorMaxSize(std.abc* h)
    {
        return 1073741823;
    }

    /// <summary>
    /// Empty body, so calls have no effect.
    /// </summary>
    internal static unsafe void dmc(std.abc* h, uint* _First, uint* _Last)
    {
    }

    /// <summary>
    /// Same growth rule as the 2-byte VectorGrowTo, for 4-byte elements. The ceiling is 1073741823,
    /// so the byte size still fits in 32 bits.
    /// </summary>
    internal static unsafe uint VectorGrowTo(std.abc* h, uint _Count)
    {
        uint _Ans;
        uint _Newcapacity = (uint)(*(int*)((byte*)h + 8) - *(int*)h >> 2);
        uint _Geometric = _Newcapacity >> 1;
        // For example, capacity 800000000 has half 400000000. Since 1073741823 - 400000000 =
        // 673741823 is below 800000000, the result is _Count.
        if (unchecked(1073741823 - _Geometric) < _Newcapacity)
            _Ans = 0;
        else
            _Ans = _Geometric + _Newcapacity;

        uint _Newcapacity_1;

        if (_Ans < _Count)
            _Newcapacity_1 = _Count;
        else
            _Newcapacity_1 = _Ans;

        return _Newcapacity_1;
    }

    internal static unsafe void UIntDeallocate(std.UIntAllocator* h, uint* _Ptr, uint __unnamed001)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Both HashConstruct overloads delegate to HashBaseConstruct and return the same pointer they
    /// were given.
    /// </summary>
    internal static unsafe rfHash.abf* HashConstruct(rfHash.abf* h, rfHash.HashTraits* _Traits, acj* _Al)
    {
        HashBaseConstruct((rfHash.HashTableBase*)h, _Traits, _Al);
        return h;
    }

    /// <summary>
    /// The table is empty when the fields at offsets 76 and 8 are equal. HashCount returns their
    /// difference as the count.
    /// </summary>
    internal static unsafe bool HashEmpty(rfHash.HashTable* h)
    {
        return *(int*)((byte*)h + 76) - *(int*)((byte*)h + 8) == 0;
    }

    /// <summary>
    /// Reports whether the table is sparse enough to shrink. It needs at least 17 buckets (offset
    /// 4) and a positive factor (offset 16, set by HashSetRebuildControl). It then compares the
    /// value at offset 0, divided by the bucket count, against that factor. With 20 buckets, factor
    /// 0.5 and value 8, 0.4 &lt; 0.5 gives true.
    /// </summary>
    internal static unsafe bool HashShouldShrink(rfHash.HashTable* h)
    {
        uint _Num_buckets = *(uint*)((byte*)h + 4);
        // A factor of 0 (rebuild control 0) turns shrinking off, and tables with fewer than 17
        // buckets never shrink.
        if (_Num_buckets >= 17U && !(*(double*)((byte*)h + 16) <= 0d))
        {
            int _Tmp_1;
            if ((double)*(uint*)h / (double)_Num_buckets < *(double*)((byte*)h + 16))
                _Tmp_1 = 1;
            else
                _Tmp_1 = 0;

            return (byte)_Tmp_1 != 0;
        }
        else
            return false;
    }

    internal static unsafe bool HashRebuild(rfHash.HashTable* h)
    {
        // The target bucket count is buckets * factor * 2, truncated to uint: 100 buckets with
        // factor 0.5 give 100, and with factor 0.2 give 40.
        uint _Num_buckets = (uint)(*(uint*)((byte*)h + 4) * *(double*)((byte*)h + 16) * 2d);
        return HashRebuild(h, _Num_buckets);
    }

    internal static unsafe void dmm(rfHash.HashTableBase* h, rfHash.HashNode* _AssocPtr)
    {
    }

    /// <summary>
    /// Both overloads take the key modulo the bucket count at offset 0 of the base; the node
    /// overload reads the key at node offset 4. HashTraitsHash returns the key unchanged, so a node
    /// and its key land in the same bucket: key 23 with 7 buckets gives bucket 2. A bucket count of
    /// 0 makes the uint modulo throw DivideByZeroException.
    /// </summary>
    internal static unsafe uint HashBucketIndex(rfHash.HashTableBase* h, rfHash.HashNode* _Val)
    {
        return *(uint*)((byte*)_Val + 4) % *(uint*)h;
    }

    internal static unsafe uint HashBucketIndex(rfHash.HashTableBase* h, uint* _Key)
    {
        return *_Key % *(uint*)h;
    }

    /// <summary>
    /// Maps the rebuild setting to the factor read by HashShouldShrink and HashRebuild. Value 0
    /// stores 0, which turns the shrink check off. Values 1 and 3 give 0.2 and 0.7, and any other
    /// value gives 0.5.
    /// </summary>
    internal static unsafe void HashSetRebuildControl(rfHash.HashTableBase* h, RFHASH_REBUILD_CONTROL rc)
    {
        switch (rc)
        {
            case (RFHASH_REBUILD_CONTROL)0:
                *(double*)((byte*)h + 16) = 0d;
                break;
            case (RFHASH_REBUILD_CONTROL)1:
                *(double*)((byte*)h + 16) = 0.2d;
                break;
            case (RFHASH_REBUILD_CONTROL)3:
                *(double*)((byte*)h + 16) = 0.7d;
                break;
            default:
                *(double*)((byte*)h + 16) = 0.5d;
                break;
        }
    }

    /// <summary>
    /// Links the node in front of _Next, copies the key and sets the value to 0; HashSetAt and
    /// HashLookup read that value at offset 8.
    /// </summary>
    internal static unsafe rfHash.HashNode* HashNodeConstruct(rfHash.HashNode* h, uint* _Key, rfHash.HashNode* _Next)
    {
        *(int*)h = (int)_Next;
        *(int*)((byte*)h + 4) = *(int*)_Key;
        *(int*)((byte*)h + 8) = 0;
        return h;
    }

    internal static unsafe acj* TrivialConstruct(acj* h)
    {
        return h;
    }

    internal static unsafe void EmptyDestructor(acj* h)
    {
    }

    internal static unsafe rfHash.HashTraits* TrivialConstruct(rfHash.HashTraits* h)
    {
        return h;
    }

    /// <summary>
    /// Keys are equal exactly when their uint values match, so equal keys also get equal hashes
    /// from HashTraitsHash.
    /// </summary>
    internal static unsafe bool HashTraitsKeysEqual(rfHash.HashTraits* h, uint* _Keyval1, uint* _Keyval2)
    {
        return *_Keyval1 == *_Keyval2;
    }

    /// <summary>
    /// Every Lary destruct overload ends in __RFLaryClearBlocks on the array struct; the ace and
    /// acf overloads first cast to the typed pointer.
    /// </summary>
    internal static unsafe void LaryDestruct(ace* h)
    {
        LaryClearBlocks((HashNodePtrLary*)h);
    }

    internal static unsafe void LaryDestruct(HashNodePtrLary* h)
    {
        LaryClearBlocks(h);
    }

    internal static unsafe void LaryClearBlocks(acf* h)
    {
        __RFLaryClearBlocks((RFArrayStruct*)h);
    }

    internal static unsafe void LaryDestruct(HashNodeLary* h)
    {
        LaryClearBlocks(h);
    }

    internal static unsafe void LaryClearBlocks(HashNodeLary* h)
    {
        __RFLaryClearBlocks((RFArrayStruct*)h);
    }

    /// <summary>
    /// Vector iterators hold only the element pointer; the container argument is not stored.
    /// </summary>
    internal static unsafe std.abu* IteratorConstruct(std.abu* h, float* _Parg, std._Container_base0* _Pvector)
    {
        *(int*)h = (int)_Parg;
        return h;
    }

    internal static unsafe bool IteratorNotEquals(std.aap* h, std.aap* _Right)
    {
        return *(int*)h != *(int*)_Right;
    }

    internal static unsafe std.aca* IteratorConstruct(std.aca* h, short* _Parg,
        std._Container_base0* _Pvector)
    {
        *(int*)h = (int)_Parg;
        return h;
    }

    internal static unsafe bool IteratorNotEquals(std.aar* h, std.aar* _Right)
    {
        return *(int*)h != *(int*)_Right;
    }

    internal static unsafe sbyte* NodeColor(std.aby._Node* _Pnode)
    {
        return (sbyte*)((byte*)_Pnode + 20);
    }

    internal static unsafe std.aby* ConstructWithAllocator(std.aby* h, std.less* _Parg, std.UIntMapAllocator* _Al)
    {
        return h;
    }

    /// <summary>
    /// The allocate helpers forward the count to AllocateNodes, AllocateShorts or AllocateUInts
    /// with a second argument of 0; the allocator instance is not used.
    /// </summary>
    internal static unsafe std.aby._Node* NodeAllocate(std.NodeAllocator* h, uint _Count)
    {
        return AllocateNodes(_Count, 0);
    }

    internal static unsafe short* ShortAllocate(std.ShortAllocator* h, uint _Count)
    {
        return AllocateShorts(_Count, 0);
    }

    /// <summary>
    /// Same ceilings as VectorMaxSize for each element type.
    /// </summary>
    internal static unsafe uint ShortMaxSize(std.ShortAllocator* h)
    {
        return 2147483647;
    }

    internal static unsafe bool IteratorNotEquals(std.aaq* h, std.aaq* _Right)
    {
        return *(int*)h != *(int*)_Right;
    }

    internal static unsafe uint* UIntAllocate(std.UIntAllocator* h, uint _Count)
    {
        return AllocateUInts(_Count, 0);
    }

    internal static unsafe uint UIntMaxSize(std.UIntAllocator* h)
    {
        return 1073741823;
    }

    internal static unsafe rfHash.HashTable* HashConstruct(rfHash.HashTable* h, rfHash.HashTraits* _Parg, acj* _Al)
    {
        HashBaseConstruct((rfHash.HashTableBase*)h, _Parg, _Al);
        return h;
    }

    /// <summary>
    /// The count is the field at offset 76 minus the field at offset 8; it is 0 exactly when
    /// HashEmpty returns true.
    /// </summary>
    internal static unsafe uint HashCount(rfHash.HashTable* h)
    {
        return (uint)(*(int*)((byte*)h + 76) - *(int*)((byte*)h + 8));
    }

    internal static unsafe aco* TrivialConstruct(aco* h)
    {
        return h;
    }

    internal static unsafe uint HashTraitsHash(rfHash.HashTraits* h, uint* _Keyval)
    {
        return *_Keyval;
    }

    internal static unsafe bool EqualTo(std.equal_to* h, uint* _Left, uint* _Right)
    {
        return *_Left == *_Right;
    }

    /// <summary>
    /// Forwards to the HashNodePtrLary overload by reinterpreting the pointer.
    /// </summary>
    internal static unsafe void LarySetSize(ace* h, uint _NewSize, rfHash.HashNode** _InitVal)
    {
        LarySetSize((HashNodePtrLary*)h, _NewSize, _InitVal);
    }

    internal static unsafe void LaryClearBlocks(HashNodePtrLary* h)
    {
        __RFLaryClearBlocks((RFArrayStruct*)h);
    }

    internal static unsafe void LaryDestruct(acf* h)
    {
        LaryClearBlocks((HashNodeLary*)h);
    }

    /// <summary>
    /// Empty body, so calls have no effect.
    /// </summary>
    internal static unsafe void LaryDestroyItem(HashNodeLary* h, rfHash.HashNode* _Ptr)
    {
    }

    internal static unsafe std.aap* IteratorConstruct(std.aap* h, float* _Parg, std._Container_base0* _Pvector)
    {
        *(int*)h = (int)_Parg;
        return h;
    }

    internal static unsafe bool IteratorEquals(std.aap* h, std.aap* _Right)
    {
        return *(int*)h == *(int*)_Right;
    }

    internal static unsafe std.aar* IteratorConstruct(std.aar* h, short* _Parg,
        std._Container_base0* _Pvector)
    {
        *(int*)h = (int)_Parg;
        return h;
    }

    internal static unsafe bool IteratorEquals(std.aar* h, std.aar* _Right)
    {
        return *(int*)h == *(int*)_Right;
    }

    internal static unsafe std.acq* doe(std.acq* h, std.less _Parg)
    {
        return h;
    }

    /// <summary>
    /// Calls doo on the same pointer reinterpreted as abm, then returns it; aaq and abm iterators
    /// each hold one node pointer.
    /// </summary>
    internal static unsafe std.aaq* dnj(std.aaq* h)
    {
        doo((std.abm*)h);
        return h;
    }

    /// <summary>
    /// Returns the smallest prime strictly greater than _N, or 2 for inputs below 2. Odd candidates
    /// are tested against 3 and 5, then trial-divided by numbers coprime to 30 starting at 7 (7,
    /// 11, 13, 17, 19, 23, 29, 31, then steps of 30). For example, 2 gives 3, 7 gives 11 and 48
    /// gives 53.
    /// </summary>
    internal static uint NextPrime(uint _N)
    {
        if (_N < 2)
            return 2;

        // The search starts at _N + 1 and moves up to the next odd value, so _N itself is never
        // returned.
        _N = unchecked(_N + 1);
        if ((_N & 1U) == 0)
            _N = unchecked(_N + 1);

        // Each pass either breaks or returns on a prime, or falls through to try the next odd
        // candidate.
        while (_N > 2)
        {
            if ((_N & 1U) != 0)
            {
                if (_N <= 3)
                    break;
                if (_N % 3 != 0)
                {
                    if (_N <= 5)
                        break;
                    if (_N % 5 != 0)
                    {
                        uint _I;
                        _I = 7;

                        // Candidates below 49 that pass the 2, 3 and 5 tests are prime, for
                        // example 11, 13 and 47.
                        if (_N < _I * _I)
                            break;

                        // The loop leaves by break when a divisor is found, which sends control to
                        // the +2 step. A candidate with no divisor up to its square root is
                        // returned from inside the loop. For 53, divisors 7 through 31 all fail;
                        // _I then becomes 37, and 37 * 37 > 53 returns 53.
                        while (_N % _I != 0)
                        {
                            // The offsets 4, 2, 4, 2, 4, 6, 2 and the 6 below sum to 30, so each
                            // pass covers one turn of the wheel with eight trial divisors.
                            if (_N % (_I = unchecked(_I + 4)) == 0
                                || _N % (_I = unchecked(_I + 2)) == 0
                                || _N % (_I = unchecked(_I + 4)) == 0
                                || _N % (_I = unchecked(_I + 2)) == 0
                                || _N % (_I = unchecked(_I + 4)) == 0
                                || _N % (_I = unchecked(_I + 6)) == 0
                                || _N % (_I = unchecked(_I + 2)) == 0)
                                break;

                            _I = unchecked(_I + 6);
                            if (unchecked(_I * _I) > _N)
                                return _N;
                        }
                    }
                }
            }

            _N = unchecked(_N + 2);
        }

        return _N;
    }

    internal static unsafe void LaryDestroyItem(HashNodePtrLary* h, rfHash.HashNode** _Ptr)
    {
    }

    /// <summary>
    /// Reads the uint at offset 8 of the lary struct.
    /// </summary>
    internal static unsafe uint LarySize(acf* h)
    {
        return *(uint*)((byte*)h + 8);
    }

    internal static unsafe void dom(std.aap* h, std.aap* i__)
    {
    }

    internal static unsafe void don(std.aar* h, std.aar* i__)
    {
    }

    /// <summary>
    /// Primality test using the same 30-wheel as NextPrime. Inputs 0, 1 and 2 all return true here.
    /// </summary>
    internal static bool IsPrime(uint _N)
    {
        if (_N <= 2)
            return true;
        if ((_N & 1U) == 0)
            return false;
        if (_N <= 3)
            return true;
        if (_N % 3 == 0)
            return false;
        if (_N <= 5)
            return true;
        if (_N % 5 == 0)
            return false;

        uint _I;
        _I = 7;

        if (_N < _I * _I)
            return true;

        // Unlike NextPrime, the first divisor is tested inside the condition, so each pass checks
        // _I plus seven wheel steps. 49 returns false at divisor 7, while 53 clears 7 through 31
        // and exits once _I reaches 37.
        do
        {
            if (0U == _N % _I
            || 0U == _N % (_I = unchecked(_I + 4))
            || 0U == _N % (_I = unchecked(_I + 2))
            || 0U == _N % (_I = unchecked(_I + 4))
            || 0U == _N % (_I = unchecked(_I + 2))
            || 0U == _N % (_I = unchecked(_I + 4))
            || 0U == _N % (_I = unchecked(_I + 6))
            || 0U == _N % (_I = unchecked(_I + 2)))
                return false;

            _I = unchecked(_I + 6);
        }
        while (unchecked(_I * _I) <= _N);

        return true;
    }

    /// <summary>
    /// Sets up a lary of 4-byte elements, one pointer each, passing uLmpSize and false through to
    /// _RFLaryInitStruct.
    /// </summary>
    internal static unsafe ace* LaryConstruct(ace* h, uint uLmpSize)
    {
        _RFLaryInitStruct(4, uLmpSize, false, (RFArrayStruct*)h);
        return h;
    }

    /// <summary>
    /// When the byte at offset 36 and the int at offset 28 are both 0, returns 1 shifted left by
    /// the value E at offset 32, with E of 0 giving 0. Otherwise returns E times the int at offset
    /// 16. E = 4 gives 16 on the first path; E = 3 with a field of 256 gives 768 on the second.
    /// </summary>
    internal static unsafe uint dor(HashNodePtrLary* h)
    {

        uint i__;
        if (*((byte*)h + 36) == 0 && *(int*)((byte*)h + 28) == 0)
        {
            uint _E = *(uint*)((byte*)h + 32);
            int _Tmp_1;

            if (_E == 0)
                _Tmp_1 = 0;
            else
                _Tmp_1 = 1 << (int)_E;

            i__ = (uint)_Tmp_1;
        }
        else
            i__ = unchecked((uint)(*(int*)((byte*)h + 32) * *(int*)((byte*)h + 16)));

        return i__;
    }

    /// <summary>
    /// Copies the node pointer into the slot only when the slot address is non-null.
    /// </summary>
    internal static unsafe void LaryConstructItem(HashNodePtrLary* h, rfHash.HashNode** _Ptr, rfHash.HashNode** _Val)
    {

        if (_Ptr != null)
            *_Ptr = *_Val;
    }

    /// <summary>
    /// Same computation as dor, applied to the 12-byte node lary.
    /// </summary>
    internal static unsafe uint dou(HashNodeLary* h)
    {

        uint i__;
        if (*((byte*)h + 36) == 0 && *(int*)((byte*)h + 28) == 0)
        {
            uint _E = *(uint*)((byte*)h + 32);
            int _Tmp_1;

            if (_E == 0)
                _Tmp_1 = 0;
            else
                _Tmp_1 = 1 << (int)_E;

            i__ = (uint)_Tmp_1;
        }
        else
            i__ = unchecked((uint)(*(int*)((byte*)h + 32) * *(int*)((byte*)h + 16)));

        return i__;
    }

    /// <summary>
    /// Same 4-byte element setup as the ace overload.
    /// </summary>
    internal static unsafe HashNodePtrLary* LaryConstruct(HashNodePtrLary* h, uint _LmpSize)
    {
        _RFLaryInitStruct(4, _LmpSize, false, (RFArrayStruct*)h);
        return h;
    }

    /// <summary>
    /// Elements are 12 bytes, matching the hash node layout written by HashNodeConstruct. The ace
    /// and HashNodePtrLary overloads use 4-byte elements.
    /// </summary>
    internal static unsafe HashNodeLary* LaryConstruct(HashNodeLary* h, uint _LmpSize)
    {
        _RFLaryInitStruct(12, _LmpSize, false, (RFArrayStruct*)h);
        return h;
    }

}
