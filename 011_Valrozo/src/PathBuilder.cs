/*
 * Carries a status string and an active flag as event data, stored and returned unchecked, so
 * Status may be null.
 */
using System;

/// <summary>
/// Deriving from EventArgs lets instances serve as the argument of standard event handlers.
/// </summary>
internal class PathBuilder : EventArgs
{
    private bool isActive;
    private string status;

    internal string Status
    {
        get
        {
            return status;
        }
        set
        {
            this.status = value;
        }
    }

    internal bool IsActive
    {
        get
        {
            return this.isActive;
        }
        set
        {
            this.isActive = value;
        }
    }
}
