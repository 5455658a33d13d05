using System;
using System.Collections;
using System.Collections.Generic;

[Serializable]
internal sealed class DrawContext : IValidatable, IEnumerable<BarcodeReference>
{
    public DrawContext() : this(AdditionalPropertiesPolicy.Default, null)
    {
    }

    public DrawContext(AdditionalPropertiesPolicy policy) : this(policy, null)
    {
    }

    public DrawContext(IEnumerable<BarcodeReference> references) : this(AdditionalPropertiesPolicy.Default, references)
    {
    }

    public DrawContext(params BarcodeReference[] references) : this(AdditionalPropertiesPolicy.Default, references)
    {
    }

    /// <summary>
    /// Constructor input is added as given, so duplicates and nulls are kept here, unlike through
    /// Add.
    /// </summary>
    public DrawContext(AdditionalPropertiesPolicy policy, IEnumerable<BarcodeReference> references)
    {
        this.items = new List<BarcodeReference>();
        this.policy = policy;
        if (references != null)
        {
            this.items.AddRange(references);
        }
    }

    /// <summary>
    /// The cast selects the policy-and-sequence constructor; without it this call would resolve to
    /// itself.
    /// </summary>
    public DrawContext(AdditionalPropertiesPolicy policy, params BarcodeReference[] references) : this(policy, (IEnumerable<BarcodeReference>)references)
    {
    }

    /// <summary>
    /// Equality goes through the item's Equals; a repeated item is silently ignored. A null can
    /// still be added once.
    /// </summary>
    public void Add(BarcodeReference reference)
    {
        if (!this.items.Contains(reference))
        {
            this.items.Add(reference);
        }
    }

    public void AddRange(IEnumerable<BarcodeReference> references)
    {
        foreach (BarcodeReference reference in references)
        {
            this.Add(reference);
        }
    }

    public void Clear()
    {
        this.items.Clear();
    }

    public bool Contains(BarcodeReference reference)
    {
        return this.items.Contains(reference);
    }

    public IEnumerator<BarcodeReference> GetEnumerator()
    {
        return this.items.GetEnumerator();
    }

    /// <summary>
    /// Validate throws on the first null item found; an empty collection passes.
    /// </summary>
    internal void EnsureNoNullItems()
    {
        for (int i = 0; i < this.items.Count; i++)
        {
            if (this.items[i] == null)
            {
                throw new Exception("AdditionalPropertyIsNull");
            }
        }
    }

    void IValidatable.Validate()
    {
        this.EnsureNoNullItems();
    }

    public static DrawContext Create(AdditionalPropertiesPolicy policy)
    {
        return new DrawContext(policy);
    }

    /// <summary>
    /// Removes only the first match; returns false when absent.
    /// </summary>
    public bool Remove(BarcodeReference reference)
    {
        return this.items.Remove(reference);
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return this.items.GetEnumerator();
    }

    public AdditionalPropertiesPolicy Policy
    {
        get
        {
            return this.policy;
        }
        set
        {
            this.policy = value;
        }
    }

    public int Count
    {
        get
        {
            return this.items.Count;
        }
    }

    /// <summary>
    /// Null means no on/off choice has been made.
    /// </summary>
    public bool? Enabled
    {
        get
        {
            return this.enabled;
        }
        set
        {
            this.enabled = value;
        }
    }

    public BarcodeReference this[int index]
    {
        get
        {
            return this.items[index];
        }
    }

    /// <summary>
    /// These shared instances are mutable, so adding items or changing Policy affects every user.
    /// </summary>
    public static readonly DrawContext Secondary = new DrawContext(AdditionalPropertiesPolicy.Secondary);

    public static readonly DrawContext Default = new DrawContext(AdditionalPropertiesPolicy.Default);

    private List<BarcodeReference> items;

    private AdditionalPropertiesPolicy policy;

    private bool? enabled;
}
