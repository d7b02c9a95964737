/*
 * Declares the standard library types as empty structs of fixed size, so the code can allocate,
 * cast and pass them by pointer while reading every field through byte offsets. Types that share a
 * Size are cast into each other, as a string is cast into the views its helpers take.
 */
using System.Runtime.InteropServices;

// The C++ standard library's types as this module lays them out: strings are a 16-byte buffer with
// the size at 16 and the capacity at 20; vectors hold first, last and end of storage at 0, 4 and 8.
namespace std {
	/// <summary>
	/// bj is the narrow string (sbyte chars) and br is the wide one (ushort chars). cu, dc, cq and
	/// cy are the same 24 bytes seen through the accessors for the chars and the allocators.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct bj {
	}

	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct br {
	}

	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct cu {
	}

	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct dc {
	}

	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct cq {
	}

	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct cy {
	}

	/// <summary>
	/// Without a Size, these serve only as allocator locals whose address is passed on, or as
	/// pointer targets.
	/// </summary>
	internal struct cp {
	}

	internal struct cx {
	}

	internal struct cr {
	}

	internal struct cz {
	}

	/// <summary>
	/// ga holds PresenceInfo elements and gb holds Phone elements. gf, gj, hs and ht are the same
	/// 16 bytes as the allocator and pointer-clearing helpers see them.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct ga {
	}

	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct gb {
	}

	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct gf {
	}

	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct gj {
	}

	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct hs {
	}

	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct ht {
	}

	internal struct gg {
	}

	internal struct gk {
	}

	internal struct gp {
	}

	internal struct gq {
	}

	/// <summary>
	/// Iterators holding one element pointer at 0, which the move iterators fq and fs copy from fr
	/// and ft.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct fr {
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ft {
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct gr {
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct gs {
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct fq {
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct fs {
	}

	/// <summary>
	/// Passed by value as a tag only.
	/// </summary>
	internal struct fp {
	}

	internal struct _Nonscalar_ptr_iterator_tag {
	}

	internal struct _Container_base0 {
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct _Container_base12 {
	}

	internal struct _Container_proxy {
	}

	internal struct _Iterator_base0 {
	}

	/// <summary>
	/// The proxy pointer at 0 and a word at 4.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct _Iterator_base12 {
	}

	/// <summary>
	/// Value at 0, category pointer at 4.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 12)]
	internal struct error_code {
	}

	[StructLayout(LayoutKind.Sequential, Size = 12)]
	internal struct error_condition {
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct error_category {
	}

	/// <summary>
	/// The generic and system categories share error_category's 8 bytes, so Module1 hands them out
	/// cast to it.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct _Generic_error_category {
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct _Iostream_error_category {
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct _System_error_category {
	}

	internal struct exception {
	}

	internal struct runtime_error {
	}

	internal struct _System_error {
	}

	internal struct system_error {
	}

	internal struct ios_base {
		internal struct failure {
		}
	}

	internal struct exception_ptr {
	}

	internal struct locale {
		internal struct id {
		}
	}

	internal struct bi {
	}

	internal struct fx {
	}

	internal struct _Ignore {
	}
}
