// Replacement for the C runtime and C++ standard library imports that the module calls
// (MSVCR100.dll and MSVCP100.dll): native memory, memory and string functions, the throw helpers,
// and the checked-iterator bookkeeping. Sizes and counts stay uint as the module declares them.
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
	internal unsafe static partial void* @new(uint p0) {
		return NativeMemory.Alloc(p0);
	}

	internal unsafe static partial void delete(void* p0) {
		NativeMemory.Free(p0);
	}

	internal unsafe static partial void* memcpy(void* p0, void* p1, uint p2) {
		NativeMemory.Copy(p1, p0, p2);
		return p0;
	}

	internal unsafe static partial void* memmove(void* p0, void* p1, uint p2) {
		// NativeMemory.Copy allows the two blocks to overlap.
		NativeMemory.Copy(p1, p0, p2);
		return p0;
	}

	internal unsafe static partial uint strlen(sbyte* p0) {
		return (uint)MemoryMarshal.CreateReadOnlySpanFromNullTerminated((byte*)p0).Length;
	}

	/// <summary>
	/// Counts 2-byte chars, as on Windows.
	/// </summary>
	internal unsafe static partial uint wcslen(ushort* p0) {
		return (uint)MemoryMarshal.CreateReadOnlySpanFromNullTerminated((char*)p0).Length;
	}

	internal static partial void ThrowBadAlloc() {
		throw new OutOfMemoryException("bad allocation");
	}

	internal unsafe static partial void ThrowOutOfRange(sbyte* p0) {
		throw new ArgumentOutOfRangeException(null, new string(p0));
	}

	internal unsafe static partial void ThrowLengthError(sbyte* p0) {
		throw new InvalidOperationException(new string(p0));
	}

	/// <summary>
	/// Without checked iterators no iterator is registered with a container, so there is nothing
	/// to orphan or to swap.
	/// </summary>
	internal unsafe static partial void ContainerOrphanAll(std._Container_base0* p0) {
	}

	internal unsafe static partial void ContainerSwapAll(std._Container_base0* p0, std._Container_base0* p1) {
	}
}
