using System;
using System.Collections.Generic;
using Xunit;

// The module's start-up and shut-down. The unload path ends the module's life in this process, so
// start-up is checked first, in the same test.
public unsafe class StartupTests {
	private static readonly List<string> calls = new List<string>();

	private static void First() {
		calls.Add("first");
	}

	private static void Second() {
		calls.Add("second");
	}

	private static void Grown() {
		calls.Add("grown");
	}

	[Fact]
	public void StartupRanAndUnloadRunsTheExitListsLastFirstOnce() {
		Assert.True(Module1.IsModuleInitialized());
		Assert.Equal(1, Module1.domainUnloadEnabled);
		Assert.Equal(32u, Module1.__exit_list_size);
		Assert.Equal(32u, Module1.__exit_list_size_app_domain);
		Assert.True(Module1.LockExists());
		fixed (uint* size = &Module1.__exit_list_size)
		fixed (delegate*<void>** begin = &Module1.__onexitbegin_m)
		fixed (delegate*<void>** end = &Module1.__onexitend_m) {
			Assert.Equal(0, Module1._atexit_helper(&First, size, end, begin));
			Assert.Equal(0, Module1._atexit_helper(&Second, size, end, begin));
		}
		fixed (uint* size = &Module1.__exit_list_size_app_domain)
		fixed (delegate*<void>** begin = &Module1.__onexitbegin_app_domain)
		fixed (delegate*<void>** end = &Module1.__onexitend_app_domain) {
			for (int i = 0; i < 33; i++) {
				Assert.Equal(0, Module1._atexit_helper(&Grown, size, end, begin));
			}
		}
		// 32 slots are full at the 33rd entry, so the list doubled.
		Assert.Equal(64u, Module1.__exit_list_size_app_domain);
		Module1.OnDomainUnload(null, EventArgs.Empty);
		List<string> expected = new List<string>();
		for (int i = 0; i < 33; i++) {
			expected.Add("grown");
		}
		expected.Add("second");
		expected.Add("first");
		Assert.Equal(expected, calls);
		Assert.False(Module1.LockExists());
		Module1.OnDomainUnload(null, EventArgs.Empty);
		Assert.Equal(35, calls.Count);
	}
}
