/*
 * Three factories derived from UnsupportedTokenFactory each build one FormulaToken node type:
 * TextNode, ElementNode or ComponentNode. Creation methods not overridden here come from the base
 * class.
 */
using System.Windows.Forms;
using System.Web.UI;

internal class DefaultNodeFactory : UnsupportedTokenFactory {
    /// <summary>
    /// Not an override; it builds a TextNode over the span, then sets its kind before returning it.
    /// </summary>
    internal FormulaToken CreateAndInitialize(TokenKind3 kind, GridSpan span) {
        FormulaToken token = new TextNode(span);
        token.SetKind(kind);
        return token;
    }
    internal override FormulaToken Create() {
        return new TextNode();
    }
    internal override FormulaToken CreateFromTextWithFormat(string text, Document2 document) {
        return new TextNode(text, document);
    }
    public DefaultNodeFactory() {
    }
    /// <summary>
    /// Shared instance created with the type; the public constructor still allows separate
    /// instances.
    /// </summary>
    internal static DefaultNodeFactory Instance = new DefaultNodeFactory();
}

internal class UiNodeFactory : UnsupportedTokenFactory {
    internal override FormulaToken Create() {
        return new ElementNode();
    }
    internal override FormulaToken CreateFromText(string text) {
        return new ElementNode(text);
    }
    public UiNodeFactory() {
    }
}

internal class WfNodeFactory : UnsupportedTokenFactory {
    internal override FormulaToken Create() {
        return new ComponentNode();
    }
    public WfNodeFactory() {
    }
}
