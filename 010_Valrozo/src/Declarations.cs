/*
 * Declares the fixed value sets used around picture and document handling: image codecs, steps,
 * alignment, compression, region flags, quality, image formats, picture tags, access modes, read
 * state, field kinds and RTF controls. It also declares a callback for picture-data events and two
 * interfaces for reading picture bytes. Every enum member has an explicit value, so the order of
 * declaration does not affect the numbers. The imported transform namespace supplies the
 * RtfPictureDataEvent type that the callback takes.
 */
using System;
using System.Xml;
using Valrozo.Documents.Transform;

/// <summary>
/// Some names share one value: Raw and Rgb are both 0x0A, and Jpg and Wmf are both 0x11. A byte
/// that has been stored and read back cannot show which of the two names was meant.
/// </summary>
internal enum ImageCodec : byte {
  Raw = 0x0A,
  Flat = 0x02,
  Packed = 0x01,
  Mono = 0x06,
  Gray = 0x14,
  Indexed = 0x0D,
  Palette = 0x05,
  Truecolor = 0x0E,
  Rgb = 0x0A,
  Cmyk = 0x08,
  Alpha = 0x0F,
  Lab = 0x07,
  Tiff = 0x13,
  Jpg = 0x11,
  Gif = 0x12,
  Wmf = 0x11,
  Emf = 0x04,
  Lzw = 0x00,
  Rle = 0x09,
  Dct = 0x0C,
  Flate = 0x10,
  Runs = 0x0B,
  Deflate = 0x03,
}
/// <summary>
/// Each name matches its number, so (int)Step.Five is 5. The descending order of the declarations
/// does not affect the values.
/// </summary>
internal enum Step : byte {
  Twelve = 0x0C,
  Eleven = 0x0B,
  Ten = 0x0A,
  Nine = 0x09,
  Eight = 0x08,
  Seven = 0x07,
  Six = 0x06,
  Five = 0x05,
  Four = 0x04,
  Three = 0x03,
  Two = 0x02,
  Zero = 0x00,
  One = 0x01,
}
/// <summary>
/// Bottom is 0, so an unset Alignment field reads as Bottom.
/// </summary>
internal enum Alignment : byte {
  Left = 0x03,
  Center = 0x02,
  Right = 0x04,
  Justify = 0x05,
  Top = 0x01,
  Bottom = 0x00,
}
internal enum Compression : byte {
  NoCompression = 0x01,
  Deflate = 0x04,
  Lzw = 0x03,
  Store = 0x00,
  Rle = 0x02,
  Huffman = 0x05,
}
/// <summary>
/// Values combine with bitwise OR. Some members are single bits, such as Visible 0x8 and Hidden
/// 0x400. Others are unions of those bits, for example Lined 0x104 = Marked 0x100 | Thin 0x4. Plain
/// is 0, and HasFlag(Plain) is always true.
/// </summary>
[System.FlagsAttribute]
internal enum RegionFlags : uint {
  Visible = (uint)0x00008,
  Locked = (uint)0x80000000,
  Hidden = (uint)0x00400,
  ReadOnly = (uint)0x00020,
  Mask = (uint)0x00180000,
  Bitmap = (uint)0x010000,
  Tiled = (uint)0x01000,
  Dirty = (uint)0x00002,
  Shadow = (uint)0x080000,
  Frame = (uint)0x004000,
  Solid = (uint)0x00080,
  Sticky = (uint)0x008000,
  Marked = (uint)0x00100,
  /// <summary>
  /// Ceiling 0x80000010 equals Locked | Marker.
  /// </summary>
  Ceiling = (uint)0x80000010,
  Panel = (uint)0x00FFFC7B,
  Grid = (uint)0x00FF1AFB,
  /// <summary>
  /// Soft 0x384 = Sunken 0x200 | Marked 0x100 | Solid 0x80 | Thin 0x4.
  /// </summary>
  Soft = (uint)0x00000384,
  Lined = (uint)0x00000104,
  Flat = (uint)0x00000304,
  Margin = (uint)0x000000018,
  Stripe = (uint)0x00FFF3BB,
  Ghost = (uint)0x000000084,
  Rounded = (uint)0x00FF1C7B,
  Sealed = (uint)0x00FF1BFF,
  /// <summary>
  /// Pinned has the same value as Grid, so the two compare equal.
  /// </summary>
  Pinned = (uint)0x00FF1AFB,
  Floating = (uint)0x00FF1CBB,
  Outline = (uint)0x40000000,
  Glow = (uint)0x00FFFCFB,
  Plain = (uint)0x00000000,
  Raised = (uint)0x00000040,
  Dotted = (uint)0x00000800,
  Pattern = (uint)0x00FFF7F9,
  Accent = (uint)0x003BC540,
  Inset = (uint)0x00FFF7FB,
  Fixed = (uint)0x00C432BB,
  Single = (uint)0x00000001,
  Marker = (uint)0x000000010,
  Overlay = (uint)0xFF000000,
  Hatch = (uint)0x00040000,
  Tight = (uint)0x000E000,
  Wide = (uint)0x20000000,
  Compact = (uint)0x00002000,
  Sunken = (uint)0x00000200,
  Bevel = (uint)0x00100000,
  Stretch = (uint)0x00200000,
  Full = (uint)0x00FFFFFF,
  Wrapped = (uint)0x00020000,
  Thin = (uint)0x00000004,
}
/// <summary>
/// The values rise from Low to High, so ordered comparisons such as q &gt;= Quality.Medium work.
/// </summary>
internal enum Quality : byte {
  Low = 0x00,
  Medium = 0x01,
  High = 0x02,
}
internal enum ImageFormat2 : byte {
  Png = (0x03),
  Bmp = (0x01),
  Unknown = (0x00),
  Jpeg = (0x02),
}
internal enum PictureTag : byte {
  None = 0x00,
  Width = 0x05,
  Height = 0x09,
  Offset = 0x0A,
  Scale = 0x07,
  Crop = 0x04,
  Border = 0x06,
  Format = 0x0D,
  Index = 0x0C,
  Size = 0x03,
  Count = 0x08,
  Revision = 0x02,
  Stride = 0x0B,
  Depth = 0x01,
}
/// <summary>
/// This enum is not marked as flags. ReadWrite, WriteOnly and ReadExecute share 0x30000000, and
/// Execute and Exclusive share 0x20000000, so an equality test cannot tell these apart.
/// </summary>
internal enum AccessMode : uint {
  ReadWrite = (uint)0x30000000,
  WriteOnly = (uint)0x30000000,
  Execute = (uint)0x20000000,
  Delete = (uint)0x38000000,
  Append = (uint)0x28000000,
  Create = (uint)0x10000000,
  ReadExecute = (uint)0x30000000,
  Truncate = (uint)0x08000000,
  Share = (uint)0x18000000,
  None = (uint)0x00000000,
  Exclusive = (uint)0x20000000,
}
internal enum ReadState : int {
  Idle = 0,
  Reading = 1,
  Done = 2,
}
/// <summary>
/// Only the top byte differs between members. Empty and Nothing are both 0, so an unset value
/// equals both.
/// </summary>
internal enum FieldKind : uint {
  Name = (uint)0x0F000000,
  Empty = (uint)0x000000000,
  Text = (uint)0x0E000000,
  Date = (uint)0x2E000000,
  Amount = (uint)0x34000000,
  Code = (uint)0x33000000,
  Total = (uint)0x36000000,
  Tax = (uint)0x35000000,
  Phone = (uint)0x0D000000,
  Note = (uint)0x2B000000,
  Email = (uint)0x2A000000,
  Nothing = (uint)0x00000000,
  Title = (uint)0x30000000,
  Address = (uint)0x38000000,
  Region = (uint)0x2C000000,
  Country = (uint)0x46000000,
  Zip = (uint)0x48000000,
  City = (uint)0x47000000,
  Street = (uint)0x2F000000,
  Number = (uint)0x29000000,
  Reference = (uint)0x28000000,
  Status = (uint)0x39000000,
  Flag = (uint)0x1D000000,
  Level = (uint)0x20000000,
  Rank = (uint)0x1B000000,
  Score = (uint)0x1E000000,
  Tag = (uint)0x1C000000,
  Label = (uint)0x1A000000,
  Group = (uint)0x19000000,
  Sector = (uint)0x1F000000,
  Serial = (uint)0x16000000,
  Owner = (uint)0x15000000,
  Account = (uint)0x11000000,
  Balance = (uint)0x18000000,
  Quantity = (uint)0x17000000,
  Unit = (uint)0x10000000,
  Price = (uint)0x13000000,
  Weight = (uint)0x14000000,
  Length = (uint)0x12000000,
  Width = (uint)0x0C000000,
  Height = (uint)0x08000000,
  Volume = (uint)0x37000000,
  Speed = (uint)0x31000000,
  Color = (uint)0x01000000,
  Mode = (uint)0x2D000000,
  Kind = (uint)0x32000000,
  Version = (uint)0x3A000000,
}
internal enum RtfControl : byte {
  Tab = 0x05,
  Bold = 0x06,
  Italic = 0x07,
  Underline = 0x04,
  Font = 0x03,
  Foreground = 0x0B,
  FontSize = 0x0A,
  Align = 0x0C,
  Indent = 0x0D,
  Start = 0x00,
  End = 0x01,
  Space = 0x09,
  Line = 0x0E,
  Page = 0x0F,
  Column = 0x10,
  Section = 0x11,
  Break = 0x12,
  Wrap = 0x08,
  Pad = 0x02,
}
/// <summary>
/// Handlers receive the sender and the picture-data event.
/// </summary>
internal delegate void RtfPictureDataCallback(Object sender, RtfPictureDataEvent e);
internal interface IPictureDataReader {
  /// <summary>
  /// Implementers must assign all three out values even when they return false.
  /// </summary>
  bool TryReadPicture(out byte[] buffer, out int offset, out int count);
  void Skip(int count);
}
internal interface IPictureCursor {
  bool HasMore();
  void Reset();
  void Close();
}
