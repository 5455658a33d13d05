using System;
using System.Collections.Generic;

/// <summary>
/// An attribute value that is a whitespace-separated list of values of type T (as sqref is a list
/// of references). The text is split into items when read and joined again when written.
/// </summary>
internal class ElementList<T> : ChildElement where T : ChildElement, new()
{
    private readonly List<T> items = new List<T>();

    public ElementList()
    {
    }

    /// <summary>The items of the list.</summary>
    public List<T> a()
    {
        return this.items;
    }

    public List<T> Items
    {
        get { return this.items; }
    }

    public override void SetText(string value)
    {
        this.items.Clear();
        if (value != null)
        {
            foreach (string token in value.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                T item = new T();
                item.SetXmlText(token);
                this.items.Add(item);
            }
        }
        base.SetText(value);
    }

    public override string Text
    {
        get
        {
            List<string> tokens = new List<string>();
            foreach (T item in this.items)
            {
                tokens.Add(item.Text);
            }
            return string.Join(" ", tokens);
        }
    }

    /// <summary>A list is set even when it is empty.</summary>
    public override bool HasValueCore()
    {
        return true;
    }

    internal override ChildElement CloneValue()
    {
        ElementList<T> copy = new ElementList<T>();
        copy.SetText(this.Text);
        return copy;
    }
}
