using System.Runtime.InteropServices;
using LyncCommunicatorLibrary;

/// <summary>
/// Status code at 0, note (a wstring) at 4, availability at 28.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 32)]
internal struct PresenceInfo {
}

[StructLayout(LayoutKind.Sequential, Size = 28)]
internal struct Phone {
}

/// <summary>
/// The LyncProxy it owns, at 0.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct LyncBridge {
}

/// <summary>
/// The last presence reported at 0, the host's callback (boost.fy) at 32, the communicator handle
/// (msclr.ho) at 56 and the delegate handle (msclr.hp) at 64.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 72)]
internal struct LyncProxy {
}

internal struct ProxySelector {
}

/// <summary>
/// gcroot of the load message: one GCHandle.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct iq {
}

/// <summary>
/// gcroot of a LyncCommunicator.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct hq {
}

/// <summary>
/// gcroot of a LyncDelegate.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct hr {
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct _GUID {
}

internal struct _s__ThrowInfo {
}

internal struct _EXCEPTION_POINTERS {
}

internal enum __enative_startup_state {
	__uninitialized_native_startup_state,
	__initializing,
	__initialized
}

/// <summary>
/// Hears the communicator's presence event for one proxy and hands each presence on to it.
/// </summary>
internal unsafe class LyncDelegate {
	private readonly LyncProxy* proxy;

	internal LyncDelegate(LyncProxy* proxy) {
		this.proxy = proxy;
	}

	internal void OnPresenceChanged(object sender, PresenceInfoEventArgs e) {
		PresenceInfo presence;
		Module1.ConstructPresenceInfo(&presence);
		try {
			*(int*)&presence = e.StatusCode;
			fixed (char* note = e.Note) {
				Module1.AssignWide((std.br*)((nint)(&presence) + 4), (ushort*)note);
			}
			*(int*)((nint)(&presence) + 28) = (int)e.Availability;
			Module1.ProxyOnPresenceChanged(this.proxy, &presence);
		} finally {
			Module1.DestroyPresenceInfo(&presence);
		}
	}
}
