using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// The C++/CLI start-up's own types.
namespace d {
	/// <summary>
	/// The load message (iq) at 0.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct LanguageSupport {
	}

	internal static class Progress {
		internal enum State {
			NotStarted,
			Started,
			Finished
		}
	}

	internal class ModuleLoadException : Exception {
		internal ModuleLoadException(string message) : base(message) {
		}

		internal ModuleLoadException(string message, Exception innerException) : base(message, innerException) {
		}
	}

	/// <summary>
	/// A load failure during whose cleanup another exception was thrown; that one is kept as well.
	/// </summary>
	internal class ModuleLoadExceptionHandlerException : ModuleLoadException {
		internal readonly Exception NestedException;

		internal ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException) : base(message, innerException) {
			this.NestedException = nestedException;
		}
	}

	/// <summary>
	/// Calls the handlers it is given, last added first, when the process exits or the domain
	/// unloads, whichever comes first.
	/// </summary>
	internal sealed class ModuleUninitializer {
		internal static readonly ModuleUninitializer _ModuleUninitializer = new ModuleUninitializer();

		private readonly Stack<EventHandler> handlers = new Stack<EventHandler>();

		private ModuleUninitializer() {
			AppDomain.CurrentDomain.ProcessExit += this.SingletonDomainUnload;
			AppDomain.CurrentDomain.DomainUnload += this.SingletonDomainUnload;
		}

		internal void AddHandler(EventHandler handler) {
			lock (this.handlers) {
				this.handlers.Push(handler);
			}
		}

		private void SingletonDomainUnload(object source, EventArgs arguments) {
			lock (this.handlers) {
				while (this.handlers.Count != 0) {
					this.handlers.Pop()(source, arguments);
				}
			}
		}
	}

	internal class ThisModule {
	}
}
