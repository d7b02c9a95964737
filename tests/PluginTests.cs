/*
 * Drives the plug-in as a host would. A boost-style function object is built from a native
 * two-entry table that points at managed methods. That function is handed to CreatePluginInstance.
 * Presence then goes in through UpdateLyncPresence or the communicator's PublishPresence, and what
 * reaches the callback is recorded. liveFunctors counts the list handles the functors hold, so a
 * test can show that release gives every one back.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using boost.detail.function;
using LyncCommunicatorLibrary;
using Xunit;

// The plug-in's jobs, through the module's functions as CreatePluginInstance joins them, and the
// rules they rest on.
public unsafe class PluginTests {
	/// <summary>
	/// Manage is at offset 0 and Record at offset 8; Create writes this table's address into the
	/// function object's first slot.
	/// </summary>
	private static readonly gn* vtable = NewVtable();

	/// <summary>
	/// Create adds one for the handle it makes, a clone adds one and a destroy takes one away.
	/// ReleaseDisposesTheCommunicatorUnhooksAndDestroysTheCallback expects the count to be back at
	/// its start value after release.
	/// </summary>
	private static int liveFunctors;

	private static gn* NewVtable() {
		gn* table = (gn*)NativeMemory.Alloc((nuint)sizeof(gn));
		*(delegate*<function_buffer*, function_buffer*, int, void>*)table = &Manage;
		*(delegate*<function_buffer*, PresenceInfo*, void>*)((nint)table + 8) = &Record;
		return table;
	}

	// The host's functor holds a handle to the list it records into: a clone takes a handle of its
	// own and destroying frees it.
	private static void Manage(function_buffer* input, function_buffer* output, int operation) {
		// Operation 0 copies: the output gets a new handle to the same list, so either copy can be
		// freed alone. Operation 2 frees the handle in the output buffer. Any other operation does
		// nothing.
		if (operation == 0) {
			*(nint*)output = GCHandle.ToIntPtr(GCHandle.Alloc(GCHandle.FromIntPtr(*(nint*)input).Target));
			liveFunctors++;
		} else if (operation == 2) {
			GCHandle.FromIntPtr(*(nint*)output).Free();
			liveFunctors--;
		}
	}

	/// <summary>
	/// Writes "code availability note": the int at offset 0, the int at offset 28 and the wide
	/// string at offset 4. For example, 3500, 3 and "Available" give "3500 3 Available".
	/// </summary>
	private static void Record(function_buffer* functor, PresenceInfo* presence) {
		((List<string>)GCHandle.FromIntPtr(*(nint*)functor).Target).Add(*(int*)presence + " " + *(int*)((nint)presence + 28) + " " + Module1.ToManagedString((std.br*)((nint)presence + 4)));
	}

	/// <summary>
	/// The local function starts empty, then gets the list handle at offset 8 and the table at
	/// offset 0. CreatePluginInstance gets it before the local copy is destroyed, and that destroy
	/// frees this copy's handle through Manage.
	/// </summary>
	private static LyncBridge* Create(List<string> heard) {
		boost.fy callback;
		Module1.ConstructFunctionFy(&callback);
		*(nint*)((nint)(&callback) + 8) = GCHandle.ToIntPtr(GCHandle.Alloc(heard));
		*(nint*)(&callback) = (nint)vtable;
		liveFunctors++;
		LyncBridge* bridge = Module1.CreatePluginInstance(&callback);
		Module1.DestroyFunctionFy(&callback);
		return bridge;
	}

	/// <summary>
	/// Reads the LyncProxy pointer stored at the start of the bridge, then the communicator handle
	/// 56 bytes into that proxy.
	/// </summary>
	private static LyncCommunicator CommunicatorOf(LyncBridge* bridge) {
		return Module1.GetCommunicator((msclr.ho*)((nint)(*(LyncProxy**)bridge) + 56));
	}

	/// <summary>
	/// The info must already be constructed, because its note at offset 4 is a live wide string.
	/// The managed text stays pinned only while AssignWide runs.
	/// </summary>
	private static void SetPresence(PresenceInfo* info, int code, string note, int availability) {
		*(int*)info = code;
		fixed (char* p = note) {
			Module1.AssignWide((std.br*)((nint)info + 4), (ushort*)p);
		}
		*(int*)((nint)info + 28) = availability;
	}

	private static void Update(LyncBridge* bridge, int code, string note, int availability) {
		PresenceInfo info;
		Module1.ConstructPresenceInfo(&info);
		SetPresence(&info, code, note, availability);
		Module1.UpdateLyncPresence(bridge, &info, false);
		Module1.DestroyPresenceInfo(&info);
	}

	[Fact]
	public void CreateStartsEmptyAndHooksTheDelegateToItsCommunicator() {
		List<string> heard = new List<string>();
		LyncBridge* bridge = Create(heard);
		LyncCommunicator communicator = CommunicatorOf(bridge);
		// The test expects this all-empty presence (0, "", 0) to reach no callback, and the
		// differing one that follows to be recorded once.
		communicator.PublishPresence(new PresenceInfoEventArgs(0, "", 0), false);
		Assert.Empty(heard);
		communicator.PublishPresence(new PresenceInfoEventArgs(3500, "Available", (PresenceInfoEventArgs.AvailabilityType)3), false);
		Assert.Equal(new[] { "3500 3 Available" }, heard);
		Module1.ReleasePluginInstance(bridge);
	}

	[Fact]
	public void UpdatePublishesThePresenceToTheCommunicator() {
		LyncBridge* bridge = Create(new List<string>());
		PresenceInfoEventArgs published = null;
		CommunicatorOf(bridge).PresenceChanged += (sender, e) => published = e;
		Update(bridge, 6500, "In a meeting", 6);
		Assert.Equal(6500, published.StatusCode);
		Assert.Equal("In a meeting", published.Note);
		Assert.Equal(6, (int)published.Availability);
		Module1.ReleasePluginInstance(bridge);
	}

	[Fact]
	public void EachRealChangeReachesTheCallbackOnce() {
		List<string> heard = new List<string>();
		LyncBridge* bridge = Create(heard);
		Update(bridge, 3500, "Free", 3);
		// The 31-char note is too long for the string's inline buffer. The repeat on the next line
		// equals the stored presence, so it is not reported a second time.
		Update(bridge, 6500, "a note long enough for the heap", 6);
		Update(bridge, 6500, "a note long enough for the heap", 6);
		Assert.Equal(new[] { "3500 3 Free", "6500 6 a note long enough for the heap" }, heard);
		Module1.ReleasePluginInstance(bridge);
	}

	[Fact]
	public void ReleaseDisposesTheCommunicatorUnhooksAndDestroysTheCallback() {
		int functors = liveFunctors;
		LyncBridge* bridge = Create(new List<string>());
		LyncCommunicator communicator = CommunicatorOf(bridge);
		bool raised = false;
		communicator.PresenceChanged += (sender, e) => raised = true;
		Module1.ReleasePluginInstance(bridge);
		communicator.PublishPresence(new PresenceInfoEventArgs(1, "after release", 0), false);
		Assert.False(raised);
		// PresenceChanged is a field-like event, so its private backing field holds the handlers.
		// No handler left on it may belong to a LyncDelegate.
		Delegate handlers = (Delegate)typeof(LyncCommunicator).GetField("PresenceChanged", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(communicator);
		Assert.DoesNotContain(handlers.GetInvocationList(), handler => handler.Target is LyncDelegate);
		Assert.Equal(functors, liveFunctors);
	}

	[Fact]
	public void ResetCommunicatorDisposesOnlyWhenTheObjectChanges() {
		LyncCommunicator first = new LyncCommunicator();
		LyncCommunicator second = new LyncCommunicator();
		int raised = 0;
		first.PresenceChanged += (sender, e) => raised++;
		msclr.ho handle;
		Module1.ConstructCommunicatorPtr(&handle, first);
		Module1.ResetCommunicator(&handle, first);
		first.PublishPresence(new PresenceInfoEventArgs(1, "", 0), false);
		Assert.Equal(1, raised);
		Module1.ResetCommunicator(&handle, second);
		first.PublishPresence(new PresenceInfoEventArgs(2, "", 0), false);
		Assert.Equal(1, raised);
		Assert.Same(second, Module1.GetCommunicator(&handle));
		Module1.FreeCommunicatorHandle((hq*)(&handle));
	}

	[Fact]
	public void PresenceInfoEqualsTellsADifferenceInEachField() {
		PresenceInfo stored, update;
		Module1.ConstructPresenceInfo(&stored);
		Module1.ConstructPresenceInfo(&update);
		SetPresence(&stored, 3500, "note", 3);
		SetPresence(&update, 3500, "note", 3);
		Assert.True(Module1.PresenceInfoEquals(&stored, &update));
		// Each step changes one field from the stored value (code, then note, then availability),
		// and each single change must make the two unequal.
		SetPresence(&update, 6500, "note", 3);
		Assert.False(Module1.PresenceInfoEquals(&stored, &update));
		SetPresence(&update, 3500, "other", 3);
		Assert.False(Module1.PresenceInfoEquals(&stored, &update));
		SetPresence(&update, 3500, "note", 6);
		Assert.False(Module1.PresenceInfoEquals(&stored, &update));
		Module1.DestroyPresenceInfo(&stored);
		Module1.DestroyPresenceInfo(&update);
	}

	[Fact]
	public void CallingAnEmptyFunctionThrows() {
		boost.fy empty;
		Module1.ConstructFunctionFy(&empty);
		PresenceInfo info;
		Module1.ConstructPresenceInfo(&info);
		Exception thrown = null;
		try {
			// The function was never given a functor, so calling it must throw instead of calling
			// through an empty table.
			Module1.InvokeFunctionGd((boost.gd*)(&empty), &info);
		} catch (InvalidOperationException e) {
			thrown = e;
		}
		Assert.NotNull(thrown);
		Module1.DestroyPresenceInfo(&info);
	}
}
