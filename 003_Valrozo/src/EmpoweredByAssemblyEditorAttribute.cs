/*
 * Defines an assembly-only attribute that holds a version string, set through the constructor or
 * the Version property.
 */
using System;

[AttributeUsage(AttributeTargets.Assembly)]
public sealed class EmpoweredByAssemblyEditorAttribute : Attribute {
    private string version;
    /// <summary>
    /// Leaves version null unless Version is assigned.
    /// </summary>
    public EmpoweredByAssemblyEditorAttribute() {}
    public EmpoweredByAssemblyEditorAttribute(string version) {
        this.version = version;
    }
    public string Version {
        get { return this.version; }
        set { this.version = value; }
    }
}
