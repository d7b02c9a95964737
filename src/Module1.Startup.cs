using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
	[FixedAddressValueType]
	internal static bool perProcessInitialized;

	[FixedAddressValueType]
	internal static bool nativeInitialized;

	[FixedAddressValueType]
	internal static bool nativeInitializedByModule;

	[FixedAddressValueType]
	internal static bool moduleInitialized;

	[FixedAddressValueType]
	internal static int initializedDomainCount;

	[FixedAddressValueType]
	internal static uint __exit_list_size;

	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitbegin_m;

	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitend_m;

	internal static uint __native_dllmain_reason = uint.MaxValue;

	internal static __enative_startup_state __native_startup_state;

	/// <summary>
	/// Runs what the module's constructor ran: the C++/CLI start-up, whose load message is freed
	/// either way.
	/// </summary>
	[ModuleInitializer]
	internal unsafe static void InitializeModule() {
		d.LanguageSupport support;
		Module1.ConstructLanguageSupport(&support);
		try {
			Module1.InitializeLanguageSupport(&support);
		} finally {
			Module1.DestroyLanguageSupport(&support);
		}
	}

	/// <summary>
	/// The per-process exit list (_initatexit_m) is this module's per-process initialisation.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasPerProcessInitialization() {
		return true;
	}

	/// <summary>
	/// The module has no native initialisers.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasNativeInitialization() {
		return false;
	}

	internal static void InitializePerProcess() {
		if (Module1.HasPerProcessInitialization()) {
			Module1._initatexit_m();
			Module1.perProcessInitialized = true;
		}
	}

	/// <summary>
	/// Each stage sets its load message first, so a failure names the stage it happened in.
	/// </summary>
	internal unsafe static void InitializeLanguageSupportCore(d.LanguageSupport* support) {
		Module1.startupFlag = AppDomain.CurrentDomain.IsDefaultAppDomain();
		Module1.startupStateA = d.Progress.State.Started;
		if (Module1.NeedsInitialization()) {
			Module1.InitializeDefaultDomain(support);
		}
		Module1.startupStateA = d.Progress.State.Finished;
		Module1.startupStateB = d.Progress.State.Started;
		Module1.SetLoadMessage((iq*)support, "The C++ module failed to load during appdomain initialization.\n");
		Module1._initatexit_app_domain();
		Module1.startupStateB = d.Progress.State.Finished;
		Module1.startupStateC = d.Progress.State.Started;
		Module1.domainUnloadEnabled = 1;
		Module1.RegisterDomainUnload(support);
		Module1.startupStateC = d.Progress.State.Finished;
		Module1.moduleInitialized = true;
	}

	internal unsafe static void UninitializeDefaultDomain() {
		Module1.UninitializeDefaultDomain(null);
	}

	internal unsafe static void _exit_callback() {
		Module1.RunExitList(ref Module1.__exit_list_size, ref Module1.__onexitbegin_m, ref Module1.__onexitend_m);
	}

	internal unsafe static void _app_exit_callback() {
		Module1.RunExitList(ref Module1.__exit_list_size_app_domain, ref Module1.__onexitbegin_app_domain, ref Module1.__onexitend_app_domain);
	}

	/// <summary>
	/// Calls an exit list's functions, last added first, then frees the list, leaves it empty and
	/// gives back the lock reference it took. A list that was never set up is skipped.
	/// </summary>
	internal unsafe static void RunExitList(ref uint size, ref delegate*<void>* begin, ref delegate*<void>* end) {
		if (size != 0u) {
			delegate*<void>* first = (delegate*<void>*)Module1.DecodePointer((void*)begin);
			delegate*<void>* last = (delegate*<void>*)Module1.DecodePointer((void*)end);
			while (first < last) {
				last--;
				(*last)();
			}
			Marshal.FreeHGlobal(new IntPtr((void*)first));
			begin = null;
			end = null;
			size = 0u;
			Module1.UninitializeLock();
		}
	}

	internal unsafe static void AllocLockHandle(object value) {
		Module1.lockHandle = GCHandle.ToIntPtr(GCHandle.Alloc(value)).ToPointer();
	}

	internal static object GetLockObject() {
		ValueType handle = Module1.GetLockHandle();
		return handle == null ? null : ((GCHandle)handle).Target;
	}

	internal unsafe static void FreeLockHandle() {
		if (Module1.lockHandle != null) {
			((GCHandle)Module1.GetLockHandle()).Free();
			Module1.lockHandle = null;
		}
	}
}
