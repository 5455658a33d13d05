/*
 * Converts between the spreadsheet model and its XML element tree for columns, page breaks,
 * comments with their authors and text styling, and conditional formatting. Most Write methods
 * fill an element from a model and set an attribute only for a non-null model value. The Read
 * methods copy an attribute only when it is present and has a value. Collection methods create one
 * child element or model per item and hand it to the single-item converters, so data flows from
 * the collection level down to the attributes. Column indices shift by one between the two sides,
 * column runs are merged on write and split into single columns on read, and comment author names
 * are pooled into a shared list referenced by index.
 */
using System;
using System.Collections.Generic;
using Valrozo.Documents.Spreadsheets;

internal partial class SheetXmlConverter
{
    /// <summary>
    /// Copies each non-null column property onto the element; a property left null on the model
    /// leaves that attribute of the element untouched. Min and Max are raised by one on the way
    /// out: a model with Min 0 and Max 2 yields an element with Min 1 and Max 3, matching the one
    /// subtracted in ReadColumn.
    /// </summary>
    public static void WriteColumn(Column from, ColumnElement toCols)
    {
        if (from.BestFit != null)
        {
            toCols.BestFit = BoolValue.FromBoolean(from.BestFit.Value);
        }
        if (from.Collapsed != null)
        {
            toCols.Collapsed = BoolValue.FromBoolean(from.Collapsed.Value);
        }
        if (from.CustomWidth != null)
        {
            toCols.CustomWidth = BoolValue.FromBoolean(from.CustomWidth.Value);
        }
        if (from.Hidden != null)
        {
            toCols.Hidden = BoolValue.FromBoolean(from.Hidden.Value);
        }
        if (from.Max != null)
        {
            toCols.Max = UIntValue.FromUInt32((UInt32)(from.Max.Value + 1));
        }
        if (from.Min != null)
        {
            toCols.Min = UIntValue.FromUInt32((UInt32)(from.Min.Value + 1));
        }
        if (from.OutlineLevel != null)
        {
            toCols.OutlineLevel = ByteValue.FromByte(from.OutlineLevel.Value);
        }
        if (from.Phonetic != null)
        {
            toCols.Phonetic = BoolValue.FromBoolean(from.Phonetic.Value);
        }
        if (from.StyleIndex != null)
        {
            toCols.Style = UIntValue.FromUInt32((UInt32)from.StyleIndex.Value);
        }
        if (from.Width != null)
        {
            toCols.Width = DoubleValue2.FromDouble(from.Width.Value);
        }
    }
    /// <summary>
    /// Mirrors WriteColumn: each attribute is copied only when its wrapper exists and carries a
    /// value. Min and Max are lowered by one, so an element range of 1 to 3 becomes model columns 0
    /// to 2.
    /// </summary>
    public static void ReadColumn(ColumnElement fromCols, Column toCol)
    {
        if(fromCols.BestFit != null && fromCols.BestFit.HasValue)
        {
            toCol.BestFit = fromCols.BestFit.Value;
        }
        if (fromCols.Collapsed != null && fromCols.Collapsed.HasValue)
        {
            toCol.Collapsed = fromCols.Collapsed.Value;
        }
        if (fromCols.CustomWidth != null && fromCols.CustomWidth.HasValue)
        {
            toCol.CustomWidth = fromCols.CustomWidth.Value;
        }
        if (fromCols.Hidden != null && fromCols.Hidden.HasValue)
        {
            toCol.Hidden = fromCols.Hidden.Value;
        }
        if (fromCols.Max != null && fromCols.Max.HasValue)
        {
            toCol.Max = (Int32)(fromCols.Max.Value - 1);
        }
        if (fromCols.Min != null && fromCols.Min.HasValue)
        {
            toCol.Min = (Int32)(fromCols.Min.Value - 1);
        }
        if (fromCols.Phonetic != null && fromCols.Phonetic.HasValue)
        {
            toCol.Phonetic = fromCols.Phonetic.Value;
        }
        if (fromCols.Style != null && fromCols.Style.HasValue)
        {
            toCol.StyleIndex = (Int32)fromCols.Style.Value;
        }
        if (fromCols.Width != null && fromCols.Width.HasValue)
        {
            toCol.Width = fromCols.Width.Value;
        }
    }
    /// <summary>
    /// Column breaks share the page-break base type, so both directions upcast and reuse the
    /// general page-break converter overloads.
    /// </summary>
    public static void WritePageBreaks(PageBreaks from, ColBreaksElement to)
    {
        WritePageBreaks(from, (PageBreakBase)to);
    }

    public static void ReadPageBreaks(ColBreaksElement from, PageBreaks to)
    {
        ReadPageBreaks((PageBreakBase)from, to);
    }

    /// <summary>
    /// Walks the models in the order VisitColumns yields them and emits one element per run of
    /// same-format models. previous holds the first model of the current run and col the element
    /// written for it, so each later model is compared with the run's first model, not its
    /// immediate neighbour. A merged model only adds one to col.Max, so the element covers the
    /// right columns when the visited models sit at consecutive indices: same-format models at
    /// columns 4, 5 and 6 give one element with Min 5 and Max 7.
    /// </summary>
    public static void WriteColumns(Columns from, ColumnsContainer to, ExcelWritingContext context)
    {
        Column previous = null;
        Column columnModel = null;
        ColumnElement col = null;
        foreach (var colModel in from.VisitColumns())
        {
            columnModel = colModel;
            if (columnModel == null)
            {
                // A null entry is skipped without ending the current run, so a same-format model
                // after a null is still merged.
                continue;
            }
            if (previous != null)
            {
                // 连续两列如果模型和格式相同,则合并
                if (columnModel.IsSameFormat(previous))
                {
                    // Requires the run's first model to have had a Max, so that WriteColumn set
                    // col.Max.
                    col.Max = UIntValue.FromUInt32(col.Max.Value + 1);
                    continue;
                }
                // A format change starts a new run: the element is filled and styled before it is
                // appended. previous and col then move to the new model so later comparisons use
                // it.
                var newCol = new ColumnElement();
                WriteColumn(columnModel, newCol);
                context.ApplyColumnStyle(columnModel, newCol);
                to.Append(newCol);
                col = newCol;
                previous = columnModel;
                continue;
            }

            // Only the first non-null model reaches this point, because previous is set at its end
            // and never reset.
            var first = new ColumnElement();
            to.Append(first);
            WriteColumn(columnModel, first);
            // ApplyColumnStyle runs after WriteColumn, so where both set the same attribute the
            // context's value is the one kept.
            context.ApplyColumnStyle(columnModel, first);
            col = first;
            previous = columnModel;
        }
    }
    /// <summary>
    /// Expands each col element back into one model per column, the inverse of the merging in
    /// WriteColumns. Children other than col are ignored, and an element missing either Min or Max
    /// produces no model. After ReadColumn lowers the bounds, an element spanning 3 to 5 becomes
    /// model range 2 to 4, and the loop adds three models with Min and Max both 2, then 3, then 4.
    /// </summary>
    public static void ReadColumns(ColumnsContainer from, Columns toModels)
    {
        foreach (var oCol in from.ChildElements)
        {
            switch (oCol.LocalName)
            {
                case "col":
                    var model = new Column();
                    ReadColumn((ColumnElement)oCol, model);
                    // 断开各个模型的连接
                    if (model.Min != null && model.Max != null)
                    {
                        // A single-column range is added as is; if Min exceeds Max, the loop body
                        // never runs and nothing is added for that element.
                        if (model.Min.Value != model.Max.Value)
                        {
                            for (int i = model.Min.Value; i <= model.Max.Value; i++)
                            {
                                var newModel = new Column();
                                // Each expanded model starts as a copy of the range model, and its
                                // bounds are then narrowed to the one column i.
                                CopyColumn(model, newModel);
                                newModel.Max = newModel.Min = i;
                                toModels.Add(newModel);
                            }
                        }
                        else
                            toModels.Add(model);
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Sets the scalar attributes first, then creates the properties and text children only when
    /// the model has them. Each child element is attached to the comment before it is filled, and
    /// the filled object is the one the comment holds.
    /// </summary>
    public static void WriteComment(Comment from, CommentElement toComment)
    {
        if (from.AuthorId != null)
        {
            toComment.AuthorId = UIntValue.FromUInt32(from.AuthorId.Value);
        }
        if (from.Guid != null)
        {
            toComment.Guid = StringValue.FromString(from.Guid);
        }
        if (from.Reference != null)
        {
            toComment.Reference = StringValue.FromString(from.Reference);
        }
        if (from.ShapeId != null)
        {
            toComment.ShapeId = UIntValue.FromUInt32(from.ShapeId.Value);
        }
        if (from.CommentProperties != null)
        {
            var commentProperties = new CommentPropertiesElement();
            toComment.CommentProperties = commentProperties;
            WriteCommentProperties(from.CommentProperties, commentProperties);

        }

        if (from.CommentText != null)
        {
            var commentText = new RichTextElement();
            toComment.CommentText = commentText;
            WriteRichText(from.CommentText, commentText);
        }
    }

    /// <summary>
    /// Attributes are copied when present, then children are matched by local name, so their order
    /// in the XML does not matter. If a child name repeats, the later one replaces the model built
    /// from the earlier one. The exporter is passed through only for reading rich text runs.
    /// </summary>
    public static void ReadComment(CommentElement from, Comment toModel, SpreadsheetExporter exporter)
    {
        if (from.AuthorId != null && from.AuthorId.HasValue)
        {
            toModel.AuthorId = from.AuthorId.Value;
        }
        if (from.Guid != null && from.Guid.HasValue)
        {
            toModel.Guid = from.Guid.Value;
        }
        if (from.Reference != null && from.Reference.HasValue)
        {
            toModel.Reference = from.Reference.Value;
        }
        if (from.ShapeId != null && from.ShapeId.HasValue)
        {
            toModel.ShapeId = from.ShapeId.Value;
        }

        foreach (var child in from.ChildElements)
        {
            switch (child.LocalName)
            {
                case "commentPr":
                    toModel.CommentProperties = new TextStyle();
                    ReadCommentProperties((CommentPropertiesElement)child, toModel.CommentProperties);
                    break;
                case "text":
                    toModel.CommentText = new RichText();
                    ReadRichText((RichTextElement)child, toModel.CommentText, exporter);
                    break;
            }
        }
    }

    /// <summary>
    /// Writes one comment element per non-null model without touching author names or ids;
    /// WriteCommentAuthors is the variant that also builds the author list.
    /// </summary>
    public static void WriteComments(Comments from, CommentListElement to)
    {
        foreach (var comment in from)
        {
            if (comment == null)
            {
                continue;
            }
            var newComment = new CommentElement();
            to.Append(newComment);
            WriteComment(comment, newComment);
        }
    }

    /// <summary>
    /// Only comment children become models, added in document order. AuthorId stays numeric here
    /// and is turned into a name by ReadCommentAuthors.
    /// </summary>
    public static void ReadComments(CommentListElement from, Comments toModels, SpreadsheetExporter exporter)
    {
        foreach (var child in from.ChildElements)
        {
            switch (child.LocalName)
            {
                case "comment":
                    var model = new Comment();
                    ReadComment((CommentElement)child, model, exporter);
                    toModels.Add(model);
                    break;
            }
        }
    }

    /// <summary>
    /// Each getter result is checked for null before its value is read, so an unset style property
    /// produces no attribute. Alignments are converted by numeric cast between the model enums and
    /// the element enums, which maps correctly only while both enums share the same underlying
    /// numbers.
    /// </summary>
    public static void WriteCommentProperties(TextStyle fromModel, CommentPropertiesElement toComment)
    {
        if (fromModel.GetFontName() != null)
        {
            toComment.FontName = StringValue.FromString(fromModel.GetFontName());
        }
        if (fromModel.GetBold() != null)
        {
            toComment.Bold = BoolValue.FromBoolean(fromModel.GetBold().Value);
        }
        if (fromModel.GetItalic() != null)
        {
            toComment.Italic = BoolValue.FromBoolean(fromModel.GetItalic().Value);
        }
        if (fromModel.GetUnderline() != null)
        {
            toComment.Underline = BoolValue.FromBoolean(fromModel.GetUnderline().Value);
        }
        if (fromModel.GetStrikeout() != null)
        {
            toComment.Strikeout = BoolValue.FromBoolean(fromModel.GetStrikeout().Value);
        }
        if (fromModel.GetSuperscript() != null)
        {
            toComment.Superscript = BoolValue.FromBoolean(fromModel.GetSuperscript().Value);
        }
        if (fromModel.GetSubscript() != null)
        {
            toComment.Subscript = BoolValue.FromBoolean(fromModel.GetSubscript().Value);
        }
        if (fromModel.GetShadow() != null)
        {
            toComment.Shadow = BoolValue.FromBoolean(fromModel.GetShadow().Value);
        }
        if (fromModel.GetOutline() != null)
        {
            toComment.Outline = BoolValue.FromBoolean(fromModel.GetOutline().Value);
        }
        if (fromModel.GetCondensed() != null)
        {
            toComment.Condensed = BoolValue.FromBoolean(fromModel.GetCondensed().Value);
        }
        if (fromModel.GetExtended() != null)
        {
            toComment.Extended = BoolValue.FromBoolean(fromModel.GetExtended().Value);
        }
        if (fromModel.GetWrapped() != null)
        {
            toComment.Wrapped = BoolValue.FromBoolean(fromModel.GetWrapped().Value);
        }
        if (fromModel.GetHorizontalAlignment() != null)
        {
            toComment.HorizontalAlignment = EnumConverter<TextAlignment3>.Create((TextAlignment3)fromModel.GetHorizontalAlignment().Value);
        }
        if (fromModel.GetVerticalAlignment() != null)
        {
            toComment.VerticalAlignment = EnumConverter<VerticalAlignment3>.Create((VerticalAlignment3)fromModel.GetVerticalAlignment().Value);
        }
        if (fromModel.GetJustified() != null)
        {
            toComment.Justified = BoolValue.FromBoolean(fromModel.GetJustified().Value);
        }
        if (fromModel.GetFontColor() != null)
        {
            // The font colour value is stored as an anchor child element through
            // WriteDrawingAnchor. ReadCommentProperties reads it back from the same anchor element
            // into a RangeBounds2.
            var anchor = new AnchorElement();
            toComment.Append(anchor);
            WriteDrawingAnchor(fromModel.GetFontColor(), anchor);
        }
    }
    /// <summary>
    /// Reverse of WriteCommentProperties: attributes that have values are pushed through the
    /// model's setters, and alignments are cast back to the model enums by number.
    /// </summary>
    public static void ReadCommentProperties(CommentPropertiesElement fromComment, TextStyle toModel)
    {
        if (fromComment.FontName != null && fromComment.FontName.HasValue)
        {
            toModel.SetFontName(fromComment.FontName.Value);
        }
        if (fromComment.Bold != null && fromComment.Bold.HasValue)
        {
            toModel.SetBold(fromComment.Bold.Value);
        }
        if (fromComment.Italic != null && fromComment.Italic.HasValue)
        {
            toModel.SetItalic(fromComment.Italic.Value);
        }
        if (fromComment.Underline != null && fromComment.Underline.HasValue)
        {
            toModel.SetUnderline(fromComment.Underline.Value);
        }
        if (fromComment.Strikeout != null && fromComment.Strikeout.HasValue)
        {
            toModel.SetStrikeout(fromComment.Strikeout.Value);
        }
        if (fromComment.Superscript != null && fromComment.Superscript.HasValue)
        {
            toModel.SetSuperscript(fromComment.Superscript.Value);
        }
        if (fromComment.Subscript != null && fromComment.Subscript.HasValue)
        {
            toModel.SetSubscript(fromComment.Subscript.Value);
        }
        if (fromComment.Shadow != null && fromComment.Shadow.HasValue)
        {
            toModel.SetShadow(fromComment.Shadow.Value);
        }
        if (fromComment.Outline != null && fromComment.Outline.HasValue)
        {
            toModel.SetOutline(fromComment.Outline.Value);
        }

        if (fromComment.Condensed != null && fromComment.Condensed.HasValue)
        {
            toModel.SetCondensed(fromComment.Condensed.Value);
        }
        if (fromComment.Extended != null && fromComment.Extended.HasValue)
        {
            toModel.SetExtended(fromComment.Extended.Value);
        }
        if (fromComment.Wrapped != null && fromComment.Wrapped.HasValue)
        {
            toModel.SetWrapped(new bool?(fromComment.Wrapped.Value));
        }
        if (fromComment.HorizontalAlignment != null && fromComment.HorizontalAlignment.HasValue)
        {
            toModel.SetHorizontalAlignment(new TextHorizontalAlignmentType?((TextHorizontalAlignmentType)fromComment.HorizontalAlignment.Value));
        }
        if (fromComment.VerticalAlignment != null && fromComment.VerticalAlignment.HasValue)
        {
            toModel.SetVerticalAlignment(new TextVerticalAlignmentType?((TextVerticalAlignmentType)fromComment.VerticalAlignment.Value));
        }
        if (fromComment.Justified != null && fromComment.Justified.HasValue)
        {
            toModel.SetJustified(fromComment.Justified.Value);
        }
        // Every anchor child replaces the font colour with a fresh RangeBounds2 before reading
        // into it, so with several anchors the last one wins.
        foreach (var child in fromComment.ChildElements)
        {
            if (child.LocalName == "anchor")
            {
                toModel.SetFontColor(new RangeBounds2());
                ReadDrawingAnchor((AnchorElement)child, toModel.GetFontColor());
            }
        }
    }


    /// <summary>
    /// Builds the comments part in three steps. It gives each non-null comment an AuthorId from a
    /// pool of distinct author names, writes the comment, and finally adds the authors element
    /// ahead of the comment list. The new AuthorId is written onto the model objects themselves.
    /// Ids follow order of first appearance: authors Ann, Bo, Ann give ids 0, 1, 0 and a list of
    /// two names. Nothing is appended when the collection is empty.
    /// </summary>
    public static void WriteCommentAuthors(Comments from, CommentsElement to)
    {
        if (from.Count > 0)
        {
            var authors = new List<String>();
            var commentList = new CommentListElement();
            foreach (var comment in from)
            {
                if (comment == null)
                {
                    continue;
                }
                uint? authorId = null;
                var authorName = comment.Author;
                // Null and empty names both map to the empty string, so they share one author id.
                if (string.IsNullOrEmpty(authorName))
                {
                    authorName = string.Empty;
                }
                // Linear search over the pool; a name is added only when it is not found, so at
                // most one index matches.
                for (int i = 0; i < authors.Count; i++)
                {
                    if (authors[i] == authorName)
                    {
                        authorId = (uint)i;
                    }
                }
                if (authorId == null)
                {
                    // The new id equals the pool size before the add, which is the index the name
                    // takes.
                    comment.AuthorId = (uint)authors.Count;
                    authors.Add(authorName);
                }
                else
                {
                    comment.AuthorId = authorId;
                }

                // The comment is written after its AuthorId is set, so the element carries the
                // pooled id.
                var newComment = new CommentElement();
                commentList.Append(newComment);
                WriteComment(comment, newComment);
            }
            // Authors is appended before the comment list so it precedes it in the output. If
            // every entry was null, the comment list is still appended, empty.
            if (authors.Count > 0)
            {
                var authorsModel = new AuthorsElement();
                to.Append(authorsModel);
                WriteAuthors(authors, authorsModel);
            }
            to.Append(commentList);
        }
    }

    /// <summary>
    /// Collects author names and comment models in whatever order the children appear, then
    /// resolves names after both are read, so it does not matter whether authors comes first. Every
    /// comment in toModels is resolved, including any added before this call. A comment whose
    /// AuthorId is missing, or not below the author count, keeps its Author unchanged.
    /// </summary>
    public static void ReadCommentAuthors(CommentsElement from, Comments toModels, SpreadsheetExporter exporter)
    {
        var authors = new List<String>();
        foreach (var child in from.ChildElements)
        {
            switch (child.LocalName)
            {
                case "authors":
                    ReadAuthors((AuthorsElement)child, authors);
                    break;
                case "commentList":
                    ReadComments((CommentListElement)child, toModels, exporter);
                    break;
            }
        }
        if (authors.Count > 0 && toModels.Count > 0)
        {
            foreach (var comment in toModels)
            {
                if (comment.AuthorId != null && comment.AuthorId < authors.Count)
                {
                    comment.Author = authors[(int)comment.AuthorId];
                }
            }
        }
    }


    /// <summary>
    /// Rich text elements reuse the shared rich-text converters: writing upcasts to RichTextBase,
    /// and reading delegates to the run reader along with the exporter.
    /// </summary>
    public static void WriteRichText(RichText from, RichTextElement to)
        {
          WriteRichText(from, (RichTextBase)to);
        }

    public static void ReadRichText(RichTextElement from, RichText to, SpreadsheetExporter exporter)
        {
           ReadRichTextRuns(from, to, exporter);
        }


    /// <summary>
    /// A null input clears Val rather than leaving the previous value in place.
    /// </summary>
    public static void WriteBooleanValue(Boolean? fromVal, BooleanValueSink toVal)
    {
        toVal.Val = fromVal == null ? (BoolValue)null : BoolValue.FromBoolean(fromVal.Value);
    }

    /// <summary>
    /// Priority is cast to unsigned. Scope and Type are converted by numeric cast into
    /// ActiveCellMode and SelectionScope, so the mapping relies on those enums sharing underlying
    /// values with the model's scope and rule types.
    /// </summary>
    public static void WriteConditionalFormat(ConditionalFormat from, ConditionalFormatElement to)
    {
        if (from.Priority != null)
        {
            to.Priority = UIntValue.FromUInt32((UInt32)from.Priority.Value);
        }
        if (from.Scope != null)
        {
            to.Scope = EnumConverter<ActiveCellMode>.Create((ActiveCellMode)from.Scope.Value);
        }
        if (from.Type != null)
        {
            to.Type = EnumConverter<SelectionScope>.Create((SelectionScope)from.Type.Value);
        }
    }

    /// <summary>
    /// Inverse casts: the unsigned priority becomes Int32, and the element enums are cast back to
    /// ScopeType and RuleType by number.
    /// </summary>
    public static void ReadConditionalFormat(ConditionalFormatElement from, ConditionalFormat to)
    {
        if (from.Priority != null && from.Priority.HasValue)
        {
            to.Priority = (Int32)from.Priority.Value;
        }
        if (from.Scope != null && from.Scope.HasValue)
        {
            to.Scope = (ScopeType)from.Scope.Value;
        }
        if (from.Type != null && from.Type.HasValue)
        {
            to.Type = (RuleType)from.Type.Value;
        }

    }



    /// <summary>
    /// Count is set from the model collection before the children are appended. Each non-null
    /// format gets an element that is attached first and then filled.
    /// </summary>
    public static void WriteConditionalFormats(ConditionalFormats from, ConditionalFormatsElement to)
    {
        
        to.Count = UIntValue.FromUInt32((UInt32)from.Count);
        foreach (var fCF in from)
        {
            if (fCF == null)
            {
                continue;
            }
            var newCF = new ConditionalFormatElement();
            to.Append(newCF);
            WriteConditionalFormat(fCF, newCF);
        }
    }

    /// <summary>
    /// The Count attribute is not read; the number of models follows the conditionalFormat children
    /// actually present.
    /// </summary>
    public static void ReadConditionalFormats(ConditionalFormatsElement from, ConditionalFormats to)
    {
       
         foreach (var child in from.ChildElements)
        {
            switch (child.LocalName)
            {
                case "conditionalFormat":
                    var model = new Valrozo.Documents.Spreadsheets.ConditionalFormat();
                    ReadConditionalFormat((ConditionalFormatElement)child, model);
                    to.Add(model);
                    break;
            }
        }
    }

    /// <summary>
    /// References are copied one by one into a fresh list attribute, and a single cfRule child is
    /// appended when the model has a rule.
    /// </summary>
    public static void WriteConditionalFormatting(ConditionalFormatting from, ConditionalFormattingElement to)
    {
        if (from.Pivot != null)
        {
            to.Pivot = BoolValue.FromBoolean(from.Pivot.Value);
        }
        if (from.SequenceOfReferences != null)
        {
            to.SequenceOfReferences = new ElementList<StringValue>();
            foreach (var refer in from.SequenceOfReferences)
            {
                to.SequenceOfReferences.Items.Add(new StringValue(refer));
            }
        }
        if (from.ConditionalFormattingRule != null)
        {
            var rule = new ConditionalFormattingRuleElement();
            to.Append(rule);
            WriteConditionalFormattingRule(from.ConditionalFormattingRule, rule);
        }
    }

    /// <summary>
    /// Each cfRule child replaces the model's rule, so when several are present only the last one
    /// is kept.
    /// </summary>
    public static void ReadConditionalFormatting(ConditionalFormattingElement from, ConditionalFormatting to)
    {
        if (from.Pivot != null && from.Pivot.HasValue)
        {
            to.Pivot = from.Pivot.Value;
        }
        if (from.SequenceOfReferences != null)
        {
            to.SequenceOfReferences = new List<string>();
            foreach (var refer in from.SequenceOfReferences.Items)
            {
                to.SequenceOfReferences.Add(refer.Value);
            }
        }
        foreach (var child in from.ChildElements)
        {
            switch (child.LocalName)
            {
                case "cfRule":
                    to.ConditionalFormattingRule = new Valrozo.Documents.Spreadsheets.ConditionalFormattingRule();
                    ReadConditionalFormattingRule((ConditionalFormattingRuleElement)child, to.ConditionalFormattingRule);
                    break;
            }
        }

    }

    /// <summary>
    /// Attributes are set from non-null model values, then child elements are appended in a fixed
    /// order: formula, colour scale, data bar, icon set. Priority and StdDev go through
    /// IntConverter as signed values, while FormatId and Rank are cast to unsigned. Enum properties
    /// are converted by numeric cast.
    /// </summary>
    public static void WriteConditionalFormattingRule(ConditionalFormattingRule from, ConditionalFormattingRuleElement to)
    {
        if (from.AboveAverage != null)
        {
            to.AboveAverage = BoolValue.FromBoolean(from.AboveAverage.Value);
        }
        if (from.Bottom != null)
        {
            to.Bottom = BoolValue.FromBoolean(from.Bottom.Value);
        }
        if (from.EqualAverage != null)
        {
            to.EqualAverage = BoolValue.FromBoolean(from.EqualAverage.Value);
        }
        if (from.FormatId != null)
        {
            to.FormatId = UIntValue.FromUInt32((UInt32)from.FormatId.Value);
        }
        if (from.Operator != null)
        {
            to.Operator = EnumConverter<ConditionalOperator>.Create((ConditionalOperator)from.Operator.Value);
        }
        if (from.Percent != null)
        {
            to.Percent = BoolValue.FromBoolean(from.Percent.Value);
        }
        if (from.Priority != null)
        {
            to.Priority = IntConverter.FromInt32(from.Priority.Value);
        }
        if (from.Rank != null)
        {
            to.Rank = UIntValue.FromUInt32((UInt32)from.Rank.Value);
        }
        if (from.StdDev != null)
        {
            to.StdDev = IntConverter.FromInt32(from.StdDev.Value);
        }
        if (from.StopIfTrue != null)
        {
            to.StopIfTrue = BoolValue.FromBoolean(from.StopIfTrue.Value);
        }
        if (from.Text != null)
        {
            to.Text = StringValue.FromString(from.Text);
        }
        if (from.TimePeriod != null)
        {
            to.TimePeriod = EnumConverter<DateFilterPeriod>.Create((DateFilterPeriod)from.TimePeriod.Value);
        }
        if (from.Type != null)
        {
            to.Type = EnumConverter<ConditionalFormatType2>.Create((ConditionalFormatType2)from.Type.Value);
        }
        if (from.Formula != null)
        {
            var formula = new FormulaElement();
            to.Append(formula);
            WriteNameValue(from.Formula, formula);
        }
        if (from.ColorScale != null)
        {
            var colorScale = new ColorScaleElement();
            to.Append(colorScale);
            WriteColorScale(from.ColorScale, colorScale);
        }
        if (from.DataBar != null)
        {
            var dataBar = new DataBarElement();
            to.Append(dataBar);
            WriteDataBar(from.DataBar, dataBar);
        }
        if (from.IconSet != null)
        {
            var iconSet = new IconSetElement();
            to.Append(iconSet);
            WriteIconSet(from.IconSet, iconSet);
        }
    }
    /// <summary>
    /// Reads attributes back with casts to Int32 and to the model enums, then matches children by
    /// local name, so their order does not matter. A repeated child of the same name overwrites the
    /// earlier value.
    /// </summary>
    public static void ReadConditionalFormattingRule(ConditionalFormattingRuleElement from, ConditionalFormattingRule to)
    {
        if (from.AboveAverage != null && from.AboveAverage.HasValue)
        {
            to.AboveAverage = from.AboveAverage.Value;
        }
        if (from.Bottom != null && from.Bottom.HasValue)
        {
            to.Bottom = from.Bottom.Value;
        }
        if (from.EqualAverage != null && from.EqualAverage.HasValue)
        {
            to.EqualAverage = from.EqualAverage.Value;
        }
        if (from.FormatId != null && from.FormatId.HasValue)
        {
            to.FormatId = (Int32)from.FormatId.Value;
        }
        if (from.Operator != null && from.Operator.HasValue)
        {
            to.Operator = (ConditionalFormattingOperatorType)from.Operator.Value;
        }
        if (from.Percent != null && from.Percent.HasValue)
        {
            to.Percent = from.Percent.Value;
        }
        if (from.Priority != null && from.Priority.HasValue)
        {
            to.Priority = (Int32)from.Priority.Value;
        }
        if (from.Rank != null && from.Rank.HasValue)
        {
            to.Rank = (Int32)from.Rank.Value;
        }
        if (from.StdDev != null && from.StdDev.HasValue)
        {
            to.StdDev = (Int32)from.StdDev.Value;
        }
        if (from.StopIfTrue != null && from.StopIfTrue.HasValue)
        {
            to.StopIfTrue = from.StopIfTrue.Value;
        }
        if (from.Text != null && from.Text.HasValue)
        {
            to.Text = from.Text.Value;
        }
        if (from.TimePeriod != null && from.TimePeriod.HasValue)
        {
            to.TimePeriod = (TimePeriodType)from.TimePeriod.Value;
        }
        if (from.Type != null && from.Type.HasValue)
        {
            to.Type = (ConditionalFormatType)from.Type.Value;
        }
        foreach (var child in from.ChildElements)
        {
            switch (child.LocalName)
            {
                case "formula":
                    // ReadNameValue returns the formula text through an out parameter, which is
                    // then stored as the rule's single formula.
                    String value;
                    ReadNameValue((FormulaElement)child, out value);
                    to.Formula = value;
                    break;
                case "iconSet":
                    to.IconSet = new Valrozo.Documents.Spreadsheets.IconSet();
                    ReadIconSet((IconSetElement)child, to.IconSet);
                    break;
                case "colorScale":
                    to.ColorScale = new Valrozo.Documents.Spreadsheets.ColorScale();
                    ReadColorScale((ColorScaleElement)child, to.ColorScale);
                    break;
                case "dataBar":
                    to.DataBar = new Valrozo.Documents.Spreadsheets.DataBar();
                    ReadDataBar((DataBarElement)child, to.DataBar);
                    break;
            }
        }
    }

    /// <summary>
    /// GreaterThanOrEqual and Type are set by calling methods on the element rather than by
    /// assigning properties. Value is copied as a string when present.
    /// </summary>
    public static void WriteValueObject(ConditionalFormatValueObject from, ConditionalFormatValueElement to)
    {
        if (from.GreaterThanOrEqual != null)
        {
            to.GreaterThanOrEqual(BoolValue.FromBoolean(from.GreaterThanOrEqual.Value));
        }
        if (from.Type != null)
        {
            to.Type(EnumConverter<ValueType>.Create((ValueType)from.Type.Value));
        }
        if (from.Value != null)
        {
            to.Value = StringValue.FromString(from.Value);
        }
    }

}
