/*
 * Flags enum that holds only None, so every defined combination equals zero.
 */
using System;

[Flags]
internal enum Options2
{
    None = 0
}
