/*
 * Splits a tokenized number format into sections and picks the section that formats a given number
 * or text. The constructor hands the token list to ParseSections, which cuts it at separator
 * tokens into NumberFormatter objects and decides once whether the sections are conditional. That
 * flag then steers SelectFormatter, GetTextFormatter and GetDefaultFormatter. Without conditions,
 * positive, negative, zero and text values go to sections 0 to 3, and fewer sections are reused by
 * the fallback rules in each selector. Convert produces a copy for another owner by cloning every
 * section.
 */
using System;
using System.Collections;

[System.Reflection.DefaultMember("Item")]
internal class NumberFormatCollection : ObservableList {
    private bool hasConditions;

    private NumberFormatCollection(OwnerContext context, object owner) : base(context, owner) {
    }

    internal NumberFormatCollection(OwnerContext context, object owner, System.Collections.ArrayList tokens) : base(context, owner) {
        int num = 6;
        if (tokens == null) {
            throw new ArgumentNullException(Module.Decode("Valrozo.Documents.IMyz", num));
        }
        this.ParseSections(tokens);
    }

    internal string Format(double value, bool flag) {
        NumberFormatter formatter = this.SelectFormatter(value);
        if (formatter == null) {
            throw new FormatException(Module.Decode("Valrozo.Documents.IMyz", 3));
        }
        // A negative value is negated only in unconditional mode with at least two sections,
        // because SelectFormatter has then routed it to section 1. With a single section the value
        // keeps its sign.
        if (!this.hasConditions && value < 0.0 && this.Count > 1) {
            value = -value;
        }
        return formatter.FormatNumberCore(value, flag);
    }

    internal string FormatText(string text, bool flag) {
        NumberFormatter formatter = this.GetTextFormatter();
        if (formatter == null) {
            return text;
        }
        return formatter.FormatStringCore(text, flag);
    }

    /// <summary>
    /// The private constructor skips parsing, so the copy starts empty. It then takes hasConditions
    /// and gets a clone of each section made with the copy as the argument to CloneFormat.
    /// </summary>
    public override object Convert(object owner) {
        if (owner == null) {
            throw new ArgumentNullException(Module.Decode("Valrozo.Documents.IMyz", 15));
        }
        NumberFormatCollection copy = new NumberFormatCollection(this.GetOwner(), owner);
        copy.hasConditions = this.hasConditions;
        ArrayList innerList = this.InnerList;
        ArrayList innerList2 = copy.InnerList;
        int count = this.Count;
        for (int i = 0; i < count; i++) {
            NumberFormatter formatter = (NumberFormatter)innerList[i];
            formatter = (NumberFormatter)formatter.CloneFormat(copy);
            innerList2.Add(formatter);
        }
        return copy;
    }

    internal Level GetFormatKind(double value) {
        int num = 17;
        NumberFormatter formatter = this.SelectFormatter(value);
        if (formatter == null) {
            throw new FormatException(Module.Decode("Valrozo.Documents.IMyz", num));
        }
        return formatter.Section;
    }

    /// <summary>The section that formats a value (the first whose condition holds).</summary>
    internal NumberFormatter GetSection(double value) {
        NumberFormatter formatter = this.SelectFormatter(value);
        if (formatter == null) {
            throw new FormatException(Module.Decode("Valrozo.Documents.IMyz", 17));
        }
        return formatter;
    }

    /// <summary>
    /// text is ignored. GetSectionAt wraps the index modulo Count, so with two sections index 3
    /// becomes 3 % 2 = 1, and with one section it becomes 0.
    /// </summary>
    internal Level GetKindFromText(string text) {
        return this.GetSectionAt(3).Section;
    }

    /// <summary>
    /// In conditional mode the first section that has no condition, or whose condition matches,
    /// wins. If none matches the result is null, which the public callers turn into a
    /// FormatException.
    /// </summary>
    private NumberFormatter SelectFormatter(double value) {
        if (this.hasConditions) {
            int count = this.Count;
            for (int i = 0; i < count; i++) {
                NumberFormatter formatter = this.GetFormatter(i);
                bool conditional = formatter.HasCondition;
                if (!conditional || formatter.IsConditionMatch(value)) {
                    return formatter;
                }
            }
            return null;
        }
        // Positive values use section 0 and negative values section 1, after wrapping. Zero and
        // NaN fail both tests and fall through to GetDefaultFormatter.
        if (value > 0.0) {
            return this.GetSectionAt(0);
        }
        if (value < 0.0) {
            return this.GetSectionAt(1);
        }
        return this.GetDefaultFormatter();
    }

    private NumberFormatter GetSectionAt(int index) {
        return this.GetFormatter(index % this.Count);
    }

    /// <summary>
    /// With four sections the fourth is the text section. With fewer, the last section is used only
    /// if its Section is Level.Text, otherwise section 0 is used. Conditional formats return null
    /// here, so FormatText gives back the text unchanged.
    /// </summary>
    private NumberFormatter GetTextFormatter() {
        if (this.hasConditions) {
            return null;
        }
        int last = InnerList.Count - 1;
        if (last >= 3) {
            return this.GetFormatter(3);
        }
        NumberFormatter formatter = this.GetFormatter(last);
        if (formatter.Section == Level.Text) {
            return formatter;
        }
        return this.GetFormatter(0);
    }

    /// <summary>
    /// One or two sections give section 0, and four sections give section 2. With exactly three
    /// sections, section 2 is used unless it is a text section, in which case section 0 is used.
    /// </summary>
    private NumberFormatter GetDefaultFormatter() {
        if (this.hasConditions) {
            throw new NotSupportedException(Module.Decode("Valrozo.Documents.IMyz", 4));
        }
        int last = InnerList.Count - 1;
        if (last < 2) {
            return this.GetFormatter(0);
        }
        if (last > 2) {
            return this.GetFormatter(2);
        }
        NumberFormatter formatter = this.GetFormatter(2);
        if (formatter.Section != Level.Text) {
            return formatter;
        }
        return this.GetFormatter(0);
    }

    /// <summary>
    /// Each separator closes the current token list as a section, and the tokens after the last
    /// separator form a final section. So n separators give n+1 sections, and a trailing separator
    /// adds an empty one.
    /// </summary>
    private void ParseSections(System.Collections.ArrayList tokens) {
        int num = 10;
        if (tokens == null) {
            throw new ArgumentNullException(Module.Decode("Valrozo.Documents.IMyz", num));
        }
        System.Collections.ArrayList section = new System.Collections.ArrayList();
        int count = tokens.Count;
        for (int i = 0; i < count; i++) {
            ValueFormatter token = (ValueFormatter)tokens[i];
            if (token.Kind() == TokenKind2.Separator) {
                this.InnerList.Add(new NumberFormatter(this.GetOwner(), this, section));
                section = new System.Collections.ArrayList();
            } else {
                section.Add(token);
            }
        }
        this.InnerList.Add(new NumberFormatter(this.GetOwner(), this, section));
        // Only section 0 decides whether the format is conditional. Conditional formats allow at
        // most three sections and others at most four; more than that throws a FormatException.
        if (this.GetFormatter(0).HasCondition) {
            if (this.Count > 3) {
                throw new FormatException(Module.Decode("Valrozo.Documents.IMyz", num));
            }
            this.hasConditions = true;
            return;
        }
        if (this.Count > 4) {
            throw new FormatException(Module.Decode("Valrozo.Documents.IMyz", num));
        }
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal NumberFormatter GetFormatter(int index) {
        if (index < 0 || index > this.Count - 1) {
            throw new ArgumentOutOfRangeException(Module.Decode("Valrozo.Documents.IMyz", 9), index, Module.Decode("Valrozo.Documents.IMyz", 9));
        }
        return (NumberFormatter)InnerList[index];
    }
}
