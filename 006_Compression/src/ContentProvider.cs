/*
 * Carries one object as event data, which Value can read or replace later.
 */
using System;

internal class ContentProvider : EventArgs
{
    private Object file;

    public ContentProvider(Object name)
    {
        file = name;
    }

    public object Value
    {
        get { return file; }
        set { file = value; }
    }
}
