#region Using Directives

using System;

#endregion

namespace Valrozo.Networks {
	/// <summary>
	/// Provides data for the received event.
	/// </summary>

	[Serializable] public class DataReceivedEventArgs {

		// --- Fields ---

		private Byte[] buffer;
		private Int32 offset;
		private Int32 count;

		// --- Constructors ---

		/// <summary>
		/// Initializes a new instance of the Valrozo.Networks.DataReceivedEventArgs class.
		/// </summary>

		public DataReceivedEventArgs() {
		}

		// --- Properties ---

		/// <summary>
		/// Gets or sets the data buffer.
		/// </summary>

		public Byte[] Buffer {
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
		/// Gets or sets the number of bytes received.
		/// </summary>

		public Int32 Count {
			get {
				return this.count;
			}
			set {
				this.count = value;
			}
		}
	}
}
