/*
 * Assembly-only attribute carrying an optional version string, given either as the constructor
 * argument or through the Version property.
 */
using System;

[AttributeUsageAttribute(AttributeTargets.Assembly)]
public sealed class EmpoweredByAssemblyEditorAttribute : System.Attribute
{
    private string version;

    public EmpoweredByAssemblyEditorAttribute()
    {
    }    
    
    public string Version
    {
        get { return version; }
        set { version = value; }
    }

    public EmpoweredByAssemblyEditorAttribute(string ver) 
    {
        version = ver;
    }
}
