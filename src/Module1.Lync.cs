using System.Runtime.InteropServices;
using LyncCommunicatorLibrary;

internal partial class Module1
{
	/// <summary>
	/// Entry point for native callers, the counterpart of ReleasePluginInstance. The new proxy
	/// starts from an empty presence, keeps its own copy of the callback, and hears its new
	/// communicator through a LyncDelegate.
	/// </summary>
	internal unsafe static LyncBridge* CreatePluginInstance(boost.fy* callback) {
		LyncProxy* proxy = (LyncProxy*)Module1.@new((uint)sizeof(LyncProxy));
		*(int*)proxy = 0;
		Module1.ConstructPresenceInfo((PresenceInfo*)proxy);
		*(int*)((nint)proxy + 28) = 0;
		Module1.CopyFunctionFy((boost.fy*)((nint)proxy + 32), callback);
		Module1.ConstructCommunicatorPtr((msclr.ho*)((nint)proxy + 56), new LyncCommunicator());
		Module1.ConstructDelegatePtr((msclr.hp*)((nint)proxy + 64), new LyncDelegate(proxy));
		Module1.GetCommunicator((msclr.ho*)((nint)proxy + 56)).PresenceChanged += Module1.GetDelegate((msclr.hp*)((nint)proxy + 64)).OnPresenceChanged;
		LyncBridge* bridge = (LyncBridge*)Module1.@new((uint)sizeof(LyncBridge));
		*(LyncProxy**)bridge = proxy;
		return bridge;
	}

	internal unsafe static void ProxyUpdatePresence(LyncProxy* self, PresenceInfo* info, [MarshalAs(UnmanagedType.U1)] bool isDenyAutoPr) {
		Module1.GetCommunicator((msclr.ho*)((nint)self + 56)).PublishPresence(Module1.ToPresenceEventArgs(info), isDenyAutoPr);
	}

	/// <summary>
	/// The proxy's destructor: unhooks the delegate, then destroys the members last first. Resetting
	/// the communicator handle disposes the communicator.
	/// </summary>
	internal unsafe static void DestroyLyncProxy(LyncProxy* self) {
		Module1.GetCommunicator((msclr.ho*)((nint)self + 56)).PresenceChanged -= Module1.GetDelegate((msclr.hp*)((nint)self + 64)).OnPresenceChanged;
		Module1.ResetDelegate((msclr.hp*)((nint)self + 64), null);
		Module1.FreeDelegateHandle((hr*)((nint)self + 64));
		Module1.ResetCommunicator((msclr.ho*)((nint)self + 56), null);
		Module1.FreeCommunicatorHandle((hq*)((nint)self + 56));
		Module1.DestroyFunctionFy((boost.fy*)((nint)self + 32));
		Module1.DestroyPresenceInfo((PresenceInfo*)self);
	}
}
