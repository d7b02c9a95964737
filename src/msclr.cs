using System.Runtime.InteropServices;

namespace msclr {
	/// <summary>
	/// auto_gcroot of a LyncCommunicator: its handle (hq) at 0.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ho {
	}

	/// <summary>
	/// auto_gcroot of a LyncDelegate: its handle (hr) at 0.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct hp {
	}

	internal static class _detail_class {
		internal static readonly string _safe_true = "true";

		internal static readonly string _safe_false = null;
	}
}
