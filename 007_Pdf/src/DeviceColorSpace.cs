/// <summary>
/// Identifies a device colour space by a DeviceKind alone; the kind is set in the constructor, and
/// Kind can replace it later without any check.
/// </summary>
internal class DeviceColorSpace : ColorSpace
{
    private DeviceKind kind ;

    /// <summary>Initializes a new instance of the DeviceColorSpace class.</summary>
    /// <param name="deviceKind">Device kind of the space.</param>
    public DeviceColorSpace(DeviceKind deviceKind) {
        kind = deviceKind;
    }

    /// <summary>Gets or sets the device kind of the space.</summary>
    public DeviceKind Kind {
        get { return kind; }
        set { kind = value; }
    }

}
