internal partial class PropertyCopier
{
    /// <summary>
    /// Copies each property of a QueryFilter that is set onto the matching property of a
    /// QueryWriter. Properties that are unset leave whatever the QueryWriter already holds, so
    /// several sources can be layered onto one target by calling this repeatedly. Both arguments
    /// must be non-null, because the first property read or write would otherwise throw a
    /// NullReferenceException before anything is copied.
    /// </summary>
    public static void CopyToWriter(QueryFilter source, QueryWriter target)
    {
        // Each block has the same guard: the null test is checked first and short-circuits, so
        // HasValue is only read on a property that exists. A property that is null or reports no
        // value is skipped rather than written as a default.
        if (source.AutoSave != null && source.AutoSave.HasValue)
        {
            // Assigning Value unwraps the source property into the plain value the QueryWriter
            // property takes. No conversion is applied except where an explicit enum cast appears
            // further down.
            target.AutoSave = source.AutoSave.Value;
        }
        if (source.ShowGrid != null && source.ShowGrid.HasValue)
        {
            target.ShowGrid = source.ShowGrid.Value;
        }
        if (source.Caption != null && source.Caption.HasValue)
        {
            target.Caption = source.Caption.Value;
        }
        if (source.Alignment != null && source.Alignment.HasValue)
        {
            // The cast to Step maps by number, not by name, and C# does not check that the number
            // is a defined Step member. For example, an Alignment whose underlying value is 2
            // becomes the Step with underlying value 2, even if no Step member has that value.
            target.Alignment = (Step)source.Alignment.Value;
        }
        if (source.Prefix != null && source.Prefix.HasValue)
        {
            // String-like properties such as Prefix, Suffix and Format are assigned straight from
            // Value, so an empty text still overwrites the target; only an unset property is
            // skipped.
            target.Prefix = source.Prefix.Value;
        }
        if (source.Suffix != null && source.Suffix.HasValue)
        {
            target.Suffix = source.Suffix.Value;
        }
        if (source.Format != null && source.Format.HasValue)
        {
            target.Format = source.Format.Value;
        }
        if (source.Locale != null && source.Locale.HasValue)
        {
            target.Locale = source.Locale.Value;
        }
        if (source.IsReadOnly != null && source.IsReadOnly.HasValue)
        {
            target.IsReadOnly = source.IsReadOnly.Value;
        }
        if (source.AllowEdit != null && source.AllowEdit.HasValue)
        {
            target.AllowEdit = source.AllowEdit.Value;
        }
        if (source.Theme != null && source.Theme.HasValue)
        {
            target.Theme = source.Theme.Value;
        }
        if (source.ShowHeader != null && source.ShowHeader.HasValue)
        {
            target.ShowHeader = source.ShowHeader.Value;
        }
        if (source.ShowFooter != null && source.ShowFooter.HasValue)
        {
            target.ShowFooter = source.ShowFooter.Value;
        }
        if (source.Direction != null && source.Direction.HasValue)
        {
            // Direction is cast to FourStepKind by its numeric value. FromBuilder applies the same
            // cast to the same-named property, so both paths produce identical enum values from
            // identical input numbers.
            target.Direction = (FourStepKind)source.Direction.Value;
        }
        if (source.Url != null && source.Url.HasValue)
        {
            target.Url = source.Url.Value;
        }
        if (source.Email != null && source.Email.HasValue)
        {
            target.Email = source.Email.Value;
        }
        if (source.MaxSize != null && source.MaxSize.HasValue)
        {
            // MaxSize and MinSize are copied independently, and no check here relates them. A
            // source with MinSize larger than MaxSize reaches the writer unchanged.
            target.MaxSize = source.MaxSize.Value;
        }
        if (source.MinSize != null && source.MinSize.HasValue)
        {
            target.MinSize = source.MinSize.Value;
        }
        if (source.Timeout != null && source.Timeout.HasValue)
        {
            target.Timeout = source.Timeout.Value;
        }
        if (source.IsCompressed != null && source.IsCompressed.HasValue)
        {
            target.IsCompressed = source.IsCompressed.Value;
        }
        if (source.Version != null && source.Version.HasValue)
        {
            target.Version = source.Version.Value;
        }
        if (source.IsHidden != null && source.IsHidden.HasValue)
        {
            target.IsHidden = source.IsHidden.Value;
        }
        if (source.IsPinned != null && source.IsPinned.HasValue)
        {
            target.IsPinned = source.IsPinned.Value;
        }
        // Name is copied here. ToBuilder and FromBuilder do not carry Name, so a value set on it
        // only travels through this method.
        if (source.Name != null && source.Name.HasValue)
        {
            target.Name = source.Name.Value;
        }
        if (source.IsSelected != null && source.IsSelected.HasValue)
        {
            target.IsSelected = source.IsSelected.Value;
        }
        if (source.Kind != null && source.Kind.HasValue)
        {
            // Kind is cast to Mode3d. Like the other enum casts here, it keeps the underlying
            // number and performs no range check on it.
            target.Kind = (Mode3d)source.Kind.Value;
        }
        if (source.IsFrozen != null && source.IsFrozen.HasValue)
        {
            target.IsFrozen = source.IsFrozen.Value;
        }
        if (source.Opacity != null && source.Opacity.HasValue)
        {
            // Opacity is passed through as-is with no clamping, so a value such as 1.5 or -0.2
            // reaches the writer untouched.
            target.Opacity = source.Opacity.Value;
        }
        if (source.IsExpanded != null && source.IsExpanded.HasValue)
        {
            target.IsExpanded = source.IsExpanded.Value;
        }
        if (source.Key != null && source.Key.HasValue)
        {
            target.Key = source.Key.Value;
        }
        if (source.Token != null && source.Token.HasValue)
        {
            target.Token = source.Token.Value;
        }
        if (source.Priority != null && source.Priority.HasValue)
        {
            // Priority is cast to ToggleState3 by number. The same cast appears in FromBuilder, so
            // the two methods agree on how this property is converted.
            target.Priority = (ToggleState3)source.Priority.Value;
        }
        if (source.IsDirty != null && source.IsDirty.HasValue)
        {
            target.IsDirty = source.IsDirty.Value;
        }
        if (source.Stage != null && source.Stage.HasValue)
        {
            // Stage and, below, Phase use Step, the same enum as Alignment. All three therefore
            // share one numeric mapping.
            target.Stage = (Step)source.Stage.Value;
        }
        if (source.IsRunning != null && source.IsRunning.HasValue)
        {
            target.IsRunning = source.IsRunning.Value;
        }
        if (source.IsQueued != null && source.IsQueued.HasValue)
        {
            target.IsQueued = source.IsQueued.Value;
        }
        if (source.IsLoaded != null && source.IsLoaded.HasValue)
        {
            target.IsLoaded = source.IsLoaded.Value;
        }
        if (source.RetryCount != null && source.RetryCount.HasValue)
        {
            // RetryCount is copied without bounds, so a negative or zero count passes through to
            // the writer as given.
            target.RetryCount = source.RetryCount.Value;
        }
        if (source.Region != null && source.Region.HasValue)
        {
            target.Region = source.Region.Value;
        }
        if (source.IsBackground != null && source.IsBackground.HasValue)
        {
            target.IsBackground = source.IsBackground.Value;
        }
        if (source.IsTransient != null && source.IsTransient.HasValue)
        {
            target.IsTransient = source.IsTransient.Value;
        }
        if (source.Phase != null && source.Phase.HasValue)
        {
            target.Phase = (Step)source.Phase.Value;
        }
        if (source.Offset != null && source.Offset.HasValue)
        {
            target.Offset = source.Offset.Value;
        }
        if (source.Subtitle != null && source.Subtitle.HasValue)
        {
            target.Subtitle = source.Subtitle.Value;
        }
        if (source.IsMuted != null && source.IsMuted.HasValue)
        {
            target.IsMuted = source.IsMuted.Value;
        }
        if (source.Filter != null && source.Filter.HasValue)
        {
            target.Filter = source.Filter.Value;
        }
        if (source.Sort != null && source.Sort.HasValue)
        {
            target.Sort = source.Sort.Value;
        }
        if (source.Group != null && source.Group.HasValue)
        {
            target.Group = source.Group.Value;
        }
        if (source.Pattern != null && source.Pattern.HasValue)
        {
            target.Pattern = source.Pattern.Value;
        }
        if (source.Tag != null && source.Tag.HasValue)
        {
            // Tag is copied here. Like Name, it is not carried by the CriteriaBuilder pair of
            // methods.
            target.Tag = source.Tag.Value;
        }
        if (source.IsRequired != null && source.IsRequired.HasValue)
        {
            target.IsRequired = source.IsRequired.Value;
        }
        if (source.IsOptional != null && source.IsOptional.HasValue)
        {
            target.IsOptional = source.IsOptional.Value;
        }
        if (source.Hint != null && source.Hint.HasValue)
        {
            // Hint is the last property handled. Any property of QueryFilter not listed in this
            // method is never copied to the writer.
            target.Hint = source.Hint.Value;
        }
    }

    /// <summary>
    /// Converts the plain nullable values of a RenderSettings into the wrapped values a
    /// CriteriaBuilder holds, creating one wrapper per set property through a converter matched to
    /// the value's type. Value-type properties are tested with HasValue and strings with a null
    /// test. Unset properties leave the builder's existing wrapper in place, so this never clears a
    /// builder field. FromBuilder reads back the same set of properties.
    /// </summary>
    public static void ToBuilder(RenderSettings source, CriteriaBuilder target)
    {
        // Booleans go through BoolConverter2.FromBoolean, which produces the wrapper stored on the
        // builder. A false value is still written; only a missing value is skipped.
        if (source.AutoSave.HasValue)
        {
            target.AutoSave = BoolConverter2.FromBoolean(source.AutoSave.Value);
        }
        if (source.ShowGrid.HasValue)
        {
            target.ShowGrid = BoolConverter2.FromBoolean(source.ShowGrid.Value);
        }
        // Only null is skipped for strings. An empty string "" is not null, so it is wrapped by
        // StringValue.FromString and does replace the builder's Caption.
        if (source.Caption != null)
        {
            target.Caption = StringValue.FromString(source.Caption);
        }
        if (source.Alignment.HasValue)
        {
            // Alignment is cast to ColorMode by number before being wrapped. FromBuilder casts it
            // back to Step, so a value with underlying number 3 leaves as ColorMode 3 and returns
            // as Step 3; the mapping relies on the numbers lining up.
            target.Alignment = EnumConverter<ColorMode>.Create((ColorMode)source.Alignment.Value);
        }
        if (source.Prefix != null)
        {
            target.Prefix = StringValue.FromString(source.Prefix);
        }
        if (source.Suffix != null)
        {
            target.Suffix = StringValue.FromString(source.Suffix);
        }
        if (source.Format != null)
        {
            target.Format = StringValue.FromString(source.Format);
        }
        if (source.Locale != null)
        {
            target.Locale = StringValue.FromString(source.Locale);
        }
        if (source.IsReadOnly.HasValue)
        {
            target.IsReadOnly = BoolConverter2.FromBoolean(source.IsReadOnly.Value);
        }
        if (source.AllowEdit.HasValue)
        {
            target.AllowEdit = BoolConverter2.FromBoolean(source.AllowEdit.Value);
        }
        if (source.Theme != null)
        {
            target.Theme = StringValue.FromString(source.Theme);
        }
        if (source.ShowHeader.HasValue)
        {
            target.ShowHeader = BoolConverter2.FromBoolean(source.ShowHeader.Value);
        }
        if (source.ShowFooter.HasValue)
        {
            target.ShowFooter = BoolConverter2.FromBoolean(source.ShowFooter.Value);
        }
        if (source.Direction.HasValue)
        {
            // Direction is cast to ConnectorStyle2 and wrapped. On the way back, FromBuilder casts
            // it to FourStepKind, so these two enums are paired by their underlying numbers.
            target.Direction = EnumConverter<ConnectorStyle2>.Create((ConnectorStyle2)source.Direction.Value);
        }
        if (source.Url != null)
        {
            target.Url = StringValue.FromString(source.Url);
        }
        if (source.Email != null)
        {
            target.Email = StringValue.FromString(source.Email);
        }
        if (source.MaxSize.HasValue)
        {
            // MaxSize is wrapped as a 64-bit value by LongConverter.FromInt64. MinSize, Timeout
            // and Offset use the same converter, and none of them is range-checked here.
            target.MaxSize = LongConverter.FromInt64(source.MaxSize.Value);
        }
        if (source.MinSize.HasValue)
        {
            target.MinSize = LongConverter.FromInt64(source.MinSize.Value);
        }
        if (source.Timeout.HasValue)
        {
            target.Timeout = LongConverter.FromInt64(source.Timeout.Value);
        }
        if (source.IsCompressed.HasValue)
        {
            target.IsCompressed = BoolConverter2.FromBoolean(source.IsCompressed.Value);
        }
        if (source.Version != null)
        {
            target.Version = StringValue.FromString(source.Version);
        }
        if (source.IsHidden.HasValue)
        {
            target.IsHidden = BoolConverter2.FromBoolean(source.IsHidden.Value);
        }
        if (source.IsPinned.HasValue)
        {
            target.IsPinned = BoolConverter2.FromBoolean(source.IsPinned.Value);
        }
        // IsSelected is followed by Kind. Name sits between them in CopyToWriter but is not
        // handled in this method.
        if (source.IsSelected.HasValue)
        {
            target.IsSelected = BoolConverter2.FromBoolean(source.IsSelected.Value);
        }
        if (source.Kind.HasValue)
        {
            // Kind is cast to HorizontalAlign before wrapping, and FromBuilder turns it back into
            // Mode3d by the same number.
            target.Kind = EnumConverter<HorizontalAlign>.Create((HorizontalAlign)source.Kind.Value);
        }
        if (source.IsFrozen.HasValue)
        {
            target.IsFrozen = BoolConverter2.FromBoolean(source.IsFrozen.Value);
        }
        if (source.Opacity.HasValue)
        {
            // Opacity is wrapped as a single-precision float by FloatConverter.FromSingle. No
            // clamping happens, so out-of-range values like 1.5f are passed along unchanged.
            target.Opacity = FloatConverter.FromSingle(source.Opacity.Value);
        }
        if (source.IsExpanded.HasValue)
        {
            target.IsExpanded = BoolConverter2.FromBoolean(source.IsExpanded.Value);
        }
        if (source.Key != null)
        {
            target.Key = StringValue.FromString(source.Key);
        }
        if (source.Token != null)
        {
            target.Token = StringValue.FromString(source.Token);
        }
        if (source.Priority.HasValue)
        {
            // Priority is cast to SizingMode and wrapped. FromBuilder maps it back to ToggleState3
            // numerically.
            target.Priority = EnumConverter<SizingMode>.Create((SizingMode)source.Priority.Value);
        }
        if (source.IsDirty.HasValue)
        {
            target.IsDirty = BoolConverter2.FromBoolean(source.IsDirty.Value);
        }
        if (source.Stage.HasValue)
        {
            // Stage, like Alignment and Phase, goes through ColorMode. The three share one numeric
            // mapping in both directions.
            target.Stage = EnumConverter<ColorMode>.Create((ColorMode)source.Stage.Value);
        }
        if (source.IsRunning.HasValue)
        {
            target.IsRunning = BoolConverter.FromBoolean(source.IsRunning.Value);
        }
        if (source.IsQueued.HasValue)
        {
            target.IsQueued = BoolConverter2.FromBoolean(source.IsQueued.Value);
        }
        if (source.IsLoaded.HasValue)
        {
            target.IsLoaded = BoolConverter2.FromBoolean(source.IsLoaded.Value);
        }
        if (source.RetryCount.HasValue)
        {
            // RetryCount is wrapped as a 32-bit integer by IntConverter.FromInt32, so any int,
            // including negatives, is accepted as is.
            target.RetryCount = IntConverter.FromInt32(source.RetryCount.Value);
        }
        if (source.Region != null)
        {
            target.Region = StringValue.FromString(source.Region);
        }
        if (source.IsBackground.HasValue)
        {
            target.IsBackground = BoolConverter2.FromBoolean(source.IsBackground.Value);
        }
        if (source.IsTransient.HasValue)
        {
            target.IsTransient = BoolConverter2.FromBoolean(source.IsTransient.Value);
        }
        if (source.Phase.HasValue)
        {
            // Phase takes the same ColorMode path as Alignment and Stage.
            target.Phase = EnumConverter<ColorMode>.Create((ColorMode)source.Phase.Value);
        }
        if (source.Offset.HasValue)
        {
            target.Offset = LongConverter.FromInt64(source.Offset.Value);
        }
        if (source.Subtitle != null)
        {
            target.Subtitle = StringValue.FromString(source.Subtitle);
        }
        if (source.IsMuted.HasValue)
        {
            target.IsMuted = BoolConverter2.FromBoolean(source.IsMuted.Value);
        }
        if (source.Filter != null)
        {
            target.Filter = StringValue.FromString(source.Filter);
        }
        if (source.Sort != null)
        {
            target.Sort = StringValue.FromString(source.Sort);
        }
        if (source.Group != null)
        {
            target.Group = StringValue.FromString(source.Group);
        }
        if (source.Pattern != null)
        {
            // Pattern is followed directly by IsRequired. Tag, handled at this point in
            // CopyToWriter, is not part of this method.
            target.Pattern = StringValue.FromString(source.Pattern);
        }
        if (source.IsRequired.HasValue)
        {
            target.IsRequired = BoolConverter2.FromBoolean(source.IsRequired.Value);
        }
        if (source.IsOptional.HasValue)
        {
            target.IsOptional = BoolConverter2.FromBoolean(source.IsOptional.Value);
        }
        if (source.Hint != null)
        {
            // Hint is the final property. RenderSettings properties not named in this method never
            // reach the builder.
            target.Hint = StringValue.FromString(source.Hint);
        }
    }

    /// <summary>
    /// Reverses ToBuilder. It unwraps each set CriteriaBuilder property into the matching
    /// RenderSettings property, using the same null-and-HasValue guard and the same enum casts as
    /// CopyToWriter. Unset builder properties leave the RenderSettings value unchanged. A ToBuilder
    /// followed by FromBuilder restores every property the pair handles, with enums passing through
    /// their numeric values.
    /// </summary>
    public static void FromBuilder(CriteriaBuilder source, RenderSettings target)
    {
        // The builder property may be null when ToBuilder never assigned it. The short-circuit
        // guard skips it before HasValue is read.
        if (source.AutoSave != null && source.AutoSave.HasValue)
        {
            target.AutoSave = source.AutoSave.Value;
        }
        if (source.ShowGrid != null && source.ShowGrid.HasValue)
        {
            target.ShowGrid = source.ShowGrid.Value;
        }
        if (source.Caption != null && source.Caption.HasValue)
        {
            target.Caption = source.Caption.Value;
        }
        if (source.Alignment != null && source.Alignment.HasValue)
        {
            // Alignment is cast from the builder's ColorMode wrapper back to Step by number,
            // undoing the cast in ToBuilder.
            target.Alignment = (Step)source.Alignment.Value;
        }
        if (source.Prefix != null && source.Prefix.HasValue)
        {
            target.Prefix = source.Prefix.Value;
        }
        if (source.Suffix != null && source.Suffix.HasValue)
        {
            target.Suffix = source.Suffix.Value;
        }
        if (source.Format != null && source.Format.HasValue)
        {
            target.Format = source.Format.Value;
        }
        if (source.Locale != null && source.Locale.HasValue)
        {
            target.Locale = source.Locale.Value;
        }
        if (source.IsReadOnly != null && source.IsReadOnly.HasValue)
        {
            target.IsReadOnly = source.IsReadOnly.Value;
        }
        if (source.AllowEdit != null && source.AllowEdit.HasValue)
        {
            target.AllowEdit = source.AllowEdit.Value;
        }
        if (source.Theme != null && source.Theme.HasValue)
        {
            target.Theme = source.Theme.Value;
        }
        if (source.ShowHeader != null && source.ShowHeader.HasValue)
        {
            target.ShowHeader = source.ShowHeader.Value;
        }
        if (source.ShowFooter != null && source.ShowFooter.HasValue)
        {
            target.ShowFooter = source.ShowFooter.Value;
        }
        if (source.Direction != null && source.Direction.HasValue)
        {
            // Direction returns to FourStepKind from ConnectorStyle2 numerically, matching the
            // cast CopyToWriter uses for the same property.
            target.Direction = (FourStepKind)source.Direction.Value;
        }
        if (source.Url != null && source.Url.HasValue)
        {
            target.Url = source.Url.Value;
        }
        if (source.Email != null && source.Email.HasValue)
        {
            target.Email = source.Email.Value;
        }
        if (source.MaxSize != null && source.MaxSize.HasValue)
        {
            // MaxSize, MinSize, Timeout and Offset come back as the 64-bit values ToBuilder
            // wrapped, with no range check applied.
            target.MaxSize = source.MaxSize.Value;
        }
        if (source.MinSize != null && source.MinSize.HasValue)
        {
            target.MinSize = source.MinSize.Value;
        }
        if (source.Timeout != null && source.Timeout.HasValue)
        {
            target.Timeout = source.Timeout.Value;
        }
        if (source.IsCompressed != null && source.IsCompressed.HasValue)
        {
            target.IsCompressed = source.IsCompressed.Value;
        }
        if (source.Version != null && source.Version.HasValue)
        {
            target.Version = source.Version.Value;
        }
        if (source.IsHidden != null && source.IsHidden.HasValue)
        {
            target.IsHidden = source.IsHidden.Value;
        }
        if (source.IsPinned != null && source.IsPinned.HasValue)
        {
            target.IsPinned = source.IsPinned.Value;
        }
        if (source.IsSelected != null && source.IsSelected.HasValue)
        {
            target.IsSelected = source.IsSelected.Value;
        }
        if (source.Kind != null && source.Kind.HasValue)
        {
            // Kind is cast to Mode3d, undoing ToBuilder's cast to HorizontalAlign.
            target.Kind = (Mode3d)source.Kind.Value;
        }
        if (source.IsFrozen != null && source.IsFrozen.HasValue)
        {
            target.IsFrozen = source.IsFrozen.Value;
        }
        if (source.Opacity != null && source.Opacity.HasValue)
        {
            // Opacity is unwrapped unchanged, so any float written by ToBuilder returns exactly as
            // it was.
            target.Opacity = source.Opacity.Value;
        }
        if (source.IsExpanded != null && source.IsExpanded.HasValue)
        {
            target.IsExpanded = source.IsExpanded.Value;
        }
        if (source.Key != null && source.Key.HasValue)
        {
            target.Key = source.Key.Value;
        }
        if (source.Token != null && source.Token.HasValue)
        {
            target.Token = source.Token.Value;
        }
        if (source.Priority != null && source.Priority.HasValue)
        {
            // Priority is cast back to ToggleState3, reversing the SizingMode cast in ToBuilder.
            target.Priority = (ToggleState3)source.Priority.Value;
        }
        if (source.IsDirty != null && source.IsDirty.HasValue)
        {
            target.IsDirty = source.IsDirty.Value;
        }
        if (source.Stage != null && source.Stage.HasValue)
        {
            // Stage and Phase return to Step the same way Alignment does.
            target.Stage = (Step)source.Stage.Value;
        }
        if (source.IsRunning != null && source.IsRunning.HasValue)
        {
            target.IsRunning = source.IsRunning.Value;
        }
        if (source.IsQueued != null && source.IsQueued.HasValue)
        {
            target.IsQueued = source.IsQueued.Value;
        }
        if (source.IsLoaded != null && source.IsLoaded.HasValue)
        {
            target.IsLoaded = source.IsLoaded.Value;
        }
        if (source.RetryCount != null && source.RetryCount.HasValue)
        {
            // RetryCount is unwrapped as given, so a negative count stored in the builder is
            // copied as is.
            target.RetryCount = source.RetryCount.Value;
        }
        if (source.Region != null && source.Region.HasValue)
        {
            target.Region = source.Region.Value;
        }
        if (source.IsBackground != null && source.IsBackground.HasValue)
        {
            target.IsBackground = source.IsBackground.Value;
        }
        if (source.IsTransient != null && source.IsTransient.HasValue)
        {
            target.IsTransient = source.IsTransient.Value;
        }
        if (source.Phase != null && source.Phase.HasValue)
        {
            target.Phase = (Step)source.Phase.Value;
        }
        if (source.Offset != null && source.Offset.HasValue)
        {
            target.Offset = source.Offset.Value;
        }
        if (source.Subtitle != null && source.Subtitle.HasValue)
        {
            target.Subtitle = source.Subtitle.Value;
        }
        if (source.IsMuted != null && source.IsMuted.HasValue)
        {
            target.IsMuted = source.IsMuted.Value;
        }
        if (source.Filter != null && source.Filter.HasValue)
        {
            target.Filter = source.Filter.Value;
        }
        if (source.Sort != null && source.Sort.HasValue)
        {
            target.Sort = source.Sort.Value;
        }
        if (source.Group != null && source.Group.HasValue)
        {
            target.Group = source.Group.Value;
        }
        if (source.Pattern != null && source.Pattern.HasValue)
        {
            target.Pattern = source.Pattern.Value;
        }
        if (source.IsRequired != null && source.IsRequired.HasValue)
        {
            target.IsRequired = source.IsRequired.Value;
        }
        if (source.IsOptional != null && source.IsOptional.HasValue)
        {
            target.IsOptional = source.IsOptional.Value;
        }
        if (source.Hint != null && source.Hint.HasValue)
        {
            // Hint ends the list. This method covers the same properties as ToBuilder, so Name and
            // Tag are not restored here.
            target.Hint = source.Hint.Value;
        }
    }

    /// <summary>
    /// Wraps the set properties of an ItemRecord2 into an OptionsReader. It handles 15 properties:
    /// seven flags, then text fields, a status enum and one more flag, in the same order
    /// ReadOptions reads them back. Unset values leave the reader's existing wrappers untouched.
    /// </summary>
    public static void WriteOptions(ItemRecord2 source, OptionsReader target)
    {
        // Each of the seven leading flags, IsActive through IsArchived, goes through
        // BoolConverter2.FromBoolean. Only an absent value is skipped; false is written.
        if (source.IsActive.HasValue)
        {
            target.IsActive = BoolConverter2.FromBoolean(source.IsActive.Value);
        }
        if (source.IsVisible.HasValue)
        {
            target.IsVisible = BoolConverter2.FromBoolean(source.IsVisible.Value);
        }
        if (source.IsLocked.HasValue)
        {
            target.IsLocked = BoolConverter2.FromBoolean(source.IsLocked.Value);
        }
        if (source.IsHidden.HasValue)
        {
            target.IsHidden = BoolConverter2.FromBoolean(source.IsHidden.Value);
        }
        if (source.IsReadOnly.HasValue)
        {
            target.IsReadOnly = BoolConverter2.FromBoolean(source.IsReadOnly.Value);
        }
        if (source.IsDefault.HasValue)
        {
            target.IsDefault = BoolConverter2.FromBoolean(source.IsDefault.Value);
        }
        if (source.IsArchived.HasValue)
        {
            target.IsArchived = BoolConverter2.FromBoolean(source.IsArchived.Value);
        }
        if (source.Title != null)
        {
            // Title is skipped only when null. An empty string is still wrapped and overwrites the
            // reader's Title, which is also true for Description, Owner, Url, Notes and Label.
            target.Title = StringValue.FromString(source.Title);
        }
        if (source.Description != null)
        {
            target.Description = StringValue.FromString(source.Description);
        }
        if (source.Status.HasValue)
        {
            // Status is cast to ListConverterTarget by number and wrapped. ReadOptions casts it to
            // Direction2, so the two enums are paired by their underlying numbers.
            target.Status = EnumConverter<ListConverterTarget>.Create((ListConverterTarget)source.Status.Value);
        }
        if (source.Owner != null)
        {
            target.Owner = StringValue.FromString(source.Owner);
        }
        if (source.Url != null)
        {
            target.Url = StringValue.FromString(source.Url);
        }
        if (source.IsPublished.HasValue)
        {
            // IsPublished is the only flag that comes after the text and status fields. It uses
            // the same BoolConverter2 path as the leading flags.
            target.IsPublished = BoolConverter2.FromBoolean(source.IsPublished.Value);
        }
        if (source.Notes != null)
        {
            target.Notes = StringValue.FromString(source.Notes);
        }
        if (source.Label != null)
        {
            target.Label = StringValue.FromString(source.Label);
        }
    }

    /// <summary>
    /// Reverses WriteOptions. It unwraps each set OptionsReader property into ItemRecord2 under the
    /// same null-and-HasValue guard as the other read-back methods. Properties the reader does not
    /// hold leave the record's current values in place.
    /// </summary>
    public static void ReadOptions(OptionsReader source, ItemRecord2 target)
    {
        // The short-circuit guard lets an unassigned reader property be null without HasValue ever
        // being read.
        if (source.IsActive != null && source.IsActive.HasValue)
        {
            target.IsActive = source.IsActive.Value;
        }
        if (source.IsVisible != null && source.IsVisible.HasValue)
        {
            target.IsVisible = source.IsVisible.Value;
        }
        if (source.IsLocked != null && source.IsLocked.HasValue)
        {
            target.IsLocked = source.IsLocked.Value;
        }
        if (source.IsHidden != null && source.IsHidden.HasValue)
        {
            target.IsHidden = source.IsHidden.Value;
        }
        if (source.IsReadOnly != null && source.IsReadOnly.HasValue)
        {
            target.IsReadOnly = source.IsReadOnly.Value;
        }
        if (source.IsDefault != null && source.IsDefault.HasValue)
        {
            target.IsDefault = source.IsDefault.Value;
        }
        if (source.IsArchived != null && source.IsArchived.HasValue)
        {
            target.IsArchived = source.IsArchived.Value;
        }
        if (source.Title != null && source.Title.HasValue)
        {
            // Title, like the other text fields, is copied from Value exactly as stored, including
            // an empty string.
            target.Title = source.Title.Value;
        }
        if (source.Description != null && source.Description.HasValue)
        {
            target.Description = source.Description.Value;
        }
        if (source.Status != null && source.Status.HasValue)
        {
            // Status is cast to Direction2 by number. For example, a ListConverterTarget with
            // underlying value 1 from WriteOptions becomes the Direction2 with underlying value 1.
            target.Status = (Direction2)source.Status.Value;
        }
        if (source.Owner != null && source.Owner.HasValue)
        {
            target.Owner = source.Owner.Value;
        }
        if (source.Url != null && source.Url.HasValue)
        {
            target.Url = source.Url.Value;
        }
        if (source.IsPublished != null && source.IsPublished.HasValue)
        {
            target.IsPublished = source.IsPublished.Value;
        }
        if (source.Notes != null && source.Notes.HasValue)
        {
            target.Notes = source.Notes.Value;
        }
        if (source.Label != null && source.Label.HasValue)
        {
            // Label is the last of the 15 properties. Any ItemRecord2 property not read here is
            // left as it was.
            target.Label = source.Label.Value;
        }
    }
}
