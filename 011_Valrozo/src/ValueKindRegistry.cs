/*
 * Provides one shared registry, built at type initialization, that maps five decoded string keys
 * to Precision values; XmlObjectReader looks up settings text here through Get.
 */
using System.Web;
using System.Reflection;
using System.Xml.Serialization;

internal class ValueKindRegistry : ValueRegistry
{
    internal static ValueKindRegistry Instance = new ValueKindRegistry();
    private ValueKindRegistry()
    {
        entries.Add(Module.Decode("", 9), Precision.Units);
        entries.Add(Module.Decode("", 9), Precision.Tenths);
        entries.Add(Module.Decode("", 9), Precision.Hundredths);
        entries.Add(Module.Decode("", 9), Precision.Thousandths);
        entries.Add(Module.Decode("", 9), Precision.Ones);
    }
}
