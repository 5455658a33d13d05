/*
 * Series item whose overrides return fixed values: a typed clone for display, a single-bit option
 * test, and constant id, name and priority.
 */
using System.Runtime.CompilerServices;  
  
[DisplayAttribute(Options.c)]
internal class DropZoneSeriesItem : SeriesBase  
{  
    public override XmlNode ToView(bool asView)  
    {  
        return this.TypedClone<DropZoneSeriesItem>(asView);  
    }  
  
    internal override bool IsFlagSet(Options options)  
    {  
        // Only the bit worth 2 counts, so options 3 gives true and 1 gives false.
        return (2 & (int)options) > 0;  
    }  
  
    [SpecialName]  
    internal override int SeriesId()  
    {  
        return 12699;  
    }  
  
    [SpecialName]  
    public override string DropZoneSeries()  
    {  
        return "dropZoneSeries";  
    }  
  
    [SpecialName]  
    internal override byte Priority()  
    {  
        return 46;  
    }  
}  
