using System;

internal class ArwRegistry : ValueRegistry
{
    internal static ArwRegistry Instance = new ArwRegistry();

    private ArwRegistry()
    {
        entries.Add("Default", arw.a);
        entries.Add("Boolean", arw.b);
        entries.Add("Currency", arw.c);
        entries.Add("DateTime", arw.a);
        entries.Add("Number", arw.e);
        entries.Add("Percent", arw.f);
        entries.Add("Text", arw.g);
    }
}
