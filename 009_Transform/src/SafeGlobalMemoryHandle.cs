/*
 * Wraps a pointer to unmanaged memory that, when owned, is freed with Marshal.FreeHGlobal on
 * release; the base class treats 0 and -1 as invalid, so neither is released.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

internal sealed class SafeGlobalMemoryHandle : SafeHandleZeroOrMinusOneIsInvalid
{
    public SafeGlobalMemoryHandle() : base(ownsHandle: true) { }
    public SafeGlobalMemoryHandle(IntPtr preexistingHandle, bool ownsHandle) : base(ownsHandle) { this.SetHandle(preexistingHandle); }
    protected override bool ReleaseHandle() { if (handle != IntPtr.Zero) { Marshal.FreeHGlobal(handle); handle = IntPtr.Zero; return true; } return false; }
}
