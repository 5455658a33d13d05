/*
 * Wraps a pointer to unmanaged memory so that, when the handle owns it, releasing it frees the
 * memory with Marshal.FreeHGlobal.
 */
using System; 
using Microsoft.Win32.SafeHandles;

internal sealed class GlobalMemoryHandle : SafeHandleZeroOrMinusOneIsInvalid
{
    public GlobalMemoryHandle() : base(true) { }
    
    public GlobalMemoryHandle(IntPtr handle, bool ownsHandle) : base(ownsHandle) 
    {
        base.SetHandle(handle);
    } 

    protected override bool ReleaseHandle() 
    {
        if (this.handle != IntPtr.Zero)
        {
            System.Runtime.InteropServices.Marshal.FreeHGlobal(this.handle); 
            // Resetting the field to IntPtr.Zero makes a second release return false instead of
            // freeing again.
            this.handle = IntPtr.Zero; 
            return true; 
        } 
        return false; 
    }
}
