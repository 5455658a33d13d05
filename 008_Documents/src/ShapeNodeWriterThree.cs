/// <summary>
/// Copies border and wrap settings between the style value holders and their models in both
/// directions. The four border pairs share one Write and one Read, reached by casting the holder to
/// StyleValues and the model to StyleTarget. The wrap pair has its own code for four enum values.
/// Each direction copies only values that are present, so anything unset stays as it was on the
/// receiving side.
/// </summary>
internal class ShapeNodeWriterThree
{
	public static void Write(StyleSource A_0, AnchorLockModel A_1)
	{
	}

	public static void Read(AnchorLockModel A_0, StyleSource A_1)
	{
	}

	public static void Write(StyleValues A_0, StyleTarget A_1)
	{
		// Each nullable value is converted to its model form and set only when present; a null
		// makes no call on the target.
		bool? flag = A_0.GetFlag();
		if (flag.HasValue)
		{
			A_1.a(BoolConverter2.a(flag.Value));
		}
		CellStep? style = A_0.GetStyle();
		if (style.HasValue)
		{
			// CellStep and LineStyle are different enums, so this cast maps by underlying number,
			// not by member name; the wrap pair casts the same way.
			A_1.a(EnumConverter<LineStyle>.b((LineStyle)style.Value));
		}
		long? size = A_0.GetSize();
		if (size.HasValue)
		{
			A_1.a(LongConverter.a(size.Value));
		}
	}

	public static void Read(StyleTarget A_0, StyleValues A_1)
	{
		// A value is copied only when the model object exists and HasValueCore reports a value.
		// Each getter is called again after its null check.
		if (A_0.b() != null && A_0.b().HasValueCore())
		{
			A_1.SetFlag(A_0.b().b());
		}
		if (A_0.c() != null && A_0.c().HasValueCore())
		{
			A_1.SetStyle((CellStep)A_0.c().a());
		}
		if (A_0.a() != null && A_0.a().HasValueCore())
		{
			A_1.SetSize(A_0.a().a());
		}
	}

	/// <summary>
	/// The typed overloads add only the casts, so each holder type reaches the shared pair only
	/// with its own border model.
	/// </summary>
	public static void Write(TextStyleValues A_0, BorderBottomModel A_1)
	{
		ShapeNodeWriterThree.Write((StyleValues)A_0, (StyleTarget)A_1);
	}

	public static void Read(BorderBottomModel A_0, TextStyleValues A_1)
	{
		ShapeNodeWriterThree.Read((StyleTarget)A_0, (StyleValues)A_1);
	}

	public static void Write(BoxStyleValues A_0, BorderLeftModel A_1)
	{
		ShapeNodeWriterThree.Write((StyleValues)A_0, (StyleTarget)A_1);
	}

	public static void Read(BorderLeftModel A_0, BoxStyleValues A_1)
	{
		ShapeNodeWriterThree.Read((StyleTarget)A_0, (StyleValues)A_1);
	}

	public static void Write(FrameStyleValues A_0, BorderRightModel A_1)
	{
		ShapeNodeWriterThree.Write((StyleValues)A_0, (StyleTarget)A_1);
	}

	public static void Read(BorderRightModel A_0, FrameStyleValues A_1)
	{
		ShapeNodeWriterThree.Read((StyleTarget)A_0, (StyleValues)A_1);
	}

	public static void Write(FullStyleValues A_0, WrapModel A_1)
	{
		Mode3f? anchor = A_0.b();
		if (anchor.HasValue)
		{
			A_1.a(EnumConverter<AnchorBase>.b((AnchorBase)anchor.Value));
		}
		ThreeStepKind? reference = A_0.c();
		if (reference.HasValue)
		{
			A_1.a(EnumConverter<ReferenceFrame>.b((ReferenceFrame)reference.Value));
		}
		PrintStep? side = A_0.a();
		if (side.HasValue)
		{
			A_1.a(EnumConverter<Side>.b((Side)side.Value));
		}
		Level7? wrap = A_0.d();
		if (wrap.HasValue)
		{
			A_1.a(EnumConverter<WrapMode>.b((WrapMode)wrap.Value));
		}
	}

	public static void Read(WrapModel A_0, FullStyleValues A_1)
	{
		if (A_0.b() != null && A_0.b().HasValueCore())
		{
			A_1.a((Mode3f)A_0.b().a());
		}
		if (A_0.c() != null && A_0.c().HasValueCore())
		{
			A_1.a((ThreeStepKind)A_0.c().a());
		}
		// The side is read from g(), while the other three are read through b(), c() and a(). Each
		// is cast back to its holder enum by number.
		if (A_0.g() != null && A_0.g().HasValueCore())
		{
			A_1.a((PrintStep)A_0.g().a());
		}
		if (A_0.a() != null && A_0.a().HasValueCore())
		{
			A_1.a((Level7)A_0.a().a());
		}
	}

	public static void Write(FontStyleValues A_0, BorderTopModel A_1)
	{
		ShapeNodeWriterThree.Write((StyleValues)A_0, (StyleTarget)A_1);
	}

	public static void Read(BorderTopModel A_0, FontStyleValues A_1)
	{
		ShapeNodeWriterThree.Read((StyleTarget)A_0, (StyleValues)A_1);
	}

	// The Write and Read pairs under the converters' letter.
	public static void a(StyleSource A_0, AnchorLockModel A_1) { Write(A_0, A_1); }

	public static void a(AnchorLockModel A_0, StyleSource A_1) { Read(A_0, A_1); }

	public static void a(TextStyleValues A_0, BorderBottomModel A_1) { Write(A_0, A_1); }

	public static void a(BorderBottomModel A_0, TextStyleValues A_1) { Read(A_0, A_1); }

	public static void a(BoxStyleValues A_0, BorderLeftModel A_1) { Write(A_0, A_1); }

	public static void a(BorderLeftModel A_0, BoxStyleValues A_1) { Read(A_0, A_1); }

	public static void a(FrameStyleValues A_0, BorderRightModel A_1) { Write(A_0, A_1); }

	public static void a(BorderRightModel A_0, FrameStyleValues A_1) { Read(A_0, A_1); }

	public static void a(FullStyleValues A_0, WrapModel A_1) { Write(A_0, A_1); }

	public static void a(WrapModel A_0, FullStyleValues A_1) { Read(A_0, A_1); }

	public static void a(FontStyleValues A_0, BorderTopModel A_1) { Write(A_0, A_1); }

	public static void a(BorderTopModel A_0, FontStyleValues A_1) { Read(A_0, A_1); }
}
