/*
 * Manages the vectors of PresenceInfo (ga, 32-byte elements) and Phone (gb, 28-byte elements).
 * Reallocation allocates new storage and copies the elements into it one by one. It then tidies
 * the old vector, which destroys its elements and frees its block, and only after that stores the
 * three new pointers. A PresenceInfo is copied field by field, with its note going through
 * CopyWideString, and a Phone is copied through CopyPhone.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Passes a default fp tag to the overload that does the work.
	/// </summary>
	internal unsafe static void TakePresenceStorage(std.ga* self, std.ga* _Right) {
		Module1.TakePresenceStorage(self, _Right, default(std.fp));
	}

	internal unsafe static void TakePhoneStorage(std.gb* self, std.gb* _Right) {
		Module1.TakePhoneStorage(self, _Right, default(std.fp));
	}

	/// <summary>
	/// Destroys the elements, frees the storage and leaves the vector empty.
	/// </summary>
	internal unsafe static void TidyPresenceVector(std.ga* self) {
		// Iterators are orphaned before the storage goes. A null first pointer means there is no
		// storage, so nothing is destroyed or freed. Otherwise first to last is destroyed and the
		// whole capacity, not just the size, is given back.
		Module1.ContainerOrphanAll((std._Container_base0*)self);
		PresenceInfo* first = *(PresenceInfo**)self;
		if (first != null) {
			std.gg al;
			Module1.DestroyPresenceRange(first, *(PresenceInfo**)((nint)self + 4), Module1.GetPresenceAllocator((std.gf*)self, &al));
			Module1.DeallocatePresence(&al, first, Module1.PresenceCapacity(self));
		}
		Module1.ClearVectorValHs((std.hs*)self);
	}

	internal unsafe static void TidyPhoneVector(std.gb* self) {
		Module1.ContainerOrphanAll((std._Container_base0*)self);
		Phone* first = *(Phone**)self;
		if (first != null) {
			std.gk al;
			Module1.DestroyPhoneRange(first, *(Phone**)((nint)self + 4), Module1.GetPhoneAllocator((std.gj*)self, &al));
			Module1.DeallocatePhone(&al, first, Module1.PhoneCapacity(self));
		}
		Module1.ClearVectorValHt((std.ht*)self);
	}

	internal unsafe static uint PresenceVectorMaxSize(std.ga* self) {
		std.gg al;
		return Module1.MaxPresenceCount(Module1.GetPresenceAllocator((std.gf*)self, &al));
	}

	internal unsafe static uint PhoneVectorMaxSize(std.gb* self) {
		std.gk al;
		return Module1.MaxPhoneCount(Module1.GetPhoneAllocator((std.gj*)self, &al));
	}

	internal unsafe static void ThrowPresenceVectorTooLong(std.ga* self) {
		fixed (byte* message = "vector<T> too long\0"u8) {
			Module1.ThrowLengthError((sbyte*)message);
		}
	}

	internal unsafe static void ThrowPhoneVectorTooLong(std.gb* self) {
		fixed (byte* message = "vector<T> too long\0"u8) {
			Module1.ThrowLengthError((sbyte*)message);
		}
	}

	/// <summary>
	/// Moves the elements into new storage for _Count of them and frees the old.
	/// </summary>
	internal unsafe static void ReallocatePresenceVector(std.ga* self, uint _Count) {
		std.gg al;
		// _Count must be at least the current size. The copy comes before TidyPresenceVector,
		// which destroys the originals, so if allocation throws the vector is untouched. Example:
		// _Count 4 at address P puts end of storage at P + 128.
		PresenceInfo* ptr = Module1.AllocatePresence(Module1.GetPresenceAllocator((std.gf*)self, &al), _Count);
		PresenceInfo* last = Module1.UninitializedMovePresence(*(PresenceInfo**)self, *(PresenceInfo**)((nint)self + 4), ptr, &al);
		Module1.TidyPresenceVector(self);
		Module1.StorePresencePointer((PresenceInfo**)((nint)self + 8), (PresenceInfo*)((nint)ptr + _Count * 32u));
		Module1.StorePresencePointer((PresenceInfo**)((nint)self + 4), last);
		Module1.StorePresencePointer((PresenceInfo**)self, ptr);
	}

	internal unsafe static void ReallocatePhoneVector(std.gb* self, uint _Count) {
		std.gk al;
		// Same steps with 28-byte elements: _Count 4 at P puts end of storage at P + 112.
		Phone* ptr = Module1.AllocatePhone(Module1.GetPhoneAllocator((std.gj*)self, &al), _Count);
		Phone* last = Module1.UninitializedMovePhone(*(Phone**)self, *(Phone**)((nint)self + 4), ptr, &al);
		Module1.TidyPhoneVector(self);
		Module1.StorePhonePointer((Phone**)((nint)self + 8), (Phone*)((nint)ptr + _Count * 28u));
		Module1.StorePhonePointer((Phone**)((nint)self + 4), last);
		Module1.StorePhonePointer((Phone**)self, ptr);
	}

	/// <summary>
	/// Takes the element pointer held at 0 of the plain iterator.
	/// </summary>
	internal unsafe static void InitPresenceMoveIterator(std.fq* self, std.fr _Iter) {
		*(PresenceInfo**)self = *(PresenceInfo**)(&_Iter);
	}

	internal unsafe static void InitPhoneMoveIterator(std.fs* self, std.ft _Iter) {
		*(Phone**)self = *(Phone**)(&_Iter);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool PresenceMoveIteratorBasesEqual(std.fq* _Left, std.fq* _Right) {
		return Module1.PresenceConstIteratorsEqual((std.gr*)_Left, (std.gr*)_Right);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool PhoneMoveIteratorBasesEqual(std.fs* _Left, std.fs* _Right) {
		return Module1.PhoneConstIteratorsEqual((std.gs*)_Left, (std.gs*)_Right);
	}

	internal unsafe static void ConstructPresenceImpl(std.gp* _Al, PresenceInfo* _Ptr, PresenceInfo* _Val) {
		*(int*)_Ptr = *(int*)_Val;
		Module1.CopyWideString((std.br*)((nint)_Ptr + 4), (std.br*)((nint)_Val + 4));
		*(int*)((nint)_Ptr + 28) = *(int*)((nint)_Val + 28);
	}

	internal unsafe static void ConstructPhoneImpl(std.gq* _Al, Phone* _Ptr, Phone* _Val) {
		Module1.CopyPhone(_Ptr, _Val);
	}

	/// <summary>
	/// The move form copies too, so the source Phone stays as it was.
	/// </summary>
	internal unsafe static void MoveConstructPhoneImpl(std.gq* _Al, Phone* _Ptr, Phone* _Val) {
		Module1.CopyPhone(_Ptr, _Val);
	}

	internal unsafe static void CopyConstructPhoneImpl(std.gq* _Al, Phone* _Ptr, Phone* _Val) {
		Module1.CopyPhone(_Ptr, _Val);
	}

	/// <summary>
	/// Constructs [_First, _Last) at _Dest in turn and returns the end of what it built.
	/// </summary>
	internal unsafe static PresenceInfo* UninitializedMovePresenceImpl(PresenceInfo* _First, PresenceInfo* _Last, PresenceInfo* _Dest, std.gg* _Al, PresenceInfo* __unnamed004, std._Nonscalar_ptr_iterator_tag __unnamed005) {
		// Steps 32 bytes at a time. Example: three elements give a return of _Dest + 96, while an
		// empty range returns _Dest itself.
		for (; (nint)_First != (nint)_Last; _First = (PresenceInfo*)((nint)_First + 32), _Dest = (PresenceInfo*)((nint)_Dest + 32)) {
			Module1.ConstructPresenceAt(_Al, _Dest, _First);
		}
		return _Dest;
	}

	internal unsafe static Phone* UninitializedMovePhoneImpl(Phone* _First, Phone* _Last, Phone* _Dest, std.gk* _Al, Phone* __unnamed004, std._Nonscalar_ptr_iterator_tag __unnamed005) {
		// Steps 28 bytes, so three elements give _Dest + 84.
		for (; (nint)_First != (nint)_Last; _First = (Phone*)((nint)_First + 28), _Dest = (Phone*)((nint)_Dest + 28)) {
			Module1.ConstructPhoneAt(_Al, _Dest, _First);
		}
		return _Dest;
	}
}
