/*
 * Singleton registry mapping value category names such as Currency, Number or Text to pattern
 * styles; Default and DateTime share one style.
 */
using System;

internal class ArwRegistry : ValueRegistry
{
    internal static ArwRegistry Instance = new ArwRegistry();

    private ArwRegistry()
    {
        entries.Add("Default", PatternStyle.a);
        entries.Add("Boolean", PatternStyle.b);
        entries.Add("Currency", PatternStyle.c);
        entries.Add("DateTime", PatternStyle.a);
        entries.Add("Number", PatternStyle.e);
        entries.Add("Percent", PatternStyle.f);
        entries.Add("Text", PatternStyle.g);
    }
}
