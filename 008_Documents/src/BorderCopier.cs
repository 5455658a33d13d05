/// <summary>
/// Maps option and record objects onto XML element objects and back, with one static method pair
/// per element kind and no state shared between calls. Each Copy…ToWriter method skips source
/// getters that are null or have no value and passes the rest to the element's setters, wrapped in
/// a converter such as StringValue, BoolConverter2, LongConverter or EnumConverter&lt;T&gt;. Each
/// Read…FromWriter method does the reverse and skips attributes that are null or not set. Nested
/// records become child elements: the writer appends a new child and then fills it, and the reader
/// walks ChildNodes, matching each child by local name.
/// </summary>
internal class BorderCopier
{
	/// <summary>
	/// Passes the pair to the shared common-shape writer, so this border pair gets exactly the
	/// attribute list of CopyCommonShapeToWriter, as BaseOptions and CommonShapeElement.
	/// </summary>
	public static void ConvertLcToArv(BottomBorder3 source, BottomBorderTarget target)
	{
		CopyCommonShapeToWriter(source, target);
	}

	/// <summary>
	/// Reverse of ConvertLcToArv. Only attributes that are present and set overwrite fields of the
	/// given target; every other field keeps its current value.
	/// </summary>
	public static void ConvertArvToLc(BottomBorderTarget source, BottomBorder3 target)
	{
		ReadCommonShapeFromWriter(source, target);
	}

	/// <summary>
	/// Writes up to fourteen callout attributes. Each attribute is written only if the model holds
	/// a value, so an attribute left absent on the model stays absent on the element rather than
	/// being written as false or empty.
	/// </summary>
	public static void CopyCalloutToWriter(ProfileOptions source, CalloutModel target)
	{
		// The nullable getter is called twice, once to test HasValue and once to read Value, so
		// the getter must return the same result on both calls.
		if (source.IsEnabled().HasValue)
		{
			target.SetEnabled(BoolConverter2.Create(source.IsEnabled().Value));
		}
		if (source.Kind().HasValue)
		{
			// The explicit enum cast keeps the underlying number. For example, a Kind numbered 2
			// becomes the CalloutKind member numbered 2, so both enums must number their members
			// alike.
			target.SetKind(EnumConverter<CalloutKind>.Create((CalloutKind)source.Kind().Value));
		}
		// String fields use a null check instead of HasValue. An empty string is not null, so it
		// is still written as an attribute.
		if (source.Title() != null)
		{
			target.SetTitle(StringValue.Create(source.Title()));
		}
		if (source.Description() != null)
		{
			target.SetDescription(StringValue.Create(source.Description()));
		}
		if (source.HasBorder().HasValue)
		{
			target.SetBorder(BoolConverter2.Create(source.HasBorder().Value));
		}
		if (source.Schedule().HasValue)
		{
			target.SetSchedule(EnumConverter<ViewMode>.Create((ViewMode)source.Schedule().Value));
		}
		if (source.Gap() != null)
		{
			target.SetGap(StringValue.Create(source.Gap()));
		}
		if (source.Angle() != null)
		{
			target.SetAngle(StringValue.Create(source.Angle()));
		}
		if (source.IsLocked().HasValue)
		{
			target.SetLocked(BoolConverter2.Create(source.IsLocked().Value));
		}
		if (source.IsAutoPlaced().HasValue)
		{
			target.SetAutoPlaced(BoolConverter2.Create(source.IsAutoPlaced().Value));
		}
		if (source.HasAccentBar().HasValue)
		{
			target.SetAccentBar(BoolConverter2.Create(source.HasAccentBar().Value));
		}
		if (source.IsHidden().HasValue)
		{
			target.SetHidden(BoolConverter2.Create(source.IsHidden().Value));
		}
		if (source.IsMinusX().HasValue)
		{
			target.SetMinusX(BoolConverter2.Create(source.IsMinusX().Value));
		}
		if (source.Notes() != null)
		{
			target.SetNotes(StringValue.Create(source.Notes()));
		}
	}

	/// <summary>
	/// Inverse of CopyCalloutToWriter. The target is filled in place, so reading into a reused
	/// ProfileOptions leaves its earlier values wherever the element has no matching attribute.
	/// </summary>
	public static void ReadCalloutFromWriter(CalloutModel source, ProfileOptions target)
	{
		// Both tests are needed: the accessor may return no attribute object at all, and an
		// attribute object that exists but is not set is also skipped. Booleans come back through
		// GetBoolean instead of GetValue.
		if (source.EnabledAttribute() != null && source.EnabledAttribute().IsSet())
		{
			target.SetIsEnabled(source.EnabledAttribute().GetBoolean());
		}
		if (source.KindAttribute() != null && source.KindAttribute().IsSet())
		{
			// The element stores CalloutKind on write but is read back as Level6 by a numeric
			// cast. A member numbered 2 on write comes back as the Level6 member numbered 2.
			target.SetKind((Level6)source.KindAttribute().GetValue());
		}
		if (source.TitleAttribute() != null && source.TitleAttribute().IsSet())
		{
			target.SetTitle(source.TitleAttribute().GetValue());
		}
		if (source.DescriptionAttribute() != null && source.DescriptionAttribute().IsSet())
		{
			target.SetDescription(source.DescriptionAttribute().GetValue());
		}
		if (source.BorderAttribute() != null && source.BorderAttribute().IsSet())
		{
			target.SetHasBorder(source.BorderAttribute().GetBoolean());
		}
		if (source.ScheduleAttribute() != null && source.ScheduleAttribute().IsSet())
		{
			target.SetSchedule((OrderKind)source.ScheduleAttribute().GetValue());
		}
		if (source.GapAttribute() != null && source.GapAttribute().IsSet())
		{
			target.SetGap(source.GapAttribute().GetValue());
		}
		if (source.AngleAttribute() != null && source.AngleAttribute().IsSet())
		{
			target.SetAngle(source.AngleAttribute().GetValue());
		}
		if (source.LockedAttribute() != null && source.LockedAttribute().IsSet())
		{
			target.SetIsLocked(source.LockedAttribute().GetBoolean());
		}
		if (source.AutoPlacedAttribute() != null && source.AutoPlacedAttribute().IsSet())
		{
			target.SetIsAutoPlaced(source.AutoPlacedAttribute().GetBoolean());
		}
		if (source.AccentBarAttribute() != null && source.AccentBarAttribute().IsSet())
		{
			target.SetHasAccentBar(source.AccentBarAttribute().GetBoolean());
		}
		if (source.HiddenAttribute() != null && source.HiddenAttribute().IsSet())
		{
			target.SetIsHidden(source.HiddenAttribute().GetBoolean());
		}
		if (source.MinusXAttribute() != null && source.MinusXAttribute().IsSet())
		{
			target.SetIsMinusX(source.MinusXAttribute().GetBoolean());
		}
		if (source.NotesAttribute() != null && source.NotesAttribute().IsSet())
		{
			target.SetNotes(source.NotesAttribute().GetValue());
		}
	}

	/// <summary>
	/// Writes only the text attribute, and only when Text() is not null.
	/// </summary>
	public static void CopyTextToWriter(NameHolder source, ClipPathModel target)
	{
		if (source.Text() != null)
		{
			target.SetText(StringValue.Create(source.Text()));
		}
	}

	/// <summary>
	/// Sets Text on the target only when the element's text attribute exists and is set; otherwise
	/// the target's text is left unchanged.
	/// </summary>
	public static void ReadTextFromWriter(ClipPathModel source, NameHolder target)
	{
		if (source.TextAttribute() != null && source.TextAttribute().IsSet())
		{
			target.SetText(source.TextAttribute().GetValue());
		}
	}

	/// <summary>
	/// Writes the mode through EnumConverter&lt;ViewMode&gt; and the four colour or keyword strings
	/// as StringValue. Each is skipped when its source value is absent.
	/// </summary>
	public static void CopyColorMenuToWriter(ReportFilter source, ColorMenuElement target)
	{
		if (source.Mode().HasValue)
		{
			target.SetMode(EnumConverter<ViewMode>.Create((ViewMode)source.Mode().Value));
		}
		if (source.FillColor() != null)
		{
			target.SetFillColor(StringValue.Create(source.FillColor()));
		}
		if (source.StrokeColor() != null)
		{
			target.SetStrokeColor(StringValue.Create(source.StrokeColor()));
		}
		if (source.Keyword() != null)
		{
			target.SetKeyword(StringValue.Create(source.Keyword()));
		}
		if (source.ShadowColor() != null)
		{
			target.SetShadowColor(StringValue.Create(source.ShadowColor()));
		}
	}

	/// <summary>
	/// Mode returns as OrderKind by numeric cast, mirroring the ViewMode used on write; the four
	/// strings are copied as they are.
	/// </summary>
	public static void ReadColorMenuFromWriter(ColorMenuElement source, ReportFilter target)
	{
		if (source.ModeAttribute() != null && source.ModeAttribute().IsSet())
		{
			target.SetMode((OrderKind)source.ModeAttribute().GetValue());
		}
		if (source.FillColorAttribute() != null && source.FillColorAttribute().IsSet())
		{
			target.SetFillColor(source.FillColorAttribute().GetValue());
		}
		if (source.StrokeColorAttribute() != null && source.StrokeColorAttribute().IsSet())
		{
			target.SetStrokeColor(source.StrokeColorAttribute().GetValue());
		}
		if (source.KeywordAttribute() != null && source.KeywordAttribute().IsSet())
		{
			target.SetKeyword(source.KeywordAttribute().GetValue());
		}
		if (source.ShadowColorAttribute() != null && source.ShadowColorAttribute().IsSet())
		{
			target.SetShadowColor(source.ShadowColorAttribute().GetValue());
		}
	}

	/// <summary>
	/// Writes the name as a string and the mode through EnumConverter&lt;ViewMode&gt;, each only
	/// when present.
	/// </summary>
	public static void CopyColorMruToWriter(TagEntry source, ColorMruElement target)
	{
		if (source.Name() != null)
		{
			target.SetName(StringValue.Create(source.Name()));
		}
		if (source.Mode().HasValue)
		{
			target.SetMode(EnumConverter<ViewMode>.Create((ViewMode)source.Mode().Value));
		}
	}

	/// <summary>
	/// Reads the name and the mode back, casting the mode to OrderKind.
	/// </summary>
	public static void ReadColorMruFromWriter(ColorMruElement source, TagEntry target)
	{
		if (source.NameAttribute() != null && source.NameAttribute().IsSet())
		{
			target.SetName(source.NameAttribute().GetValue());
		}
		if (source.ModeAttribute() != null && source.ModeAttribute().IsSet())
		{
			target.SetMode((OrderKind)source.ModeAttribute().GetValue());
		}
	}

	/// <summary>
	/// Same common-shape mapping as the other Convert methods, applied to this pair.
	/// </summary>
	public static void ConvertB6bToA08(ExtendedOptions source, ColumnBorderTarget target)
	{
		CopyCommonShapeToWriter(source, target);
	}

	/// <summary>
	/// Fills the ExtendedOptions from the element's common-shape attributes through
	/// ReadCommonShapeFromWriter.
	/// </summary>
	public static void ConvertA08ToB6b(ColumnBorderTarget source, ExtendedOptions target)
	{
		ReadCommonShapeFromWriter(source, target);
	}

	/// <summary>
	/// Writes the single mode attribute only when the holder has a mode.
	/// </summary>
	public static void CopyHyperlinkToWriter(StatusHolder source, HyperlinkElement target)
	{
		if (source.Mode().HasValue)
		{
			target.SetMode(EnumConverter<ViewMode>.Create((ViewMode)source.Mode().Value));
		}
	}

	/// <summary>
	/// Reads the mode attribute back as OrderKind.
	/// </summary>
	public static void ReadHyperlinkFromWriter(HyperlinkElement source, StatusHolder target)
	{
		if (source.ModeAttribute() != null && source.ModeAttribute().IsSet())
		{
			target.SetMode((OrderKind)source.ModeAttribute().GetValue());
		}
	}

	/// <summary>
	/// Writes booleans, long integers, a caption string and a mode, then an optional nested
	/// relation table. The long values go through LongConverter, and a missing value writes
	/// nothing.
	/// </summary>
	public static void CopyFillToWriter(ReportSettings source, DiagramElement target)
	{
		if (source.IsActive().HasValue)
		{
			target.SetActive(BoolConverter2.Create(source.IsActive().Value));
		}
		if (source.IsOn().HasValue)
		{
			target.SetOn(BoolConverter2.Create(source.IsOn().Value));
		}
		if (source.Size().HasValue)
		{
			target.SetSize(LongConverter.Create(source.Size().Value));
		}
		if (source.Caption() != null)
		{
			target.SetCaption(StringValue.Create(source.Caption()));
		}
		if (source.Mode().HasValue)
		{
			target.SetMode(EnumConverter<ViewMode>.Create((ViewMode)source.Mode().Value));
		}
		if (source.Offset().HasValue)
		{
			target.SetOffset(LongConverter.Create(source.Offset().Value));
		}
		if (source.IsExpired().HasValue)
		{
			target.SetExpired(BoolConverter2.Create(source.IsExpired().Value));
		}
		if (source.Length().HasValue)
		{
			target.SetLength(LongConverter.Create(source.Length().Value));
		}
		if (source.Width().HasValue)
		{
			target.SetWidth(LongConverter.Create(source.Width().Value));
		}
		if (source.Total().HasValue)
		{
			target.SetTotal(LongConverter.Create(source.Total().Value));
		}
		// A non-null RelationTable is written as a child element; a null one produces no child at
		// all.
		if (source.RelationTable() != null)
		{
			RelationTableElement relationTable = new RelationTableElement();
			// The child is appended before it is filled and is filled through the same reference,
			// so attributes written after appending still belong to the child in the tree.
			target.AppendChildren(new XmlNode[1]
			{
				relationTable
			});
			CopyRelationTableToWriter(source.RelationTable(), relationTable);
		}
	}

	/// <summary>
	/// Inverse of CopyFillToWriter: scalar attributes first, then child elements.
	/// </summary>
	public static void ReadFillFromWriter(DiagramElement source, ReportSettings target)
	{
		if (source.ActiveAttribute() != null && source.ActiveAttribute().IsSet())
		{
			target.SetIsActive(source.ActiveAttribute().GetBoolean());
		}
		if (source.OnAttribute() != null && source.OnAttribute().IsSet())
		{
			target.SetIsOn(source.OnAttribute().GetBoolean());
		}
		if (source.SizeAttribute() != null && source.SizeAttribute().IsSet())
		{
			target.SetSize(source.SizeAttribute().GetValue());
		}
		if (source.CaptionAttribute() != null && source.CaptionAttribute().IsSet())
		{
			target.SetCaption(source.CaptionAttribute().GetValue());
		}
		if (source.ModeAttribute() != null && source.ModeAttribute().IsSet())
		{
			target.SetMode((OrderKind)source.ModeAttribute().GetValue());
		}
		if (source.OffsetAttribute() != null && source.OffsetAttribute().IsSet())
		{
			target.SetOffset(source.OffsetAttribute().GetValue());
		}
		if (source.ExpiredAttribute() != null && source.ExpiredAttribute().IsSet())
		{
			target.SetIsExpired(source.ExpiredAttribute().GetBoolean());
		}
		if (source.LengthAttribute() != null && source.LengthAttribute().IsSet())
		{
			target.SetLength(source.LengthAttribute().GetValue());
		}
		if (source.WidthAttribute() != null && source.WidthAttribute().IsSet())
		{
			target.SetWidth(source.WidthAttribute().GetValue());
		}
		if (source.TotalAttribute() != null && source.TotalAttribute().IsSet())
		{
			target.SetTotal(source.TotalAttribute().GetValue());
		}
		// Every child node is inspected, and nodes with other names are ignored.
		foreach (XmlNode item in source.ChildNodes())
		{
			string text = item.LocalName();
			// The name test is an exact, case-sensitive string comparison, so a child named
			// "RelationTable" would not match.
			if (text != null && text == "relationtable")
			{
				// A fresh StampHolder is stored and then fetched back through RelationTable()
				// before it is filled. With two relationtable children the second replaces the
				// first, so the last one wins.
				target.SetRelationTable(new StampHolder());
				// The cast assumes any node named relationtable is a RelationTableElement; a node
				// of another type with that name makes the cast throw.
				ReadRelationTableFromWriter((RelationTableElement)item, target.RelationTable());
			}
		}
	}

	/// <summary>
	/// Writes the two integer bounds through IntConverter, each only when present. No check is made
	/// that From is not greater than To.
	/// </summary>
	public static void CopyPageRangeToWriter(PageRange source, PageRangeElement target)
	{
		if (source.From().HasValue)
		{
			target.SetFrom(IntConverter.Create(source.From().Value));
		}
		if (source.To().HasValue)
		{
			target.SetTo(IntConverter.Create(source.To().Value));
		}
	}

	/// <summary>
	/// Reads both bounds back independently; a range with only one bound sets only that side.
	/// </summary>
	public static void ReadPageRangeFromWriter(PageRangeElement source, PageRange target)
	{
		if (source.FromAttribute() != null && source.FromAttribute().IsSet())
		{
			target.SetFrom(source.FromAttribute().GetValue());
		}
		if (source.ToAttribute() != null && source.ToAttribute().IsSet())
		{
			target.SetTo(source.ToAttribute().GetValue());
		}
	}

	/// <summary>
	/// Writes the largest attribute set in this class: strings, booleans, floats and four enum
	/// kinds. Each attribute is guarded separately, so any subset may appear on the element.
	/// </summary>
	public static void CopyExtrusionToWriter(DocumentSettings source, ExtrusionModel target)
	{
		if (source.IsOn().HasValue)
		{
			target.SetOn(BoolConverter2.Create(source.IsOn().Value));
		}
		if (source.Alias() != null)
		{
			target.SetAlias(StringValue.Create(source.Alias()));
		}
		if (source.Color() != null)
		{
			target.SetColor(StringValue.Create(source.Color()));
		}
		if (source.Suffix() != null)
		{
			target.SetSuffix(StringValue.Create(source.Suffix()));
		}
		if (source.Brightness() != null)
		{
			target.SetBrightness(StringValue.Create(source.Brightness()));
		}
		if (source.Pattern() != null)
		{
			target.SetPattern(StringValue.Create(source.Pattern()));
		}
		if (source.Interval().HasValue)
		{
			target.SetInterval(EnumConverter<ViewMode>.Create((ViewMode)source.Interval().Value));
		}
		if (source.Hint() != null)
		{
			target.SetHint(StringValue.Create(source.Hint()));
		}
		if (source.Placeholder() != null)
		{
			target.SetPlaceholder(StringValue.Create(source.Placeholder()));
		}
		if (source.IsAutoRotated().HasValue)
		{
			target.SetAutoRotated(BoolConverter2.Create(source.IsAutoRotated().Value));
		}
		if (source.HasColor().HasValue)
		{
			target.SetHasColor(BoolConverter2.Create(source.HasColor().Value));
		}
		if (source.IsSearchable().HasValue)
		{
			target.SetSearchable(BoolConverter2.Create(source.IsSearchable().Value));
		}
		if (source.BackDepth() != null)
		{
			target.SetBackDepth(StringValue.Create(source.BackDepth()));
		}
		if (source.Template() != null)
		{
			target.SetTemplate(StringValue.Create(source.Template()));
		}
		if (source.Diffusity() != null)
		{
			target.SetDiffusity(StringValue.Create(source.Diffusity()));
		}
		if (source.Edge() != null)
		{
			target.SetEdge(StringValue.Create(source.Edge()));
		}
		if (source.IsPrimaryHarsh().HasValue)
		{
			target.SetPrimaryHarsh(BoolConverter2.Create(source.IsPrimaryHarsh().Value));
		}
		if (source.IsSecondaryHarsh().HasValue)
		{
			target.SetSecondaryHarsh(BoolConverter2.Create(source.IsSecondaryHarsh().Value));
		}
		if (source.IsLocked().HasValue)
		{
			target.SetLocked(BoolConverter2.Create(source.IsLocked().Value));
		}
		if (source.Facet() != null)
		{
			target.SetFacet(StringValue.Create(source.Facet()));
		}
		if (source.Shininess().HasValue)
		{
			// Shininess, Scale and Specularity are the only float attributes here, written through
			// FloatConverter.
			target.SetShininess(FloatConverter.Create(source.Shininess().Value));
		}
		if (source.Unit().HasValue)
		{
			// Unit uses ViewMode2, unlike the ViewMode used for Interval. It is read back as
			// Level3.
			target.SetUnit(EnumConverter<ViewMode2>.Create((ViewMode2)source.Unit().Value));
		}
		if (source.Note() != null)
		{
			target.SetNote(StringValue.Create(source.Note()));
		}
		if (source.Tooltip() != null)
		{
			target.SetTooltip(StringValue.Create(source.Tooltip()));
		}
		if (source.Scale().HasValue)
		{
			target.SetScale(FloatConverter.Create(source.Scale().Value));
		}
		if (source.Skew() != null)
		{
			target.SetSkew(StringValue.Create(source.Skew()));
		}
		if (source.Specularity().HasValue)
		{
			target.SetSpecularity(FloatConverter.Create(source.Specularity().Value));
		}
		if (source.Origin() != null)
		{
			target.SetOrigin(StringValue.Create(source.Origin()));
		}
		if (source.Projection().HasValue)
		{
			// Projection is written as ProjectionKind and read back as Toggle5, again matched by
			// underlying number.
			target.SetProjection(EnumConverter<ProjectionKind>.Create((ProjectionKind)source.Projection().Value));
		}
		if (source.Orientation() != null)
		{
			target.SetOrientation(StringValue.Create(source.Orientation()));
		}
		if (source.Destination() != null)
		{
			target.SetDestination(StringValue.Create(source.Destination()));
		}
	}

	/// <summary>
	/// Inverse of CopyExtrusionToWriter. Each attribute is tested and copied on its own, so a
	/// partly filled element yields a partly filled DocumentSettings.
	/// </summary>
	public static void ReadExtrusionFromWriter(ExtrusionModel source, DocumentSettings target)
	{
		if (source.OnAttribute() != null && source.OnAttribute().IsSet())
		{
			target.SetIsOn(source.OnAttribute().GetBoolean());
		}
		if (source.AliasAttribute() != null && source.AliasAttribute().IsSet())
		{
			target.SetAlias(source.AliasAttribute().GetValue());
		}
		if (source.ColorAttribute() != null && source.ColorAttribute().IsSet())
		{
			target.SetColor(source.ColorAttribute().GetValue());
		}
		if (source.SuffixAttribute() != null && source.SuffixAttribute().IsSet())
		{
			target.SetSuffix(source.SuffixAttribute().GetValue());
		}
		if (source.BrightnessAttribute() != null && source.BrightnessAttribute().IsSet())
		{
			target.SetBrightness(source.BrightnessAttribute().GetValue());
		}
		if (source.PatternAttribute() != null && source.PatternAttribute().IsSet())
		{
			target.SetPattern(source.PatternAttribute().GetValue());
		}
		if (source.IntervalAttribute() != null && source.IntervalAttribute().IsSet())
		{
			target.SetInterval((OrderKind)source.IntervalAttribute().GetValue());
		}
		if (source.HintAttribute() != null && source.HintAttribute().IsSet())
		{
			target.SetHint(source.HintAttribute().GetValue());
		}
		if (source.PlaceholderAttribute() != null && source.PlaceholderAttribute().IsSet())
		{
			target.SetPlaceholder(source.PlaceholderAttribute().GetValue());
		}
		if (source.AutoRotatedAttribute() != null && source.AutoRotatedAttribute().IsSet())
		{
			target.SetIsAutoRotated(source.AutoRotatedAttribute().GetBoolean());
		}
		if (source.HasColorAttribute() != null && source.HasColorAttribute().IsSet())
		{
			target.SetHasColor(source.HasColorAttribute().GetBoolean());
		}
		if (source.SearchableAttribute() != null && source.SearchableAttribute().IsSet())
		{
			target.SetIsSearchable(source.SearchableAttribute().GetBoolean());
		}
		if (source.BackDepthAttribute() != null && source.BackDepthAttribute().IsSet())
		{
			target.SetBackDepth(source.BackDepthAttribute().GetValue());
		}
		if (source.TemplateAttribute() != null && source.TemplateAttribute().IsSet())
		{
			target.SetTemplate(source.TemplateAttribute().GetValue());
		}
		if (source.DiffusityAttribute() != null && source.DiffusityAttribute().IsSet())
		{
			target.SetDiffusity(source.DiffusityAttribute().GetValue());
		}
		if (source.EdgeAttribute() != null && source.EdgeAttribute().IsSet())
		{
			target.SetEdge(source.EdgeAttribute().GetValue());
		}
		if (source.PrimaryHarshAttribute() != null && source.PrimaryHarshAttribute().IsSet())
		{
			target.SetIsPrimaryHarsh(source.PrimaryHarshAttribute().GetBoolean());
		}
		if (source.SecondaryHarshAttribute() != null && source.SecondaryHarshAttribute().IsSet())
		{
			target.SetIsSecondaryHarsh(source.SecondaryHarshAttribute().GetBoolean());
		}
		if (source.LockedAttribute() != null && source.LockedAttribute().IsSet())
		{
			target.SetIsLocked(source.LockedAttribute().GetBoolean());
		}
		if (source.FacetAttribute() != null && source.FacetAttribute().IsSet())
		{
			target.SetFacet(source.FacetAttribute().GetValue());
		}
		if (source.ShininessAttribute() != null && source.ShininessAttribute().IsSet())
		{
			target.SetShininess(source.ShininessAttribute().GetValue());
		}
		if (source.UnitAttribute() != null && source.UnitAttribute().IsSet())
		{
			// Cast to Level3 by number. For example, a stored unit numbered 1 becomes the Level3
			// member numbered 1.
			target.SetUnit((Level3)source.UnitAttribute().GetValue());
		}
		if (source.NoteAttribute() != null && source.NoteAttribute().IsSet())
		{
			target.SetNote(source.NoteAttribute().GetValue());
		}
		if (source.TooltipAttribute() != null && source.TooltipAttribute().IsSet())
		{
			target.SetTooltip(source.TooltipAttribute().GetValue());
		}
		if (source.ScaleAttribute() != null && source.ScaleAttribute().IsSet())
		{
			target.SetScale(source.ScaleAttribute().GetValue());
		}
		if (source.SkewAttribute() != null && source.SkewAttribute().IsSet())
		{
			target.SetSkew(source.SkewAttribute().GetValue());
		}
		if (source.SpecularityAttribute() != null && source.SpecularityAttribute().IsSet())
		{
			target.SetSpecularity(source.SpecularityAttribute().GetValue());
		}
		if (source.OriginAttribute() != null && source.OriginAttribute().IsSet())
		{
			target.SetOrigin(source.OriginAttribute().GetValue());
		}
		if (source.ProjectionAttribute() != null && source.ProjectionAttribute().IsSet())
		{
			// Cast to Toggle5 by number to match the ProjectionKind used on write.
			target.SetProjection((Toggle5)source.ProjectionAttribute().GetValue());
		}
		if (source.OrientationAttribute() != null && source.OrientationAttribute().IsSet())
		{
			target.SetOrientation(source.OrientationAttribute().GetValue());
		}
		if (source.DestinationAttribute() != null && source.DestinationAttribute().IsSet())
		{
			target.SetDestination(source.DestinationAttribute().GetValue());
		}
	}

	public static void CopyFieldCodesToWriter(RequestDefaults source, FieldCodesElement target)
	{
	}

	public static void ReadFieldCodesFromWriter(FieldCodesElement source, RequestDefaults target)
	{
	}

	/// <summary>
	/// Writes the period as ViewMode and the step as StepKind, each only when present.
	/// </summary>
	public static void CopyLockToWriter(SchedulePair source, ElementBase2 target)
	{
		if (source.Period().HasValue)
		{
			target.SetPeriod(EnumConverter<ViewMode>.Create((ViewMode)source.Period().Value));
		}
		if (source.Step().HasValue)
		{
			target.SetStep(EnumConverter<StepKind>.Create((StepKind)source.Step().Value));
		}
	}

	/// <summary>
	/// Period comes back as OrderKind and step as Ordinal9, both by numeric cast.
	/// </summary>
	public static void ReadLockFromWriter(ElementBase2 source, SchedulePair target)
	{
		if (source.PeriodAttribute() != null && source.PeriodAttribute().IsSet())
		{
			target.SetPeriod((OrderKind)source.PeriodAttribute().GetValue());
		}
		if (source.StepAttribute() != null && source.StepAttribute().IsSet())
		{
			target.SetStep((Ordinal9)source.StepAttribute().GetValue());
		}
	}

	/// <summary>
	/// Writes the flag as a boolean and the text through Base64Value.Create instead of StringValue,
	/// unlike every other string in this class.
	/// </summary>
	public static void CopyBoolValueToWriter(FilterState source, InkModel target)
	{
		if (source.Flag().HasValue)
		{
			target.SetFlag(BoolConverter2.Create(source.Flag().Value));
		}
		if (source.Text() != null)
		{
			// The text goes through Base64Value, so its attribute has a different value type from
			// the plain-string attributes.
			target.SetText(Base64Value.Create(source.Text()));
		}
	}

	/// <summary>
	/// Reads the flag through GetBoolean and passes the text attribute's raw GetValue result to the
	/// target.
	/// </summary>
	public static void ReadBoolValueFromWriter(InkModel source, FilterState target)
	{
		if (source.FlagAttribute() != null && source.FlagAttribute().IsSet())
		{
			target.SetFlag(source.FlagAttribute().GetBoolean());
		}
		if (source.TextAttribute() != null && source.TextAttribute().IsSet())
		{
			// The target's Text method is called with the value here, so in FilterState it acts as
			// the text setter.
			target.Text(source.TextAttribute().GetValue());
		}
	}

	/// <summary>
	/// Routes this pair through the common-shape writer, the same way as the other four
	/// Convert…ToWriter methods.
	/// </summary>
	public static void ConvertBkdToFm(RecordExtension source, LeftBorderTarget target)
	{
		CopyCommonShapeToWriter(source, target);
	}

	/// <summary>
	/// Routes the element back into the RecordExtension through ReadCommonShapeFromWriter.
	/// </summary>
	public static void ConvertFmToBkd(LeftBorderTarget source, RecordExtension target)
	{
		ReadCommonShapeFromWriter(source, target);
	}

	public static void CopyLinkTypeToWriter(ExtraInfo source, LinkTypeElement target)
	{
	}

	public static void ReadLinkTypeFromWriter(LinkTypeElement source, ExtraInfo target)
	{
	}

	/// <summary>
	/// Writes eleven boolean flags and one enum, each only when the FlagSet holds a value. A flag
	/// that is false is still written because HasValue is true.
	/// </summary>
	public static void CopyLockFlagsToWriter(FlagSet source, LockModel target)
	{
		if (source.IsValid().HasValue)
		{
			target.SetValid(BoolConverter2.Create(source.IsValid().Value));
		}
		if (source.IsSelected().HasValue)
		{
			target.SetSelected(BoolConverter2.Create(source.IsSelected().Value));
		}
		if (source.IsEnabled().HasValue)
		{
			target.SetEnabled(BoolConverter2.Create(source.IsEnabled().Value));
		}
		if (source.ExpiresAt().HasValue)
		{
			target.SetExpiresAt(EnumConverter<ViewMode>.Create((ViewMode)source.ExpiresAt().Value));
		}
		if (source.IsApproved().HasValue)
		{
			target.SetApproved(BoolConverter2.Create(source.IsApproved().Value));
		}
		if (source.IsArchived().HasValue)
		{
			target.SetArchived(BoolConverter2.Create(source.IsArchived().Value));
		}
		if (source.IsDeleted().HasValue)
		{
			target.SetDeleted(BoolConverter2.Create(source.IsDeleted().Value));
		}
		if (source.IsReviewed().HasValue)
		{
			target.SetReviewed(BoolConverter2.Create(source.IsReviewed().Value));
		}
		if (source.IsPublished().HasValue)
		{
			target.SetPublished(BoolConverter2.Create(source.IsPublished().Value));
		}
		if (source.IsHidden().HasValue)
		{
			target.SetHidden(BoolConverter2.Create(source.IsHidden().Value));
		}
		if (source.IsFeatured().HasValue)
		{
			target.SetFeatured(BoolConverter2.Create(source.IsFeatured().Value));
		}
		if (source.IsPinned().HasValue)
		{
			target.SetPinned(BoolConverter2.Create(source.IsPinned().Value));
		}
	}

	/// <summary>
	/// Reads each flag back through GetBoolean; flags without a set attribute keep the target's
	/// existing value.
	/// </summary>
	public static void ReadLockFlagsFromWriter(LockModel source, FlagSet target)
	{
		if (source.ValidAttribute() != null && source.ValidAttribute().IsSet())
		{
			target.SetIsValid(source.ValidAttribute().GetBoolean());
		}
		if (source.SelectedAttribute() != null && source.SelectedAttribute().IsSet())
		{
			target.SetIsSelected(source.SelectedAttribute().GetBoolean());
		}
		if (source.EnabledAttribute() != null && source.EnabledAttribute().IsSet())
		{
			target.SetIsEnabled(source.EnabledAttribute().GetBoolean());
		}
		if (source.ExpiresAtAttribute() != null && source.ExpiresAtAttribute().IsSet())
		{
			// ExpiresAt is the one enum in this set: written as ViewMode and read back as
			// OrderKind.
			target.SetExpiresAt((OrderKind)source.ExpiresAtAttribute().GetValue());
		}
		if (source.ApprovedAttribute() != null && source.ApprovedAttribute().IsSet())
		{
			target.SetIsApproved(source.ApprovedAttribute().GetBoolean());
		}
		if (source.ArchivedAttribute() != null && source.ArchivedAttribute().IsSet())
		{
			target.SetIsArchived(source.ArchivedAttribute().GetBoolean());
		}
		if (source.DeletedAttribute() != null && source.DeletedAttribute().IsSet())
		{
			target.SetIsDeleted(source.DeletedAttribute().GetBoolean());
		}
		if (source.ReviewedAttribute() != null && source.ReviewedAttribute().IsSet())
		{
			target.SetIsReviewed(source.ReviewedAttribute().GetBoolean());
		}
		if (source.PublishedAttribute() != null && source.PublishedAttribute().IsSet())
		{
			target.SetIsPublished(source.PublishedAttribute().GetBoolean());
		}
		if (source.HiddenAttribute() != null && source.HiddenAttribute().IsSet())
		{
			target.SetIsHidden(source.HiddenAttribute().GetBoolean());
		}
		if (source.FeaturedAttribute() != null && source.FeaturedAttribute().IsSet())
		{
			target.SetIsFeatured(source.FeaturedAttribute().GetBoolean());
		}
		if (source.PinnedAttribute() != null && source.PinnedAttribute().IsSet())
		{
			target.SetIsPinned(source.PinnedAttribute().GetBoolean());
		}
	}

	public static void CopyLockedFieldToWriter(MetaInfo source, LockedFieldElement target)
	{
	}

	public static void ReadLockedFieldFromWriter(LockedFieldElement source, MetaInfo target)
	{
	}

	/// <summary>
	/// Writes three enum attributes and four strings, then up to three child elements in this
	/// order: FieldCodes, LinkType, LockedField.
	/// </summary>
	public static void CopyFieldToWriter(RequestRecord source, FieldElement target)
	{
		if (source.Status().HasValue)
		{
			// Status is written as ContentKind and read back as StatusCode by numeric cast;
			// Priority and Result follow the same pattern with their own enum pairs.
			target.SetStatus(EnumConverter<ContentKind>.Create((ContentKind)source.Status().Value));
		}
		if (source.Title() != null)
		{
			target.SetTitle(StringValue.Create(source.Title()));
		}
		if (source.Description() != null)
		{
			target.SetDescription(StringValue.Create(source.Description()));
		}
		if (source.Reference() != null)
		{
			target.SetReference(StringValue.Create(source.Reference()));
		}
		if (source.Notes() != null)
		{
			target.SetNotes(StringValue.Create(source.Notes()));
		}
		if (source.Priority().HasValue)
		{
			target.SetPriority(EnumConverter<OleLinkType>.Create((OleLinkType)source.Priority().Value));
		}
		if (source.Result().HasValue)
		{
			target.SetResult(EnumConverter<RecalcTrigger>.Create((RecalcTrigger)source.Result().Value));
		}
		// A child element is created only when its sub-record is non-null. The element's presence
		// is what lets the reader recreate the sub-record.
		if (source.Owner() != null)
		{
			FieldCodesElement fieldCodes = new FieldCodesElement();
			target.AppendChildren(new XmlNode[1]
			{
				fieldCodes
			});
			CopyFieldCodesToWriter(source.Owner(), fieldCodes);
		}
		if (source.Extra() != null)
		{
			LinkTypeElement linkType = new LinkTypeElement();
			target.AppendChildren(new XmlNode[1]
			{
				linkType
			});
			CopyLinkTypeToWriter(source.Extra(), linkType);
		}
		if (source.Meta() != null)
		{
			LockedFieldElement lockedField = new LockedFieldElement();
			target.AppendChildren(new XmlNode[1]
			{
				lockedField
			});
			CopyLockedFieldToWriter(source.Meta(), lockedField);
		}
	}

	/// <summary>
	/// Inverse of CopyFieldToWriter. The children are matched by name, so their order in the
	/// element does not matter.
	/// </summary>
	public static void ReadFieldFromWriter(FieldElement source, RequestRecord target)
	{
		if (source.StatusAttribute() != null && source.StatusAttribute().IsSet())
		{
			target.SetStatus((StatusCode)source.StatusAttribute().GetValue());
		}
		if (source.TitleAttribute() != null && source.TitleAttribute().IsSet())
		{
			target.SetTitle(source.TitleAttribute().GetValue());
		}
		if (source.DescriptionAttribute() != null && source.DescriptionAttribute().IsSet())
		{
			target.SetDescription(source.DescriptionAttribute().GetValue());
		}
		if (source.ReferenceAttribute() != null && source.ReferenceAttribute().IsSet())
		{
			target.SetReference(source.ReferenceAttribute().GetValue());
		}
		if (source.NotesAttribute() != null && source.NotesAttribute().IsSet())
		{
			target.SetNotes(source.NotesAttribute().GetValue());
		}
		if (source.PriorityAttribute() != null && source.PriorityAttribute().IsSet())
		{
			target.SetPriority((Flag2)source.PriorityAttribute().GetValue());
		}
		if (source.ResultAttribute() != null && source.ResultAttribute().IsSet())
		{
			target.SetResult((ToggleState)source.ResultAttribute().GetValue());
		}
		// Child names here use capitalised forms such as "FieldCodes", and a switch on strings
		// compares exactly, so "fieldcodes" would fall through every case.
		foreach (XmlNode item in source.ChildNodes())
		{
			switch (item.LocalName())
			{
			// Each match installs a new sub-record and fills it. A second FieldCodes child would
			// replace the first.
			case "FieldCodes":
				target.SetOwner(new RequestDefaults());
				ReadFieldCodesFromWriter((FieldCodesElement)item, target.Owner());
				break;
			case "LinkType":
				target.SetExtra(new ExtraInfo());
				ReadLinkTypeFromWriter((LinkTypeElement)item, target.Extra());
				break;
			case "LockedField":
				target.SetMeta(new MetaInfo());
				ReadLockedFieldFromWriter((LockedFieldElement)item, target.Meta());
				break;
			}
		}
	}

	/// <summary>
	/// Writes the count through IntConverter and the two flags through BoolConverter, not the
	/// BoolConverter2 used by the other methods, so the flag attributes here use that converter's
	/// value type.
	/// </summary>
	public static void CopyNumberingToWriter(ItemRecord source, NumberingElement target)
	{
		if (source.Count().HasValue)
		{
			target.SetCount(IntConverter.Create(source.Count().Value));
		}
		if (source.IsActive().HasValue)
		{
			target.SetActive(BoolConverter.Create(source.IsActive().Value));
		}
		if (source.Label() != null)
		{
			target.SetLabel(StringValue.Create(source.Label()));
		}
		if (source.IsDefault().HasValue)
		{
			target.SetDefault(BoolConverter.Create(source.IsDefault().Value));
		}
	}

	/// <summary>
	/// Reads the count, label and both flags back; missing or unset attributes leave the ItemRecord
	/// untouched.
	/// </summary>
	public static void ReadNumberingFromWriter(NumberingElement source, ItemRecord target)
	{
		if (source.CountAttribute() != null && source.CountAttribute().IsSet())
		{
			target.SetCount(source.CountAttribute().GetValue());
		}
		if (source.ActiveAttribute() != null && source.ActiveAttribute().IsSet())
		{
			target.SetIsActive(source.ActiveAttribute().GetBoolean());
		}
		if (source.LabelAttribute() != null && source.LabelAttribute().IsSet())
		{
			target.SetLabel(source.LabelAttribute().GetValue());
		}
		if (source.DefaultAttribute() != null && source.DefaultAttribute().IsSet())
		{
			target.SetIsDefault(source.DefaultAttribute().GetBoolean());
		}
	}

	/// <summary>
	/// Writes the single date enum as ViewMode when present.
	/// </summary>
	public static void CopyRegroupTableToWriter(DateHolder source, RegroupTableElement target)
	{
		if (source.Date().HasValue)
		{
			target.SetDate(EnumConverter<ViewMode>.Create((ViewMode)source.Date().Value));
		}
	}

	/// <summary>
	/// Reads the date back as OrderKind.
	/// </summary>
	public static void ReadRegroupTableFromWriter(RegroupTableElement source, DateHolder target)
	{
		if (source.DateAttribute() != null && source.DateAttribute().IsSet())
		{
			target.SetDate((OrderKind)source.DateAttribute().GetValue());
		}
	}

	/// <summary>
	/// Writes the names and email as strings and the birthday through
	/// EnumConverter&lt;ViewMode&gt;; on write the birthday is an enum value, not a date value.
	/// </summary>
	public static void CopyTabStopToWriter(ContactRecord2 source, RelationElement target)
	{
		if (source.FirstName() != null)
		{
			target.SetFirstName(StringValue.Create(source.FirstName()));
		}
		if (source.LastName() != null)
		{
			target.SetLastName(StringValue.Create(source.LastName()));
		}
		if (source.Birthday().HasValue)
		{
			target.SetBirthday(EnumConverter<ViewMode>.Create((ViewMode)source.Birthday().Value));
		}
		if (source.Email() != null)
		{
			target.SetEmail(StringValue.Create(source.Email()));
		}
	}

	/// <summary>
	/// Reads the four attributes back, casting the birthday to OrderKind.
	/// </summary>
	public static void ReadTabStopFromWriter(RelationElement source, ContactRecord2 target)
	{
		if (source.FirstNameAttribute() != null && source.FirstNameAttribute().IsSet())
		{
			target.SetFirstName(source.FirstNameAttribute().GetValue());
		}
		if (source.LastNameAttribute() != null && source.LastNameAttribute().IsSet())
		{
			target.SetLastName(source.LastNameAttribute().GetValue());
		}
		if (source.BirthdayAttribute() != null && source.BirthdayAttribute().IsSet())
		{
			target.SetBirthday((OrderKind)source.BirthdayAttribute().GetValue());
		}
		if (source.EmailAttribute() != null && source.EmailAttribute().IsSet())
		{
			target.SetEmail(source.EmailAttribute().GetValue());
		}
	}

	/// <summary>
	/// Called from CopyFillToWriter after the child element has been appended; writes only the date
	/// enum.
	/// </summary>
	public static void CopyRelationTableToWriter(StampHolder source, RelationTableElement target)
	{
		if (source.Date().HasValue)
		{
			target.SetDate(EnumConverter<ViewMode>.Create((ViewMode)source.Date().Value));
		}
	}

	/// <summary>
	/// Called from ReadFillFromWriter with a freshly created StampHolder; sets the date only when
	/// the attribute is set.
	/// </summary>
	public static void ReadRelationTableFromWriter(RelationTableElement source, StampHolder target)
	{
		if (source.DateAttribute() != null && source.DateAttribute().IsSet())
		{
			target.SetDate((OrderKind)source.DateAttribute().GetValue());
		}
	}

	/// <summary>
	/// Routes this pair through the shared common-shape writer.
	/// </summary>
	public static void ConvertAw5ToAiy(AuditRecord source, RightBorderTarget target)
	{
		CopyCommonShapeToWriter(source, target);
	}

	/// <summary>
	/// Routes the element back into the AuditRecord through ReadCommonShapeFromWriter.
	/// </summary>
	public static void ConvertAiyToAw5(RightBorderTarget source, AuditRecord target)
	{
		ReadCommonShapeFromWriter(source, target);
	}

	/// <summary>
	/// Writes Kind as TextAnchor3 and State as ConnectorKindType, plus the name and code strings.
	/// </summary>
	public static void CopyGroupToWriter(LinkRecord source, GroupElement target)
	{
		if (source.Kind().HasValue)
		{
			target.SetKind(EnumConverter<TextAnchor3>.Create((TextAnchor3)source.Kind().Value));
		}
		if (source.Name() != null)
		{
			target.SetName(StringValue.Create(source.Name()));
		}
		if (source.Code() != null)
		{
			target.SetCode(StringValue.Create(source.Code()));
		}
		if (source.State().HasValue)
		{
			target.SetState(EnumConverter<ConnectorKindType>.Create((ConnectorKindType)source.State().Value));
		}
	}

	/// <summary>
	/// Reads Kind back as Spacing2 and State as Mode3c by numeric cast, so each write-side enum and
	/// its read-side partner must share numbering.
	/// </summary>
	public static void ReadGroupFromWriter(GroupElement source, LinkRecord target)
	{
		if (source.KindAttribute() != null && source.KindAttribute().IsSet())
		{
			target.SetKind((Spacing2)source.KindAttribute().GetValue());
		}
		if (source.NameAttribute() != null && source.NameAttribute().IsSet())
		{
			target.SetName(source.NameAttribute().GetValue());
		}
		if (source.CodeAttribute() != null && source.CodeAttribute().IsSet())
		{
			target.SetCode(source.CodeAttribute().GetValue());
		}
		if (source.StateAttribute() != null && source.StateAttribute().IsSet())
		{
			target.SetState((Mode3c)source.StateAttribute().GetValue());
		}
	}

	/// <summary>
	/// Writes the timestamp enum as ViewMode when present.
	/// </summary>
	public static void CopyRulesToWriter(TimeHolder source, RulesElement target)
	{
		if (source.Timestamp().HasValue)
		{
			target.SetTimestamp(EnumConverter<ViewMode>.Create((ViewMode)source.Timestamp().Value));
		}
	}

	/// <summary>
	/// Reads the timestamp back as OrderKind.
	/// </summary>
	public static void ReadRulesFromWriter(RulesElement source, TimeHolder target)
	{
		if (source.TimestampAttribute() != null && source.TimestampAttribute().IsSet())
		{
			target.SetTimestamp((OrderKind)source.TimestampAttribute().GetValue());
		}
	}

	/// <summary>
	/// Writes the order's booleans, strings, a long total and two enums as attributes. No child
	/// elements are written by this method.
	/// </summary>
	public static void CopyShapeToWriter(OrderRecord source, ShapeDefaultsElement target)
	{
		if (source.IsRequired().HasValue)
		{
			target.SetRequired(BoolConverter2.Create(source.IsRequired().Value));
		}
		if (source.IsShipped().HasValue)
		{
			target.SetShipped(BoolConverter2.Create(source.IsShipped().Value));
		}
		if (source.IsPaid().HasValue)
		{
			target.SetPaid(BoolConverter2.Create(source.IsPaid().Value));
		}
		if (source.DueDate().HasValue)
		{
			target.SetDueDate(EnumConverter<ViewMode>.Create((ViewMode)source.DueDate().Value));
		}
		if (source.Remarks() != null)
		{
			target.SetRemarks(StringValue.Create(source.Remarks()));
		}
		if (source.Delivery().HasValue)
		{
			// Delivery is written as SizingMode and read back as ToggleState3.
			target.SetDelivery(EnumConverter<SizingMode>.Create((SizingMode)source.Delivery().Value));
		}
		if (source.IsCancelled().HasValue)
		{
			target.SetCancelled(BoolConverter2.Create(source.IsCancelled().Value));
		}
		if (source.Total().HasValue)
		{
			target.SetTotal(LongConverter.Create(source.Total().Value));
		}
		if (source.Sku() != null)
		{
			target.SetSku(StringValue.Create(source.Sku()));
		}
		if (source.Summary() != null)
		{
			target.SetSummary(StringValue.Create(source.Summary()));
		}
	}

	/// <summary>
	/// Reads the scalar attributes, then rebuilds up to eleven sub-records from named children. Six
	/// of them are read by methods in this class and five by PropertyCopier methods.
	/// </summary>
	public static void ReadShapeFromWriter(ShapeDefaultsElement source, OrderRecord target)
	{
		if (source.RequiredAttribute() != null && source.RequiredAttribute().IsSet())
		{
			target.SetIsRequired(source.RequiredAttribute().GetBoolean());
		}
		if (source.ShippedAttribute() != null && source.ShippedAttribute().IsSet())
		{
			target.SetIsShipped(source.ShippedAttribute().GetBoolean());
		}
		if (source.PaidAttribute() != null && source.PaidAttribute().IsSet())
		{
			target.SetIsPaid(source.PaidAttribute().GetBoolean());
		}
		if (source.DueDateAttribute() != null && source.DueDateAttribute().IsSet())
		{
			target.SetDueDate((OrderKind)source.DueDateAttribute().GetValue());
		}
		if (source.RemarksAttribute() != null && source.RemarksAttribute().IsSet())
		{
			target.SetRemarks(source.RemarksAttribute().GetValue());
		}
		if (source.DeliveryAttribute() != null && source.DeliveryAttribute().IsSet())
		{
			target.SetDelivery((ToggleState3)source.DeliveryAttribute().GetValue());
		}
		if (source.CancelledAttribute() != null && source.CancelledAttribute().IsSet())
		{
			target.SetIsCancelled(source.CancelledAttribute().GetBoolean());
		}
		if (source.TotalAttribute() != null && source.TotalAttribute().IsSet())
		{
			target.SetTotal(source.TotalAttribute().GetValue());
		}
		if (source.SkuAttribute() != null && source.SkuAttribute().IsSet())
		{
			target.SetSku(source.SkuAttribute().GetValue());
		}
		if (source.SummaryAttribute() != null && source.SummaryAttribute().IsSet())
		{
			target.SetSummary(source.SummaryAttribute().GetValue());
		}
		// Children whose names match none of the cases below are ignored. For each matched name a
		// new sub-record is stored on the target and filled.
		foreach (XmlNode item in source.ChildNodes())
		{
			switch (item.LocalName())
			{
			// Child names here are lower-case and compared exactly. A repeated name such as two
			// callout children leaves only the last one on the target.
			case "callout":
				target.SetSupplier(new ProfileOptions());
				ReadCalloutFromWriter((CalloutModel)item, target.Supplier());
				break;
			case "colormenu":
				target.SetNote(new ReportFilter());
				ReadColorMenuFromWriter((ColorMenuElement)item, target.Note());
				break;
			case "colormru":
				target.SetApproval(new TagEntry());
				ReadColorMruFromWriter((ColorMruElement)item, target.Approval());
				break;
			case "extrusion":
				target.SetTotals(new DocumentSettings());
				ReadExtrusionFromWriter((ExtrusionModel)item, target.Totals());
				break;
			// Each cast below must match the node's actual type; a node named fill that is not a
			// CellTarget makes the cast throw.
			case "fill":
				target.SetShipTo(new ContactRecord());
				PropertyCopier.ReadCellFormatting((CellTarget)item, target.ShipTo());
				break;
			case "imagedata":
				target.SetCustomer(new SessionOptions());
				PropertyCopier.ReadBorderProperties((BorderTarget)item, target.Customer());
				break;
			// The lock child is read through ReadLockFlagsFromWriter into a new FlagSet.
			case "lock":
				target.SetFlags(new FlagSet());
				ReadLockFlagsFromWriter((LockModel)item, target.Flags());
				break;
			case "shadow":
				target.SetDiscount(new Discount());
				PropertyCopier.CopySettingsBack((SettingsTarget)item, target.Discount());
				break;
			case "skew":
				target.SetTax(new ConnectionInfo());
				ReadSkewFromWriter((SkewModel)item, target.Tax());
				break;
			case "stroke":
				target.SetShipment(new DetailSource());
				PropertyCopier.CopyAllProperties((DetailSink)item, target.Shipment());
				break;
			case "textbox":
				target.SetBilling(new Billing());
				PropertyCopier.CopyBorderFromSource((BorderTarget2)item, target.Billing());
				break;
			}
		}
	}

	/// <summary>
	/// Writes the text string and the created enum, each only when present.
	/// </summary>
	public static void CopyIdMapToWriter(NoteRecord source, IdMapElement target)
	{
		if (source.Text() != null)
		{
			target.SetText(StringValue.Create(source.Text()));
		}
		if (source.Created().HasValue)
		{
			target.SetCreated(EnumConverter<ViewMode>.Create((ViewMode)source.Created().Value));
		}
	}

	/// <summary>
	/// Reads the text and the created value back, casting the latter to OrderKind.
	/// </summary>
	public static void ReadIdMapFromWriter(IdMapElement source, NoteRecord target)
	{
		if (source.TextAttribute() != null && source.TextAttribute().IsSet())
		{
			target.SetText(source.TextAttribute().GetValue());
		}
		if (source.CreatedAttribute() != null && source.CreatedAttribute().IsSet())
		{
			target.SetCreated((OrderKind)source.CreatedAttribute().GetValue());
		}
	}

	/// <summary>
	/// Writes the updated enum, then up to three children in the order idmap, regrouptable, rules.
	/// Each child is appended before it is filled.
	/// </summary>
	public static void CopyRegroupRulesToWriter(ContainerRecord source, ShapeLayoutDataElement target)
	{
		if (source.Updated().HasValue)
		{
			target.SetUpdated(EnumConverter<ViewMode>.Create((ViewMode)source.Updated().Value));
		}
		// Note, Dates and Stamp are each optional; a null one writes no child.
		if (source.Note() != null)
		{
			IdMapElement idMap = new IdMapElement();
			target.AppendChildren(new XmlNode[1]
			{
				idMap
			});
			CopyIdMapToWriter(source.Note(), idMap);
		}
		if (source.Dates() != null)
		{
			RegroupTableElement regroupTable = new RegroupTableElement();
			target.AppendChildren(new XmlNode[1]
			{
				regroupTable
			});
			CopyRegroupTableToWriter(source.Dates(), regroupTable);
		}
		if (source.Stamp() != null)
		{
			RulesElement rules = new RulesElement();
			target.AppendChildren(new XmlNode[1]
			{
				rules
			});
			CopyRulesToWriter(source.Stamp(), rules);
		}
	}

	/// <summary>
	/// Inverse of CopyRegroupRulesToWriter. The reader matches children by name, so it accepts them
	/// in any order, including the order the writer uses.
	/// </summary>
	public static void ReadRegroupRulesFromWriter(ShapeLayoutDataElement source, ContainerRecord target)
	{
		if (source.UpdatedAttribute() != null && source.UpdatedAttribute().IsSet())
		{
			target.SetUpdated((OrderKind)source.UpdatedAttribute().GetValue());
		}
		// Only regrouptable, rules and idmap are recognised; a repeated child replaces the
		// sub-record built for the earlier one.
		foreach (XmlNode item in source.ChildNodes())
		{
			switch (item.LocalName())
			{
			case "regrouptable":
				target.SetDates(new DateHolder());
				ReadRegroupTableFromWriter((RegroupTableElement)item, target.Dates());
				break;
			case "rules":
				target.SetStamp(new TimeHolder());
				ReadRulesFromWriter((RulesElement)item, target.Stamp());
				break;
			case "idmap":
				target.SetNote(new NoteRecord());
				ReadIdMapFromWriter((IdMapElement)item, target.Note());
				break;
			}
		}
	}

	/// <summary>
	/// Unlike most sources here, DisplayOptions is read through properties rather than getter
	/// methods. The null and HasValue guards work the same way.
	/// </summary>
	public static void CopyPictureToWriter(DisplayOptions source, SignatureLineModel target)
	{
		if (source.Title != null)
		{
			target.SetTitle(StringValue.Create(source.Title));
		}
		if (source.Enabled.HasValue)
		{
			target.SetEnabled(BoolConverter2.Create(source.Enabled.Value));
		}
		if (source.Mode.HasValue)
		{
			target.SetMode(EnumConverter<ViewMode>.Create((ViewMode)source.Mode.Value));
		}
		if (source.Label != null)
		{
			target.SetLabel(StringValue.Create(source.Label));
		}
		if (source.IsVisible.HasValue)
		{
			target.SetVisible(BoolConverter2.Create(source.IsVisible.Value));
		}
		if (source.Description != null)
		{
			target.SetDescription(StringValue.Create(source.Description));
		}
		if (source.IsLocked.HasValue)
		{
			target.SetLocked(BoolConverter2.Create(source.IsLocked.Value));
		}
		if (source.Path != null)
		{
			target.SetPath(StringValue.Create(source.Path));
		}
		if (source.Tag != null)
		{
			target.SetTag(StringValue.Create(source.Tag));
		}
		if (source.IsDefault.HasValue)
		{
			target.SetDefault(BoolConverter2.Create(source.IsDefault.Value));
		}
		if (source.Owner != null)
		{
			target.SetOwner(StringValue.Create(source.Owner));
		}
		if (source.Source != null)
		{
			target.SetSource(StringValue.Create(source.Source));
		}
		if (source.Target != null)
		{
			target.SetTarget(StringValue.Create(source.Target));
		}
	}

	/// <summary>
	/// Writes straight into DisplayOptions properties. Mode is cast to OrderKind, matching the
	/// ViewMode used on write.
	/// </summary>
	public static void ReadPictureFromWriter(SignatureLineModel source, DisplayOptions target)
	{
		if (source.TitleAttribute() != null && source.TitleAttribute().IsSet())
		{
			target.Title = source.TitleAttribute().GetValue();
		}
		if (source.EnabledAttribute() != null && source.EnabledAttribute().IsSet())
		{
			target.Enabled = source.EnabledAttribute().GetBoolean();
		}
		if (source.ModeAttribute() != null && source.ModeAttribute().IsSet())
		{
			target.Mode = (OrderKind)source.ModeAttribute().GetValue();
		}
		if (source.LabelAttribute() != null && source.LabelAttribute().IsSet())
		{
			target.Label = source.LabelAttribute().GetValue();
		}
		if (source.VisibleAttribute() != null && source.VisibleAttribute().IsSet())
		{
			target.IsVisible = source.VisibleAttribute().GetBoolean();
		}
		if (source.DescriptionAttribute() != null && source.DescriptionAttribute().IsSet())
		{
			target.Description = source.DescriptionAttribute().GetValue();
		}
		if (source.LockedAttribute() != null && source.LockedAttribute().IsSet())
		{
			target.IsLocked = source.LockedAttribute().GetBoolean();
		}
		if (source.PathAttribute() != null && source.PathAttribute().IsSet())
		{
			target.Path = source.PathAttribute().GetValue();
		}
		if (source.TagAttribute() != null && source.TagAttribute().IsSet())
		{
			target.Tag = source.TagAttribute().GetValue();
		}
		if (source.DefaultAttribute() != null && source.DefaultAttribute().IsSet())
		{
			target.IsDefault = source.DefaultAttribute().GetBoolean();
		}
		if (source.OwnerAttribute() != null && source.OwnerAttribute().IsSet())
		{
			target.Owner = source.OwnerAttribute().GetValue();
		}
		if (source.SourceAttribute() != null && source.SourceAttribute().IsSet())
		{
			target.Source = source.SourceAttribute().GetValue();
		}
		if (source.TargetAttribute() != null && source.TargetAttribute().IsSet())
		{
			target.Target = source.TargetAttribute().GetValue();
		}
	}

	/// <summary>
	/// ConnectionInfo is also read through properties. Level goes out as ViewMode and the rest as
	/// strings or a boolean.
	/// </summary>
	public static void CopySkewToWriter(ConnectionInfo source, SkewModel target)
	{
		if (source.Level.HasValue)
		{
			target.SetLevel(EnumConverter<ViewMode>.Create((ViewMode)source.Level.Value));
		}
		if (source.Name != null)
		{
			target.SetName(StringValue.Create(source.Name));
		}
		if (source.Host != null)
		{
			target.SetHost(StringValue.Create(source.Host));
		}
		if (source.Address != null)
		{
			target.SetAddress(StringValue.Create(source.Address));
		}
		if (source.IsEnabled.HasValue)
		{
			target.SetEnabled(BoolConverter2.Create(source.IsEnabled.Value));
		}
		if (source.Comment != null)
		{
			target.SetComment(StringValue.Create(source.Comment));
		}
	}

	/// <summary>
	/// Called from ReadShapeFromWriter for a skew child as well as on its own. It sets
	/// ConnectionInfo properties only for set attributes.
	/// </summary>
	public static void ReadSkewFromWriter(SkewModel source, ConnectionInfo target)
	{
		if (source.LevelAttribute() != null && source.LevelAttribute().IsSet())
		{
			target.Level = (OrderKind)source.LevelAttribute().GetValue();
		}
		if (source.NameAttribute() != null && source.NameAttribute().IsSet())
		{
			target.Name = source.NameAttribute().GetValue();
		}
		if (source.HostAttribute() != null && source.HostAttribute().IsSet())
		{
			target.Host = source.HostAttribute().GetValue();
		}
		if (source.AddressAttribute() != null && source.AddressAttribute().IsSet())
		{
			target.Address = source.AddressAttribute().GetValue();
		}
		if (source.EnabledAttribute() != null && source.EnabledAttribute().IsSet())
		{
			target.IsEnabled = source.EnabledAttribute().GetBoolean();
		}
		if (source.CommentAttribute() != null && source.CommentAttribute().IsSet())
		{
			target.Comment = source.CommentAttribute().GetValue();
		}
	}

	/// <summary>
	/// The shared writer behind every Convert…ToWriter method in this class, so any change here
	/// alters all five border pairs at once. Each of its twenty-seven attributes is written only
	/// when present.
	/// </summary>
	public static void CopyCommonShapeToWriter(BaseOptions source, CommonShapeElement target)
	{
		if (source.Weight() != null)
		{
			target.SetWeight(StringValue.Create(source.Weight()));
		}
		if (source.Color() != null)
		{
			target.SetColor(StringValue.Create(source.Color()));
		}
		if (source.Opacity() != null)
		{
			target.SetOpacity(StringValue.Create(source.Opacity()));
		}
		if (source.DashStyle() != null)
		{
			target.SetDashStyle(StringValue.Create(source.DashStyle()));
		}
		// The start and end arrows use the same three enum types (ArrowHeadStyle, TextLength and
		// Width2), so both ends have identical value sets.
		if (source.StartArrow().HasValue)
		{
			target.SetStartArrow(EnumConverter<ArrowHeadStyle>.Create((ArrowHeadStyle)source.StartArrow().Value));
		}
		if (source.StartArrowLength().HasValue)
		{
			target.SetStartArrowLength(EnumConverter<TextLength>.Create((TextLength)source.StartArrowLength().Value));
		}
		if (source.StartArrowWidth().HasValue)
		{
			target.SetStartArrowWidth(EnumConverter<Width2>.Create((Width2)source.StartArrowWidth().Value));
		}
		if (source.EndCap().HasValue)
		{
			target.SetEndCap(EnumConverter<MarkerShape>.Create((MarkerShape)source.EndCap().Value));
		}
		if (source.Mode().HasValue)
		{
			target.SetMode(EnumConverter<ViewMode>.Create((ViewMode)source.Mode().Value));
		}
		if (source.FillMode().HasValue)
		{
			target.SetFillMode(EnumConverter<FillType>.Create((FillType)source.FillMode().Value));
		}
		if (source.IsOn().HasValue)
		{
			target.SetOn(BoolConverter2.Create(source.IsOn().Value));
		}
		if (source.Source() != null)
		{
			target.SetSource(StringValue.Create(source.Source()));
		}
		if (source.IsShapeAligned().HasValue)
		{
			target.SetShapeAligned(BoolConverter2.Create(source.IsShapeAligned().Value));
		}
		if (source.AspectLimit().HasValue)
		{
			target.SetAspectLimit(EnumConverter<OperatorLimit>.Create((OperatorLimit)source.AspectLimit().Value));
		}
		if (source.ImageSize() != null)
		{
			target.SetImageSize(StringValue.Create(source.ImageSize()));
		}
		if (source.IsDashForced().HasValue)
		{
			target.SetDashForced(BoolConverter2.Create(source.IsDashForced().Value));
		}
		if (source.JoinStyle().HasValue)
		{
			target.SetJoinStyle(EnumConverter<LineJoin>.Create((LineJoin)source.JoinStyle().Value));
		}
		if (source.LineStyle().HasValue)
		{
			target.SetLineStyle(EnumConverter<CompoundLineStyle>.Create((CompoundLineStyle)source.LineStyle().Value));
		}
		if (source.MiterLimit().HasValue)
		{
			// MiterLimit is the only decimal attribute in this class, written through
			// DecimalConverter.
			target.SetMiterLimit(DecimalConverter.Create(source.MiterLimit().Value));
		}
		if (source.IsInsetPen().HasValue)
		{
			target.SetInsetPen(BoolConverter2.Create(source.IsInsetPen().Value));
		}
		if (source.SecondColor() != null)
		{
			target.SetSecondColor(StringValue.Create(source.SecondColor()));
		}
		if (source.Link() != null)
		{
			target.SetLink(StringValue.Create(source.Link()));
		}
		if (source.EndArrow().HasValue)
		{
			target.SetEndArrow(EnumConverter<ArrowHeadStyle>.Create((ArrowHeadStyle)source.EndArrow().Value));
		}
		if (source.EndArrowLength().HasValue)
		{
			target.SetEndArrowLength(EnumConverter<TextLength>.Create((TextLength)source.EndArrowLength().Value));
		}
		if (source.EndArrowWidth().HasValue)
		{
			target.SetEndArrowWidth(EnumConverter<Width2>.Create((Width2)source.EndArrowWidth().Value));
		}
		if (source.AlternateLink() != null)
		{
			target.SetAlternateLink(StringValue.Create(source.AlternateLink()));
		}
		if (source.Title() != null)
		{
			target.SetTitle(StringValue.Create(source.Title()));
		}
	}

	/// <summary>
	/// The shared reader behind every Convert…FromWriter method. Enum attributes come back through
	/// the read-side enums (Stage, BorderStyle2, LimitValue, CellAlignment and others) by numeric
	/// cast.
	/// </summary>
	public static void ReadCommonShapeFromWriter(CommonShapeElement source, BaseOptions target)
	{
		if (source.WeightAttribute() != null && source.WeightAttribute().IsSet())
		{
			target.SetWeight(source.WeightAttribute().GetValue());
		}
		if (source.ColorAttribute() != null && source.ColorAttribute().IsSet())
		{
			target.SetColor(source.ColorAttribute().GetValue());
		}
		if (source.OpacityAttribute() != null && source.OpacityAttribute().IsSet())
		{
			target.SetOpacity(source.OpacityAttribute().GetValue());
		}
		if (source.DashStyleAttribute() != null && source.DashStyleAttribute().IsSet())
		{
			target.SetDashStyle(source.DashStyleAttribute().GetValue());
		}
		if (source.StartArrowAttribute() != null && source.StartArrowAttribute().IsSet())
		{
			// StartArrow and EndArrow are both read as Stage, and their lengths and widths as
			// BorderStyle2 and LimitValue, mirroring the shared types used on write.
			target.SetStartArrow((Stage)source.StartArrowAttribute().GetValue());
		}
		if (source.StartArrowLengthAttribute() != null && source.StartArrowLengthAttribute().IsSet())
		{
			target.SetStartArrowLength((BorderStyle2)source.StartArrowLengthAttribute().GetValue());
		}
		if (source.StartArrowWidthAttribute() != null && source.StartArrowWidthAttribute().IsSet())
		{
			target.SetStartArrowWidth((LimitValue)source.StartArrowWidthAttribute().GetValue());
		}
		if (source.EndCapAttribute() != null && source.EndCapAttribute().IsSet())
		{
			target.SetEndCap((CellAlignment)source.EndCapAttribute().GetValue());
		}
		if (source.ModeAttribute() != null && source.ModeAttribute().IsSet())
		{
			target.SetMode((OrderKind)source.ModeAttribute().GetValue());
		}
		if (source.FillModeAttribute() != null && source.FillModeAttribute().IsSet())
		{
			target.SetFillMode((Index2)source.FillModeAttribute().GetValue());
		}
		if (source.OnAttribute() != null && source.OnAttribute().IsSet())
		{
			target.SetIsOn(source.OnAttribute().GetBoolean());
		}
		if (source.SourceAttribute() != null && source.SourceAttribute().IsSet())
		{
			target.SetSource(source.SourceAttribute().GetValue());
		}
		if (source.ShapeAlignedAttribute() != null && source.ShapeAlignedAttribute().IsSet())
		{
			target.SetIsShapeAligned(source.ShapeAlignedAttribute().GetBoolean());
		}
		if (source.AspectLimitAttribute() != null && source.AspectLimitAttribute().IsSet())
		{
			target.SetAspectLimit((Mode3e)source.AspectLimitAttribute().GetValue());
		}
		if (source.ImageSizeAttribute() != null && source.ImageSizeAttribute().IsSet())
		{
			target.SetImageSize(source.ImageSizeAttribute().GetValue());
		}
		if (source.DashForcedAttribute() != null && source.DashForcedAttribute().IsSet())
		{
			target.SetIsDashForced(source.DashForcedAttribute().GetBoolean());
		}
		if (source.JoinStyleAttribute() != null && source.JoinStyleAttribute().IsSet())
		{
			// JoinStyle, written as LineJoin, returns as Option; LineStyle, written as
			// CompoundLineStyle, returns as Shade2.
			target.SetJoinStyle((Option)source.JoinStyleAttribute().GetValue());
		}
		if (source.LineStyleAttribute() != null && source.LineStyleAttribute().IsSet())
		{
			target.SetLineStyle((Shade2)source.LineStyleAttribute().GetValue());
		}
		if (source.MiterLimitAttribute() != null && source.MiterLimitAttribute().IsSet())
		{
			// MiterLimit is passed on as GetValue returns it, with no cast.
			target.SetMiterLimit(source.MiterLimitAttribute().GetValue());
		}
		if (source.InsetPenAttribute() != null && source.InsetPenAttribute().IsSet())
		{
			target.SetIsInsetPen(source.InsetPenAttribute().GetBoolean());
		}
		if (source.SecondColorAttribute() != null && source.SecondColorAttribute().IsSet())
		{
			target.SetSecondColor(source.SecondColorAttribute().GetValue());
		}
		if (source.LinkAttribute() != null && source.LinkAttribute().IsSet())
		{
			target.SetLink(source.LinkAttribute().GetValue());
		}
		if (source.EndArrowAttribute() != null && source.EndArrowAttribute().IsSet())
		{
			target.SetEndArrow((Stage)source.EndArrowAttribute().GetValue());
		}
		if (source.EndArrowLengthAttribute() != null && source.EndArrowLengthAttribute().IsSet())
		{
			target.SetEndArrowLength((BorderStyle2)source.EndArrowLengthAttribute().GetValue());
		}
		if (source.EndArrowWidthAttribute() != null && source.EndArrowWidthAttribute().IsSet())
		{
			target.SetEndArrowWidth((LimitValue)source.EndArrowWidthAttribute().GetValue());
		}
		if (source.AlternateLinkAttribute() != null && source.AlternateLinkAttribute().IsSet())
		{
			target.SetAlternateLink(source.AlternateLinkAttribute().GetValue());
		}
		if (source.TitleAttribute() != null && source.TitleAttribute().IsSet())
		{
			target.SetTitle(source.TitleAttribute().GetValue());
		}
	}

	/// <summary>
	/// Routes this pair through the shared common-shape writer, like the other Convert…ToWriter
	/// methods.
	/// </summary>
	public static void ConvertDhToA51(DefaultHandler2 source, TopBorderTarget target)
	{
		CopyCommonShapeToWriter(source, target);
	}

	/// <summary>
	/// Routes the element back into the DefaultHandler2 through ReadCommonShapeFromWriter.
	/// </summary>
	public static void ConvertA51ToDh(TopBorderTarget source, DefaultHandler2 target)
	{
		ReadCommonShapeFromWriter(source, target);
	}
}
