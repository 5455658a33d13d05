/// <summary>
/// Owns a pointer to unmanaged global memory; on release it frees it with Marshal.FreeHGlobal and
/// zeroes the field, returning false if the pointer was already zero.
/// </summary>
internal sealed class GlobalMemoryHandle : global::Microsoft.Win32.SafeHandles.SafeHandleZeroOrMinusOneIsInvalid
{
public GlobalMemoryHandle() : base(true)
{
}

public GlobalMemoryHandle(global::System.IntPtr handle, bool ownsHandle) : base(ownsHandle)
{
this.SetHandle(handle);
}

protected override bool ReleaseHandle()
{
if (this.handle != global::System.IntPtr.Zero)
{
global::System.Runtime.InteropServices.Marshal.FreeHGlobal(this.handle);
this.handle = global::System.IntPtr.Zero;
return true;
}
return false;
}
}
