/*
 * Converts 3D view settings between the View3D model and its XML element, and supplies helpers
 * that move nullable numbers, booleans, layout modes and scatter data sources in and out of
 * value-holding nodes. Writing adds a child element only for each non-null setting and fills it
 * with a typed helper. Reading walks the children, dispatches on local name and casts each child
 * to the class the writer used. A setting written with one helper must be read back with its
 * matching reader.
 */
#region Using Directives

using Valrozo.Documents.Drawing.Charts;

#endregion

internal partial class ChartSerializer
{
    #region Methods

    /// <summary>
    /// Children are appended in the order rotX, hPercent, rotY, depthPercent, rAngAx, perspective;
    /// a null setting adds nothing, so an all-null View3D leaves the destination empty.
    /// </summary>
    public static void WriteView3D(View3D source, View3DElement destination)
    {
        if (source.RotateX != null)
        {
            var element = new RotationXElement();
            destination.AddChildren(new XmlNode[] { element });
            WriteSByteElement(source.RotateX, element);
        }

        if (source.HeightPercent != null)
        {
            var element = new HeightPercentElement();
            destination.AddChildren(new XmlNode[] { element });
            WriteOptionalInt(source.HeightPercent, element);
        }

        if (source.RotateY != null)
        {
            var element = new RotationYElement();
            destination.AddChildren(new XmlNode[] { element });
            // RotateY is an int? yet goes through the unsigned-short writer, like DepthPercent;
            // the reader uses ReadUShortValue for both, keeping the pair symmetric.
            WriteUShortValue(source.RotateY, element);
        }

        if (source.DepthPercent != null)
        {
            var element = new DepthPercentElement();
            destination.AddChildren(new XmlNode[] { element });
            WriteUShortValue(source.DepthPercent, element);
        }

        if (source.RightAngleAxes != null)
        {
            var element = new BooleanElement();
            destination.AddChildren(new XmlNode[] { element });
            WriteBooleanElement(source.RightAngleAxes, element);
        }

        if (source.Perspective != null)
        {
            var element = new ByteValueElement2();
            destination.AddChildren(new XmlNode[] { element });
            WriteByteValue(source.Perspective, element);
        }
    }

    public static void ReadView3D(View3DElement source, View3D destination)
    {
        // Unknown local names fall through the switch; a repeated name overwrites the earlier
        // value, and settings with no matching child keep whatever the destination already held.
        foreach (XmlNode current in source.GetChildren())
        {
            switch (current.LocalName)
            {
                case "depthPercent":
                {
                    int? value;
                    // Each cast assumes the node was created as the matching element class; a node
                    // with the right name but another class makes the cast throw.
                    ReadUShortValue((DepthPercentElement)current, out value);
                    destination.DepthPercent = value;
                    break;
                }

                case "hPercent":
                {
                    int? value;
                    ReadOptionalInt((HeightPercentElement)current, out value);
                    destination.HeightPercent = value;
                    break;
                }

                case "perspective":
                {
                    byte? value;
                    ReadByteValue((ByteValueElement2)current, out value);
                    destination.Perspective = value;
                    break;
                }

                case "rAngAx":
                {
                    bool? value;
                    ReadBooleanElement((BooleanElement)current, out value);
                    destination.RightAngleAxes = value;
                    break;
                }

                case "rotX":
                {
                    int? value;
                    ReadSByteElement((RotationXElement)current, out value);
                    destination.RotateX = value;
                    break;
                }

                case "rotY":
                {
                    int? value;
                    ReadUShortValue((RotationYElement)current, out value);
                    destination.RotateY = value;
                    break;
                }
            }
        }
    }

    #region Helper Methods

    public static void WriteNumeric(double? source, NumericValueHolder destination)
    {
        // A null source clears Val instead of keeping an earlier value, so WriteNumeric(null, h)
        // leaves h.Val null.
        destination.Val = (source != null) ? DoubleValue2.Create((double)source) : null;
    }

    public static void ReadNumeric(NumericValueHolder source, out double? destination)
    {
        if (source.Val != null && source.Val.HasValue)
        {
            destination = source.Val.Value;
        }
        else
        {
            destination = null;
        }
    }

    public static void WriteLayoutMode(LayoutModeType? source, LayoutModeHolder destination)
    {
        // Unlike WriteNumeric and WriteBool, a null source leaves Val untouched. The enum is cast
        // to ScaleType by its underlying number, so both enums need matching numbering.
        if (source != null)
        {
            destination.Val = EnumConverter<ScaleType>.Create((ScaleType)source.Value);
        }
    }

    public static void ReadLayoutMode(LayoutModeHolder source, out LayoutModeType? destination)
    {
        destination = null;
        if (source.Val != null && source.Val.HasValue)
        {
            destination = (LayoutModeType)source.Val.Value;
        }
    }

    public static void WriteBool(bool? source, BoolValueHolder destination)
    {
        destination.Val = (source != null) ? BoolValue.Create((bool)source) : null;
    }

    public static void ReadBool(BoolValueHolder source, out bool? destination)
    {
        if (source.Val != null && source.Val.HasValue)
        {
            destination = source.Val.Value;
        }
        else
        {
            destination = null;
        }
    }

    /// <summary>
    /// These overloads only upcast and forward to the base-type converters, so x and y values reuse
    /// the shared axis and number source logic.
    /// </summary>
    public static void WriteAxisDataSource(AxisDataSource source, XValuesElement destination)
    {
        WriteAxisDataSource(source, (AxisDataNode)destination);
    }

    public static void ReadAxisDataSource(XValuesElement source, AxisDataSource destination)
    {
        ReadAxisDataSource((AxisDataNode)source, destination);
    }

    public static void WriteTextSource(string source, YValuesElement destination)
    {
        WriteStringLiteral(source, (NumberDataSourceBase)destination);
    }

    public static void WriteNumberDataSource(NumberDataSource source, YValuesElement destination)
    {
        WriteNumberDataSourceContent(source, (NumberDataSourceBase)destination);
    }

    public static void ReadNumberDataSource(YValuesElement source, NumberDataSource destination)
    {
        ReadNumberDataSourceContent((NumberDataSourceBase)source, destination);
    }

    #endregion

    #endregion
}
