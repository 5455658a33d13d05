/*
 * Provides the shared drawing sequence for barcode renderers. A canvas is built once and filled by
 * the subclass's ArrangeLayout, and MeasureLayout works out how much height and width is left for
 * the symbol. Draw runs DrawContent between calls to graphics.al and graphics.am. DrawContent
 * applies the style's fit mode, then draws the border, top label, bottom label and caption in a
 * fixed order, with the border and top label passing translation matrices to target.av for the
 * steps that follow. Subclasses supply ArrangeLayout and may override GetPatternRows,
 * FormatCodeText or any drawing step.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using Valrozo.Barcodes;
using Point = System.Drawing.Point;

internal abstract class BarcodeRendererBase : IDisposable
{
	internal BarcodeObject barcode;

	internal BarcodeLayout layout;

	private BarcodeCanvas2 canvas;

	/// <summary>
	/// PrepareCanvas calls this once per canvas, with the new canvas and the shared layout, and
	/// does not use its return value.
	/// </summary>
	internal abstract BarcodeCanvas2 ArrangeLayout(BarcodeCanvas2 target, BarcodeLayout targetLayout);

	private Point origin = default(Point);

	/// <summary>
	/// Stays at -1 until a caller sets ScaleFactor.
	/// </summary>
	private float scaleFactor = -1f;

	internal BarcodeRendererBase(BarcodeObject barcodeObject)
	{
		barcode = barcodeObject;
		layout = new BarcodeLayout(barcodeObject);
	}

	public void Dispose()
	{
		// The field is cleared before the old canvas is disposed, so even if that Dispose throws,
		// the renderer keeps no reference to it and the next PrepareCanvas builds a new one.
		IDisposable disposable = canvas;
		try
		{
			canvas = null;
		}
		finally
		{
			if (disposable != null)
			{
				disposable.Dispose();
			}
		}
	}

	internal virtual Point Origin
	{
		get
		{
			return origin;
		}
		set
		{
			origin = value;
		}
	}

	internal virtual float ScaleFactor
	{
		get
		{
			return scaleFactor;
		}
		set
		{
			scaleFactor = value;
		}
	}

	internal BarcodeLayout PrepareCanvas(RenderContext context, Point position)
	{
		// The canvas is built and arranged only on the first call after construction or Dispose;
		// later calls reuse it and return the same layout without calling ArrangeLayout again.
		if (canvas == null)
		{
			canvas = context.b().aj();
			ArrangeLayout(canvas, layout);
		}
		return layout;
	}

	internal virtual void Draw(RenderContext context, Point position)
	{
		PrepareCanvas(context, position);
		context.c(new RenderRequest(canvas, layout));
		BarcodeCanvas graphics = context.b();
		DrawOperation operation = new DrawOperation(canvas, barcode, layout, graphics, position);
		// The value from graphics.al is kept so that the finally block hands it to graphics.am
		// whether DrawContent returns or throws.
		object state = graphics.al();
		context.d(operation);
		// Rotation is skipped whenever operation.a() returns true after context.d has received the
		// operation.
		if (!operation.a())
		{
			ApplyRotation(graphics, position);
		}
		try
		{
			DrawContent(graphics, canvas, layout);
		}
		catch (Exception ex)
		{
			// Exceptions from DrawContent never leave Draw: they are passed on, with the exception
			// object, only when b<LibraryNameProvider>.d() returns true, and are dropped
			// otherwise.
			if (b<LibraryNameProvider>.d())
			{
				b<LibraryNameProvider>.ald("{119E6B6F-413C-41CC-A948-BBE9DC975215}", "131", ex);
			}
		}
		finally
		{
			graphics.am(state);
		}
	}

	internal virtual IEnumerable<string> GetPatternRows()
	{
		// BitPatternRenderer.ArrangeLayout enumerates this result with foreach, so its subclasses
		// must override it, because a null result throws NullReferenceException there.
		return null;
	}

	private void ApplyRotation(BarcodeCanvas graphics, Point position)
	{
		RotationAngle angle = barcode.BarcodeStyle.RotationAngle;
		// Every angle calls graphics.an with the draw position. Only 90, 180 and 270 degrees add a
		// graphics.ao call with that angle, and Degree0 or any unlisted value gets the an call
		// alone.
		switch (angle)
		{
		case RotationAngle.Degree90:
			graphics.an(position.X, position.Y);
			graphics.ao(90f);
			break;
		case RotationAngle.Degree180:
			graphics.an(position.X, position.Y);
			graphics.ao(180f);
			break;
		case RotationAngle.Degree270:
			graphics.an(position.X, position.Y);
			graphics.ao(270f);
			break;
		case RotationAngle.Degree0:
		default:
			graphics.an(position.X, position.Y);
			break;
		}
	}

	internal void DrawThirdsGuides(BarcodeCanvas graphics, BarcodeCanvas2 target, BarcodeLayout targetLayout)
	{
		// Draws only when ValidationGate.IsValid() returns false. It draws two red lines of width
		// 2 at one and two thirds of Bottom + Top, so Top 10 and Bottom 100 put them at y 36.7 and
		// 73.3.
		if (!ValidationGate.IsValid())
		{
			RectangleF bounds = target.ay();
			graphics.ak(Color.Red, 2f, bounds.Left + 1f, (bounds.Bottom + bounds.Top) / 3f, bounds.Right + 1f, (bounds.Bottom + bounds.Top) / 3f);
			graphics.ak(Color.Red, 2f, bounds.Left + 1f, (bounds.Bottom + bounds.Top) * 2f / 3f, bounds.Right + 1f, (bounds.Bottom + bounds.Top) * 2f / 3f);
		}
	}

	internal virtual void MeasureLayout(BarcodeCanvas2 target, BarcodeLayout targetLayout)
	{
		// Content, symbol and pixel sizes all start from the canvas bounds given by target.ay(),
		// converted through BarcodeLayout.ToRectangle.
		targetLayout.SetContentBounds(BarcodeLayout.ToRectangle(target.ay()));
		targetLayout.SetSymbolBounds(targetLayout.GetContentBounds());
		targetLayout.SetPixelWidth(targetLayout.GetContentBounds().Width);
		targetLayout.SetPixelHeight(targetLayout.GetContentBounds().Height);
		// Starts from the full height and width and removes each visible element. With a height of
		// 200, a top label of 20 plus 5 spacing, text of 15 plus 3 spacing and margins converting
		// to 10, 147 remains.
		float availableHeight = targetLayout.ComputeHeight();
		float availableWidth = targetLayout.GetImageWidth();
		if (barcode.BarcodeStyle.TopLabel.Visible)
		{
			availableHeight -= targetLayout.GetTopLabelHeight();
			availableHeight -= targetLayout.GetTopLabelSpace();
		}
		if (barcode.BarcodeStyle.BottomLabel.Visible)
		{
			availableHeight -= targetLayout.GetBottomLabelHeight();
			availableHeight -= targetLayout.GetBottomLabelSpace();
		}
		if (barcode.BarcodeStyle.TextVisible)
		{
			availableHeight -= targetLayout.GetTextHeight();
			availableHeight -= targetLayout.GetTextSpace();
		}
		// Margins are subtracted whatever else is visible, after passing through ToHeightPixels
		// and ToWidthPixels.
		availableHeight -= targetLayout.ToHeightPixels(barcode.BarcodeStyle.Margins.Top + barcode.BarcodeStyle.Margins.Bottom);
		availableWidth -= targetLayout.ToWidthPixels(barcode.BarcodeStyle.Margins.Left + barcode.BarcodeStyle.Margins.Right);
		if (barcode.BarcodeStyle.Border.Visible)
		{
			// Border top and bottom are subtracted from the height, and border left and right from
			// the width. Both sides use the thickness values.
			availableHeight -= targetLayout.GetBorderTop() + targetLayout.GetBorderBottom() + targetLayout.GetBorderThicknessTop() + targetLayout.GetBorderThicknessBottom();
			availableWidth -= targetLayout.GetBorderLeft() + targetLayout.GetBorderRight() + targetLayout.GetBorderThicknessLeft() + targetLayout.GetBorderThicknessRight();
		}
		// The remaining height goes to SetWidthFactor and the remaining width to SetHeightFactor.
		// No clamp is applied, so either value can reach zero or below.
		targetLayout.SetWidthFactor(availableHeight);
		targetLayout.SetHeightFactor(availableWidth);
	}

	internal virtual void DrawContent(BarcodeCanvas graphics, BarcodeCanvas2 target, BarcodeLayout targetLayout)
	{
		Color backgroundColor = barcode.BarcodeStyle.BackgroundColor;
		// The fill uses layout.ComputeImageBounds() from the field rather than targetLayout; Draw
		// passes the same object for both.
		if (!backgroundColor.IsEmpty)
		{
			graphics.ap(barcode.BarcodeStyle.BackgroundColor, (RectangleF)layout.ComputeImageBounds());
		}
		float ratioWidth = targetLayout.GetScaleRatioWidth();
		float ratioHeight = targetLayout.GetScaleRatioHeight();
		float fitRatio;
		// None, Flow and any unlisted mode leave the canvas unscaled. Each scaling branch uses 1
		// in place of a zero or negative ratio, then resets the symbol bounds from target.ay().
		switch (barcode.BarcodeStyle.ImageFitMode)
		{
		case ImageFitMode.None:
		case ImageFitMode.Flow:
		default:
			break;
		case ImageFitMode.FitWidth:
			fitRatio = ((ratioWidth > 0f) ? ratioWidth : 1f);
			Scale(targetLayout, target, fitRatio, 1f);
			targetLayout.SetSymbolBounds(BarcodeLayout.ToRectangle(target.ay()));
			break;
		case ImageFitMode.FitHeight:
			fitRatio = ((ratioHeight > 0f) ? ratioHeight : 1f);
			Scale(targetLayout, target, 1f, fitRatio);
			targetLayout.SetSymbolBounds(BarcodeLayout.ToRectangle(target.ay()));
			break;
		case ImageFitMode.BestFit:
			// Both axes take the smaller ratio: width 2 and height 1.5 give 1.5 and 1.5. If the
			// smaller ratio is zero or below, as with width 2 and height 0, both axes fall back to
			// 1.
			fitRatio = Math.Min(ratioHeight, ratioWidth);
			fitRatio = ((fitRatio > 0f) ? fitRatio : 1f);
			Scale(targetLayout, target, fitRatio, fitRatio);
			targetLayout.SetSymbolBounds(BarcodeLayout.ToRectangle(target.ay()));
			break;
		case ImageFitMode.FitWidthHeight:
			// Unlike BestFit, each axis falls back to 1 on its own, so width 2 and height 0 scale
			// by 2 and 1.
			fitRatio = ((ratioWidth > 0f) ? ratioWidth : 1f);
			float fitRatioHeight = ((ratioHeight > 0f) ? ratioHeight : 1f);
			Scale(targetLayout, target, fitRatio, fitRatioHeight);
			targetLayout.SetSymbolBounds(BarcodeLayout.ToRectangle(target.ay()));
			break;
		}
		// DrawBorder and DrawTopLabel each end by passing a translation to target.av, so
		// reordering these calls changes which offsets precede each later drawing step.
		Translate(target, targetLayout, targetLayout.GetMarginOrigin().X, targetLayout.GetMarginOrigin().Y);
		this.DrawBorder(graphics, target, targetLayout);
		this.DrawTopLabel(graphics, target, targetLayout);
		this.DrawBottomLabel(graphics, target, targetLayout);
		Color foreColor = barcode.BarcodeStyle.ForeColor;
		// target.a0 receives the fore color only when it is set, and only after the labels have
		// been drawn.
		if (!foreColor.IsEmpty)
		{
			target.a0(barcode.BarcodeStyle.ForeColor);
		}
		this.DrawCaption(graphics, target, targetLayout);
		this.DrawThirdsGuides(graphics, target, targetLayout);
	}

	internal virtual string FormatCodeText(string code)
	{
		return code;
	}

	internal virtual void DrawCaption(BarcodeCanvas graphics, BarcodeCanvas2 target, BarcodeLayout targetLayout)
	{
		// DrawPrimaryText repeats the TextVisible check, so a direct call to it is also guarded.
		if (barcode.BarcodeStyle.TextVisible)
		{
			this.DrawPrimaryText(graphics, target, targetLayout);
		}
	}

	internal virtual void DrawBorder(BarcodeCanvas graphics, BarcodeCanvas2 target, BarcodeLayout targetLayout)
	{
		if (!barcode.BarcodeStyle.Border.Visible)
		{
			return;
		}
		RectangleF bounds = target.ay();
		float leftThickness = targetLayout.GetBorderThicknessLeft();
		// The left thickness comes from targetLayout and the other three from the layout field;
		// Draw passes the same object for both.
		float topThickness = layout.GetBorderThicknessTop();
		float rightThickness = layout.GetBorderThicknessRight();
		float bottomThickness = layout.GetBorderThicknessBottom();
		float verticalExtra = targetLayout.GetBorderTop() + targetLayout.GetBorderBottom() + bottomThickness + topThickness;
		float horizontalExtra = targetLayout.GetBorderLeft() + targetLayout.GetBorderRight() + leftThickness + rightThickness;
		// The frame adds border spacing and thickness on each side. Bounds of 100 by 50, with
		// spacing 2 and thickness 1 per side, give 106 by 56 before the label and text heights are
		// added.
		float width = bounds.Width + horizontalExtra;
		float height = bounds.Height + verticalExtra;
		if (barcode.BarcodeStyle.TopLabel.Visible)
		{
			height += targetLayout.GetTopLabelHeight() + targetLayout.GetTopLabelSpace();
		}
		if (barcode.BarcodeStyle.BottomLabel.Visible)
		{
			height += targetLayout.GetBottomLabelHeight() + targetLayout.GetBottomLabelSpace();
		}
		if (barcode.BarcodeStyle.TextVisible)
		{
			height += targetLayout.GetTextSpace() + targetLayout.GetTextHeight();
		}
		// Each side is drawn only when the style's thickness for it is non-zero, and each line
		// sits half its thickness inside the frame edge: left thickness 4 at bounds.X 10 gives x
		// 12.
		if (barcode.BarcodeStyle.Border.Thickness.Left != 0f)
		{
			graphics.ak(barcode.BarcodeStyle.Border.Color, leftThickness, bounds.X + leftThickness / 2f, bounds.Y, bounds.X + leftThickness / 2f, bounds.Y + height);
		}
		if (barcode.BarcodeStyle.Border.Thickness.Top != 0f)
		{
			graphics.ak(barcode.BarcodeStyle.Border.Color, topThickness, bounds.X, bounds.Y + topThickness / 2f, bounds.X + width, bounds.Y + topThickness / 2f);
		}
		if (barcode.BarcodeStyle.Border.Thickness.Right != 0f)
		{
			graphics.ak(barcode.BarcodeStyle.Border.Color, rightThickness, bounds.X + width - rightThickness / 2f, bounds.Y, bounds.X + width - rightThickness / 2f, bounds.Y + height);
		}
		if (barcode.BarcodeStyle.Border.Thickness.Bottom != 0f)
		{
			graphics.ak(barcode.BarcodeStyle.Border.Color, bottomThickness, bounds.X, bounds.Y + height - bottomThickness / 2f, bounds.X + width, bounds.Y + height - bottomThickness / 2f);
		}
		// Later drawing is offset by the left and top spacing plus thickness, which is 3 and 3 in
		// the example above.
		Translate(target, targetLayout, (double)(targetLayout.GetBorderLeft() + targetLayout.GetBorderThicknessLeft()), (double)(targetLayout.GetBorderTop() + targetLayout.GetBorderThicknessTop()));
	}

	internal virtual void DrawPrimaryText(BarcodeCanvas graphics, BarcodeCanvas2 target, BarcodeLayout targetLayout)
	{
		if (barcode.BarcodeStyle.TextVisible)
		{
			RectangleF bounds = target.ay();
			// The caption box has the canvas width and starts below the bounds by the text
			// spacing: Y 0, height 80 and spacing 4 put it at y 84.
			RectangleF textBounds = new RectangleF(bounds.X, bounds.Y + bounds.Height + targetLayout.GetTextSpace(), bounds.Width, (float)targetLayout.GetTextHeight());
			using (StringFormat format = new StringFormat())
			{
				format.Alignment = barcode.BarcodeStyle.TextAlignment;
				graphics.@as(FormatCodeText(barcode.Code), barcode.BarcodeStyle.TextFont, barcode.BarcodeStyle.TextColor, textBounds, format);
			}
		}
	}

	internal virtual void DrawBottomLabel(BarcodeCanvas graphics, BarcodeCanvas2 target, BarcodeLayout targetLayout)
	{
		if (barcode.BarcodeStyle.BottomLabel.Visible)
		{
			RectangleF bounds = target.ay();
			// The label spans the canvas width at the point GetTextAnchor derives from the bounds;
			// unlike DrawTopLabel, it passes no translation afterwards.
			PointF anchor = targetLayout.GetTextAnchor(bounds);
			RectangleF labelBounds = new RectangleF(anchor.X, anchor.Y, bounds.Width, (float)targetLayout.GetBottomLabelHeight());
			using (StringFormat format = new StringFormat())
			{
				format.Alignment = barcode.BarcodeStyle.BottomLabel.TextAlignment;
				graphics.@as(barcode.BarcodeStyle.BottomLabel.Text, barcode.BarcodeStyle.BottomLabel.Font, barcode.BarcodeStyle.BottomLabel.ForeColor, labelBounds, format);
			}
		}
	}

	internal virtual void DrawTopLabel(BarcodeCanvas graphics, BarcodeCanvas2 target, BarcodeLayout targetLayout)
	{
		if (barcode.BarcodeStyle.TopLabel.Visible)
		{
			RectangleF bounds = target.ay();
			// The anchor comes from GetBaseOrigin rather than from the canvas bounds.
			PointF anchor = targetLayout.GetBaseOrigin();
			RectangleF labelBounds = new RectangleF(anchor.X, anchor.Y, bounds.Width, (float)targetLayout.GetTopLabelHeight());
			using (StringFormat format = new StringFormat())
			{
				format.Alignment = barcode.BarcodeStyle.TopLabel.TextAlignment;
				graphics.@as(barcode.BarcodeStyle.TopLabel.Text, barcode.BarcodeStyle.TopLabel.Font, barcode.BarcodeStyle.TopLabel.ForeColor, labelBounds, format);
			}
			// The shift after the top label uses the top label height and its spacing.
			Translate(target, targetLayout, 0.0, (double)(targetLayout.GetTopLabelHeight() + targetLayout.GetTopLabelSpace()));
		}
	}

	private static void Translate(BarcodeCanvas2 target, BarcodeLayout targetLayout, double offsetX, double offsetY)
	{
		// The elements (1, 0, 0, 1, dx, dy) form a pure translation. The offsets are narrowed to
		// float, and the matrix is disposed after target.av.
		using (Matrix matrix = new Matrix(1f, 0f, 0f, 1f, (float)offsetX, (float)offsetY))
		{
			target.av(matrix);
		}
	}

	private static void Scale(BarcodeLayout targetLayout, BarcodeCanvas2 target, float scaleX, float scaleY)
	{
		// A new Matrix is the identity, so after Scale it holds only the two scale factors.
		using (Matrix matrix = new Matrix())
		{
			matrix.Scale(scaleX, scaleY);
			target.av(matrix);
		}
	}
}
