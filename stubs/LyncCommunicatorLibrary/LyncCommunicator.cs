// Stand-in for the LyncCommunicatorLibrary assembly, the managed library that talks to the Lync
// client. The client cannot be had here, so this stand-in plays it: a published presence becomes
// the client's own and is reported back at once, as the client reports its own contact's
// information after each publish. Only the members the module calls are here; the real assembly
// replaces this project.
using System;

namespace LyncCommunicatorLibrary {
	public class PresenceInfoEventArgs : EventArgs {
		/// <summary>
		/// The client's availability codes; the module passes them through as numbers.
		/// </summary>
		public enum AvailabilityType {
		}

		public PresenceInfoEventArgs(int statusCode, string note, AvailabilityType availability) {
			this.StatusCode = statusCode;
			this.Note = note;
			this.Availability = availability;
		}

		public int StatusCode { get; }

		public string Note { get; }

		public AvailabilityType Availability { get; }
	}

	public class LyncCommunicator : IDisposable {
		private bool disposed;

		public event EventHandler<PresenceInfoEventArgs> PresenceChanged;

		/// <summary>
		/// Makes the presence the client's own and reports it, every time. The stand-in changes no
		/// presence by itself, so isDenyAutoPr has nothing to deny here.
		/// </summary>
		public void PublishPresence(PresenceInfoEventArgs presence, bool isDenyAutoPr) {
			if (!this.disposed) {
				this.PresenceChanged?.Invoke(this, presence);
			}
		}

		public void Dispose() {
			this.disposed = true;
		}
	}
}
