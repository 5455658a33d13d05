/*
 * Writes a title and a subject into an output, each at most once, by one of four routes:
 * token-by-token through a compressor, as HTML via a tokenizer and HtmlWriter, as text via a
 * MarkupWriter, or by handing the caller a tokenizer over the text in place of its own token
 * source. The inherited Active flag marks the title as written and Buffered marks the subject as
 * written. Each route takes a titleOnly argument that picks the title pass. A non-title pass marks
 * the title as done even when it was never written.
 */
using System;

internal class ArchiveEntryWriter : OutputSinkBase {
 protected FontTableSpec Options;
 protected HtmlTokenSource PendingSink;
 protected bool IsLegacy;
 protected HtmlTokenizer DataStream;
 protected EncapsulatedHtmlWriter Reader;
 private EntryCompressor compressor;
 protected MarkupWriter Writer;
 protected bool IsRetained;
 public ArchiveEntryWriter(string title, string subject, DocumentFormat format, bool isLegacy, FontTableSpec options, bool isFinished, System.IO.Stream output) {
  Title = title;
  Subject = subject;
  Metadata = format;
  IsLegacy = isLegacy;
  Options = options;
  IsFinished = isFinished;
  Output = output;
 }
 /// <summary>
 /// The compressor is built only on the first call, and only if a title or subject exists; later
 /// calls skip straight to c.
 /// </summary>
 public override void Configure(EncodingStreamWriter writer) {
  if (compressor == null) {
   if (Title != null) {
    compressor = new EntryCompressor(writer, Output);
    compressor.f(Title);
   }
   if (Subject != null) {
    if (compressor == null) {
     compressor = new EntryCompressor(writer, Output);
    }
    compressor.g(Subject);
   }
  }
  compressor.c();
 }
 /// <summary>
 /// In the Legacy format an HtmlNormalizer sits between the tokenizer and the writer.
 /// </summary>
 private void CreateReader(string source, HtmlWriter html) {
  HtmlTokenizer channel = new HtmlTokenizer(new TextBuffer(source), false, Metadata == DocumentFormat.Modern, 64, 8, IsFinished);
  HtmlTokenSource sink = channel;
  if (Metadata == DocumentFormat.Legacy) {
   sink = new HtmlNormalizer(channel, null, false, 4096, IsFinished, null, true, 0);
  }
  Reader = new EncapsulatedHtmlWriter(sink, html, true, false, IsLegacy, Options, true, false, Output, true, 0, -1, false);
 }
 /// <summary>
 /// Each helper is nulled after disposal, so a repeated call skips it.
 /// </summary>
 protected override void Dispose2(bool disposing) {
  if (Reader != null) {
   ((System.IDisposable)Reader).Dispose();
   Reader = null;
  }
  if (Writer != null) {
   ((System.IDisposable)Writer).Dispose();
   Writer = null;
  }
  if (DataStream != null) {
   ((System.IDisposable)DataStream).Dispose();
   DataStream = null;
  }
  base.Reset();
  base.Dispose2(disposing);
 }
 /// <summary>
 /// After a title pass the Reader is kept when a subject exists, so the subject pass reuses it
 /// through b8 instead of building a new one. In the Modern format each pass is wrapped in fb and
 /// dz tags.
 /// </summary>
 public void WriteHeader(bool titleOnly, HtmlWriter html) {
  if (titleOnly) {
   if (Title != null && !Active) {
    if (Metadata == DocumentFormat.Modern) {
     html.WriteStartTag(FrameTag.fb);
     html.WriteStartTag(FrameTag.dz);
     html.an();
    }
    this.CreateReader(Title, html);
    // HasMore is called repeatedly until it reports true; the loop itself does nothing.
    while (!Reader.HasMore()) {
    }
    Active = true;
    if (Subject == null) {
     ((System.IDisposable)Reader).Dispose();
     Reader = null;
    }
    if (Metadata == DocumentFormat.Modern) {
     html.WriteEndTag(FrameTag.dz);
     html.WriteEndTag(FrameTag.fb);
    }
   }
   return;
  }
  // A body pass marks the title done, so a later title pass will not write it.
  if (Title != null && !Active) {
   Active = true;
  }
  if (Subject != null && !Buffered) {
   if (Metadata == DocumentFormat.Modern) {
    html.WriteStartTag(FrameTag.fb);
    html.WriteStartTag(FrameTag.dz);
    html.an();
   }
   if (Reader != null) {
    Reader.b8(Subject, Metadata == DocumentFormat.Modern);
   } else {
    this.CreateReader(Subject, html);
   }
   while (!Reader.HasMore()) {
   }
   ((System.IDisposable)Reader).Dispose();
   Reader = null;
   Buffered = true;
   if (Metadata == DocumentFormat.Modern) {
    html.WriteEndTag(FrameTag.dz);
    html.WriteEndTag(FrameTag.fb);
   }
  }
 }
 /// <summary>
 /// Follows the same steps as WriteHeader, but writes plain text through a MarkupWriter and adds no
 /// wrapping tags.
 /// </summary>
 public override void WriteEntry(bool titleOnly, WrappingTextWriter text) {
  HtmlTokenizer channel;
  if (titleOnly) {
   if (Title != null && !Active) {
    channel = new HtmlTokenizer(new TextBuffer(Title), false, Metadata == DocumentFormat.Modern, 64, 8, IsFinished);
    Writer = new MarkupWriter(channel, text, null, true, Metadata == DocumentFormat.Modern, false, Output, true, 0);
    while (!Writer.HasMore()) {
    }
    Active = true;
    if (Subject == null) {
     ((System.IDisposable)Writer).Dispose();
     Writer = null;
    }
   }
   return;
  }
  if (Title != null && !Active) {
   Active = true;
  }
  if (Subject != null && !Buffered) {
   if (Writer != null) {
    Writer.WriteText(Subject, Metadata == DocumentFormat.Modern);
   } else {
    channel = new HtmlTokenizer(new TextBuffer(Subject), false, Metadata == DocumentFormat.Modern, 64, 8, IsFinished);
    Writer = new MarkupWriter(channel, text, null, true, Metadata == DocumentFormat.Modern, false, Output, true, 0);
   }
   while (!Writer.HasMore()) {
   }
   ((System.IDisposable)Writer).Dispose();
   Writer = null;
   Buffered = true;
  }
 }
 /// <summary>
 /// Uses the compressor created by Configure: d ends the title and h ends the subject.
 /// </summary>
 public override void SetFlags(bool titleOnly, bool flag) {
  if (Title != null && !Active) {
   compressor.d();
   Active = true;
  }
  if (titleOnly) {
   return;
  }
  if (Subject != null && !Buffered) {
   compressor.h(flag);
   Buffered = true;
  }
 }
 /// <summary>
 /// Does nothing until Configure has created a compressor.
 /// </summary>
 public override void WriteIndex(int index) {
  if (compressor != null) {
   compressor.a(index);
  }
 }
 public override void WriteOffset(int offset) {
  if (compressor != null) {
   compressor.b(offset);
  }
 }
 /// <summary>
 /// IsRetained tells which pass set the tokenizer. After a title pass it is kept for the subject
 /// unless there is none. After a subject pass it is always released. The saved sink is cleared, so
 /// a second call returns null.
 /// </summary>
 public HtmlTokenSource TakePendingSink() {
  if (IsRetained) {
   Active = true;
   if (Subject == null) {
    ((System.IDisposable)DataStream).Dispose();
    DataStream = null;
   }
  } else {
   Buffered = true;
   ((System.IDisposable)DataStream).Dispose();
   DataStream = null;
  }
  HtmlTokenSource sink = PendingSink;
  PendingSink = null;
  return sink;
 }
 /// <summary>
 /// Returns the caller's sink unchanged when the text for this pass is missing or already written.
 /// Otherwise it keeps that sink for TakePendingSink and returns a tokenizer over the text,
 /// restarting an existing one if there is one.
 /// </summary>
 public HtmlTokenSource ReplaceSink(bool titleOnly, HtmlTokenSource sink) {
  if (titleOnly) {
   if (Title == null || Active) {
    return sink;
   }
   PendingSink = sink;
   if (DataStream != null) {
    DataStream.Restart(Title, Metadata == DocumentFormat.Modern);
   } else {
    DataStream = new HtmlTokenizer(new TextBuffer(Title), false, Metadata == DocumentFormat.Modern, 64, 8, IsFinished);
   }
   IsRetained = true;
   return DataStream;
  }
  if (Title != null && !Active) {
   Active = true;
  }
  if (Subject == null || Buffered) {
   return sink;
  }
  PendingSink = sink;
  if (DataStream != null) {
   DataStream.Restart(Subject, Metadata == DocumentFormat.Modern);
  } else {
   DataStream = new HtmlTokenizer(new TextBuffer(Subject), false, Metadata == DocumentFormat.Modern, 64, 8, IsFinished);
  }
  IsRetained = false;
  return DataStream;
 }
 public bool HasPendingSink() {
  return !(PendingSink == null);
 }
 /// <summary>
 /// Returns true when the last ReplaceSink swap was a title pass.
 /// </summary>
 public bool IsBuffered2() {
  return IsRetained;
 }
}
