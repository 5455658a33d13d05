#region Using Directives

using System;
using System.IO;

#endregion

namespace Valrozo.Networks {
	/// <summary>
	/// Provides data for the sending event.
	/// </summary>

	[Serializable] public class DataSendingEventArgs {

		// --- Fields ---

		private Stream stream;
		/// <summary>
		/// Stream, Buffer, Offset and Count have internal setters, so only this assembly fills in
		/// the pending send; handlers can only read them.
		/// </summary>
		private Byte[] buffer;
		private Int32 offset;
		private Int32 count;
		/// <summary>
		/// Sent and Hijacking are the only values a handler can write back. The shown code places
		/// no limit on Sent, so it is not checked against Count.
		/// </summary>
		private Int32 sent;
		/// <summary>
		/// False by default, so a handler that leaves it alone leaves the request as it is.
		/// </summary>
		private Boolean hijacking;

		// --- Constructors ---

		/// <summary>
		/// Initializes a new instance of the Valrozo.Networks.DataSendingEventArgs class.
		/// </summary>

		public DataSendingEventArgs() {
		}

		// --- Properties ---

		/// <summary>
		/// Gets the current stream.
		/// </summary>

		public Stream Stream {
			get {
				return this.stream;
			}
			internal set {
				this.stream = value;
			}
		}

		/// <summary>
		/// Gets the data buffer.
		/// </summary>

		public Byte[] Buffer {
			get {
				return this.buffer;
			}
			internal set {
				this.buffer = value;
			}
		}

		/// <summary>
		/// Gets the data buffer offset.
		/// </summary>

		public Int32 Offset {
			get {
				return this.offset;
			}
			internal set {
				this.offset = value;
			}
		}

		/// <summary>
		/// Gets the data buffer length.
		/// </summary>

		public Int32 Count {
			get {
				return this.count;
			}
			internal set {
				this.count = value;
			}
		}

		/// <summary>
		/// Gets or sets the data buffer bytes processed, normally set by a user.
		/// </summary>

		public Int32 Sent {
			get {
				return this.sent;
			}
			set {
				this.sent = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating that the current request should be hijacked after this event.
		/// </summary>

		public Boolean Hijacking {
			get {
				return this.hijacking;
			}
			set {
				this.hijacking = value;
			}
		}
	}
}
