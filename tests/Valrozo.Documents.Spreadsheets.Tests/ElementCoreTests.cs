/*
 * Checks that SpreadsheetML elements keep their data when parsed from markup, read through typed
 * members, changed and written back as outer XML. It also checks how attribute value types parse
 * and format their XML text. Each test builds an element from a string. It then asserts on the
 * typed view, changes it and parses the written XML again. Anything the element does not model
 * must survive that write.
 */
using System.Linq;
using Xunit;

public class ElementCoreTests
{
    private const string Main = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";

    [Fact]
    public void MergeCellsReadTypedAndWriteBack()
    {
        // The input holds two known mergeCell children. It also has an attribute with no typed
        // member and an unknown child with a child of its own. Those last two must come back
        // unchanged after the write.
        var xml = "<x:mergeCells count=\"2\" extra=\"kept\" xmlns:x=\"" + Main + "\">"
            + "<x:mergeCell ref=\"A1:B2\"/><x:mergeCell ref=\"C3:D4\"/><x:unknown a=\"1\"><x:b/></x:unknown></x:mergeCells>";
        var element = new MergeCellsElement(xml);

        Assert.Equal(2u, element.Count.a());
        var cells = element.ChildNodeArray().OfType<MergeCellNode>().ToList();
        Assert.Equal(new[] { "A1:B2", "C3:D4" }, cells.Select(c => c.Reference.a()));
        // The unknown child is kept as an ElementGroup, and it stays last in child order.
        Assert.IsType<ElementGroup>(element.ChildNodeArray().Last());

        element.Count = UIntValue.a(3);
        element.Append(new MergeCellNode { Reference = StringValue.a("E5:F6") });
        // Parsing the written markup again proves that the new count and the appended cell reached
        // the XML, not only the objects.
        var copy = new MergeCellsElement(element.OuterXml);
        Assert.Equal(3u, copy.Count.a());
        Assert.Equal("E5:F6", copy.ChildNodeArray().OfType<MergeCellNode>().Last().Reference.a());
        Assert.Contains("extra=\"kept\"", copy.OuterXml);
        Assert.Contains("<x:unknown a=\"1\"><x:b ", copy.OuterXml);
        // A deep clone must serialize exactly like its source.
        Assert.Equal(element.OuterXml, ((MergeCellsElement)element.CloneNode(true)).OuterXml);
    }

    [Fact]
    public void BorderEdgeReadsStyleAndColorChild()
    {
        var edge = new LeftEdge("<left style=\"thin\" xmlns=\"" + Main + "\"><color rgb=\"FFFF0000\" tint=\"-0.5\"/></left>");
        Assert.Equal(BorderStyle3.Thin, edge.b().a());
        Assert.Equal("FFFF0000", edge.Color.a().a());
        Assert.Equal(-0.5, edge.Color.j().a());
        // Assigning a new color replaces the old child instead of adding a second one. The writer
        // then uses the x prefix, although the input used the default namespace.
        edge.Color = new ColorElement();
        edge.Color.b(UIntValue.a(4));
        Assert.Single(edge.ChildNodeArray());
        Assert.EndsWith("<x:color theme=\"4\" /></x:left>", edge.OuterXml);
    }

    [Fact]
    public void AttributeValuesParseTheirXmlText()
    {
        var flag = new BoolValue();
        flag.SetXmlText("true");
        Assert.True(flag.a());
        // False formats as the digit 0, not as the word.
        Assert.Equal("0", BoolValue.a(false).ToString());
        var vml = new BoolConverter2();
        vml.SetXmlText("f");
        Assert.False(vml.a());
        var bad = new UIntValue();
        // -1 is out of range for an unsigned value, so HasValueCore must report no value.
        bad.SetXmlText("-1");
        Assert.False(bad.HasValueCore());
        // Enum members write in the lower-case form that the XML uses, and that form parses back.
        Assert.Equal("hair", EnumConverter<BorderStyle3>.b(BorderStyle3.Hair).ToString());
        var style = new EnumConverter<BorderStyle3>();
        style.SetXmlText("thick");
        Assert.Equal(BorderStyle3.Thick, style.a());
    }
}
