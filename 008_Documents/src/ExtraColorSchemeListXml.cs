/*
 * Models an element tagged extraClrSchemeLst that creates ExtraColorSchemeXml objects for its
 * extraClrScheme children and clones itself as its own type.
 */
using System;
using System.Collections.Generic;

internal class ExtraColorSchemeListXml : CompositeSchemaElement {
    public ExtraColorSchemeListXml() : base() {
    }

    public ExtraColorSchemeListXml(params XmlNode[] childNodes) : base(childNodes) {
    }

    public ExtraColorSchemeListXml(IEnumerable<XmlNode> childNodes) : base(childNodes) {
    }

    public ExtraColorSchemeListXml(string outerXml) : base(outerXml) {
    }

    public override XmlNode CreateClone(bool deep) {
        return this.TypedClone<ExtraColorSchemeListXml>(deep);
    }

    /// <summary>
    /// Returns null for any other namespace id or local name, so only extraClrScheme children get a
    /// typed object.
    /// </summary>
    internal override XmlNode CreateChild(byte namespaceId, string localName) {
        if (10 == namespaceId && localName == "extraClrScheme") {
            return new ExtraColorSchemeXml();
        }

        return null;
    }

    /// <summary>
    /// True when either of the two lowest bits of options is set; for example, 4 gives false and 5
    /// gives true.
    /// </summary>
    internal override Boolean MatchesFlags(Options options) {
        return ((3 & ((Int32)(options))) > 0);
    }

    internal override Int32 Id() {
        return 10250;
    }

    public override String XmlTagName() {
        return "extraClrSchemeLst";
    }

    internal override Byte TypeIndex() {
        return 10;
    }
}
