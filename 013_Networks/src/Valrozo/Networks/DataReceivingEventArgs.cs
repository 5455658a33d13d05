#region Using Directives

using System;
using System.IO;

#endregion

namespace Valrozo.Networks {
	/// <summary>
	/// Provides data for the receiving event.
	/// </summary>

	[Serializable] public class DataReceivingEventArgs {

		// --- Fields ---

		private Stream stream;
		private Byte[] buffer;
		private Int32 offset;
		private Int32 count;
		private Int32 read;
		private Boolean hijacking;

		// --- Constructors ---

		/// <summary>
		/// Initializes a new instance of the Valrozo.Networks.DataReceivingEventArgs class.
		/// </summary>

		public DataReceivingEventArgs() {
		}

		// --- Properties ---

		/// <summary>
		/// Gets the stream the data is read from.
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
		/// Gets the buffer the data is read into.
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
		/// Gets the buffer offset to read into.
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
		/// Gets the most bytes to read.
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
		/// Gets or sets the number of bytes a hijacking handler put into Buffer.
		/// </summary>

		public Int32 Read {
			get {
				return this.read;
			}
			set {
				this.read = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the handler did the read itself.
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
