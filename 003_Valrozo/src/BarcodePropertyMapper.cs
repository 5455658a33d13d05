using System;
using System.Collections.Generic;
using Microsoft.ReportingServices.OnDemandReportRendering;
using Valrozo.Barcodes; 

/// <summary>
///     Copies barcode properties between property stores and barcodes.
/// </summary>
internal static class BarcodePropertyMapper
{
    #region Delegates

    /// <summary>
    /// Same shape as TryGetValue. It returns false when nothing usable was read, and the out value
    /// must not be used in that case.
    /// </summary>
    private delegate Boolean TryReadDelegate<Value>(
        CustomPropertyStore configuration,
        String key, out Value result);

    #endregion Delegates

    #region Fields

    /// <summary>
    ///     List of standard properties of BarcodeReportItems. 
    /// </summary>
    private static String[] properties = new String[]
    {
        BarcodeKeys.SchemaKeys.Code, BarcodeKeys.SchemaKeys.BarcodeType,
        BarcodeKeys.StyleKeys.ImageFitMode, BarcodeKeys.StyleKeys.ImageWidth,
        BarcodeKeys.StyleKeys.ImageHeight,
        BarcodeKeys.StyleKeys.BarHeight,
        BarcodeKeys.StyleKeys.TextFont, BarcodeKeys.StyleKeys.TextVisible,
        BarcodeKeys.StyleKeys.TextColor, BarcodeKeys.StyleKeys.TextAlignment,
        BarcodeKeys.StyleKeys.BackgroundColor, BarcodeKeys.StyleKeys.ForeColor,
        BarcodeKeys.StyleKeys.RotationAngle, BarcodeKeys.StyleKeys.GraphicsUnit,
        BarcodeKeys.StyleKeys.WideNarrowRatio, BarcodeKeys.StyleKeys.AspectRatio, BarcodeKeys.StyleKeys.TextSpace,
        BarcodeKeys.StyleKeys.SecondaryBarHeight, BarcodeKeys.StyleKeys.SupplementSpace,
        BarcodeKeys.StyleKeys.Dimension, BarcodeKeys.StyleKeys.Border,
        BarcodeKeys.StyleKeys.BottomLabel, BarcodeKeys.StyleKeys.TopLabel,
        BarcodeKeys.StyleKeys.Margins, BarcodeKeys.StyleKeys.Resolution
    };

    #endregion Fields

    #region Methods

    /// <summary>
    ///     Reads the value of the given key of a configuration.
    /// </summary>
    /// <param name="configuration">An instance of <see cref="CustomPropertyStore" /> in which the value to read.</param>
    /// <param name="key">The target key whose value should be read from.</param>
    /// <param name="result">The found value associated with the key.</param>
    /// <returns>True if the value was found, otherwise false.</returns>
    private static Boolean GetValueFromConfiguration(CustomPropertyStore configuration,
        String key, out String result)
    {
        // Set before the try block so that the out value is defined on every path, including the
        // catch path.
        result = "";

        try
        {
            String value;

            // A missing key returns false without touching the result, so callers see an empty
            // string, not stale text.
            if (!configuration.TryGetText(key, out value))
                return false;

            result = value;
            return true;
        }
        catch (Exception)
        {
            // Any exception from the store counts as "not found". A broken entry is skipped and is
            // never passed to the caller.
            return false;
        }
    }

    /// <summary>
    ///     Reads a <typeparamref name="Value" /> from the configuration.
    /// </summary>
    /// <typeparam name="Value">The type of the value.</typeparam>
    /// <param name="configuration">The designer properties configuration.</param>
    /// <param name="key">The target key.</param>
    /// <param name="result">A function to read <typeparamref name="Value" />.</param>
    /// <param name="action">The action to process found value.</param>
    private static void GetValueFromConfiguration<Value>(CustomPropertyStore configuration,
        String key, TryReadDelegate<Value> result, Action<Value> action)
    {
        Value value;

        // The action runs only on a successful read, so a missing key leaves the destination as it
        // was instead of clearing it.
        if (result(configuration, key, out value))

            try
            {
                // Exceptions from the action are swallowed, so one failed write does not stop the
                // copy loop from moving the remaining keys.
                if (action != null)
                    action(value);
            }
            catch (Exception)
            {
            }
    }

    /// <summary>
    ///     Reads the value of the given key of a configuration.
    /// </summary>
    /// <param name="configuration">An instance of <see cref="CustomPropertyStore" /> in which the value to read.</param>
    /// <param name="key">The target key whose value should be read from.</param>
    /// <param name="action">The function to process the read value.</param>
    private static void GetValueFromConfiguration(CustomPropertyStore configuration,
        String key, Action<String> action)
    {
        // Passes the text reader as the method group, so values move as raw text with no type
        // conversion.
        GetValueFromConfiguration<String>(configuration, key,
            GetValueFromConfiguration, action);
    }

    /// <summary>
    /// Copies the specified property from one configuration to another.
    /// </summary>
    /// <param name="configuration">The configuration to read from.</param>
    /// <param name="key">The key.</param>
    /// <param name="config">The configuration to write to.</param>
    internal static void CopyProperty(CustomPropertyStore configuration, String key,
        CustomPropertyStore config)
    {
        // The writer holds the key and the target so that its WriteValue method fits the
        // single-argument Action the reader expects.
        var writer = new PropertyWriter();
        writer.Key = key;
        writer.Target = config;
        // Reads from configuration and writes to config. Argument order decides the direction of
        // the copy.
        GetValueFromConfiguration<String>(configuration, writer.Key,
            GetValueFromConfiguration, writer.WriteValue);
    }

    /// <summary>
    ///     Reads a <typeparamref name="T" /> from a configuration.
    /// </summary>
    /// <typeparam name="T">The target type to read.</typeparam>
    /// <param name="configuration">The <see cref="CustomPropertyStore" /> to read from.</param>
    /// <param name="key">The key whose value should be read.</param>
    /// <param name="result">A function to read <typeparamref name="T" />.</param>
    /// <param name="defualtValue">The value returned when nothing was read.</param>
    private static T GetValueFormConfiguration<T>(CustomPropertyStore configuration,
        String key, TryReadDelegate<T> result, T defualtValue)
    {
        T value;

        // The default is returned both when the key is absent and when reading throws, because the
        // text reader turns errors into false.
        return result(configuration, key, out  value) ? value : defualtValue;
    }

    /// <summary>
    ///     Gets the text of a report custom property, evaluated when it is an expression.
    /// </summary>
    /// <param name="property">The custom property.</param>
    /// <returns>The text of the property value.</returns>
    public static String GetCustomPropertyText(Microsoft.ReportingServices.OnDemandReportRendering.CustomProperty property)
    {
        // An expression property has its evaluated value in Instance, while the definition holds
        // only the expression. A null value at either place throws here, because nothing in this
        // method catches the exception.
        if (property.Value.IsExpression)
            return property.Instance.Value.ToString();

        return property.Value.Value.ToString();
    }

    /// <summary>
    ///     Reads the value of the given key, or returns the default value.
    /// </summary>
    /// <param name="configuration">The configuration to read from.</param>
    /// <param name="key">The key whose value should be read.</param>
    /// <param name="defaultValue">The value returned when nothing was read.</param>
    /// <returns>The read value or <paramref name="defaultValue" />.</returns>
    public static String GetPropertyOrDefault(CustomPropertyStore configuration, String key, String defaultValue)
    {
        // An empty stored text counts as found and is returned instead of defaultValue.
        return GetValueFormConfiguration<String>(configuration, key,
            GetValueFromConfiguration, defaultValue);
    }

    /// <summary>
    ///     Passes a value to a setter and stores its text in a dictionary.
    /// </summary>
    /// <typeparam name="T">The type of the value.</typeparam>
    /// <param name="dictionary">The dictionary to write to.</param>
    /// <param name="key">The key of the value.</param>
    /// <param name="value">The value.</param>
    /// <param name="setter">The action used to set the value.</param>
    /// <returns>True if the value was stored, otherwise false.</returns>
    public static Boolean TrySetDictionaryValue<T>(IDictionary<String, String> dictionary,
        String key, T value, Action<T> setter)
    {
        try
        {
            // The setter runs before the dictionary is touched, so a rejected value never reaches
            // the dictionary.
            if (setter != null)
                setter(value);

            try
            {
                // A null value throws at ToString after the setter has already run. The outer
                // catch then returns false, but the setter's effect stays.
                dictionary[key] = value.ToString();
            }
            catch (KeyNotFoundException)
            {
                // A fallback for dictionaries whose indexer throws on an unknown key instead of
                // adding it.
                dictionary.Add(key, value.ToString());
            }

            return true;
        }
        catch (Exception)
        {
            // Any failure in the setter or the dictionary reports false and does not throw.
            return false;
        }
    }

    /// <summary>
    ///     Sends the standard properties of <paramref name="configuration" /> to <paramref name="barcode" />.
    /// </summary>
    /// <param name="configuration">The configuration to read from.</param>
    /// <param name="barcode">The barcode to send the read values to.</param>
    public static void LoadFromBarcode(CustomPropertyStore configuration, BarcodeObject barcode)
    {
        // The descriptor wraps the barcode as a store. The configuration is the source here, so
        // values move from configuration into the barcode.
        CopyProperties(new BarcodeObjectDescriptor(barcode), configuration);
    }

    /// <summary>
    ///     Sends the standard properties of <paramref name="barcode" /> to <paramref name="configuration" />.
    /// </summary>
    /// <param name="configuration">The configuration to write to.</param>
    /// <param name="barcode">The barcode to read from.</param>
    public static void SaveToBarcode(CustomPropertyStore configuration, BarcodeObject barcode)
    {
        // The barcode descriptor is the source here, so values move from the barcode into
        // configuration.
        CopyProperties(configuration, new BarcodeObjectDescriptor(barcode));
    }

    /// <summary>
    ///     Copies the standard properties from <paramref name="source" /> to <paramref name="destination" />.
    /// </summary>
    /// <param name="destination">The configuration to write to.</param>
    /// <param name="source">The configuration to read from.</param>
    private static void CopyProperties(CustomPropertyStore destination, CustomPropertyStore source)
    {
        // Returns early only when both stores are null.
        if (destination == null && source == null)
            return;

        // Only keys in the standard property list are copied. Every schema key except Code and
        // BarcodeType is left out, along with the licence and report-item keys.
        foreach (var key in properties)
            CopyProperty(source, key, destination);
    }

    #endregion Methods

    #region Helper Classes

    /// <summary>
    /// Adapts SetText to Action&lt;String&gt; for a fixed key and target. Both fields must be set
    /// before WriteValue is called.
    /// </summary>
    private sealed class PropertyWriter
    {
        public String Key;
        public CustomPropertyStore Target;

        public void WriteValue(String value)
        {
            Target.SetText(Key, value);
        }
    }

    #endregion Helper Classes
}
