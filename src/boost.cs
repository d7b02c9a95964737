using System.Runtime.InteropServices;

namespace boost {
	/// <summary>
	/// A function object: its vtable word at 0 (0 when empty, bit 0 set for a trivial manager) and
	/// its functor buffer at 8.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct function_base {
	}

	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct gd {
	}

	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct ge {
	}

	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct fy {
	}

	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct fz {
	}

	/// <summary>
	/// The error-info pointer (exception_detail.gc) at 4, then three words at 8, 12 and 16.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 20)]
	internal struct exception {
	}

	internal struct bad_function_call {
	}
}

namespace boost.exception_detail {
	/// <summary>
	/// The counted pointer, at 0.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct gc {
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct error_info_container {
	}
}

namespace boost.detail.function {
	/// <summary>
	/// A vtable: the manager at 0 and the invoker at 8.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct gn {
	}

	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct go {
	}

	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct function_buffer {
	}
}
