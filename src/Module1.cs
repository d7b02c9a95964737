/*
 * Reads and writes native structures by fixed byte offsets. These cover narrow and wide strings
 * kept in an inline buffer or a separate block, vectors of 32-byte PresenceInfo and 28-byte Phone
 * records, error codes and conditions, boost function objects with a flagged manager word, and
 * reference-counted pointers. BridgeUpdatePresence hands presence to the LyncProxy in a bridge's
 * first word, and ProxyOnPresenceChanged saves a changed PresenceInfo in the proxy before calling
 * the function object at offset 32. Managed objects are reached from native memory through
 * GCHandles stored in a wrapper's first word, with alloc, set, get and free helpers for the
 * communicator, delegate and load-message wrappers. Module load and unload keep a shared domain
 * counter and a per-stage failure message, and they grow exit lists with ReAllocHGlobal under a
 * reference-counted lock. The list pointers are stored only in encoded form.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using LyncCommunicatorLibrary;

#pragma warning disable 1591

internal partial class Module1
{
	/// <summary>
	/// EncodePointer and DecodePointer work as a pair: the exit-list begin and end pointers are
	/// stored in encoded form, must pass through DecodePointer before any arithmetic, and are
	/// encoded again before they are written back.
	/// </summary>
	[global::System.Runtime.ConstrainedExecution.ReliabilityContract(global::System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, global::System.Runtime.ConstrainedExecution.Cer.Success)]
	[global::System.Security.SuppressUnmanagedCodeSecurity]
	[global::System.Security.SecurityCritical]
	public unsafe static partial void* DecodePointer(void* Ptr);

	[global::System.Runtime.ConstrainedExecution.ReliabilityContract(global::System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, global::System.Runtime.ConstrainedExecution.Cer.Success)]
	[global::System.Security.SuppressUnmanagedCodeSecurity]
	[global::System.Security.SecurityCritical]
	public unsafe static partial void* EncodePointer(void* Ptr);

	/// <summary>
	/// ThisCall passes the first pointer argument as the native object being built or used;
	/// ConstructLocaleId, CopyException, DestroyException, ConstructException and
	/// ConstructProxySelector all receive their object this way.
	/// </summary>
	[DllImport("MSVCP100.dll", EntryPoint = "ConstructLocaleId", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.ThisCall)]
	[global::System.Security.SuppressUnmanagedCodeSecurity]
	internal unsafe extern static std.locale.id* ConstructLocaleId(std.locale.id* p0, uint p1);
	/// <summary>
	/// The uint argument is a byte count; AllocateChars, AllocateWideChars and the record-array
	/// allocators treat a null result from it as failure and call ThrowBadAlloc.
	/// </summary>
	[global::System.Security.SuppressUnmanagedCodeSecurity]
	internal unsafe static partial void* @new(uint p0);
	[DllImport("MSVCR100.dll", EntryPoint = "__CxxQueryExceptionSize", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
	[global::System.Security.SuppressUnmanagedCodeSecurity]
	internal extern static int __CxxQueryExceptionSize();
	[DllImport("MSVCR100.dll", EntryPoint = "__CxxDetectRethrow", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
	[global::System.Security.SuppressUnmanagedCodeSecurity]
	internal unsafe extern static int __CxxDetectRethrow(void* p0);
	[DllImport("MSVCR100.dll", EntryPoint = "_CxxThrowException", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.StdCall)]
	[global::System.Security.SuppressUnmanagedCodeSecurity]
	internal unsafe extern static void _CxxThrowException(void* p0, _s__ThrowInfo* p1);
	[DllImport("MSVCR100.dll", EntryPoint = "_hypot", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
	[global::System.Security.SuppressUnmanagedCodeSecurity]
	internal extern static double _hypot(double p0, double p1);
	[DllImport("MSVCR100.dll", EntryPoint = "__CxxUnregisterExceptionObject", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
	[global::System.Security.SuppressUnmanagedCodeSecurity]
	internal unsafe extern static void __CxxUnregisterExceptionObject(void* p0, int p1);
	[global::System.Security.SuppressUnmanagedCodeSecurity]
	internal unsafe static partial void delete(void* p0);
	[DllImport("MSVCR100.dll", EntryPoint = "__CxxExceptionFilter", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
	[global::System.Security.SuppressUnmanagedCodeSecurity]
	internal unsafe extern static int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);
	[DllImport("MSVCR100.dll", EntryPoint = "ReleaseNative", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
	[global::System.Security.SuppressUnmanagedCodeSecurity]
	internal unsafe extern static void ReleaseNative(void* p0);
	[global::System.Security.SuppressUnmanagedCodeSecurity]
	internal unsafe static partial uint wcslen(ushort* p0);
	[DllImport("MSVCR100.dll", EntryPoint = "__CxxRegisterExceptionObject", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
	[global::System.Security.SuppressUnmanagedCodeSecurity]
	internal unsafe extern static int __CxxRegisterExceptionObject(void* p0, void* p1);
	[global::System.Security.SuppressUnmanagedCodeSecurity]
	internal unsafe static partial uint strlen(sbyte* p0);
	[global::System.Security.SuppressUnmanagedCodeSecurity]
	internal unsafe static partial void* memmove(void* p0, void* p1, uint p2);
	[DllImport("MSVCP100.dll", EntryPoint = "__ExceptionPtrCopy", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
	[global::System.Security.SuppressUnmanagedCodeSecurity]
	internal unsafe extern static void __ExceptionPtrCopy(void* p0, void* p1);
	[global::System.Security.SuppressUnmanagedCodeSecurity]
	internal unsafe static partial void ThrowLengthError(sbyte* p0);
	[global::System.Security.SuppressUnmanagedCodeSecurity]
	internal unsafe static partial void ThrowOutOfRange(sbyte* p0);
	[DllImport("MSVCR100.dll", EntryPoint = "CopyException", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.ThisCall)]
	[global::System.Security.SuppressUnmanagedCodeSecurity]
	internal unsafe extern static std.exception* CopyException(std.exception* p0, std.exception* p1);
	[DllImport("MSVCR100.dll", EntryPoint = "DestroyException", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.ThisCall)]
	[global::System.Security.SuppressUnmanagedCodeSecurity]
	internal unsafe extern static void DestroyException(std.exception* p0);
	[global::System.Security.SuppressUnmanagedCodeSecurity]
	internal static partial void ThrowBadAlloc();
	[DllImport("MSVCP100.dll", EntryPoint = "LookupErrnoName", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
	[global::System.Security.SuppressUnmanagedCodeSecurity]
	internal unsafe extern static sbyte* LookupErrnoName(int p0);
	[DllImport("MSVCP100.dll", EntryPoint = "LookupSystemErrorName", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
	[global::System.Security.SuppressUnmanagedCodeSecurity]
	internal unsafe extern static sbyte* LookupSystemErrorName(int p0);
	[global::System.Security.SuppressUnmanagedCodeSecurity]
	internal unsafe static partial void* memcpy(void* p0, void* p1, uint p2);
	[global::System.Security.SuppressUnmanagedCodeSecurity]
	internal unsafe static partial void ContainerOrphanAll(std._Container_base0* p0);
	[global::System.Security.SuppressUnmanagedCodeSecurity]
	internal unsafe static partial void ContainerSwapAll(std._Container_base0* p0, std._Container_base0* p1);
	[DllImport("Backend.dll", EntryPoint = "ConstructProxySelector", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.ThisCall)]
	[global::System.Security.SuppressUnmanagedCodeSecurity]
	internal unsafe extern static ProxySelector* ConstructProxySelector(ProxySelector* p0, std.bj* p1);
	[DllImport("MSVCR100.dll", EntryPoint = "ConstructException", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.ThisCall)]
	[global::System.Security.SuppressUnmanagedCodeSecurity]
	internal unsafe extern static std.exception* ConstructException(std.exception* p0, sbyte** p1);
	[DllImport("MSVCR100.dll", EntryPoint = "_getFiberPtrId", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
	[global::System.Security.SuppressUnmanagedCodeSecurity]
	internal unsafe extern static void* _getFiberPtrId();
	[DllImport("MSVCR100.dll", EntryPoint = "_amsg_exit", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
	[global::System.Security.SuppressUnmanagedCodeSecurity]
	internal extern static void _amsg_exit(int p0);
	[DllImport("MSVCR100.dll", EntryPoint = "__security_init_cookie", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
	[global::System.Security.SuppressUnmanagedCodeSecurity]
	internal extern static void __security_init_cookie();
	[DllImport("KERNEL32.dll", EntryPoint = "Sleep", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.StdCall)]
	[global::System.Security.SuppressUnmanagedCodeSecurity]
	internal extern static void Sleep(uint p0);
	[DllImport("MSVCR100.dll", EntryPoint = "_cexit", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
	[global::System.Security.SuppressUnmanagedCodeSecurity]
	internal extern static void _cexit();
	[DllImport("MSVCR100.dll", EntryPoint = "__FrameUnwindFilter", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
	[global::System.Security.SuppressUnmanagedCodeSecurity]
	internal unsafe extern static int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);
	[DllImport("MSVCR100.dll", EntryPoint = "terminate", SetLastError = true, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
	[global::System.Security.SuppressUnmanagedCodeSecurity]
	internal extern static void terminate();

	/// <summary>
	/// OnDomainUnload sets this to 1 through Interlocked.Exchange, so the unload work runs once per
	/// domain even if the event fires again; ResetDomainUnloadHandled returns it to 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int domainUnloadHandled;

	/// <summary>
	/// FixedAddressValueType keeps this static at one address for its lifetime, so a pointer taken
	/// to it stays valid; the same holds for every field below that carries the attribute.
	/// ResetStartupStateA sets it back to its default value.
	/// </summary>
	[FixedAddressValueType]
	internal static d.Progress.State startupStateA;

	[FixedAddressValueType]
	internal static bool startupFlag;

	[FixedAddressValueType]
	internal static d.Progress.State startupStateB;

	/// <summary>
	/// OnDomainUnload does nothing while this is 0; ResetDomainUnloadEnabled returns it to 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int domainUnloadEnabled;

	[FixedAddressValueType]
	internal static d.Progress.State startupStateC;

	[FixedAddressValueType]
	internal static d.Progress.State startupStateD;

	/// <summary>
	/// Number of function-pointer slots the app-domain exit list can hold; _initatexit_app_domain
	/// starts it at 32 and _atexit_helper raises it when every slot is used.
	/// </summary>
	[FixedAddressValueType]
	internal static uint __exit_list_size_app_domain;

	/// <summary>
	/// Start of the app-domain exit list, stored encoded by EncodePointer; together with
	/// __onexitend_app_domain it bounds the registered entries, and equal values mean an empty
	/// list.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitbegin_app_domain;

	/// <summary>
	/// One slot past the last registered entry, also stored encoded; _atexit_helper writes a new
	/// function at this position and then moves it forward by one slot.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitend_app_domain;

	/// <summary>
	/// Pointer form of the lock object's GCHandle; null means no lock exists, and GetLockHandle
	/// turns a non-null value back into a boxed GCHandle.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static void* lockHandle;

	/// <summary>
	/// Counts InitializeLock calls not yet matched by UninitializeLock; AddLockRef resets it to 0
	/// when it creates a new lock object, and ReleaseLockRef frees the handle when it falls back to
	/// 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int lockRefCount;

	/// <summary>
	/// Forwards to the native _hypot, which returns sqrt(a*a + b*b); for 3 and 4 the result is 5.
	/// </summary>
	internal static double hypot(double __unnamed000, double __unnamed001) {
		return Module1._hypot(__unnamed000, __unnamed001);
	}

	[SpecialName]
	internal unsafe static std.exception_ptr* CopyExceptionPtr(std.exception_ptr* self, std.exception_ptr* _Rhs) {
		Module1.__ExceptionPtrCopy((void*)self, (void*)_Rhs);
		return self;
	}

	/// <summary>
	/// _N counts 2-byte characters, so memcpy receives _N * 2 bytes; copying 5 characters moves 10
	/// bytes. The ranges must not overlap; wmemmove below handles overlapping ranges.
	/// </summary>
	internal unsafe static ushort* wmemcpy(ushort* _S1, ushort* _S2, uint _N) {
		return (ushort*)Module1.memcpy((void*)_S1, (void*)_S2, _N * 2u);
	}

	internal unsafe static ushort* wmemmove(ushort* _S1, ushort* _S2, uint _N) {
		return (ushort*)Module1.memmove((void*)_S1, (void*)_S2, _N * 2u);
	}

	/// <summary>
	/// Placement form: returns _Where without allocating, so an object can be built in memory the
	/// caller already holds; the size argument is not used.
	/// </summary>
	internal unsafe static void* @new(uint __unnamed000, void* _Where) {
		return _Where;
	}

	internal unsafe static void delete(void* first, void* second) {
	}

	/// <summary>
	/// An empty string returns 0 at once without calling wcslen; otherwise the result is the count
	/// of 2-byte units before the terminating zero.
	/// </summary>
	internal unsafe static uint WideLength(ushort* _First) {
		if (*_First == 0) {
			return 0u;
		}
		return Module1.wcslen(_First);
	}

	/// <summary>
	/// A zero count returns the destination without reading either pointer, so no memory is touched
	/// when _Count is 0.
	/// </summary>
	internal unsafe static ushort* WideCopy(ushort* _First1, ushort* _First2, uint _Count) {
		if (_Count == 0u) {
			return _First1;
		}
		return Module1.wmemcpy(_First1, _First2, _Count);
	}

	/// <summary>
	/// Like WideCopy but through memmove, so source and destination may overlap; EraseWide relies
	/// on this when it shifts a string's tail left inside its own buffer.
	/// </summary>
	internal unsafe static ushort* WideMove(ushort* _First1, ushort* _First2, uint _Count) {
		if (_Count == 0u) {
			return _First1;
		}
		return Module1.wmemmove(_First1, _First2, _Count);
	}

	internal unsafe static void WideAssign(ushort* _Left, ushort* _Right) {
		*_Left = *_Right;
	}

	/// <summary>
	/// Counts single bytes up to the terminating zero, so "abc" gives 3; an empty string returns 0
	/// without calling strlen.
	/// </summary>
	internal unsafe static uint NarrowLength(sbyte* _First) {
		if (*_First == 0) {
			return 0u;
		}
		return Module1.strlen(_First);
	}

	/// <summary>
	/// Byte-for-byte copy of _Count chars; a zero count returns _First1 without calling memcpy.
	/// </summary>
	internal unsafe static sbyte* NarrowCopy(sbyte* _First1, sbyte* _First2, uint _Count) {
		if (_Count == 0u) {
			return _First1;
		}
		return (sbyte*)Module1.memcpy((void*)_First1, (void*)_First2, _Count);
	}

	/// <summary>
	/// Overlap-safe counterpart of NarrowCopy; EraseNarrow uses it to slide a string's tail left
	/// over the erased chars.
	/// </summary>
	internal unsafe static sbyte* NarrowMove(sbyte* _First1, sbyte* _First2, uint _Count) {
		if (_Count == 0u) {
			return _First1;
		}
		return (sbyte*)Module1.memmove((void*)_First1, (void*)_First2, _Count);
	}

	internal unsafe static void NarrowAssign(sbyte* _Left, sbyte* _Right) {
		*_Left = *_Right;
	}

	/// <summary>
	/// Both words of self are zeroed before AssignIteratorBase runs, so that call starts from an
	/// iterator with no container link rather than from whatever the memory held.
	/// </summary>
	[SpecialName]
	internal unsafe static std._Iterator_base12* CopyIteratorBase(std._Iterator_base12* self, std._Iterator_base12* _Right) {
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		Module1.AssignIteratorBase(self, _Right);
		return self;
	}

	/// <summary>
	/// Copies the parent's first word, its proxy pointer, into the iterator's first word; a null
	/// parent leaves the iterator untouched.
	/// </summary>
	internal unsafe static void AdoptContainer(std._Iterator_base12* self, std._Container_base12* _Parent) {
		if (_Parent != null) {
			*(std._Container_proxy**)self = *(std._Container_proxy**)_Parent;
		}
	}

	[SpecialName]
	internal unsafe static std.bi* CopyBi(std.bi* self, std.bi* other) {
		return self;
	}

	/// <summary>
	/// End of the destruction chain: DestroyIosFailure, DestroySystemError, DestroySystemErrorBase
	/// and DestroyBadFunctionCall each cast their object and pass it down until it reaches the
	/// native DestroyException.
	/// </summary>
	internal unsafe static void DestroyRuntimeError(std.runtime_error* self) {
		Module1.DestroyException((std.exception*)self);
	}

	/// <summary>
	/// Categories compare by address, not by content, so only the very same category object counts
	/// as equal.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CategoryEquals(std.error_category* self, std.error_category* _Right) {
		return (nint)self == (nint)_Right;
	}

	/// <summary>
	/// Layout shared by the error code and error condition helpers: the int value sits at offset 0
	/// and the category pointer at offset 4.
	/// </summary>
	internal unsafe static int ErrorCodeValue(std.error_code* self) {
		return *(int*)self;
	}

	internal unsafe static std.error_category* ErrorCodeCategory(std.error_code* self) {
		return *(std.error_category**)((nint)self + 4);
	}

	/// <summary>
	/// Writes the value and the category pointer in place and returns self; DefaultErrorCondition
	/// and SystemDefaultErrorCondition build their results through it.
	/// </summary>
	internal unsafe static std.error_condition* ConstructErrorCondition(std.error_condition* self, int _Val, std.error_category* _Cat) {
		*(int*)self = _Val;
		*(std.error_category**)((nint)self + 4) = _Cat;
		return self;
	}

	internal unsafe static int ErrorConditionValue(std.error_condition* self) {
		return *(int*)self;
	}

	internal unsafe static std.error_category* ErrorConditionCategory(std.error_condition* self) {
		return *(std.error_category**)((nint)self + 4);
	}

	/// <summary>
	/// Both the category, compared by address, and the value must match; value 2 in one category
	/// and value 2 in another are unequal.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ErrorConditionEquals(std.error_condition* self, std.error_condition* _Right) {
		return Module1.CategoryEquals(Module1.ErrorConditionCategory(self), Module1.ErrorConditionCategory(_Right)) && Module1.ErrorConditionValue(self) == Module1.ErrorConditionValue(_Right);
	}

	/// <summary>
	/// Default mapping: the condition keeps the same value and uses self as its category, so value
	/// 5 in category C becomes the condition (5, C).
	/// </summary>
	internal unsafe static std.error_condition* DefaultErrorCondition(std.error_category* self, std.error_condition* result, int _Errval) {
		Module1.ConstructErrorCondition(result, _Errval, self);
		return result;
	}

	/// <summary>
	/// True only when _Code belongs to self and carries exactly _Errval; a code with the same
	/// number from another category gives false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CategoryEquivalent(std.error_category* self, std.error_code* _Code, int _Errval) {
		return Module1.CategoryEquals(self, Module1.ErrorCodeCategory(_Code)) && Module1.ErrorCodeValue(_Code) == _Errval;
	}

	internal unsafe static void DestroySystemErrorBase(std._System_error* self) {
		Module1.DestroyRuntimeError((std.runtime_error*)self);
	}

	internal unsafe static void DestroySystemError(std.system_error* self) {
		Module1.DestroySystemErrorBase((std._System_error*)self);
	}

	/// <summary>
	/// DestroyIostreamCategory and DestroySystemCategory both end here, and the object is then
	/// passed on to DestroyErrorCategory.
	/// </summary>
	internal unsafe static void DestroyGenericCategory(std._Generic_error_category* self) {
		Module1.DestroyErrorCategory((std.error_category*)self);
	}

	internal unsafe static void DestroyIostreamCategory(std._Iostream_error_category* self) {
		Module1.DestroyGenericCategory((std._Generic_error_category*)self);
	}

	internal unsafe static std.error_condition* SystemDefaultErrorCondition(std._System_error_category* self, std.error_condition* result, int _Errval) {
		// Codes with a LookupErrnoName entry get GenericCategory(), others SystemCategory(). The value
		// itself is kept unchanged.
		if (Module1.LookupErrnoName(_Errval) != null) {
			Module1.ConstructErrorCondition(result, _Errval, Module1.GenericCategory());
		} else {
			Module1.ConstructErrorCondition(result, _Errval, Module1.SystemCategory());
		}
		return result;
	}

	internal unsafe static void DestroySystemCategory(std._System_error_category* self) {
		Module1.DestroyGenericCategory((std._Generic_error_category*)self);
	}

	internal unsafe static void DestroyIosFailure(std.ios_base.failure* self) {
		Module1.DestroySystemError((std.system_error*)self);
	}

	/// <summary>
	/// new string(char*) reads 2-byte units up to the first zero, so a wide string with an embedded
	/// zero is cut short there; WideCStr supplies either the inline buffer or the separate block.
	/// </summary>
	internal unsafe static string ToManagedString(std.br* src) {
		return new string((char*)Module1.WideCStr(src));
	}

	/// <summary>
	/// TidyNarrow is called with a kept length of 0, releasing any separate block;
	/// DestroyWideString does the same through TidyWide for wide strings.
	/// </summary>
	internal unsafe static void DestroyNarrowString(std.bj* self) {
		Module1.TidyNarrow(self, true, 0u);
	}

	internal unsafe static void DestroyWideString(std.br* self) {
		Module1.TidyWide(self, true, 0u);
	}

	internal unsafe static ushort* WideCStr(std.br* self) {
		return Module1.WidePtr((std.dc*)self);
	}

	/// <summary>
	/// Copies up to _Count chars starting at index _Roff of _Right. count is what remains after
	/// _Roff, clipped to _Count, so size 10, _Roff 2 and _Count 3 give 3. When self and _Right are
	/// the same object, the text is cut in place instead: erasing from index 5 leaves 5 chars, then
	/// erasing the first 2 leaves the original chars 2 to 4.
	/// </summary>
	internal unsafe static std.bj* AssignNarrow(std.bj* self, std.bj* _Right, uint _Roff, uint _Count) {
		if (Module1.NarrowSize(_Right) < _Roff) {
			Module1.ThrowNarrowOutOfRange(self);
		}
		uint count = Module1.NarrowSize(_Right) - _Roff;
		if (_Count < count) {
			count = _Count;
		}
		if ((nint)self == (nint)_Right) {
			Module1.EraseNarrow(self, _Roff + count);
			Module1.EraseNarrow(self, 0u, _Roff);
		} else if (Module1.GrowNarrow(self, count, false)) {
			// Reached only for a nonzero count, because for a zero count GrowNarrow has already
			// set the size to 0 and returned false. The size is set after the copy, so the string
			// never reports chars that have not been written yet.
			Module1.NarrowCopy(Module1.NarrowPtrMutable((std.cu*)self), Module1.NarrowPtr((std.cu*)_Right) + _Roff, count);
			Module1.SetNarrowSize(self, count);
		}
		return self;
	}

	/// <summary>
	/// Measures the zero-terminated source with NarrowLength and passes the pointer and length on,
	/// so an empty source gives an empty result.
	/// </summary>
	internal unsafe static std.bj* AssignNarrow(std.bj* self, sbyte* _Ptr) {
		return Module1.AssignNarrow(self, _Ptr, Module1.NarrowLength(_Ptr));
	}

	/// <summary>
	/// Offset 16 holds the current length and offset 20 the capacity, for narrow and wide strings
	/// alike; the character data, or the pointer to it, sits at offset 0.
	/// </summary>
	internal unsafe static uint NarrowSize(std.bj* self) {
		return *(uint*)((nint)self + 16);
	}

	internal unsafe static std.cp* ConstructAllocatorCp(std.cp* self) {
		return self;
	}

	/// <summary>
	/// The allocator argument is not stored; construction only zeroes the size and capacity words
	/// through ConstructNarrowVal.
	/// </summary>
	internal unsafe static std.cq* ConstructStringValCq(std.cq* self, std.cp* allocator) {
		Module1.ConstructNarrowVal((std.cu*)self);
		return self;
	}

	internal unsafe static std.cr* GetNarrowAllocator(std.cq* self, std.cr* result) {
		Module1.ConstructWrapAllocatorCr(result);
		return result;
	}

	/// <summary>
	/// A capacity of 16 or more means the chars live in a separate block whose pointer is at offset
	/// 0; below that they sit inline in the first 16 bytes. This threshold matches GrowNarrow's
	/// trim limit of 16.
	/// </summary>
	internal unsafe static sbyte* NarrowPtr(std.cu* self) {
		if (16u <= *(uint*)((nint)self + 20)) {
			return Module1.AddressOfNarrow(*(sbyte**)self);
		}
		return (sbyte*)self;
	}

	internal unsafe static std.br* AssignWide(std.br* self, ushort* _Ptr) {
		return Module1.AssignWide(self, _Ptr, Module1.WideLength(_Ptr));
	}

	internal unsafe static uint WideSize(std.br* self) {
		return *(uint*)((nint)self + 16);
	}

	internal unsafe static std.cx* ConstructAllocatorCx(std.cx* self) {
		return self;
	}

	internal unsafe static std.cy* ConstructStringValCy(std.cy* self, std.cx* allocator) {
		Module1.ConstructWideVal((std.dc*)self);
		return self;
	}

	internal unsafe static std.cz* GetWideAllocator(std.cy* self, std.cz* result) {
		Module1.ConstructWrapAllocatorCz(result);
		return result;
	}

	/// <summary>
	/// The wide threshold is 8 instead of 16 because each char takes 2 bytes, so the same 16 inline
	/// bytes hold 8 of them.
	/// </summary>
	internal unsafe static ushort* WidePtr(std.dc* self) {
		if (8u <= *(uint*)((nint)self + 20)) {
			return Module1.AddressOfWide(*(ushort**)self);
		}
		return (ushort*)self;
	}

	/// <summary>
	/// Truncates to _Off chars. An _Off equal to the size is allowed and changes nothing, while a
	/// larger value reaches ThrowNarrowOutOfRange.
	/// </summary>
	internal unsafe static std.bj* EraseNarrow(std.bj* self, uint _Off) {
		if (*(uint*)((nint)self + 16) < _Off) {
			Module1.ThrowNarrowOutOfRange(self);
		}
		Module1.SetNarrowSize(self, _Off);
		return self;
	}

	/// <summary>
	/// If _Count covers everything after _Off, the string is simply cut at _Off. Otherwise the tail
	/// moves left: size 10, _Off 2 and _Count 3 give newSize 7, and 5 chars move from index 5 to
	/// index 2. A zero _Count changes nothing.
	/// </summary>
	internal unsafe static std.bj* EraseNarrow(std.bj* self, uint _Off, uint _Count) {
		if (*(uint*)((nint)self + 16) < _Off) {
			Module1.ThrowNarrowOutOfRange(self);
		}
		if (*(uint*)((nint)self + 16) - _Off <= _Count) {
			Module1.SetNarrowSize(self, _Off);
		} else if (0u < _Count) {
			sbyte* at = Module1.NarrowPtrMutable((std.cu*)self) + _Off;
			uint newSize = *(uint*)((nint)self + 16) - _Count;
			Module1.NarrowMove(at, at + _Count, newSize - _Off);
			Module1.SetNarrowSize(self, newSize);
		}
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool GrowNarrow(std.bj* self, uint _Newsize, [MarshalAs(UnmanagedType.U1)] bool _Trim) {
		// When capacity is below _Newsize, RegrowNarrow reallocates and keeps the current size.
		// With _Trim and a size under 16, TidyNarrow gets the smaller of the new and old size. The
		// result is true only for a nonzero _Newsize.
		if (Module1.NarrowMaxSize(self) < _Newsize) {
			Module1.ThrowNarrowTooLong(self);
		}
		if (*(uint*)((nint)self + 20) < _Newsize) {
			Module1.RegrowNarrow(self, _Newsize, *(uint*)((nint)self + 16));
		} else if (_Trim && _Newsize < 16u) {
			uint keep = _Newsize < *(uint*)((nint)self + 16) ? _Newsize : *(uint*)((nint)self + 16);
			Module1.TidyNarrow(self, true, keep);
		} else if (_Newsize == 0u) {
			Module1.SetNarrowSize(self, 0u);
		}
		return 0u < _Newsize;
	}

	/// <summary>
	/// True when _Ptr points into the current chars, from the first one up to but not including
	/// index size; a pointer at the terminator or beyond counts as outside.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool InsideNarrow(std.bj* self, sbyte* _Ptr) {
		if (_Ptr == null || (nuint)_Ptr < (nuint)Module1.NarrowPtrMutable((std.cu*)self) || (nuint)(Module1.NarrowPtrMutable((std.cu*)self) + *(int*)((nint)self + 16)) <= (nuint)_Ptr) {
			return false;
		}
		return true;
	}

	internal unsafe static std.cr* ConstructWrapAllocatorCr(std.cr* self) {
		Module1.ConstructAllocatorCp((std.cp*)self);
		return self;
	}

	internal unsafe static std.cr* ConstructWrapAllocatorCr(std.cr* self, std.cp* _Right) {
		Module1.CopyAllocatorCp((std.cp*)self, _Right);
		return self;
	}

	internal unsafe static void DeallocateNarrowCr(std.cr* self, sbyte* _Ptr, uint _Count) {
		Module1.DeallocateNarrow((std.cp*)self, _Ptr, _Count);
	}

	/// <summary>
	/// The argument order flips here, because SelectOnCopyCp takes the source first and the result
	/// second.
	/// </summary>
	internal unsafe static std.cp* CopyFromAllocatorCp(std.cp* self, std.cp* _Al) {
		Module1.SelectOnCopyCp(_Al, self);
		return self;
	}

	/// <summary>
	/// Zeroes only the size and capacity words; with capacity 0, NarrowPtr points at the inline
	/// buffer, whose bytes are left as they were.
	/// </summary>
	internal unsafe static std.cu* ConstructNarrowVal(std.cu* self) {
		*(int*)((nint)self + 16) = 0;
		*(int*)((nint)self + 20) = 0;
		return self;
	}

	internal unsafe static sbyte* NarrowPtrMutable(std.cu* self) {
		if (16u <= *(uint*)((nint)self + 20)) {
			return Module1.AddressOfNarrow(*(sbyte**)self);
		}
		return (sbyte*)self;
	}

	internal unsafe static std.cz* ConstructWrapAllocatorCz(std.cz* self) {
		Module1.ConstructAllocatorCx((std.cx*)self);
		return self;
	}

	internal unsafe static void DeallocateWideCz(std.cz* self, ushort* _Ptr, uint _Count) {
		Module1.DeallocateWide((std.cx*)self, _Ptr, _Count);
	}

	internal unsafe static std.dc* ConstructWideVal(std.dc* self) {
		*(int*)((nint)self + 16) = 0;
		*(int*)((nint)self + 20) = 0;
		return self;
	}

	internal unsafe static std.cp* SelectOnCopyCp(std.cp* source, std.cp* result) {
		Module1.CopyAllocatorCp(result, source);
		return result;
	}

	[SpecialName]
	internal unsafe static std.cp* CopyAllocatorCp(std.cp* self, std.cp* other) {
		return self;
	}

	/// <summary>
	/// The count argument plays no part; the block goes straight to delete.
	/// </summary>
	internal unsafe static void DeallocateNarrow(std.cp* self, sbyte* _Ptr, uint __unnamed001) {
		Module1.delete((void*)_Ptr);
	}

	/// <summary>
	/// Wide twin of the ranged AssignNarrow, with the same clipping and the same in-place path when
	/// self and _Right are one object. AssignWide(self, _Right) reaches it with _Roff 0 and npos,
	/// which copies the whole string.
	/// </summary>
	internal unsafe static std.br* AssignWide(std.br* self, std.br* _Right, uint _Roff, uint _Count) {
		if (Module1.WideSize(_Right) < _Roff) {
			Module1.ThrowWideOutOfRange(self);
		}
		uint count = Module1.WideSize(_Right) - _Roff;
		if (_Count < count) {
			count = _Count;
		}
		if ((nint)self == (nint)_Right) {
			Module1.EraseWide(self, _Roff + count);
			Module1.EraseWide(self, 0u, _Roff);
		} else if (Module1.GrowWide(self, count, false)) {
			Module1.WideCopy(Module1.WidePtrMutable((std.dc*)self), Module1.WidePtr((std.dc*)_Right) + _Roff, count);
			Module1.SetWideSize(self, count);
		}
		return self;
	}

	/// <summary>
	/// Same steps as GrowNarrow, but the trim limit is 8 to match WidePtr's inline threshold;
	/// trimming toward 5 chars from a current size of 3 keeps min(5, 3) = 3 chars.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool GrowWide(std.br* self, uint _Newsize, [MarshalAs(UnmanagedType.U1)] bool _Trim) {
		if (Module1.WideMaxSize(self) < _Newsize) {
			Module1.ThrowWideTooLong(self);
		}
		if (*(uint*)((nint)self + 20) < _Newsize) {
			Module1.RegrowWide(self, _Newsize, *(uint*)((nint)self + 16));
		} else if (_Trim && _Newsize < 8u) {
			uint keep = _Newsize < *(uint*)((nint)self + 16) ? _Newsize : *(uint*)((nint)self + 16);
			Module1.TidyWide(self, true, keep);
		} else if (_Newsize == 0u) {
			Module1.SetWideSize(self, 0u);
		}
		return 0u < _Newsize;
	}

	/// <summary>
	/// Pointer arithmetic here steps in 2-byte chars, so the end bound is the data pointer plus
	/// size chars, not size bytes.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool InsideWide(std.br* self, ushort* _Ptr) {
		if (_Ptr == null || (nuint)_Ptr < (nuint)Module1.WidePtrMutable((std.dc*)self) || (nuint)(Module1.WidePtrMutable((std.dc*)self) + *(int*)((nint)self + 16)) <= (nuint)_Ptr) {
			return false;
		}
		return true;
	}

	[SpecialName]
	internal unsafe static std.cx* CopyAllocatorCx(std.cx* self, std.cx* other) {
		return self;
	}

	internal unsafe static void DeallocateWide(std.cx* self, ushort* _Ptr, uint __unnamed001) {
		Module1.delete((void*)_Ptr);
	}

	internal unsafe static ushort* WidePtrMutable(std.dc* self) {
		if (8u <= *(uint*)((nint)self + 20)) {
			return Module1.AddressOfWide(*(ushort**)self);
		}
		return (ushort*)self;
	}

	internal unsafe static sbyte* AllocateNarrowCr(std.cr* self, uint _Count) {
		return Module1.AllocateNarrow((std.cp*)self, _Count);
	}

	internal unsafe static uint MaxSizeNarrowCr(std.cr* self) {
		return Module1.MaxSizeCpTraits((std.cp*)self);
	}

	/// <summary>
	/// Wide counterpart of EraseNarrow(self, _Off); only the size word changes.
	/// </summary>
	internal unsafe static std.br* EraseWide(std.br* self, uint _Off) {
		if (*(uint*)((nint)self + 16) < _Off) {
			Module1.ThrowWideOutOfRange(self);
		}
		Module1.SetWideSize(self, _Off);
		return self;
	}

	/// <summary>
	/// Counts and offsets here are in chars, not bytes; WideMove doubles them for memmove, so size
	/// 10, _Off 2 and _Count 3 move 5 chars, which is 10 bytes.
	/// </summary>
	internal unsafe static std.br* EraseWide(std.br* self, uint _Off, uint _Count) {
		if (*(uint*)((nint)self + 16) < _Off) {
			Module1.ThrowWideOutOfRange(self);
		}
		if (*(uint*)((nint)self + 16) - _Off <= _Count) {
			Module1.SetWideSize(self, _Off);
		} else if (0u < _Count) {
			ushort* at = Module1.WidePtrMutable((std.dc*)self) + _Off;
			uint newSize = *(uint*)((nint)self + 16) - _Count;
			Module1.WideMove(at, at + _Count, newSize - _Off);
			Module1.SetWideSize(self, newSize);
		}
		return self;
	}

	/// <summary>
	/// The allocator object plays no part; AllocateChars does the work, with a byte count equal to
	/// _Count.
	/// </summary>
	internal unsafe static sbyte* AllocateNarrow(std.cp* self, uint _Count) {
		return Module1.AllocateChars(_Count, (sbyte*)null);
	}

	internal unsafe static uint MaxSizeCpTraits(std.cp* _Al) {
		return Module1.MaxSizeCp(_Al);
	}

	internal unsafe static ushort* AllocateWideCz(std.cz* self, uint _Count) {
		return Module1.AllocateWide((std.cx*)self, _Count);
	}

	internal unsafe static uint MaxSizeWideCz(std.cz* self) {
		return Module1.MaxSizeCxTraits((std.cx*)self);
	}

	internal unsafe static uint MaxSizeCp(std.cp* self) {
		return uint.MaxValue;
	}

	internal unsafe static ushort* AllocateWide(std.cx* self, uint _Count) {
		return Module1.AllocateWideChars(_Count, (ushort*)null);
	}

	internal unsafe static uint MaxSizeCxTraits(std.cx* _Al) {
		return Module1.MaxSizeCx(_Al);
	}

	/// <summary>
	/// 2147483647 times 2 bytes is 4294967294, just under uint.MaxValue, so a wide count within
	/// this limit never wraps when it is turned into bytes.
	/// </summary>
	internal unsafe static uint MaxSizeCx(std.cx* self) {
		return 2147483647u;
	}

	internal unsafe static std.bj* ForwardNarrowString(std.bj* _Arg) {
		return _Arg;
	}

	internal unsafe static std.br* ForwardWideString(std.br* _Arg) {
		return _Arg;
	}

	internal unsafe static void ConstructPointerCr(std.cr* self, sbyte** _Ptr, sbyte** _Arg2) {
		Module1.ConstructPointerCp((std.cp*)self, _Ptr, Module1.ForwardNarrowPtr(_Arg2));
	}

	internal unsafe static void DestroyPointerCr(std.cr* self, sbyte** _Ptr) {
		Module1.DestroyPointerCp((std.cp*)self, _Ptr);
	}

	internal unsafe static sbyte* AddressOfNarrow(sbyte* _Val) {
		return _Val;
	}

	internal unsafe static void ConstructPointerCz(std.cz* self, ushort** _Ptr, ushort** _Arg2) {
		Module1.ConstructPointerCx((std.cx*)self, _Ptr, Module1.ForwardWidePtr(_Arg2));
	}

	internal unsafe static void DestroyPointerCz(std.cz* self, ushort** _Ptr) {
		Module1.DestroyPointerCx((std.cx*)self, _Ptr);
	}

	internal unsafe static ushort* AddressOfWide(ushort* _Val) {
		return _Val;
	}

	internal unsafe static sbyte* AllocateChars(uint _Count, sbyte* unused) {
		void* memory = null;
		if (_Count != 0u) {
			if (uint.MaxValue >= _Count) {
				memory = Module1.@new(_Count);
			}
			if (memory == null) {
				Module1.ThrowBadAlloc();
			}
		}
		return (sbyte*)memory;
	}

	internal unsafe static ushort* AllocateWideChars(uint _Count, ushort* unused) {
		void* memory = null;
		if (_Count != 0u) {
			if (2147483647u >= _Count) {
				memory = Module1.@new(_Count * 2u);
			}
			if (memory == null) {
				Module1.ThrowBadAlloc();
			}
		}
		return (ushort*)memory;
	}

	internal unsafe static sbyte** ForwardNarrowPtr(sbyte** _Arg) {
		return _Arg;
	}

	internal unsafe static void ConstructPointerCp(std.cp* _Al, sbyte** _Ptr, sbyte** _Arg1) {
		Module1.ConstructPointerCpImpl(_Al, _Ptr, Module1.ForwardNarrowPtr(_Arg1));
	}

	internal unsafe static void DestroyPointerCp(std.cp* _Al, sbyte** _Ptr) {
		Module1.DestroyPointerCpImpl(_Al, _Ptr);
	}

	internal unsafe static ushort** ForwardWidePtr(ushort** _Arg) {
		return _Arg;
	}

	internal unsafe static void ConstructPointerCx(std.cx* _Al, ushort** _Ptr, ushort** _Arg1) {
		Module1.ConstructPointerCxImpl(_Al, _Ptr, Module1.ForwardWidePtr(_Arg1));
	}

	internal unsafe static void DestroyPointerCx(std.cx* _Al, ushort** _Ptr) {
		Module1.DestroyPointerCxImpl(_Al, _Ptr);
	}

	internal unsafe static void DestroyPointerCpImpl(std.cp* self, sbyte** _Ptr) {
	}

	internal unsafe static void DestroyPointerCxImpl(std.cx* self, ushort** _Ptr) {
	}

	internal unsafe static void AdoptIteratorBase0(std._Iterator_base0* self, void* container) {
	}

	internal unsafe static std._Ignore* ConstructIgnore(std._Ignore* self) {
		return self;
	}

	[SpecialName]
	internal unsafe static std.fx* CopyFx(std.fx* self, std.fx* other) {
		return self;
	}

	/// <summary>
	/// A zero manager word means empty; FunctionIsEmpty and ClearFunctionGd both test this word.
	/// </summary>
	internal unsafe static boost.function_base* ConstructFunctionBase(boost.function_base* self) {
		*(int*)self = 0;
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool FunctionIsEmpty(boost.function_base* self) {
		return *(int*)self == 0;
	}

	/// <summary>
	/// Bit 0 of the manager word is a flag, not part of the address; GetManagerGd and GetManagerGe
	/// strip it before the pointer is used.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool FunctionHasTrivialManager(boost.function_base* self) {
		return (*(int*)self & 1) != 0;
	}

	internal unsafe static void DestroyFunctionFz(boost.fz* self) {
		Module1.DestroyFunctionGe((boost.ge*)self);
	}

	internal unsafe static void DestroyFunctionFy(boost.fy* self) {
		Module1.DestroyFunctionGd((boost.gd*)self);
	}

	/// <summary>
	/// Passes a presence update and the isDenyAutoPr flag through BridgeUpdatePresence to the proxy
	/// held by the bridge.
	/// </summary>
	internal unsafe static void UpdateLyncPresence(LyncBridge* instance, PresenceInfo* info, [MarshalAs(UnmanagedType.U1)] bool isDenyAutoPr) {
		Module1.BridgeUpdatePresence(instance, info, isDenyAutoPr);
	}

	/// <summary>
	/// A null instance is ignored; otherwise flag 1 makes DeleteLyncBridge destroy the bridge and
	/// its proxy and then free the bridge's own memory.
	/// </summary>
	internal unsafe static void ReleasePluginInstance(LyncBridge* _instance) {
		if (_instance != null) {
			Module1.DeleteLyncBridge(_instance, 1u);
		}
	}

	/// <summary>
	/// Bit 0 of flags decides whether memory is freed after destruction: flags 1 destroys and
	/// frees, while flags 0 only destroys, for objects whose memory is owned elsewhere. The pointer
	/// is returned in both cases.
	/// </summary>
	internal unsafe static void* DeleteLyncBridge(LyncBridge* self, uint flags) {
		Module1.DestroyLyncBridge(self);
		if ((flags & 1u) != 0u) {
			Module1.delete((void*)self);
		}
		return (void*)self;
	}

	/// <summary>
	/// The bridge's first word is its LyncProxy pointer; a non-null proxy is destroyed and freed
	/// with flag 1, and a null one is skipped.
	/// </summary>
	internal unsafe static void DestroyLyncBridge(LyncBridge* self) {
		LyncProxy* proxy = *(LyncProxy**)self;
		if (proxy != null) {
			Module1.DeleteLyncProxy(proxy, 1u);
		}
	}

	/// <summary>
	/// As in DeleteLyncBridge: DestroyLyncProxy runs first, then the memory is freed if bit 0 is
	/// set.
	/// </summary>
	internal unsafe static void* DeleteLyncProxy(LyncProxy* self, uint flags) {
		Module1.DestroyLyncProxy(self);
		if ((flags & 1u) != 0u) {
			Module1.delete((void*)self);
		}
		return (void*)self;
	}

	/// <summary>
	/// Reads the proxy from the bridge's first word and forwards all arguments to
	/// ProxyUpdatePresence.
	/// </summary>
	internal unsafe static void BridgeUpdatePresence(LyncBridge* self, PresenceInfo* info, [MarshalAs(UnmanagedType.U1)] bool isDenyAutoPr) {
		Module1.ProxyUpdatePresence(*(LyncProxy**)self, info, isDenyAutoPr);
	}

	/// <summary>
	/// A copy of a boost.fy goes through its boost.gd view; CopyFunctionFz does the same with
	/// boost.ge.
	/// </summary>
	[SpecialName]
	internal unsafe static boost.fy* CopyFunctionFy(boost.fy* self, boost.fy* f) {
		Module1.CopyFunctionGd((boost.gd*)self, (boost.gd*)f);
		return self;
	}

	/// <summary>
	/// Destruction is a clear, so word 0 is 0 afterwards.
	/// </summary>
	internal unsafe static void DestroyFunctionGd(boost.gd* self) {
		Module1.ClearFunctionGd(self);
	}

	[SpecialName]
	internal unsafe static boost.fz* CopyFunctionFz(boost.fz* self, boost.fz* f) {
		Module1.CopyFunctionGe((boost.ge*)self, (boost.ge*)f);
		return self;
	}

	internal unsafe static void DestroyFunctionGe(boost.ge* self) {
		Module1.ClearFunctionGe(self);
	}

	internal unsafe static std.ga* MoveAssignPresenceVector(std.ga* self, std.ga* _Right) {
		// Without this check, TidyPresenceVector would clear self before its pointers were taken over.
		if ((nint)self != (nint)_Right) {
			// TidyPresenceVector releases self's current contents before TakePresenceStorage
			// copies _Right's three words into self and zeroes them in _Right.
			Module1.TidyPresenceVector(self);
			Module1.TakePresenceStorage(self, Module1.MovePresenceVector(_Right));
		}
		return self;
	}

	internal unsafe static void DestroyPresenceVector(std.ga* self) {
		Module1.TidyPresenceVector(self);
	}

	/// <summary>
	/// Phone counterpart of MoveAssignPresenceVector; afterwards _Right's first, last and end words
	/// are all 0.
	/// </summary>
	internal unsafe static std.gb* MoveAssignPhoneVector(std.gb* self, std.gb* _Right) {
		if ((nint)self != (nint)_Right) {
			Module1.TidyPhoneVector(self);
			Module1.TakePhoneStorage(self, Module1.MovePhoneVector(_Right));
		}
		return self;
	}

	internal unsafe static void DestroyPhoneVector(std.gb* self) {
		Module1.TidyPhoneVector(self);
	}

	[SpecialName]
	internal unsafe static boost.gd* CopyFunctionGd(boost.gd* self, boost.gd* f) {
		// The target is made empty first, so AssignToOwnGd starts from an empty function.
		Module1.ConstructFunctionBase((boost.function_base*)self);
		Module1.AssignToOwnGd(self, f);
		return self;
	}

	internal unsafe static void ClearFunctionGd(boost.gd* self) {
		// Word 0 is the manager pointer, and 0 means empty. Bit 0 marks a trivial manager, whose
		// functor needs no destroy call. Else DestroyFunctorGn gets the manager without the flag bit,
		// plus the buffer at offset 8.
		if (*(int*)self != 0) {
			if (!Module1.FunctionHasTrivialManager((boost.function_base*)self)) {
				Module1.DestroyFunctorGn(Module1.GetManagerGd(self), (boost.detail.function.function_buffer*)((nint)self + 8));
			}
			*(int*)self = 0;
		}
	}

	/// <summary>
	/// Same two steps as CopyFunctionGd: empty the target, then assign, using the boost.ge types.
	/// </summary>
	[SpecialName]
	internal unsafe static boost.ge* CopyFunctionGe(boost.ge* self, boost.ge* f) {
		Module1.ConstructFunctionBase((boost.function_base*)self);
		Module1.AssignToOwnGe(self, f);
		return self;
	}

	/// <summary>
	/// The manager word is zeroed whether or not a destroy call ran, so FunctionIsEmpty reports
	/// true afterwards.
	/// </summary>
	internal unsafe static void ClearFunctionGe(boost.ge* self) {
		if (*(int*)self != 0) {
			if (!Module1.FunctionHasTrivialManager((boost.function_base*)self)) {
				Module1.DestroyFunctorGo(Module1.GetManagerGe(self), (boost.detail.function.function_buffer*)((nint)self + 8));
			}
			*(int*)self = 0;
		}
	}

	internal unsafe static void InitPresenceVal(std.gf* self, std.gg* allocator) {
	}

	internal unsafe static std.gg* GetPresenceAllocator(std.gf* self, std.gg* result) {
		Module1.ConstructPresenceAllocator(result);
		return result;
	}

	internal unsafe static void InitPhoneVal(std.gj* self, std.gk* allocator) {
	}

	internal unsafe static std.gk* GetPhoneAllocator(std.gj* self, std.gk* result) {
		Module1.ConstructPhoneAllocator(result);
		return result;
	}

	/// <summary>
	/// Masks off bit 0, so a stored word of 4097 gives the manager pointer 4096.
	/// </summary>
	internal unsafe static boost.detail.function.gn* GetManagerGd(boost.gd* self) {
		return (boost.detail.function.gn*)(*(nint*)self & ~(nint)1);
	}

	internal unsafe static boost.detail.function.go* GetManagerGe(boost.ge* self) {
		return (boost.detail.function.go*)(*(nint*)self & ~(nint)1);
	}

	internal unsafe static std.gg* ConstructPresenceAllocator(std.gg* self) {
		Module1.ConstructAllocatorGp((std.gp*)self);
		return self;
	}

	internal unsafe static void DeallocatePresence(std.gg* self, PresenceInfo* _Ptr, uint _Count) {
		Module1.DeallocatePresenceGp((std.gp*)self, _Ptr, _Count);
	}

	internal unsafe static std.gk* ConstructPhoneAllocator(std.gk* self) {
		Module1.ConstructAllocatorGq((std.gq*)self);
		return self;
	}

	internal unsafe static void DeallocatePhone(std.gk* self, Phone* _Ptr, uint _Count) {
		Module1.DeallocatePhoneGq((std.gq*)self, _Ptr, _Count);
	}

	/// <summary>
	/// Takes the three words (first, last and end of storage) from _Right and zeroes them there, so
	/// only self refers to the buffer afterwards; ContainerSwapAll is called on both vectors first.
	/// </summary>
	internal unsafe static void TakePresenceStorage(std.ga* self, std.ga* _Right, std.fp __unnamed001) {
		Module1.ContainerSwapAll((std._Container_base0*)self, (std._Container_base0*)_Right);
		*(int*)self = *(int*)_Right;
		*(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
		*(int*)((nint)self + 8) = *(int*)((nint)_Right + 8);
		*(int*)_Right = 0;
		*(int*)((nint)_Right + 4) = 0;
		*(int*)((nint)_Right + 8) = 0;
	}

	/// <summary>
	/// Begin and end iterators wrap the words at offsets 0 and 4 of the vector.
	/// </summary>
	internal unsafe static std.fr* PresenceVectorBegin(std.ga* self, std.fr* result) {
		Module1.ConstructPresenceIterator(result, *(PresenceInfo**)self, (std._Container_base0*)self);
		return result;
	}

	internal unsafe static std.fr* PresenceVectorEnd(std.ga* self, std.fr* result) {
		Module1.ConstructPresenceIterator(result, *(PresenceInfo**)((nint)self + 4), (std._Container_base0*)self);
		return result;
	}

	internal unsafe static std.gp* ConstructAllocatorGp(std.gp* self) {
		return self;
	}

	internal unsafe static void DeallocatePresenceGp(std.gp* self, PresenceInfo* _Ptr, uint __unnamed001) {
		Module1.delete((void*)_Ptr);
	}

	/// <summary>
	/// Same word-for-word takeover as TakePresenceStorage; the 28-byte record size does not matter
	/// here, since only pointers move.
	/// </summary>
	internal unsafe static void TakePhoneStorage(std.gb* self, std.gb* _Right, std.fp __unnamed001) {
		Module1.ContainerSwapAll((std._Container_base0*)self, (std._Container_base0*)_Right);
		*(int*)self = *(int*)_Right;
		*(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
		*(int*)((nint)self + 8) = *(int*)((nint)_Right + 8);
		*(int*)_Right = 0;
		*(int*)((nint)_Right + 4) = 0;
		*(int*)((nint)_Right + 8) = 0;
	}

	internal unsafe static std.ft* PhoneVectorBegin(std.gb* self, std.ft* result) {
		Module1.ConstructPhoneIterator(result, *(Phone**)self, (std._Container_base0*)self);
		return result;
	}

	internal unsafe static std.ft* PhoneVectorEnd(std.gb* self, std.ft* result) {
		Module1.ConstructPhoneIterator(result, *(Phone**)((nint)self + 4), (std._Container_base0*)self);
		return result;
	}

	internal unsafe static std.gq* ConstructAllocatorGq(std.gq* self) {
		return self;
	}

	internal unsafe static void DeallocatePhoneGq(std.gq* self, Phone* _Ptr, uint __unnamed001) {
		Module1.delete((void*)_Ptr);
	}

	[SpecialName]
	internal unsafe static std.gp* CopyAllocatorGp(std.gp* self, std.gp* other) {
		return self;
	}

	[SpecialName]
	internal unsafe static std.gq* CopyAllocatorGq(std.gq* self, std.gq* other) {
		return self;
	}

	internal unsafe static std.fr* ConstructPresenceIterator(std.fr* self, PresenceInfo* _Parg, std._Container_base0* _Pvector) {
		Module1.ConstructPresenceConstIterator((std.gr*)self, _Parg, _Pvector);
		return self;
	}

	internal unsafe static std.ft* ConstructPhoneIterator(std.ft* self, Phone* _Parg, std._Container_base0* _Pvector) {
		Module1.ConstructPhoneConstIterator((std.gs*)self, _Parg, _Pvector);
		return self;
	}

	/// <summary>
	/// The iterator is just the element pointer in its first word; AdoptIteratorBase0 does nothing,
	/// so no link to the vector is kept.
	/// </summary>
	internal unsafe static std.gr* ConstructPresenceConstIterator(std.gr* self, PresenceInfo* _Parg, std._Container_base0* _Pvector) {
		*(PresenceInfo**)self = _Parg;
		Module1.AdoptIteratorBase0((std._Iterator_base0*)self, (void*)_Pvector);
		return self;
	}

	internal unsafe static std.gs* ConstructPhoneConstIterator(std.gs* self, Phone* _Parg, std._Container_base0* _Pvector) {
		*(Phone**)self = _Parg;
		Module1.AdoptIteratorBase0((std._Iterator_base0*)self, (void*)_Pvector);
		return self;
	}

	internal unsafe static std.ga* MovePresenceVector(std.ga* _Arg) {
		return _Arg;
	}

	internal unsafe static std.gb* MovePhoneVector(std.gb* _Arg) {
		return _Arg;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool PresenceAllocatorsEqual(std.gp* left, std.gp* right) {
		return true;
	}

	internal unsafe static std.fq* ConstructPresenceMoveIterator(std.fq* self, std.fr _Iter) {
		Module1.InitPresenceMoveIterator(self, _Iter);
		return self;
	}

	/// <summary>
	/// PresenceIteratorCategory always yields the non-scalar tag, which selects the overload that
	/// destroys each element in turn.
	/// </summary>
	internal unsafe static void DestroyPresenceRange(PresenceInfo* _First, PresenceInfo* _Last, std.gg* _Al) {
		std._Nonscalar_ptr_iterator_tag category = Module1.PresenceIteratorCategory(_First, _Last);
		Module1.DestroyPresenceRange(_First, _Last, _Al, category);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool PhoneAllocatorsEqual(std.gq* left, std.gq* right) {
		return true;
	}

	internal unsafe static std.fs* ConstructPhoneMoveIterator(std.fs* self, std.ft _Iter) {
		Module1.InitPhoneMoveIterator(self, _Iter);
		return self;
	}

	internal unsafe static void DestroyPhoneRange(Phone* _First, Phone* _Last, std.gk* _Al) {
		std._Nonscalar_ptr_iterator_tag category = Module1.PhoneIteratorCategory(_First, _Last);
		Module1.DestroyPhoneRange(_First, _Last, _Al, category);
	}

	internal unsafe static std._Nonscalar_ptr_iterator_tag PresenceIteratorCategory(PresenceInfo* first, PresenceInfo* last) {
		return default(std._Nonscalar_ptr_iterator_tag);
	}

	/// <summary>
	/// Walks from _First to _Last in 32-byte steps, so _Last must lie a whole number of records
	/// away; 3 records end 96 bytes later. Each record is destroyed in place, and its memory stays
	/// allocated.
	/// </summary>
	internal unsafe static void DestroyPresenceRange(PresenceInfo* _First, PresenceInfo* _Last, std.gg* _Al, std._Nonscalar_ptr_iterator_tag __unnamed003) {
		for (; (nint)_First != (nint)_Last; _First = (PresenceInfo*)((nint)_First + 32)) {
			Module1.DestroyPresenceAt(_Al, _First);
		}
	}

	internal unsafe static std._Nonscalar_ptr_iterator_tag PhoneIteratorCategory(Phone* first, Phone* last) {
		return default(std._Nonscalar_ptr_iterator_tag);
	}

	/// <summary>
	/// Phone records are 28 bytes, so each step adds 28 and three records span 84 bytes.
	/// </summary>
	internal unsafe static void DestroyPhoneRange(Phone* _First, Phone* _Last, std.gk* _Al, std._Nonscalar_ptr_iterator_tag __unnamed003) {
		for (; (nint)_First != (nint)_Last; _First = (Phone*)((nint)_First + 28)) {
			Module1.DestroyPhoneAt(_Al, _First);
		}
	}

	internal unsafe static PresenceInfo* AllocatePresence(std.gg* self, uint _Count) {
		return Module1.AllocatePresenceGp((std.gp*)self, _Count);
	}

	internal unsafe static Phone* AllocatePhone(std.gk* self, uint _Count) {
		return Module1.AllocatePhoneGq((std.gq*)self, _Count);
	}

	internal unsafe static PresenceInfo* AllocatePresenceGp(std.gp* self, uint _Count) {
		return Module1.AllocatePresenceArray(_Count, (PresenceInfo*)null);
	}

	internal unsafe static uint MaxPresenceCount(std.gg* self) {
		return Module1.MaxPresenceCountGp((std.gp*)self);
	}

	internal unsafe static Phone* AllocatePhoneGq(std.gq* self, uint _Count) {
		return Module1.AllocatePhoneArray(_Count, (Phone*)null);
	}

	internal unsafe static uint MaxPhoneCount(std.gk* self) {
		return Module1.MaxPhoneCountGq((std.gq*)self);
	}

	internal unsafe static uint MaxPresenceCountGp(std.gp* _Al) {
		return Module1.MaxPresenceCountImpl(_Al);
	}

	internal unsafe static uint MaxPhoneCountGq(std.gq* _Al) {
		return Module1.MaxPhoneCountImpl(_Al);
	}

	/// <summary>
	/// 134217727 is uint.MaxValue / 32 rounded down, so 134217727 * 32 = 4294967264 still fits in a
	/// uint byte count.
	/// </summary>
	internal unsafe static uint MaxPresenceCountImpl(std.gp* self) {
		return 134217727u;
	}

	/// <summary>
	/// 153391689 * 28 = 4294967292, the largest multiple of the 28-byte record size that fits
	/// within uint.
	/// </summary>
	internal unsafe static uint MaxPhoneCountImpl(std.gq* self) {
		return 153391689u;
	}

	internal unsafe static void DestroyPresenceAt(std.gg* self, PresenceInfo* _Ptr) {
		Module1.DestroyPresenceGp((std.gp*)self, _Ptr);
	}

	internal unsafe static void DestroyPhoneAt(std.gk* self, Phone* _Ptr) {
		Module1.DestroyPhoneGq((std.gq*)self, _Ptr);
	}

	internal unsafe static PresenceInfo* AllocatePresenceArray(uint _Count, PresenceInfo* __unnamed001) {
		void* memory = null;
		if (_Count != 0u) {
			if (134217727u >= _Count) {
				memory = Module1.@new(_Count * 32u);
			}
			if (memory == null) {
				Module1.ThrowBadAlloc();
			}
		}
		return (PresenceInfo*)memory;
	}

	internal unsafe static Phone* AllocatePhoneArray(uint _Count, Phone* __unnamed001) {
		void* memory = null;
		if (_Count != 0u) {
			if (153391689u >= _Count) {
				memory = Module1.@new(_Count * 28u);
			}
			if (memory == null) {
				Module1.ThrowBadAlloc();
			}
		}
		return (Phone*)memory;
	}

	internal unsafe static void DestroyPresenceGp(std.gp* _Al, PresenceInfo* _Ptr) {
		Module1.DestroyPresenceImpl(_Al, _Ptr);
	}

	internal unsafe static void DestroyPhoneGq(std.gq* _Al, Phone* _Ptr) {
		Module1.DestroyPhoneImpl(_Al, _Ptr);
	}

	internal unsafe static PresenceInfo* PresenceAddress(PresenceInfo* _Src) {
		return _Src;
	}

	internal unsafe static PresenceInfo** StorePresencePointer(PresenceInfo** _Dest, PresenceInfo* _Src) {
		*_Dest = _Src;
		return _Dest;
	}

	/// <summary>
	/// Flag 0 runs the destructor only; record memory belongs to the vector's storage block and is
	/// released separately through DeallocatePresence.
	/// </summary>
	internal unsafe static void DestroyPresenceImpl(std.gp* allocator, PresenceInfo* _Ptr) {
		Module1.DeletePresenceInfo(_Ptr, 0u);
	}

	internal unsafe static Phone* PhoneAddress(Phone* _Src) {
		return _Src;
	}

	internal unsafe static Phone** StorePhonePointer(Phone** _Dest, Phone* _Src) {
		*_Dest = _Src;
		return _Dest;
	}

	internal unsafe static void DestroyPhoneImpl(std.gq* allocator, Phone* _Ptr) {
		Module1.DeletePhone(_Ptr, 0u);
	}

	/// <summary>
	/// Same flag rule as DeleteLyncBridge: with bit 0 set, the record's memory is also freed.
	/// </summary>
	internal unsafe static void* DeletePresenceInfo(PresenceInfo* self, uint flags) {
		Module1.DestroyPresenceInfo(self);
		if ((flags & 1u) != 0u) {
			Module1.delete((void*)self);
		}
		return (void*)self;
	}

	internal unsafe static void* DeletePhone(Phone* self, uint flags) {
		Module1.DestroyPhoneInfo(self);
		if ((flags & 1u) != 0u) {
			Module1.delete((void*)self);
		}
		return (void*)self;
	}

	/// <summary>
	/// The wide string at offset 4 is the only part that needs cleanup; the ints at offsets 0 and
	/// 28 are plain values.
	/// </summary>
	internal unsafe static void DestroyPresenceInfo(PresenceInfo* self) {
		Module1.DestroyWideString((std.br*)((nint)self + 4));
	}

	/// <summary>
	/// A Phone record is the int at offset 0 followed by the wide string at offset 4, 28 bytes in
	/// all.
	/// </summary>
	internal unsafe static void DestroyPhoneInfo(Phone* self) {
		Module1.DestroyWideString((std.br*)((nint)self + 4));
	}

	internal unsafe static int PresenceIteratorDistance(std.fr* self, std.gr* _Right) {
		return Module1.PresenceConstIteratorDistance((std.gr*)self, _Right);
	}

	internal unsafe static int PhoneIteratorDistance(std.ft* self, std.gs* _Right) {
		return Module1.PhoneConstIteratorDistance((std.gs*)self, _Right);
	}

	/// <summary>
	/// The byte difference is shifted right by 5, which divides by 32, so iterators 96 bytes apart
	/// are 3 records apart.
	/// </summary>
	internal unsafe static int PresenceConstIteratorDistance(std.gr* self, std.gr* _Right) {
		Module1.CheckPresenceIteratorsCompat(self, _Right);
		return *(int*)self - *(int*)_Right >> 5;
	}

	/// <summary>
	/// Phone records are 28 bytes, not a power of two, so a real division replaces the shift;
	/// iterators 84 bytes apart give 3.
	/// </summary>
	internal unsafe static int PhoneConstIteratorDistance(std.gs* self, std.gs* _Right) {
		Module1.CheckPhoneIteratorsCompat(self, _Right);
		return (*(int*)self - *(int*)_Right) / 28;
	}

	internal unsafe static void CheckPresenceIteratorsCompat(std.gr* self, std.gr* other) {
	}

	internal unsafe static void CheckPhoneIteratorsCompat(std.gs* self, std.gs* other) {
	}

	internal unsafe static std._Nonscalar_ptr_iterator_tag PresenceMoveIteratorCategory(std.fq* iterator, PresenceInfo** pointer) {
		return default(std._Nonscalar_ptr_iterator_tag);
	}

	internal unsafe static std._Nonscalar_ptr_iterator_tag PhoneMoveIteratorCategory(std.fs* iterator, Phone** pointer) {
		return default(std._Nonscalar_ptr_iterator_tag);
	}

	/// <summary>
	/// Returns the element pointer; ForwardPresence passes it unchanged, marking it as a source
	/// that may be moved from.
	/// </summary>
	internal unsafe static PresenceInfo* DereferencePresenceMoveIterator(std.fq* self) {
		return Module1.ForwardPresence(Module1.DereferencePresenceIterator((std.fr*)self));
	}

	internal unsafe static std.fq* IncrementPresenceMoveIterator(std.fq* self) {
		Module1.IncrementPresenceIterator((std.fr*)self);
		return self;
	}

	internal unsafe static Phone* DereferencePhoneMoveIterator(std.fs* self) {
		return Module1.ForwardPhone(Module1.DereferencePhoneIterator((std.ft*)self));
	}

	internal unsafe static std.fs* IncrementPhoneMoveIterator(std.fs* self) {
		Module1.IncrementPhoneIterator((std.ft*)self);
		return self;
	}

	internal unsafe static PresenceInfo* DereferencePresenceIterator(std.fr* self) {
		return Module1.DereferencePresenceConstIterator((std.gr*)self);
	}

	internal unsafe static std.fr* IncrementPresenceIterator(std.fr* self) {
		Module1.IncrementPresenceConstIterator((std.gr*)self);
		return self;
	}

	internal unsafe static Phone* DereferencePhoneIterator(std.ft* self) {
		return Module1.DereferencePhoneConstIterator((std.gs*)self);
	}

	internal unsafe static std.ft* IncrementPhoneIterator(std.ft* self) {
		Module1.IncrementPhoneConstIterator((std.gs*)self);
		return self;
	}

	internal unsafe static PresenceInfo* DereferencePresenceConstIterator(std.gr* self) {
		return *(PresenceInfo**)self;
	}

	/// <summary>
	/// Advances the element pointer by one 32-byte record, handling the pointer as a 4-byte int.
	/// </summary>
	internal unsafe static std.gr* IncrementPresenceConstIterator(std.gr* self) {
		*(int*)self = *(int*)self + 32;
		return self;
	}

	internal unsafe static Phone* DereferencePhoneConstIterator(std.gs* self) {
		return *(Phone**)self;
	}

	internal unsafe static std.gs* IncrementPhoneConstIterator(std.gs* self) {
		*(int*)self = *(int*)self + 28;
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool PresenceMoveIteratorsDiffer(std.fq* _Left, std.fq* _Right) {
		return !Module1.PresenceMoveIteratorsEqual(_Left, _Right);
	}

	/// <summary>
	/// Builds a record at _Ptr from _Val through ConstructPresenceGp and ConstructPresenceImpl;
	/// MovePresence only passes the pointer along.
	/// </summary>
	internal unsafe static void ConstructPresenceAt(std.gg* _Al, PresenceInfo* _Ptr, PresenceInfo* _Val) {
		Module1.ConstructPresenceGp((std.gp*)_Al, _Ptr, Module1.MovePresence(_Val));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool PhoneMoveIteratorsDiffer(std.fs* _Left, std.fs* _Right) {
		return !Module1.PhoneMoveIteratorsEqual(_Left, _Right);
	}

	internal unsafe static void ConstructPhoneAt(std.gk* _Al, Phone* _Ptr, Phone* _Val) {
		Module1.ConstructPhoneGq((std.gq*)_Al, _Ptr, Module1.MovePhone(_Val));
	}

	internal unsafe static PresenceInfo* ForwardPresence(PresenceInfo* _Arg) {
		return _Arg;
	}

	internal unsafe static Phone* ForwardPhone(Phone* _Arg) {
		return _Arg;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool PresenceMoveIteratorsEqual(std.fq* _Left, std.fq* _Right) {
		return Module1.PresenceMoveIteratorBasesEqual(_Left, _Right);
	}

	internal unsafe static PresenceInfo* MovePresence(PresenceInfo* _Arg) {
		return _Arg;
	}

	internal unsafe static void ConstructPresenceGp(std.gp* _Al, PresenceInfo* _Ptr, PresenceInfo* _Val) {
		Module1.ConstructPresenceImpl(_Al, _Ptr, Module1.MovePresence(_Val));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool PhoneMoveIteratorsEqual(std.fs* _Left, std.fs* _Right) {
		return Module1.PhoneMoveIteratorBasesEqual(_Left, _Right);
	}

	internal unsafe static Phone* MovePhone(Phone* _Arg) {
		return _Arg;
	}

	internal unsafe static void ConstructPhoneGq(std.gq* _Al, Phone* _Ptr, Phone* _Val) {
		Module1.ConstructPhoneImpl(_Al, _Ptr, Module1.MovePhone(_Val));
	}

	/// <summary>
	/// The int at offset 0 is copied directly, and the wide string at offset 4 through
	/// CopyWideString.
	/// </summary>
	[SpecialName]
	internal unsafe static Phone* CopyPhone(Phone* self, Phone* other) {
		*(int*)self = *(int*)other;
		Module1.CopyWideString((std.br*)((nint)self + 4), (std.br*)((nint)other + 4));
		return self;
	}

	/// <summary>
	/// Compares element pointers only; CheckPresenceIteratorsCompat does nothing, so iterators are
	/// compared purely by address.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool PresenceConstIteratorsEqual(std.gr* self, std.gr* _Right) {
		Module1.CheckPresenceIteratorsCompat(self, _Right);
		return *(int*)self == *(int*)_Right;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool PhoneConstIteratorsEqual(std.gs* self, std.gs* _Right) {
		Module1.CheckPhoneIteratorsCompat(self, _Right);
		return *(int*)self == *(int*)_Right;
	}

	internal unsafe static std.cz* ConstructWrapAllocatorCz(std.cz* self, std.cx* _Right) {
		Module1.CopyAllocatorCx((std.cx*)self, _Right);
		return self;
	}

	internal unsafe static std.cx* CopyFromAllocatorCx(std.cx* self, std.cx* _Al) {
		Module1.SelectOnCopyCx(_Al, self);
		return self;
	}

	internal unsafe static std.cx* SelectOnCopyCx(std.cx* source, std.cx* result) {
		Module1.CopyAllocatorCx(result, source);
		return result;
	}

	/// <summary>
	/// Compares 2-byte units as unsigned numbers and returns -1, 0 or 1, not their difference; the
	/// first unequal pair decides, so "ab" against "ac" gives -1 at the second unit.
	/// </summary>
	internal unsafe static int wmemcmp(ushort* _S1, ushort* _S2, uint _N) {
		for (; 0u < _N; _N--, _S1++, _S2++) {
			if (*_S1 != *_S2) {
				return *_S1 < *_S2 ? -1 : 1;
			}
		}
		return 0;
	}

	/// <summary>
	/// A zero count returns 0 without reading either pointer.
	/// </summary>
	internal unsafe static int WideCompareChars(ushort* _First1, ushort* _First2, uint _Count) {
		if (_Count == 0u) {
			return 0;
		}
		return Module1.wmemcmp(_First1, _First2, _Count);
	}

	/// <summary>
	/// The copy is done as an assignment into self; AssignBoostException deals with the reference
	/// count of the word at offset 4.
	/// </summary>
	internal unsafe static void CopyBoostException(boost.exception* self, boost.exception* _X) {
		Module1.AssignBoostException(self, _X);
	}

	/// <summary>
	/// Word 4 is a reference-counted pointer reassigned through AssignRefcountPtr; words 8, 12 and
	/// 16 are copied as plain ints.
	/// </summary>
	internal unsafe static boost.exception* AssignBoostException(boost.exception* self, boost.exception* _X) {
		Module1.AssignRefcountPtr((boost.exception_detail.gc*)((nint)self + 4), (boost.exception_detail.gc*)((nint)_X + 4));
		*(int*)((nint)self + 8) = *(int*)((nint)_X + 8);
		*(int*)((nint)self + 12) = *(int*)((nint)_X + 12);
		*(int*)((nint)self + 16) = *(int*)((nint)_X + 16);
		return self;
	}

	internal unsafe static void IgnoreException(std.exception* exception) {
	}

	/// <summary>
	/// Joins the same destruction path as runtime errors, ending in the native DestroyException.
	/// </summary>
	internal unsafe static void DestroyBadFunctionCall(boost.bad_function_call* self) {
		Module1.DestroyRuntimeError((std.runtime_error*)self);
	}

	/// <summary>
	/// Only the wide string at offset 4 is built; the ints at offsets 0 and 28 keep whatever the
	/// memory held.
	/// </summary>
	internal unsafe static PresenceInfo* ConstructPresenceInfo(PresenceInfo* self) {
		Module1.ConstructWideString((std.br*)((nint)self + 4));
		return self;
	}

	/// <summary>
	/// Compares the int at offset 0, the string at offset 4 by content through WideEquals, and the
	/// int at offset 28; the cheap int test comes first, so the string comparison runs only when it
	/// matches.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool PresenceInfoEquals(PresenceInfo* self, PresenceInfo* info) {
		return *(int*)info == *(int*)self && Module1.WideEquals((std.br*)((nint)info + 4), (std.br*)((nint)self + 4)) && *(int*)((nint)info + 28) == *(int*)((nint)self + 28);
	}

	/// <summary>
	/// The string is copied into a new managed string, so the event args do not refer to the native
	/// record once this returns; the int at offset 28 becomes the AvailabilityType by a plain cast.
	/// </summary>
	internal unsafe static LyncCommunicatorLibrary.PresenceInfoEventArgs ToPresenceEventArgs(PresenceInfo* _info) {
		return new LyncCommunicatorLibrary.PresenceInfoEventArgs(*(int*)_info, Module1.ToManagedString((std.br*)((nint)_info + 4)), (LyncCommunicatorLibrary.PresenceInfoEventArgs.AvailabilityType)(*(int*)((nint)_info + 28)));
	}

	/// <summary>
	/// The proxy begins with a stored PresenceInfo, which is why self is cast. An update equal to
	/// the stored one is dropped; a different one is saved first and then passed to the function
	/// object at offset 32, so a callback that reads the proxy sees the new state.
	/// </summary>
	internal unsafe static void ProxyOnPresenceChanged(LyncProxy* self, PresenceInfo* presence) {
		if (!Module1.PresenceInfoEquals((PresenceInfo*)self, presence)) {
			Module1.AssignPresenceInfo((PresenceInfo*)self, presence);
			Module1.InvokeFunctionGd((boost.gd*)((nint)self + 32), presence);
		}
	}

	/// <summary>
	/// Field-wise copy: the two ints are copied directly and the string through CopyAssignWide.
	/// </summary>
	internal unsafe static PresenceInfo* AssignPresenceInfo(PresenceInfo* self, PresenceInfo* source) {
		*(int*)self = *(int*)source;
		Module1.CopyAssignWide((std.br*)((nint)self + 4), (std.br*)((nint)source + 4));
		*(int*)((nint)self + 28) = *(int*)((nint)source + 28);
		return self;
	}

	internal unsafe static sbyte* NarrowCStr(std.bj* self) {
		return Module1.NarrowPtr((std.cu*)self);
	}

	/// <summary>
	/// Starts with a null target; ResetRefcountPtr and CopyRefcountPtr fill it later.
	/// </summary>
	internal unsafe static boost.exception_detail.gc* ConstructRefcountPtr(boost.exception_detail.gc* self) {
		*(int*)self = 0;
		return self;
	}

	internal unsafe static void DestroyRefcountPtr(boost.exception_detail.gc* self) {
		// Destruction drops this pointer's hold through ReleaseRefcountPtr.
		Module1.ReleaseRefcountPtr(self);
	}

	/// <summary>
	/// Takes the target out of x and lets ResetRefcountPtr release the old target, store the new
	/// one and call AddRefRefcountPtr on it.
	/// </summary>
	internal unsafe static boost.exception_detail.gc* AssignRefcountPtr(boost.exception_detail.gc* self, boost.exception_detail.gc* x) {
		Module1.ResetRefcountPtr(self, *(boost.exception_detail.error_info_container**)x);
		return self;
	}

	internal unsafe static boost.fy* ConstructFunctionFy(boost.fy* self) {
		Module1.ConstructFunctionGd((boost.gd*)self);
		return self;
	}

	internal unsafe static boost.fz* ConstructFunctionFz(boost.fz* self) {
		Module1.ConstructFunctionGe((boost.ge*)self);
		return self;
	}

	/// <summary>
	/// Allocates a fresh GCHandle for _ptr and stores it in the wrapper's first word; the handle
	/// keeps _ptr reachable until FreeCommunicatorHandle runs.
	/// </summary>
	internal unsafe static msclr.ho* ConstructCommunicatorPtr(msclr.ho* self, LyncCommunicator _ptr) {
		Module1.AllocCommunicatorHandle((hq*)self, _ptr);
		return self;
	}

	internal unsafe static msclr.ho* AssignCommunicatorPtr(msclr.ho* self, LyncCommunicator _right) {
		return Module1.AssignCommunicatorCore(self, _right);
	}

	internal unsafe static LyncCommunicator GetCommunicator(msclr.ho* self) {
		return Module1.GetCommunicatorHandle((hq*)self);
	}

	/// <summary>
	/// Returns _safe_true when a communicator is held and _safe_false when the handle's target is
	/// null.
	/// </summary>
	internal unsafe static string CommunicatorSafeBool(msclr.ho* self) {
		if (Module1.HasCommunicator(self)) {
			return msclr._detail_class._safe_true;
		}
		return msclr._detail_class._safe_false;
	}

	/// <summary>
	/// Replacing the held object with the same object does nothing, so it is never disposed while
	/// still held. Otherwise the old object, if it implements IDisposable, is disposed before the
	/// handle's target is switched; the handle itself is reused, not reallocated.
	/// </summary>
	internal unsafe static void ResetCommunicator(msclr.ho* self, LyncCommunicator _new_ptr) {
		if ((object)Module1.GetCommunicatorHandle((hq*)self) != (object)_new_ptr) {
			if (Module1.HasCommunicator(self)) {
				System.IDisposable disposable = (object)Module1.GetCommunicatorHandle((hq*)self) as System.IDisposable;
				if (disposable != null) {
					disposable.Dispose();
				}
			}
			Module1.SetCommunicatorHandle((hq*)self, _new_ptr);
		}
	}

	/// <summary>
	/// The delegate wrapper is built like the communicator wrapper, with a GCHandle in the first
	/// word of the hr view.
	/// </summary>
	internal unsafe static msclr.hp* ConstructDelegatePtr(msclr.hp* self, LyncDelegate _ptr) {
		Module1.AllocDelegateHandle((hr*)self, _ptr);
		return self;
	}

	internal unsafe static msclr.hp* AssignDelegatePtr(msclr.hp* self, LyncDelegate _right) {
		return Module1.AssignDelegateCore(self, _right);
	}

	internal unsafe static LyncDelegate GetDelegate(msclr.hp* self) {
		return Module1.GetDelegateHandle((hr*)self);
	}

	internal unsafe static string DelegateSafeBool(msclr.hp* self) {
		if (Module1.HasDelegate(self)) {
			return msclr._detail_class._safe_true;
		}
		return msclr._detail_class._safe_false;
	}

	/// <summary>
	/// Same replacement rules as ResetCommunicator, applied to the LyncDelegate handle.
	/// </summary>
	internal unsafe static void ResetDelegate(msclr.hp* self, LyncDelegate _new_ptr) {
		if ((object)Module1.GetDelegateHandle((hr*)self) != (object)_new_ptr) {
			if (Module1.HasDelegate(self)) {
				System.IDisposable disposable = (object)Module1.GetDelegateHandle((hr*)self) as System.IDisposable;
				if (disposable != null) {
					disposable.Dispose();
				}
			}
			Module1.SetDelegateHandle((hr*)self, _new_ptr);
		}
	}

	/// <summary>
	/// Whole-string assignment: offset 0 and npos as the count, which the ranged AssignWide clips
	/// to the source's size.
	/// </summary>
	internal unsafe static std.br* AssignWide(std.br* self, std.br* _Right) {
		return Module1.AssignWide(self, _Right, 0u, npos);
	}

	internal unsafe static void InitWideVal(std.cy* self, std.cz* allocator) {
	}

	/// <summary>
	/// Calls ReleaseRefcountPtr on the current target, stores px, then calls AddRefRefcountPtr for
	/// the new target.
	/// </summary>
	internal unsafe static void ResetRefcountPtr(boost.exception_detail.gc* self, boost.exception_detail.error_info_container* px) {
		Module1.ReleaseRefcountPtr(self);
		*(boost.exception_detail.error_info_container**)self = px;
		Module1.AddRefRefcountPtr(self);
	}

	internal unsafe static boost.gd* ConstructFunctionGd(boost.gd* self) {
		Module1.ConstructFunctionBase((boost.function_base*)self);
		return self;
	}

	internal unsafe static boost.ge* ConstructFunctionGe(boost.ge* self) {
		Module1.ConstructFunctionBase((boost.function_base*)self);
		return self;
	}

	internal unsafe static msclr.ho* AssignCommunicatorCore(msclr.ho* self, LyncCommunicator _right) {
		Module1.ResetCommunicator(self, _right);
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool HasCommunicator(msclr.ho* self) {
		return (object)Module1.GetCommunicatorHandle((hq*)self) != null;
	}

	/// <summary>
	/// GCHandle.Alloc creates a normal handle, and its IntPtr value is written into the wrapper's
	/// first word, where the get, set and free helpers read it back.
	/// </summary>
	internal unsafe static hq* AllocCommunicatorHandle(hq* wrapper, LyncCommunicator t) {
		IntPtr handle = (IntPtr)GCHandle.Alloc((object)t);
		*(void**)wrapper = handle.ToPointer();
		return wrapper;
	}

	/// <summary>
	/// Frees the handle and nulls the word, so the wrapper no longer holds a released handle value.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeCommunicatorHandle(hq* wrapper) {
		GCHandle handle = (GCHandle)new IntPtr(*(void**)wrapper);
		handle.Free();
		*(void**)wrapper = null;
	}

	/// <summary>
	/// Changes only the handle's target; the handle value in the wrapper stays the same.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static hq* SetCommunicatorHandle(hq* wrapper, LyncCommunicator t) {
		GCHandle handle = (GCHandle)new IntPtr(*(void**)wrapper);
		handle.Target = (object)t;
		return wrapper;
	}

	/// <summary>
	/// Casts the target back to LyncCommunicator; a handle whose target is null gives null, which
	/// HasCommunicator tests.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static LyncCommunicator GetCommunicatorHandle(hq* self) {
		GCHandle handle = (GCHandle)new IntPtr(*(void**)self);
		return (LyncCommunicator)handle.Target;
	}

	internal unsafe static msclr.hp* AssignDelegateCore(msclr.hp* self, LyncDelegate _right) {
		Module1.ResetDelegate(self, _right);
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool HasDelegate(msclr.hp* self) {
		return Module1.GetDelegateHandle((hr*)self) != null;
	}

	internal unsafe static hr* AllocDelegateHandle(hr* wrapper, LyncDelegate t) {
		IntPtr handle = (IntPtr)GCHandle.Alloc((object)t);
		*(void**)wrapper = handle.ToPointer();
		return wrapper;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeDelegateHandle(hr* wrapper) {
		GCHandle handle = (GCHandle)new IntPtr(*(void**)wrapper);
		handle.Free();
		*(void**)wrapper = null;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static hr* SetDelegateHandle(hr* wrapper, LyncDelegate t) {
		GCHandle handle = (GCHandle)new IntPtr(*(void**)wrapper);
		handle.Target = (object)t;
		return wrapper;
	}

	[SecuritySafeCritical]
	internal unsafe static LyncDelegate GetDelegateHandle(hr* self) {
		GCHandle handle = (GCHandle)new IntPtr(*(void**)self);
		return (LyncDelegate)handle.Target;
	}

	/// <summary>
	/// Half-open test against the first and last words: true for first &lt;= _Ptr &lt; last, so a
	/// pointer into the spare capacity past last counts as outside.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool PresenceInside(std.ga* self, PresenceInfo* _Ptr) {
		return !((nuint)_Ptr >= *(uint*)((nint)self + 4)) && !(*(uint*)self > (nuint)_Ptr);
	}

	internal unsafe static void ReservePresence(std.ga* self, uint _Count) {
		// Grows only when the spare room is too small. The max size is checked first, so a request
		// beyond it reaches ThrowPresenceVectorTooLong before any allocation.
		if (Module1.PresenceUnusedCapacity(self) < _Count) {
			if (Module1.PresenceVectorMaxSize(self) - Module1.PresenceCount(self) < _Count) {
				Module1.ThrowPresenceVectorTooLong(self);
			}
			Module1.ReallocatePresenceVector(self, Module1.PresenceGrowTo(self, Module1.PresenceCount(self) + _Count));
		}
	}

	internal unsafe static void OrphanPresenceRange(std.ga* self, PresenceInfo* first, PresenceInfo* last) {
	}

	/// <summary>
	/// Starts with first, last and end all 0, which PresenceCount and PresenceCapacity read as 0.
	/// </summary>
	internal unsafe static std.gf* ConstructPresenceVal(std.gf* self, std.gp* allocator) {
		Module1.ClearVectorValHs((std.hs*)self);
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool PhoneInside(std.gb* self, Phone* _Ptr) {
		return !((nuint)_Ptr >= *(uint*)((nint)self + 4)) && !(*(uint*)self > (nuint)_Ptr);
	}

	/// <summary>
	/// Phone counterpart of ReservePresence. With 4 of 6 slots used and a request for 5, the spare
	/// room of 2 is too small, so the vector is reallocated to PhoneGrowTo(9): capacity 6 grows to
	/// 9, which already covers the need.
	/// </summary>
	internal unsafe static void ReservePhone(std.gb* self, uint _Count) {
		if (Module1.PhoneUnusedCapacity(self) < _Count) {
			if (Module1.PhoneVectorMaxSize(self) - Module1.PhoneCount(self) < _Count) {
				Module1.ThrowPhoneVectorTooLong(self);
			}
			Module1.ReallocatePhoneVector(self, Module1.PhoneGrowTo(self, Module1.PhoneCount(self) + _Count));
		}
	}

	internal unsafe static void OrphanPhoneRange(std.gb* self, Phone* first, Phone* last) {
	}

	internal unsafe static std.gj* ConstructPhoneVal(std.gj* self, std.gq* allocator) {
		Module1.ClearVectorValHt((std.ht*)self);
		return self;
	}

	/// <summary>
	/// Bytes between last and end, divided by 32 through the shift, so 64 spare bytes mean room for
	/// 2 more records.
	/// </summary>
	internal unsafe static uint PresenceUnusedCapacity(std.ga* self) {
		return (uint)(*(int*)((nint)self + 8) - *(int*)((nint)self + 4) >> 5);
	}

	internal unsafe static uint PresenceCount(std.ga* self) {
		return (uint)(*(int*)((nint)self + 4) - *(int*)self >> 5);
	}

	internal unsafe static uint PresenceGrowTo(std.ga* self, uint _Count) {
		uint capacity = Module1.PresenceCapacity(self);
		// Growth is 1.5x (10 becomes 15). If the 50% step would pass PresenceVectorMaxSize(self), the
		// capacity becomes 0 here and the requested count is used instead. The request also wins
		// whenever it is larger.
		capacity = Module1.PresenceVectorMaxSize(self) - capacity / 2u < capacity ? 0u : capacity + capacity / 2u;
		if (capacity < _Count) {
			capacity = _Count;
		}
		return capacity;
	}

	internal unsafe static std.hs* ClearVectorValHs(std.hs* self) {
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		*(int*)((nint)self + 8) = 0;
		return self;
	}

	/// <summary>
	/// Same as the presence version with 28-byte records, so 56 spare bytes mean room for 2 more.
	/// </summary>
	internal unsafe static uint PhoneUnusedCapacity(std.gb* self) {
		return (uint)((*(int*)((nint)self + 8) - *(int*)((nint)self + 4)) / 28);
	}

	internal unsafe static uint PhoneCount(std.gb* self) {
		return (uint)((*(int*)((nint)self + 4) - *(int*)self) / 28);
	}

	/// <summary>
	/// Worked example: capacity 4 grows to 6, but capacity 0 stays 0, so a request for 1 record
	/// lifts the result to 1.
	/// </summary>
	internal unsafe static uint PhoneGrowTo(std.gb* self, uint _Count) {
		uint capacity = Module1.PhoneCapacity(self);
		capacity = Module1.PhoneVectorMaxSize(self) - capacity / 2u < capacity ? 0u : capacity + capacity / 2u;
		if (capacity < _Count) {
			capacity = _Count;
		}
		return capacity;
	}

	internal unsafe static std.ht* ClearVectorValHt(std.ht* self) {
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		*(int*)((nint)self + 8) = 0;
		return self;
	}

	/// <summary>
	/// The whole storage from first to end, counted in 32-byte records.
	/// </summary>
	internal unsafe static uint PresenceCapacity(std.ga* self) {
		return (uint)(*(int*)((nint)self + 8) - *(int*)self >> 5);
	}

	internal unsafe static uint PhoneCapacity(std.gb* self) {
		return (uint)((*(int*)((nint)self + 8) - *(int*)self) / 28);
	}

	/// <summary>
	/// Equal means the same length and the same chars, since CompareWide returns 0 only in that
	/// case.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool WideEquals(std.br* _Left, std.br* _Right) {
		return Module1.CompareWide(_Left, _Right) == 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool WideAllocatorsDiffer(std.cz* _Left, std.cz* _Right) {
		return !Module1.WideAllocatorsEqualCz(_Left, _Right);
	}

	internal unsafe static PresenceInfo* PresenceRef(PresenceInfo* _Val) {
		return _Val;
	}

	internal unsafe static Phone* PhoneRef(Phone* _Val) {
		return _Val;
	}

	internal unsafe static void CopyConstructPhoneAt(std.gk* _Al, Phone* _Ptr, Phone* _Val) {
		Module1.CopyConstructPhoneGq((std.gq*)_Al, _Ptr, Module1.PhoneCopyArg(_Val));
	}

	internal unsafe static void MoveConstructPhoneAt(std.gk* _Al, Phone* _Ptr, Phone* _Val) {
		Module1.MoveConstructPhoneGq((std.gq*)_Al, _Ptr, Module1.PhoneMoveArg(_Val));
	}

	/// <summary>
	/// Compares all of self with all of _Right by passing offset 0, self's size, and _Right's
	/// pointer and size to the full overload.
	/// </summary>
	internal unsafe static int CompareWide(std.br* self, std.br* _Right) {
		return Module1.CompareWide(self, 0u, *(uint*)((nint)self + 16), Module1.WidePtr((std.dc*)_Right), Module1.WideSize(_Right));
	}

	/// <summary>
	/// _N0 is first clipped to the chars left after _Off, then the shorter length is compared. On a
	/// tie the shorter side is less: "ab" against "abc" compares 2 equal chars, then 2 &lt; 3 gives
	/// -1; equal lengths give 0 and a longer self gives 1.
	/// </summary>
	internal unsafe static int CompareWide(std.br* self, uint _Off, uint _N0, ushort* _Ptr, uint _Count) {
		if (*(uint*)((nint)self + 16) < _Off) {
			Module1.ThrowWideOutOfRange(self);
		}
		if (*(uint*)((nint)self + 16) - _Off < _N0) {
			_N0 = *(uint*)((nint)self + 16) - _Off;
		}
		uint compared = _N0 < _Count ? _N0 : _Count;
		int result = Module1.WideCompareChars(Module1.WidePtr((std.dc*)self) + _Off, _Ptr, compared);
		if (result != 0) {
			return result;
		}
		if (_N0 < _Count) {
			return -1;
		}
		return _N0 == _Count ? 0 : 1;
	}

	internal unsafe static Phone* PhoneCopyArg(Phone* _Arg) {
		return _Arg;
	}

	internal unsafe static void CopyConstructPhoneGq(std.gq* _Al, Phone* _Ptr, Phone* _Val) {
		Module1.CopyConstructPhoneImpl(_Al, _Ptr, Module1.PhoneCopyArg(_Val));
	}

	internal unsafe static Phone* PhoneMoveArg(Phone* _Arg) {
		return _Arg;
	}

	internal unsafe static void MoveConstructPhoneGq(std.gq* _Al, Phone* _Ptr, Phone* _Val) {
		Module1.MoveConstructPhoneImpl(_Al, _Ptr, Module1.PhoneMoveArg(_Val));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool WideAllocatorsEqual(std.cx* left, std.cx* right) {
		return true;
	}

	/// <summary>
	/// Copies the target word and then calls AddRefRefcountPtr; unlike ResetRefcountPtr, it
	/// releases nothing first, since a fresh copy holds no earlier target.
	/// </summary>
	[SpecialName]
	internal unsafe static boost.exception_detail.gc* CopyRefcountPtr(boost.exception_detail.gc* self, boost.exception_detail.gc* x) {
		*(int*)self = *(int*)x;
		Module1.AddRefRefcountPtr(self);
		return self;
	}

	/// <summary>
	/// PresencePtrCategory returns null and PresenceIteratorCategory the default tag; both values
	/// only select the UninitializedMovePresenceImpl overload.
	/// </summary>
	internal unsafe static PresenceInfo* UninitializedMovePresence(PresenceInfo* _First, PresenceInfo* _Last, PresenceInfo* _Dest, std.gg* _Al) {
		std._Nonscalar_ptr_iterator_tag category = Module1.PresenceIteratorCategory(_First, _Dest);
		return Module1.UninitializedMovePresenceImpl(_First, _Last, _Dest, _Al, Module1.PresencePtrCategory(_First), category);
	}

	internal unsafe static Phone* UninitializedMovePhone(Phone* _First, Phone* _Last, Phone* _Dest, std.gk* _Al) {
		std._Nonscalar_ptr_iterator_tag category = Module1.PhoneIteratorCategory(_First, _Dest);
		return Module1.UninitializedMovePhoneImpl(_First, _Last, _Dest, _Al, Module1.PhonePtrCategory(_First), category);
	}

	internal unsafe static PresenceInfo* PresencePtrCategory(PresenceInfo* first) {
		return null;
	}

	internal unsafe static Phone* PhonePtrCategory(Phone* first) {
		return null;
	}

	/// <summary>
	/// uint.MaxValue in __native_dllmain_reason means no reason is recorded; 1 and 0 are the
	/// process attach and detach reasons tested below.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool DllMainReasonKnown() {
		return Module1.__native_dllmain_reason != uint.MaxValue;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsProcessAttach() {
		return Module1.__native_dllmain_reason == 1u;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsProcessDetach() {
		return Module1.__native_dllmain_reason == 0u;
	}

	/// <summary>
	/// True when no reason is recorded or the reason is neither attach (1) nor detach (0), for
	/// example the thread attach value 2.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool OutsideDllMainTransition() {
		if (Module1.__native_dllmain_reason == uint.MaxValue) {
			return true;
		}
		return Module1.__native_dllmain_reason != 1u && Module1.__native_dllmain_reason != 0u;
	}

	/// <summary>
	/// Keeps both failures: innerException is the original load failure and nestedException the one
	/// raised during cleanup; nestedException is null when the cleanup threw an object that is not
	/// an Exception.
	/// </summary>
	internal static void ThrowNestedModuleLoadException(Exception innerException, Exception nestedException) {
		throw new d.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
	}

	internal static void ThrowModuleLoadException(string errorMessage) {
		throw new d.ModuleLoadException(errorMessage);
	}

	internal static void ThrowModuleLoadException(string errorMessage, Exception innerException) {
		throw new d.ModuleLoadException(errorMessage, innerException);
	}

	/// <summary>
	/// RegisterDomainUnload passes OnDomainUnload here, adding it to
	/// d.ModuleUninitializer._ModuleUninitializer.
	/// </summary>
	internal static void RegisterModuleUninitializer(EventHandler handler) {
		d.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
	}

	/// <summary>
	/// Reads the 16 bytes in GUID field order: a 4-byte value at offset 0, 2-byte values at offsets
	/// 4 and 6, then eight single bytes at offsets 8 to 15.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static Guid ToManagedGuid(_GUID* guid) {
		return new Guid((uint)(*(int*)guid), *(ushort*)((nint)guid + 4), *(ushort*)((nint)guid + 6), *(byte*)((nint)guid + 8), *(byte*)((nint)guid + 9), *(byte*)((nint)guid + 10), *(byte*)((nint)guid + 11), *(byte*)((nint)guid + 12), *(byte*)((nint)guid + 13), *(byte*)((nint)guid + 14), *(byte*)((nint)guid + 15));
	}

	/// <summary>
	/// Returns 0 after a GC.KeepAlive call; the cookie is not read.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static int KeepAliveCallback(void* cookie) {
		GC.KeepAlive((object)int.MaxValue);
		return 0;
	}

	/// <summary>
	/// True if either stage is still due: per-process setup exists and has not run, or native setup
	/// exists, has not run, and native startup is still in the uninitialized state. A module with
	/// neither kind of setup never needs initialization.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	[SecuritySafeCritical]
	internal static bool NeedsInitialization() {
		return (Module1.HasPerProcessInitialization() && !Module1.perProcessInitialized) || (Module1.HasNativeInitialization() && !Module1.nativeInitialized && Module1.__native_startup_state == __enative_startup_state.__uninitialized_native_startup_state);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsModuleInitialized() {
		return Module1.moduleInitialized;
	}

	internal static void ResetDomainUnloadEnabled() {
		Module1.domainUnloadEnabled = 0;
	}

	internal static void ResetDomainUnloadHandled() {
		Module1.domainUnloadHandled = 0;
	}

	internal static void ResetStartupFlag() {
		Module1.startupFlag = false;
	}

	internal static void ResetStartupStateC() {
		Module1.startupStateC = default(d.Progress.State);
	}

	internal static void ResetStartupStateB() {
		Module1.startupStateB = default(d.Progress.State);
	}

	internal static void ResetStartupStateD() {
		Module1.startupStateD = default(d.Progress.State);
	}

	internal static void ResetStartupStateA() {
		Module1.startupStateA = default(d.Progress.State);
	}

	[SecurityCritical]
	internal unsafe static void InitializeDefaultDomain(d.LanguageSupport* support) {
		// Set first, so that a failure in InitializePerProcess reports the default-domain stage.
		Module1.SetLoadMessage((iq*)support, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		Module1.InitializePerProcess();
	}

	/// <summary>
	/// The message is updated before registering, so a failure here is reported as an
	/// unload-registration failure by InitializeLanguageSupport.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void RegisterDomainUnload(d.LanguageSupport* support) {
		Module1.SetLoadMessage((iq*)support, "The C++ module failed to load during registration for the unload events.\n");
		Module1.RegisterModuleUninitializer(new EventHandler(Module1.OnDomainUnload));
	}

	/// <summary>
	/// OnDomainUnload and CleanupAfterFailedLoad both call this before deciding on last-domain
	/// cleanup.
	/// </summary>
	[SecurityCritical]
	internal static void AppDomainExit() {
		Module1._app_exit_callback();
	}

	/// <summary>
	/// Runs the exit callbacks and clears the init flags. _cexit and the reset of
	/// __native_startup_state need nativeInitializedByModule set. They leave native startup marked
	/// uninitialized, so a later load starts over.
	/// </summary>
	[SecurityCritical]
	internal unsafe static int UninitializeDefaultDomain(void* cookie) {
		Module1._exit_callback();
		Module1.perProcessInitialized = false;
		if (Module1.nativeInitializedByModule) {
			Module1._cexit();
			Module1.__native_startup_state = __enative_startup_state.__uninitialized_native_startup_state;
			Module1.nativeInitializedByModule = false;
		}
		Module1.nativeInitialized = false;
		return 0;
	}

	/// <summary>
	/// Nothing runs unless domainUnloadEnabled is nonzero, and the exchange lets only the first
	/// call through. The counter is decremented before the exit work, so with two domains loaded
	/// the first unload sees 1 and skips UninitializeDefaultDomain, while the second sees 0 and
	/// runs it.
	/// </summary>
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[PrePrepareMethod]
	internal static void OnDomainUnload(object source, EventArgs arguments) {
		if (Module1.domainUnloadEnabled != 0 && Interlocked.Exchange(ref Module1.domainUnloadHandled, 1) == 0) {
			bool isLastDomainShuttingDown = Interlocked.Decrement(ref Module1.initializedDomainCount) == 0;
			// This domain's callbacks run first; UninitializeDefaultDomain only for the last domain.
			Module1.AppDomainExit();
			if (isLastDomainShuttingDown) {
				Module1.UninitializeDefaultDomain();
			}
		}
	}

	/// <summary>
	/// Undoes the domain count taken by InitializeLanguageSupport, then runs the same exit steps as
	/// OnDomainUnload. If that cleanup throws, a nested exception carrying both failures replaces
	/// the original one; otherwise the method returns and the caller throws the load exception.
	/// </summary>
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DebuggerStepThrough]
	internal unsafe static void CleanupAfterFailedLoad(d.LanguageSupport* support, Exception innerException) {
		try {
			bool isLastDomainShuttingDown = Interlocked.Decrement(ref Module1.initializedDomainCount) == 0;
			Module1.AppDomainExit();
			if (isLastDomainShuttingDown) {
				Module1.UninitializeDefaultDomain();
			}
		} catch (Exception e) {
			Module1.ThrowNestedModuleLoadException(innerException, e);
		} catch {
			Module1.ThrowNestedModuleLoadException(innerException, null);
		}
	}

	/// <summary>
	/// Gives the support object a GCHandle with a null target; SetLoadMessage later stores the
	/// current stage message in it, and DestroyLanguageSupport frees it.
	/// </summary>
	[SecurityCritical]
	internal unsafe static d.LanguageSupport* ConstructLanguageSupport(d.LanguageSupport* self) {
		Module1.AllocMessageHandle((iq*)self);
		return self;
	}

	[SecurityCritical]
	internal unsafe static void DestroyLanguageSupport(d.LanguageSupport* self) {
		Module1.FreeMessageHandle((iq*)self);
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal unsafe static void InitializeLanguageSupport(d.LanguageSupport* support) {
		// domainCounted records whether initializedDomainCount was raised, so a failure before the
		// increment does not lead to a decrement.
		bool domainCounted = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try {
			Module1.SetLoadMessage((iq*)support, "The C++ module failed to load.\n");
			// The increment sits in a finally block inside a constrained region, so a thread abort
			// cannot separate it from setting domainCounted; the catch blocks then undo the count
			// exactly when it was taken.
			RuntimeHelpers.PrepareConstrainedRegions();
			try {
			} finally {
				Interlocked.Increment(ref Module1.initializedDomainCount);
				domainCounted = true;
			}
			// Any SetLoadMessage call made during this step replaces the generic text, so a
			// failure is reported with the most recent stage message.
			Module1.InitializeLanguageSupportCore(support);
		} catch (Exception e) {
			if (domainCounted) {
				Module1.CleanupAfterFailedLoad(support, e);
			}
			Module1.ThrowModuleLoadException(Module1.GetLoadMessage((iq*)support), e);
		} catch {
			// This path catches thrown objects that are not Exception instances, so there is no
			// inner exception to pass on.
			if (domainCounted) {
				Module1.CleanupAfterFailedLoad(support, null);
			}
			Module1.ThrowModuleLoadException(Module1.GetLoadMessage((iq*)support), null);
		}
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static iq* AllocMessageHandle(iq* wrapper) {
		IntPtr handle = (IntPtr)GCHandle.Alloc((object)null);
		*(void**)wrapper = handle.ToPointer();
		return wrapper;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeMessageHandle(iq* wrapper) {
		GCHandle handle = (GCHandle)new IntPtr(*(void**)wrapper);
		handle.Free();
		*(void**)wrapper = null;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static iq* SetLoadMessage(iq* wrapper, string t) {
		GCHandle handle = (GCHandle)new IntPtr(*(void**)wrapper);
		handle.Target = (object)t;
		return wrapper;
	}

	[SecuritySafeCritical]
	internal unsafe static string GetLoadMessage(iq* wrapper) {
		GCHandle handle = (GCHandle)new IntPtr(*(void**)wrapper);
		return (string)handle.Target;
	}

	/// <summary>
	/// Turns the stored pointer back into a GCHandle and boxes it; the result is null when no lock
	/// exists.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static ValueType GetLockHandle() {
		if (Module1.lockHandle != null) {
			return (ValueType)GCHandle.FromIntPtr(new IntPtr(Module1.lockHandle));
		}
		return null;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void SetLockObject(object value) {
		// lockHandle is cleared before AllocLockHandle stores the new object.
		Module1.lockHandle = null;
		Module1.AllocLockHandle(value);
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool LockExists() {
		return Module1.GetLockObject() != null;
	}

	/// <summary>
	/// On the first call no lock exists, so a new object is stored and the count goes from 0 to 1;
	/// later calls only add 1. Each exit-list setup calls this once through InitializeLock.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void AddLockRef() {
		if (!Module1.LockExists()) {
			Module1.SetLockObject(new object());
			Module1.lockRefCount = 0;
		}
		Module1.lockRefCount = Module1.lockRefCount + 1;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void ReleaseLockRef() {
		// When the count drops to 0, FreeLockHandle runs.
		Module1.lockRefCount = Module1.lockRefCount - 1;
		if (Module1.lockRefCount == 0) {
			Module1.FreeLockHandle();
		}
	}

	/// <summary>
	/// Monitor.Enter on the lock object; Monitor lets the same thread enter again, and each Enter
	/// needs its own Exit.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void EnterLock() {
		Monitor.Enter(Module1.GetLockObject());
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void ExitLock() {
		Monitor.Exit(Module1.GetLockObject());
	}

	/// <summary>
	/// Enters only when a lock exists and reports whether it did; when this is false,
	/// _atexit_helper returns -1 without touching the list.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryEnterLock() {
		bool entered = false;
		if (Module1.LockExists()) {
			Module1.EnterLock();
			entered = true;
		}
		return entered;
	}

	/// <summary>
	/// Leaves the lock only if it still exists; _atexit_helper calls this from a finally block, so
	/// the lock is released even when the list update throws.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryExitLock() {
		bool exited = false;
		if (Module1.LockExists()) {
			Module1.ExitLock();
			exited = true;
		}
		return exited;
	}

	/// <summary>
	/// True once the lock object is in place; a false result makes _initatexit_m skip building its
	/// list and return 0.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool InitializeLock() {
		Module1.AddLockRef();
		return Module1.LockExists();
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void UninitializeLock() {
		Module1.ReleaseLockRef();
	}

	/// <summary>
	/// Appends func to an exit list passed by reference as its slot count, encoded end pointer and
	/// encoded begin pointer. A null func returns -1 at once, and success returns 0. A missing
	/// lock, or an OutOfMemoryException from both growth attempts, leaves the stored pointers
	/// unwritten and returns -1.
	/// </summary>
	[SecurityCritical]
	internal unsafe static int _atexit_helper(delegate*<void> func, uint* __pexit_list_size, delegate*<void>** __ponexitend_e, delegate*<void>** __ponexitbegin_e) {
		delegate*<void> added = null;
		if (func == null) {
			return -1;
		}
		if (Module1.TryEnterLock()) {
			try {
				try {
					delegate*<void>* begin = (delegate*<void>*)Module1.DecodePointer((void*)*__ponexitbegin_e);
					delegate*<void>* end = (delegate*<void>*)Module1.DecodePointer((void*)*__ponexitend_e);
					// Each slot holds one function pointer, so usedBytes / slot size is the number
					// of entries. With 32 slots and 31 used, 31 < 31 is false and the last slot is
					// filled. With all 32 used, the list grows first.
					int usedBytes = (int)((nint)end - (nint)begin);
					if (*__pexit_list_size - 1u < (uint)usedBytes / (uint)sizeof(delegate*<void>)) {
						try {
							// Growth adds the current byte size, capped at 512 slots. For
							// example, 32 slots become 64 slots. From 512 slots on, each step
							// adds 512 slots.
							uint currentBytes = *__pexit_list_size * (uint)sizeof(delegate*<void>);
							uint increment = currentBytes < 512u * (uint)sizeof(delegate*<void>) ? currentBytes : 512u * (uint)sizeof(delegate*<void>);
							// ReAllocHGlobal may move the block, so end is rebuilt from the new
							// base plus the old used byte count rather than kept.
							IntPtr buffer = Marshal.ReAllocHGlobal(new IntPtr((void*)begin), new IntPtr((int)(currentBytes + increment)));
							end = (delegate*<void>*)((nint)buffer.ToPointer() + usedBytes);
							begin = (delegate*<void>*)buffer.ToPointer();
							uint listSize = *__pexit_list_size;
							*__pexit_list_size = listSize + (512u < listSize ? 512u : listSize);
						} catch (OutOfMemoryException) {
							// If the larger step fails, a smaller reallocation is tried before
							// giving up.
							// The buffer and the size must grow by the same 4 slots.
							IntPtr buffer = Marshal.ReAllocHGlobal(new IntPtr((void*)begin), new IntPtr((int)((*__pexit_list_size + 4u) * (uint)sizeof(delegate*<void>))));
							// end moves by the same distance as begin: new base minus old begin
							// plus old end keeps the number of entries.
							end = (delegate*<void>*)((nint)buffer.ToPointer() - (nint)begin + (nint)end);
							begin = (delegate*<void>*)buffer.ToPointer();
							*__pexit_list_size = *__pexit_list_size + 4u;
						}
					}
					*end = func;
					// After the new entry is written, end moves one slot forward, and both
					// pointers are encoded again before they are stored back.
					end = (delegate*<void>*)((nint)end + sizeof(delegate*<void>));
					added = func;
					*__ponexitbegin_e = (delegate*<void>*)Module1.EncodePointer((void*)begin);
					*__ponexitend_e = (delegate*<void>*)Module1.EncodePointer((void*)end);
				} catch (OutOfMemoryException) {
				}
			} finally {
				Module1.TryExitLock();
			}
			// added is set only after the entry is written, so a swallowed OutOfMemoryException
			// leads to -1 here.
			if (added != null) {
				return 0;
			}
		}
		return -1;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static int _initatexit_m() {
		// The list starts with 32 slots of one function pointer each. Begin and end both point at
		// the start, which marks the list as empty. The result is 1 only when the lock could be
		// set up.
		int result = 0;
		if (Module1.InitializeLock()) {
			IntPtr buffer = Marshal.AllocHGlobal(32 * sizeof(delegate*<void>));
			Module1.__onexitbegin_m = (delegate*<void>*)Module1.EncodePointer(buffer.ToPointer());
			Module1.__onexitend_m = Module1.__onexitbegin_m;
			Module1.__exit_list_size = 32u;
			result = 1;
		}
		return result;
	}

	/// <summary>
	/// Unlike _initatexit_m, this returns 1 whether or not InitializeLock succeeds; when it fails,
	/// the app-domain list fields keep their previous values.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static int _initatexit_app_domain() {
		if (Module1.InitializeLock()) {
			IntPtr buffer = Marshal.AllocHGlobal(32 * sizeof(delegate*<void>));
			Module1.__onexitbegin_app_domain = (delegate*<void>*)Module1.EncodePointer(buffer.ToPointer());
			Module1.__onexitend_app_domain = Module1.__onexitbegin_app_domain;
			Module1.__exit_list_size_app_domain = 32u;
		}
		return 1;
	}

	/// <summary>
	/// Returns the ModuleHandle of the module that defines d.ThisModule; ResolveMethod resolves
	/// tokens against it.
	/// </summary>
	[DebuggerStepThrough]
	internal static ModuleHandle GetThisModuleHandle() {
		return typeof(d.ThisModule).Module.ModuleHandle;
	}

	/// <summary>
	/// The incoming value is used as a metadata method token rather than called: it is cast to int,
	/// resolved in this module, and replaced by the method's actual function pointer.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static delegate*<void*> ResolveMethod(delegate*<void*> methodToken) {
		ModuleHandle moduleHandle = Module1.GetThisModuleHandle();
		RuntimeMethodHandle methodHandle = moduleHandle.ResolveMethodHandle((int)methodToken);
		IntPtr pointer = methodHandle.GetFunctionPointer();
		return (delegate*<void*>)pointer.ToPointer();
	}
}
