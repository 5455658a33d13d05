/*
 * Wraps one symbol record, which holds a name and an integer index, and formats or classifies
 * values through a number-format collection matched from that name. Every constructor runs
 * AttachMatcher first, which needs a SymbolTable reachable from the parent and takes its shared
 * RuleMatcher. The format collection is built on the first call that needs it and then cached, so
 * each instance matches its name once. Convert produces a copy bound to a new target.
 */
using System;
using System.Runtime.CompilerServices;

internal class SymbolEntry : ProxyWrapper, IIndexed, IValueConverter
{
  /// <summary>
  /// Set from a clone of the caller's record or from a new record, and deep-copied again in
  /// Convert.
  /// </summary>
  private RecordData record;
  /// <summary>
  /// Null until EnsureFormat runs; once set it is not rebuilt for this instance.
  /// </summary>
  private NumberFormatCollection format;
  private RuleMatcher matcher;

  internal SymbolEntry(OwnerContext owner, object parent)
    : base(owner, parent)
  {
    this.AttachMatcher();
  }

  public SymbolEntry(OwnerContext owner, object parent, RecordData data)
    : this(owner, parent)
  {
    if (data == null)
      throw new ArgumentNullException(Module.Decode("", 1));
    // Cloning means this entry does not hold the caller's record object.
    this.record = (RecordData) data.Clone();
  }

  public SymbolEntry(OwnerContext owner, object parent, int index, string name)
    : this(owner, parent)
  {
    if (name == null)
      throw new ArgumentNullException(Module.Decode("", 9));
    if (name.Length == 0)
      throw new ArgumentException(Module.Decode("", 9));
    this.record = (RecordData) RecordFactory2.Create(RecordKind2.Symbol);
    this.record.SetIndex(index);
    this.record.SetName(name);
  }

  public string Format(double value)
  {
    return this.Format(value, false);
  }

  public string Format(string text)
  {
    return this.Format(text, false);
  }

  public string Format(double value, bool option)
  {
    this.EnsureFormat();
    return this.format.Format(value, option);
  }

  public string Format(string text, bool option)
  {
    this.EnsureFormat();
    return this.format.FormatText(text, option);
  }

  public object Convert(object target)
  {
    // MemberwiseClone shares every field with this entry, so the lines below replace the target,
    // matcher, record and format; a null format stays null and the copy builds its own when first
    // needed.
    SymbolEntry copy = (SymbolEntry) this.MemberwiseClone();
    copy.SetTarget(target);
    copy.AttachMatcher();
    copy.record = (RecordData) DeepCopyHelper.CloneOrNull((ICloneable) this.record);
    if (this.format != null)
      copy.format = (NumberFormatCollection) ((ObservableList) this.format).Convert((object) copy);
    return (object) copy;
  }

  public Level a(double value)
  {
    return this.GetValue(value);
  }

  public Level GetValue(double value)
  {
    this.EnsureFormat();
    return this.format.GetFormatKind(value);
  }

  public Level GetValue(string text)
  {
    this.EnsureFormat();
    return this.format.GetKindFromText(text);
  }

  private void EnsureFormat()
  {
    if (this.format != null)
      return;
    // The first Format or GetValue call pays for the match and later calls reuse the cached
    // collection.
    this.format = this.matcher.Match(this.Key());
  }

  public void WriteTo(ItemCollection2 collection)
  {
    if (collection == null)
      throw new ArgumentNullException(Module.Decode("", 0));
    collection.AddItem((IArchiveWriter) this.record);
  }

  private void AttachMatcher()
  {
    // Throws when the parent chain yields no SymbolTable, so an entry cannot be built without one.
    SymbolTable table = this.GetAs(typeof (SymbolTable)) as SymbolTable;
    if (table == null)
      throw new ArgumentNullException(Module.Decode("", 14), Module.Decode("", 14));
    this.matcher = table.GetStore();
  }

  [SpecialName]
  public int Scale()
  {
    this.EnsureFormat();
    // Scale, Metadata, IsNumeric, IsVisible and IsEditable all read section 0 of the format.
    return this.format.GetSection(0).Scale;
  }

  [SpecialName]
  public string Key()
  {
    return this.record.GetName();
  }

  [SpecialName]
  public Level Metadata()
  {
    this.EnsureFormat();
    return this.format.GetSection(0).Section;
  }

  [SpecialName]
  public int Index()
  {
    return this.record.GetIndex();
  }

  [SpecialName]
  public bool IsNumeric()
  {
    this.EnsureFormat();
    return this.format.GetSection(0).HasDecimalPoint;
  }

  [SpecialName]
  public bool IsVisible()
  {
    this.EnsureFormat();
    return this.format.GetSection(0).HasTrailingItems;
  }

  [SpecialName]
  public bool IsEditable()
  {
    this.EnsureFormat();
    return this.format.GetSection(0).IsScientific;
  }

  [SpecialName]
  public RecordData GetTargetProxy()
  {
    return this.record;
  }
}
