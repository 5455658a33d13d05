/*
 * Holds a fixed 18-byte record of nine 16-bit words and copies it to and from a BinaryAccessor in
 * field order: start, interval, delay, target, count, secondary channel, channel, checksum, and a
 * status-flag word at offset 16. The channel, target and secondary-channel words are exposed as
 * DockPosition through plain casts with no range check. Each boolean accessor tests, sets or
 * clears one bit of the flag word, and GetStatusFlags returns that word raw. The constructors
 * start with every flag but Paused set, and with delay and count at 1.
 */
using System;
using System.IO;
internal class StatusReport : RecordBase2
{
	/// <summary>
	/// Eight single-bit values covering bits 0 to 7; None is 0.
	/// </summary>
	[Flags]
	private enum StatusFlags
	{
		Ready = 16,
		Busy = 32,
		Faulted = 64,
		Paused = 128,
		Locked = 4,
		Connected = 2,
		Enabled = 1,
		Logging = 8,
		None = 0
	}

	private const int RecordSize = 18;

	/// <summary>
	/// Typed as the enum but read and written as a 16-bit word, so only the low 16 bits are stored
	/// in the record.
	/// </summary>
	[FieldLayout(16, 2)]
	private StatusFlags statusFlags;

	[FieldLayout(12, 2)]
	private ushort channel;

	[FieldLayout(14, 2)]
	private ushort checksum;

	[FieldLayout(4, 2)]
	private ushort delay;

	[FieldLayout(6, 2)]
	private ushort target;

	[FieldLayout(2, 2)]
	private ushort interval;

	[FieldLayout(0, 2)]
	private ushort start;

	[FieldLayout(8, 2)]
	private ushort count;

	[FieldLayout(10, 2)]
	private ushort secondaryChannel;

	public DockPosition GetChannel()
	{
		return (DockPosition)channel;
	}

	public void SetChannel(DockPosition value)
	{
		channel = (ushort)value;
	}

	public ushort GetChecksum()
	{
		return checksum;
	}

	public void SetChecksum(ushort value)
	{
		if (value != checksum)
		{
			checksum = value;
		}
	}

	public bool GetReady()
	{
		return (statusFlags & StatusFlags.Ready) != 0;
	}

	/// <summary>
	/// Setting ORs the Ready bit (16) in, and clearing ANDs with its complement; the other bits are
	/// untouched.
	/// </summary>
	public void SetReady(bool value)
	{
		if (value)
		{
			statusFlags |= StatusFlags.Ready;
		}
		else
		{
			statusFlags &= ~StatusFlags.Ready;
		}
	}

	public ushort GetDelay()
	{
		return delay;
	}

	public void SetDelay(ushort value)
	{
		if (value != delay)
		{
			delay = value;
		}
	}

	public DockPosition GetTarget()
	{
		return (DockPosition)target;
	}

	public void SetTarget(DockPosition value)
	{
		target = (ushort)value;
	}

	public ushort GetInterval()
	{
		return interval;
	}

	public void SetInterval(ushort value)
	{
		if (value != interval)
		{
			interval = value;
		}
	}

	public ushort GetStart()
	{
		return start;
	}

	public void SetStart(ushort value)
	{
		if (value != start)
		{
			start = value;
		}
	}

	public ushort GetCount()
	{
		return count;
	}

	public void SetCount(ushort value)
	{
		if (value != count)
		{
			count = value;
		}
	}

	public DockPosition GetSecondaryChannel()
	{
		return (DockPosition)secondaryChannel;
	}

	public void SetSecondaryChannel(DockPosition value)
	{
		secondaryChannel = (ushort)value;
	}

	/// <summary>
	/// Returns every bit as stored, including bits read from data that no named flag uses.
	/// </summary>
	public ushort GetStatusFlags()
	{
		return (ushort)statusFlags;
	}

	public bool GetBusy()
	{
		return (statusFlags & StatusFlags.Busy) != 0;
	}

	public void SetBusy(bool value)
	{
		if (value)
		{
			statusFlags |= StatusFlags.Busy;
		}
		else
		{
			statusFlags &= ~StatusFlags.Busy;
		}
	}

	public bool GetFaulted()
	{
		return (statusFlags & StatusFlags.Faulted) != 0;
	}

	public void SetFaulted(bool value)
	{
		if (value)
		{
			statusFlags |= StatusFlags.Faulted;
		}
		else
		{
			statusFlags &= ~StatusFlags.Faulted;
		}
	}

	public bool GetPaused()
	{
		return (statusFlags & StatusFlags.Paused) != 0;
	}

	/// <summary>
	/// Paused is bit 7 (128); starting from the default 127, SetPaused(true) gives 255 and
	/// SetPaused(false) gives 127 again.
	/// </summary>
	public void SetPaused(bool value)
	{
		if (value)
		{
			statusFlags |= StatusFlags.Paused;
		}
		else
		{
			statusFlags &= ~StatusFlags.Paused;
		}
	}

	public bool GetLocked()
	{
		return (statusFlags & StatusFlags.Locked) != 0;
	}

	public void SetLocked(bool value)
	{
		if (value)
		{
			statusFlags |= StatusFlags.Locked;
		}
		else
		{
			statusFlags &= ~StatusFlags.Locked;
		}
	}

	public bool GetConnected()
	{
		return (statusFlags & StatusFlags.Connected) != 0;
	}

	public void SetConnected(bool value)
	{
		if (value)
		{
			statusFlags |= StatusFlags.Connected;
		}
		else
		{
			statusFlags &= ~StatusFlags.Connected;
		}
	}

	public bool GetEnabled()
	{
		return (statusFlags & StatusFlags.Enabled) != 0;
	}

	public void SetEnabled(bool value)
	{
		if (value)
		{
			statusFlags |= StatusFlags.Enabled;
		}
		else
		{
			statusFlags &= ~StatusFlags.Enabled;
		}
	}

	public bool GetLogging()
	{
		return (statusFlags & StatusFlags.Logging) != 0;
	}

	public void SetLogging(bool value)
	{
		if (value)
		{
			statusFlags |= StatusFlags.Logging;
		}
		else
		{
			statusFlags &= ~StatusFlags.Logging;
		}
	}

	public StatusReport()
	{
		// 1+2+4+8+16+32+64 = 127: every named flag except Paused.
		statusFlags = (StatusFlags.Ready | StatusFlags.Busy | StatusFlags.Faulted | StatusFlags.Locked | StatusFlags.Connected | StatusFlags.Enabled | StatusFlags.Logging);
		delay = 1;
		count = 1;
		SetRecordId(4194);
	}

	public StatusReport(int size) : base(size)
	{
		statusFlags = (StatusFlags.Ready | StatusFlags.Busy | StatusFlags.Faulted | StatusFlags.Locked | StatusFlags.Connected | StatusFlags.Enabled | StatusFlags.Logging);
		delay = 1;
		count = 1;
		SetRecordId(4194);
	}

	public StatusReport(Stream stream, out int bytesRead) : base(stream, out bytesRead)
	{
		statusFlags = (StatusFlags.Ready | StatusFlags.Busy | StatusFlags.Faulted | StatusFlags.Locked | StatusFlags.Connected | StatusFlags.Enabled | StatusFlags.Logging);
		delay = 1;
		count = 1;
		SetRecordId(4194);
	}

	public override void WriteFields(BinaryAccessor accessor, int position, SerializationContext context)
	{
		// DataSize is set to 18 before the nine words are written.
		DataSize = GetSize(context);
		accessor.WriteUInt16(position, start);
		position += 2;
		accessor.WriteUInt16(position, interval);
		position += 2;
		accessor.WriteUInt16(position, delay);
		position += 2;
		accessor.WriteUInt16(position, target);
		position += 2;
		accessor.WriteUInt16(position, count);
		position += 2;
		accessor.WriteUInt16(position, secondaryChannel);
		position += 2;
		accessor.WriteUInt16(position, channel);
		position += 2;
		accessor.WriteUInt16(position, checksum);
		position += 2;
		// The flag word goes last at offset 16, after eight words of 2 bytes each.
		accessor.WriteUInt16(position, (ushort)statusFlags);
	}

	/// <summary>
	/// length is not used; exactly 18 bytes from position are read, matching WriteFields.
	/// </summary>
	public override void ReadFields(BinaryAccessor accessor, int position, int length, SerializationContext context)
	{
		start = accessor.ReadUInt16(position);
		position += 2;
		interval = accessor.ReadUInt16(position);
		position += 2;
		delay = accessor.ReadUInt16(position);
		position += 2;
		target = accessor.ReadUInt16(position);
		position += 2;
		count = accessor.ReadUInt16(position);
		position += 2;
		secondaryChannel = accessor.ReadUInt16(position);
		position += 2;
		channel = accessor.ReadUInt16(position);
		position += 2;
		checksum = accessor.ReadUInt16(position);
		position += 2;
		// Any 16-bit value is accepted, including bits that no named flag uses.
		statusFlags = (StatusFlags)accessor.ReadUInt16(position);
	}

	internal override int GetSize(SerializationContext context)
	{
		return 18;
	}
}
