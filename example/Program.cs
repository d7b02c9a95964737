// An example host: it does the native host's part. It hands the module a callback that prints each
// presence it is told of, sends the presences read from standard input, one a line as
// "code availability note", and releases the instance at the end.
using System;
using System.Runtime.InteropServices;
using boost.detail.function;

internal static unsafe class Program {
	private static void Print(function_buffer* functor, PresenceInfo* presence) {
		Console.WriteLine("{0} {1} {2}", *(int*)presence, *(int*)((nint)presence + 28), Module1.ToManagedString((std.br*)((nint)presence + 4)));
	}

	private static void Main() {
		// A trivial functor: the buffer holds nothing, so the vtable's manager is never called.
		gn* vtable = (gn*)NativeMemory.AllocZeroed((nuint)sizeof(gn));
		*(delegate*<function_buffer*, PresenceInfo*, void>*)((nint)vtable + 8) = &Program.Print;
		boost.fy callback;
		Module1.ConstructFunctionFy(&callback);
		*(nint*)(&callback) = (nint)vtable | 1;
		LyncBridge* instance = Module1.CreatePluginInstance(&callback);
		Module1.DestroyFunctionFy(&callback);
		string line;
		while ((line = Console.ReadLine()) != null) {
			string[] fields = line.Split(' ', 3);
			PresenceInfo info;
			Module1.ConstructPresenceInfo(&info);
			*(int*)(&info) = int.Parse(fields[0]);
			*(int*)((nint)(&info) + 28) = int.Parse(fields[1]);
			fixed (char* note = fields.Length > 2 ? fields[2] : "") {
				Module1.AssignWide((std.br*)((nint)(&info) + 4), (ushort*)note);
			}
			Module1.UpdateLyncPresence(instance, &info, false);
			Module1.DestroyPresenceInfo(&info);
		}
		Module1.ReleasePluginInstance(instance);
	}
}
