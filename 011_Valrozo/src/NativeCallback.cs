/*
 * Callback taking owner, pointer and index; the result comes back by ref.
 */
using System;

internal delegate int NativeCallback(CallbackOwner owner, IntPtr pointer, int index, ref object result);
