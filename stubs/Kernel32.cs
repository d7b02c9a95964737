// Replacement for the two KERNEL32.dll imports that the module calls. As on Windows, a pointer is
// encoded with a secret of this process, and decoding gives back the pointer that was encoded.
using System;

internal partial class Module1
{
	private static readonly nuint pointerSecret = (nuint)Random.Shared.NextInt64();

	public unsafe static partial void* DecodePointer(void* Ptr) {
		return (void*)((nuint)Ptr ^ Module1.pointerSecret);
	}

	public unsafe static partial void* EncodePointer(void* Ptr) {
		return (void*)((nuint)Ptr ^ Module1.pointerSecret);
	}
}
