/*
 * Holds a message's attachments as a Collection<Attachment> that rejects null entries and refuses
 * any change once disposed. Dispose disposes each attachment, empties the list, and then sets the
 * flag that every mutating override checks.
 */
using System;
using System.Collections.ObjectModel;

namespace Valrozo.Networks.Mail
{
	/// <summary>
	/// Represents a collection of mail message attachments.
	/// </summary>

	public sealed class AttachmentCollection : Collection<Attachment>, IDisposable
	{
		#region Construction

		internal AttachmentCollection() { }

		#endregion

		#region '::-Methods'

		/// <summary>
		/// Releases all resources used by the collection.
		/// </summary>

		public void Dispose()
		{
			// A second call does nothing, so each attachment is disposed only once.
			if (m_Disposed) return;

			foreach (var attachment in this)
			{
				attachment.Dispose();
			}

			// Clear runs ClearItems, so it must come before the flag is set, or ClearItems would
			// throw.
			Clear();

			m_Disposed = true;
		}
		protected override void RemoveItem(int index)
		{
			if (m_Disposed) throw new ObjectDisposedException(GetType().FullName);

			// The removed attachment is not disposed, so the caller keeps ownership of it.
			base.RemoveItem(index);
		}
		protected override void ClearItems()
		{
			if (m_Disposed) throw new ObjectDisposedException(GetType().FullName);

			base.ClearItems();
		}
		protected override void SetItem(int index, Attachment item)
		{
			if (m_Disposed) throw new ObjectDisposedException(GetType().FullName);
			if (item == null) throw new ArgumentNullException("item");

			base.SetItem(index, item);
		}
		protected override void InsertItem(int index, Attachment item)
		{
			if (m_Disposed) throw new ObjectDisposedException(GetType().FullName);
			if (item == null) throw new ArgumentNullException("item");

			base.InsertItem(index, item);
		}

		#endregion
		#region Data

		private bool m_Disposed = false;

		#endregion
	}
}
