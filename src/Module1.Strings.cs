/*
 * Manages the narrow (bj) and wide (br) strings that PresenceInfo notes are kept in. A string
 * holds its chars in its own buffer while the capacity at 20 is 15 narrow or 7 wide, and otherwise
 * holds a heap block pointer at 0. RegrowNarrow and RegrowWide move a string to a larger block and
 * use TidyNarrow and TidyWide to free the old one. SetNarrowSize and SetWideSize always write a
 * terminator after the last char.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// npos: as a count, all the rest of the string.
	/// </summary>
	internal const uint npos = uint.MaxValue;

	/// <summary>
	/// Writes a zero char right after the new size, so the capacity must be at least _Newsize.
	/// </summary>
	internal unsafe static void SetNarrowSize(std.bj* self, uint _Newsize) {
		*(uint*)((nint)self + 16) = _Newsize;
		*(Module1.NarrowPtrMutable((std.cu*)self) + _Newsize) = 0;
	}

	internal unsafe static void SetWideSize(std.br* self, uint _Newsize) {
		*(uint*)((nint)self + 16) = _Newsize;
		*(Module1.WidePtrMutable((std.dc*)self) + _Newsize) = 0;
	}

	/// <summary>
	/// When built and on the heap, the first _Newsize chars move back into the buffer and the heap
	/// block is freed. The string is left in its buffer either way.
	/// </summary>
	internal unsafe static void TidyNarrow(std.bj* self, [MarshalAs(UnmanagedType.U1)] bool _Built, uint _Newsize) {
		// A capacity of 16 or more means the chars are on the heap. The pointer is read before
		// NarrowCopy overwrites it with the chars, and _Newsize must then be 15 or less to fit the
		// buffer. The block held capacity + 1 chars, counting the terminator.
		if (_Built && 16u <= *(uint*)((nint)self + 20)) {
			sbyte* ptr = *(sbyte**)self;
			Module1.NarrowCopy((sbyte*)self, ptr, _Newsize);
			std.cr al;
			Module1.DeallocateNarrowCr(Module1.GetNarrowAllocator((std.cq*)self, &al), ptr, *(uint*)((nint)self + 20) + 1u);
		}
		*(uint*)((nint)self + 20) = 15u;
		Module1.SetNarrowSize(self, _Newsize);
	}

	internal unsafe static void TidyWide(std.br* self, [MarshalAs(UnmanagedType.U1)] bool _Built, uint _Newsize) {
		// Same as TidyNarrow with a threshold of 8, since the 16-byte buffer holds 7 wide chars
		// and the terminator.
		if (_Built && 8u <= *(uint*)((nint)self + 20)) {
			ushort* ptr = *(ushort**)self;
			Module1.WideCopy((ushort*)self, ptr, _Newsize);
			std.cz al;
			Module1.DeallocateWideCz(Module1.GetWideAllocator((std.cy*)self, &al), ptr, *(uint*)((nint)self + 20) + 1u);
		}
		*(uint*)((nint)self + 20) = 7u;
		Module1.SetWideSize(self, _Newsize);
	}

	internal unsafe static void ThrowNarrowOutOfRange(std.bj* self) {
		fixed (byte* message = "invalid string position\0"u8) {
			Module1.ThrowOutOfRange((sbyte*)message);
		}
	}

	internal unsafe static void ThrowWideOutOfRange(std.br* self) {
		fixed (byte* message = "invalid string position\0"u8) {
			Module1.ThrowOutOfRange((sbyte*)message);
		}
	}

	internal unsafe static void ThrowNarrowTooLong(std.bj* self) {
		fixed (byte* message = "string too long\0"u8) {
			Module1.ThrowLengthError((sbyte*)message);
		}
	}

	internal unsafe static void ThrowWideTooLong(std.br* self) {
		fixed (byte* message = "string too long\0"u8) {
			Module1.ThrowLengthError((sbyte*)message);
		}
	}

	internal unsafe static uint NarrowMaxSize(std.bj* self) {
		std.cr al;
		return Module1.MaxSizeNarrowCr(Module1.GetNarrowAllocator((std.cq*)self, &al)) - 1u;
	}

	internal unsafe static uint WideMaxSize(std.br* self) {
		std.cz al;
		return Module1.MaxSizeWideCz(Module1.GetWideAllocator((std.cy*)self, &al)) - 1u;
	}

	/// <summary>
	/// Moves the string to a new heap block for at least _Newsize chars, keeping the first _Oldlen.
	/// The capacity rounds up to 15 mod 16, or grows by half when that is larger and still fits.
	/// </summary>
	internal unsafe static void RegrowNarrow(std.bj* self, uint _Newsize, uint _Oldlen) {
		// Example: old capacity 47 and _Newsize 48 give 48 | 15 = 63, below 47 + 23 = 70, so 70 is
		// taken. Old 15 and _Newsize 20 give 31, above 22, so 31 stays. The check on old keeps old
		// + old / 2 from passing the maximum.
		uint capacity = _Newsize | 15u;
		uint old = *(uint*)((nint)self + 20);
		if (Module1.NarrowMaxSize(self) < capacity) {
			capacity = _Newsize;
		} else if (capacity < old + old / 2u && old <= Module1.NarrowMaxSize(self) - old / 2u) {
			capacity = old + old / 2u;
		}
		std.cr al;
		// One more than the capacity for the terminator. The old chars are copied before
		// TidyNarrow frees their block, and TidyNarrow's size of 0 moves nothing into the buffer
		// that the new pointer then overwrites.
		sbyte* ptr = Module1.AllocateNarrowCr(Module1.GetNarrowAllocator((std.cq*)self, &al), capacity + 1u);
		Module1.NarrowCopy(ptr, Module1.NarrowPtrMutable((std.cu*)self), _Oldlen);
		Module1.TidyNarrow(self, true, 0u);
		Module1.ConstructPointerCr(&al, (sbyte**)self, &ptr);
		*(uint*)((nint)self + 20) = capacity;
		Module1.SetNarrowSize(self, _Oldlen);
	}

	internal unsafe static void RegrowWide(std.br* self, uint _Newsize, uint _Oldlen) {
		// Rounds up to 7 mod 8 instead: old 7 and _Newsize 10 give 15, above 7 + 3 = 10, so 15
		// stays.
		uint capacity = _Newsize | 7u;
		uint old = *(uint*)((nint)self + 20);
		if (Module1.WideMaxSize(self) < capacity) {
			capacity = _Newsize;
		} else if (capacity < old + old / 2u && old <= Module1.WideMaxSize(self) - old / 2u) {
			capacity = old + old / 2u;
		}
		std.cz al;
		ushort* ptr = Module1.AllocateWideCz(Module1.GetWideAllocator((std.cy*)self, &al), capacity + 1u);
		Module1.WideCopy(ptr, Module1.WidePtrMutable((std.dc*)self), _Oldlen);
		Module1.TidyWide(self, true, 0u);
		Module1.ConstructPointerCz(&al, (ushort**)self, &ptr);
		*(uint*)((nint)self + 20) = capacity;
		Module1.SetWideSize(self, _Oldlen);
	}

	/// <summary>
	/// Assigns _Count chars from _Ptr; when _Ptr points into this string, from itself.
	/// </summary>
	internal unsafe static std.bj* AssignNarrow(std.bj* self, sbyte* _Ptr, uint _Count) {
		// A source inside this string is assigned by offset, which still names the same chars if
		// the storage moves.
		if (Module1.InsideNarrow(self, _Ptr)) {
			return Module1.AssignNarrow(self, self, (uint)(_Ptr - Module1.NarrowPtrMutable((std.cu*)self)), _Count);
		}
		// Chars are copied and the size set only when GrowNarrow returns true.
		if (Module1.GrowNarrow(self, _Count, false)) {
			Module1.NarrowCopy(Module1.NarrowPtrMutable((std.cu*)self), _Ptr, _Count);
			Module1.SetNarrowSize(self, _Count);
		}
		return self;
	}

	internal unsafe static std.br* AssignWide(std.br* self, ushort* _Ptr, uint _Count) {
		if (Module1.InsideWide(self, _Ptr)) {
			return Module1.AssignWide(self, self, (uint)(_Ptr - Module1.WidePtrMutable((std.dc*)self)), _Count);
		}
		if (Module1.GrowWide(self, _Count, false)) {
			Module1.WideCopy(Module1.WidePtrMutable((std.dc*)self), _Ptr, _Count);
			Module1.SetWideSize(self, _Count);
		}
		return self;
	}

	internal unsafe static std.br* ConstructWideString(std.br* self) {
		std.cx al;
		Module1.ConstructStringValCy((std.cy*)self, Module1.ConstructAllocatorCx(&al));
		// The string is not yet built, so nothing is freed. It starts empty in its buffer with
		// capacity 7 and a terminator.
		Module1.TidyWide(self, false, 0u);
		return self;
	}

	internal unsafe static std.br* CopyWideString(std.br* self, std.br* _Right) {
		Module1.ConstructWideString(self);
		Module1.AssignWide(self, _Right);
		return self;
	}

	internal unsafe static std.br* CopyAssignWide(std.br* self, std.br* _Right) {
		return Module1.AssignWide(self, _Right);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool WideAllocatorsEqualCz(std.cz* _Left, std.cz* _Right) {
		return Module1.WideAllocatorsEqual((std.cx*)_Left, (std.cx*)_Right);
	}

	internal unsafe static void ConstructPointerCpImpl(std.cp* self, sbyte** _Ptr, sbyte** _Val) {
		*_Ptr = *_Val;
	}

	internal unsafe static void ConstructPointerCxImpl(std.cx* self, ushort** _Ptr, ushort** _Val) {
		*_Ptr = *_Val;
	}

	/// <summary>
	/// Only the proxy pointer at 0 is copied; the word at 4 keeps its old value.
	/// </summary>
	internal unsafe static std._Iterator_base12* AssignIteratorBase(std._Iterator_base12* self, std._Iterator_base12* _Right) {
		*(std._Container_proxy**)self = *(std._Container_proxy**)_Right;
		return self;
	}
}
