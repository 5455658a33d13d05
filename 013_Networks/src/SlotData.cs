internal partial class SlotData
{
    /// <summary>
    /// Mutable value type pairing a ushort index (0 to 65535) with a uint version and active flag;
    /// assignments copy it.
    /// </summary>
    internal struct Slot { public ushort Index; public uint Version; public bool IsActive; public Slot(ushort index, uint version, bool isActive) { this.Index = index; this.Version = version; this.IsActive = isActive; } }
}
