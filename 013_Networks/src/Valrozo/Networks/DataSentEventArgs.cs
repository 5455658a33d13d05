#region Using Directives

using System;

#endregion

namespace Valrozo.Networks {
	/// <summary>
	/// Provides data for the sent event.
	/// </summary>

	[Serializable] public class DataSentEventArgs {

		// --- Fields ---

		private Byte[] buffer;
		private Int32 offset;
		/// <summary>
		/// Count is Int64 while Offset is Int32, so a reported length may go past what Int32 can
		/// hold.
		/// </summary>
		private Int64 count;

		// --- Constructors ---

		/// <summary>
		/// Initializes a new instance of the Valrozo.Networks.DataSentEventArgs class.
		/// </summary>

		public DataSentEventArgs() {
		}

		// --- Properties ---

		/// <summary>
		/// Gets or sets the data buffer.
		/// </summary>

		public Byte[] Buffer {
			// Buffer, Offset and Count all have public setters, and nothing here keeps Offset and
			// Count inside Buffer.
			get {
				return this.buffer;
			}
			set {
				this.buffer = value;
			}
		}

		/// <summary>
		/// Gets or sets the data buffer offset.
		/// </summary>

		public Int32 Offset {
			get {
				return this.offset;
			}
			set {
				this.offset = value;
			}
		}

		/// <summary>
		/// Gets or sets the data buffer length.
		/// </summary>

		public Int64 Count {
			get {
				return this.count;
			}
			set {
				this.count = value;
			}
		}
	}
}
