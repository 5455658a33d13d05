/*
 * Declares the shared vocabulary of the transform code: enums over byte, ushort, int and uint, a
 * pair of static string-to-int dictionaries, small callback interfaces and one COM interop
 * interface. Most enums name each constant ValueN after its number, then add letter aliases and
 * sometimes descriptive aliases that resolve to those same constants, so several names can share
 * one value. Aliases are plain constants, so comparisons, casts and switch labels all work on the
 * underlying number, and the backing type bounds what a stored value can hold. Of these types, the
 * shown primality code uses ItemInfo.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

/// <summary>
/// The letter aliases a to z are assigned in the order the ValueN members are declared, not in
/// numeric order: a is the first declared, Value23, b is Value25, c is Value6. Descriptive names
/// resolve through a letter, so Paragraph → c → Value6 → 6. C# allows these forward references
/// inside an enum, but a circular chain of aliases would not compile.
/// </summary>
internal enum ElementKind : int
{
    Value23 = 23, Value25 = 25, Value6 = 6, Value3 = 3, Value4 = 4, Value26 = 26, Value2 = 2, Value22 = 22,
    Value19 = 19, Value20 = 20, Value18 = 18, Value15 = 15, Value16 = 16, Value24 = 24, Value0 = 0, Value28 = 28,
    Value31 = 31, Value1 = 1, Value27 = 27, Value7 = 7, Value8 = 8, Value14 = 14, Value10 = 10, Value9 = 9,
    /// <summary>
    /// Paragraph and Span are both 6, Link and Run are both 19, and Cell and CellBody are both 14,
    /// so each pair cannot be told apart at run time. Two of them as case labels in one switch are
    /// duplicate labels and do not compile, and Enum.ToString on such a value may print either
    /// name. Other traces: Table → t → Value7 = 7, Row → y → Value13 = 13, GroupEnd → d → Value3 =
    /// 3.
    /// </summary>
    Value13 = 13, Value30 = 30, Paragraph = c, Span = c, Link = i, Run = i, Image = j, List = l, ListItem = m,
    Table = t, Cell = v, CellBody = v, GridColumn = w, TableGrid = x, Row = y, GroupEnd = d, a = Value23, b = Value25,
    c = Value6, d = Value3, e = Value4, f = Value26, g = Value2, h = Value22, i = Value19, j = Value20, k = Value18,
    l = Value15, m = Value16, n = Value24, o = Value0, p = Value28, q = Value31, r = Value1, s = Value27, t = Value7,
    u = Value8, v = Value14, w = Value10, x = Value9, y = Value13, z = Value30
}

/// <summary>
/// Byte-backed, so only 0 to 255 fit. Auto and d both alias Value0, so default(Colour), which is
/// zero, already equals Auto.
/// </summary>
internal enum Colour : byte
{
    Value1 = 1, Value4 = 4, Value3 = 3, Value0 = 0, Value2 = 2, Value5 = 5, Auto = Value0, a = Value1, b = Value4,
    c = Value3, d = Value0, e = Value2, f = Value5
}

internal enum RtfStateKind : int
{
    Value0 = 0, Value1 = 1, Value2 = 2, Value3 = 3
}

/// <summary>
/// Both dictionaries are static, so every user shares the same two instances. Nothing here
/// initialises them, so they stay null until assigned, and a lookup before that throws
/// NullReferenceException.
/// </summary>
internal class NameMap
{
    /// <summary>
    /// With the default comparer, keys match ordinally and are case-sensitive; adding a key that is
    /// already present with Add throws ArgumentException.
    /// </summary>
    internal static Dictionary<string, int> ForwardMap;
    internal static Dictionary<string, int> ReverseMap;
}

/// <summary>
/// Byte-backed, and all thirteen values from 0 to 12 are present with no aliases.
/// </summary>
internal enum ShiftKind : byte
{
    Value12 = 12, Value11 = 11, Value10 = 10, Value9 = 9, Value8 = 8, Value7 = 7, Value6 = 6, Value5 = 5,
    Value4 = 4, Value3 = 3, Value2 = 2, Value0 = 0, Value1 = 1
}

internal enum LevelKind : int
{
    Value0 = 0, Value1 = 1, Value2 = 2, Value3 = 3
}

internal enum ChangeKind : int
{
    /// <summary>
    /// Encoding and InputEncoding are the same constant: Encoding is Value1, and InputEncoding → b
    /// → Value1, so both are 1.
    /// </summary>
    Value0 = 0, Value1 = 1, Value2 = 2, Value3 = 3, Encoding = Value1, a = Value0, b = Value1, c = Value2, d = Value3, InputEncoding = b
}

internal enum StepKind : int
{
    Value0 = 0, Value1 = 1, Value2 = 2
}

/// <summary>
/// ReadBytes reports its count through a byte out parameter, so one call can describe at most 255
/// bytes.
/// </summary>
internal interface IEncodingFallback
{
    /// <summary>
    /// offset is passed by ref, so the implementation can move it, and the caller sees the new
    /// position after the call returns.
    /// </summary>
    bool TryReadChars(char ch, char[] buffer, ref int offset, int limit);
    byte[] ReadBytes(out byte count);
    bool HasMore();
    bool TryMatch(char ch);
}

/// <summary>
/// Every value is a multiple of 4096, so only bits 12 to 15 of the ushort vary. For example, 61440
/// is 15 × 4096, or 0xF000, with all four bits set. Value16384 and Value16384Alt, and so b and i,
/// are the same number.
/// </summary>
internal enum RtfTokenKind : ushort
{
    Value8192 = 8192, Value16384 = 16384, Value12288 = 12288, Value4096 = 4096, Value32768 = 32768, Value0 = 0,
    Value20480 = 20480, Value61440 = 61440, Value16384Alt = 16384, Value28672 = 28672, Value36864 = 36864,
    Value40960 = 40960, a = Value8192, b = Value16384, c = Value12288, d = Value4096, e = Value32768, f = Value0,
    g = Value20480, h = Value61440, i = Value16384Alt, j = Value28672, k = Value36864, l = Value40960
}

internal interface IInputNotifier
{
    void Notify();
}

/// <summary>
/// Out parameters must be assigned on every return path, so buffer, offset and count hold values
/// even when TryGetBuffer returns false. Consume takes a count of the same int type as the count
/// that TryGetBuffer hands out.
/// </summary>
internal interface IBufferSink
{
    bool TryGetBuffer(out byte[] buffer, out int offset, out int count);
    void Consume(int count);
}

internal enum OutputMode : int
{
    Value0 = 0, Value1 = 1, Value2 = 2, a = Value0, b = Value1, c = Value2
}

internal enum ItemKind : int
{
    Value0 = 0, Value1 = 1, Value2 = 2, Value3 = 3
}

/// <summary>
/// Marked [Flags] but has only the single bit 1, so OR-ing values can only give 0 or 1, and 0 has
/// no name.
/// </summary>
[Flags]
internal enum ComResult : int
{
    Value1 = 1
}

/// <summary>
/// Values are powers of two, but the enum has no [Flags] attribute. OR-ing them still compiles, but
/// ToString on a combination such as 3 prints the number instead of a list of names.
/// </summary>
internal enum ItemFlags : int
{
    Value1 = 1, Value2 = 2, Value4 = 4
}

internal enum TagKind : byte
{
    Value0 = 0, Value1 = 1, Value2 = 2, Value3 = 3, Value4 = 4, Value5 = 5, Value6 = 6, Value7 = 7, Value8 = 8,
    Value9 = 9, Value10 = 10, Value11 = 11, Value12 = 12, Value13 = 13, Value14 = 14, Value15 = 15, Value16 = 16,
    Value17 = 17, Value18 = 18, Value19 = 19, Value20 = 20, Value21 = 21, Value22 = 22, Value23 = 23, Value24 = 24,
    Value25 = 25, Value26 = 26, Value27 = 27, Value28 = 28, Value29 = 29, Value30 = 30, Value31 = 31, Value32 = 32,
    Value33 = 33, Value34 = 34, Value35 = 35, Value36 = 36, Value37 = 37, Value38 = 38, Value39 = 39, Value40 = 40,
    Value41 = 41, Value42 = 42, Value43 = 43, Value44 = 44, Value45 = 45, Value46 = 46, Value47 = 47, Value48 = 48,
    Value49 = 49, Value50 = 50, Value51 = 51, Value52 = 52, Value53 = 53, Value54 = 54, Value55 = 55, Value56 = 56,
    Value57 = 57, Value58 = 58, Value59 = 59, Value60 = 60, Value61 = 61, Value62 = 62, Value63 = 63, Value64 = 64,
    Value65 = 65, Value66 = 66, Value67 = 67, Value68 = 68, Value69 = 69, Value70 = 70, Value71 = 71, Value72 = 72,
    Value73 = 73, Value74 = 74, Value75 = 75, Value76 = 76, Value77 = 77, Value78 = 78, Value79 = 79, Value80 = 80,
    Value81 = 81, Value82 = 82, Value83 = 83, Value84 = 84, Value85 = 85, Value86 = 86, Value87 = 87, Value88 = 88,
    Value89 = 89, Value90 = 90, Value91 = 91, Value92 = 92, Value93 = 93, Value94 = 94, Value95 = 95, Value96 = 96,
    Value97 = 97, Value98 = 98, Value99 = 99, Value100 = 100, Value101 = 101, Value102 = 102, Value103 = 103,
    Value104 = 104, Value105 = 105, Value106 = 106, Value107 = 107, Value108 = 108, Value109 = 109, Value110 = 110,
    /// <summary>
    /// Value116 is declared before Value115, and the letter aliases keep this order.
    /// </summary>
    Value111 = 111, Value112 = 112, Value113 = 113, Value114 = 114, Value116 = 116, Value115 = 115, Value117 = 117,
    Value118 = 118, Value119 = 119, Value120 = 120,
    a = Value0, b = Value1, c = Value2, d = Value3, e = Value4, f = Value5, g = Value6, h = Value7, i = Value8,
    j = Value9, k = Value10, l = Value11, m = Value12, n = Value13, o = Value14, p = Value15, q = Value16,
    r = Value17, s = Value18, t = Value19, u = Value20, v = Value21, w = Value22, x = Value23, y = Value24,
    z = Value25, aa = Value26, ab = Value27, ac = Value28, ad = Value29, ae = Value30, af = Value31,
    ag = Value32, ah = Value33, ai = Value34, aj = Value35, ak = Value36, al = Value37, am = Value38,
    an = Value39, ao = Value40, ap = Value41, aq = Value42, ar = Value43, @as = Value44, at = Value45,
    au = Value46, av = Value47, aw = Value48, ax = Value49, ay = Value50, az = Value51, a0 = Value52,
    a1 = Value53, a2 = Value54, a3 = Value55, a4 = Value56, a5 = Value57, a6 = Value58, a7 = Value59,
    a8 = Value60, a9 = Value61, ba = Value62, bb = Value63, bc = Value64, bd = Value65, be = Value66,
    bf = Value67, bg = Value68, bh = Value69, bi = Value70, bj = Value71, bk = Value72, bl = Value73,
    bm = Value74, bn = Value75, bo = Value76, bp = Value77, bq = Value78, br = Value79, bs = Value80,
    bt = Value81, bu = Value82, bv = Value83, bw = Value84, bx = Value85, by = Value86, bz = Value87,
    b0 = Value88, b1 = Value89, b2 = Value90, b3 = Value91, b4 = Value92, b5 = Value93, b6 = Value94,
    b7 = Value95, b8 = Value96, b9 = Value97, ca = Value98, cb = Value99, cc = Value100, cd = Value101,
    ce = Value102, cf = Value103, cg = Value104, ch = Value105, ci = Value106, cj = Value107, ck = Value108,
    /// <summary>
    /// As a result, cr is 116 and cs is 115, so between these two the alphabetical order of the
    /// letters does not match numeric order.
    /// </summary>
    cl = Value109, cm = Value110, cn = Value111, co = Value112, cp = Value113, cq = Value114, cr = Value116,
    cs = Value115, ct = Value117, cu = Value118, cv = Value119, cw = Value120
}

/// <summary>
/// With InterfaceIsIUnknown, the runtime supplies IUnknown's own QueryInterface, AddRef and Release
/// at the start of the native vtable. The methods declared here fill the following slots in
/// declaration order, so the method named QueryInterface below is the fourth slot, not IUnknown's.
/// Reordering or inserting methods changes which native function each call reaches. Casting a COM
/// object to this interface asks it for the interface with the Guid shown.
/// </summary>
[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(false)]
[Guid("00000001-0000-0000-C000-000000000046")]
internal interface IComUnknown
{
    /// <summary>
    /// iid is passed by ref, so the native side receives a pointer to the Guid, and result is
    /// filled from the native out pointer when the call returns.
    /// </summary>
    int QueryInterface([MarshalAs(UnmanagedType.Interface)] object outer, ref Guid iid, [MarshalAs(UnmanagedType.Interface)] out object result);
    int SetEnabled(bool enabled);
}

/// <summary>
/// PrimalityTester.GetRounds scales its base round count by these values: VeryLow quarters it, Low
/// halves it (both floor at 1), Medium keeps it, High doubles it and VeryHigh quadruples it.
/// Provable makes it throw.
/// </summary>
internal enum ItemInfo : int
{
    VeryLow = 0, Low = 1, Medium = 2, High = 3, VeryHigh = 4, Provable = 5
}

/// <summary>
/// Byte-backed, with values scattered between 0 and 224. The letter aliases follow declaration
/// order, so a is Value4, b is Value3, c is Value1, d is Value2, and the last one, fs, is Value181.
/// </summary>
internal enum FrameTag : byte
{
    Value4 = 4, Value3 = 3, Value1 = 1, Value2 = 2, Value5 = 5, Value60 = 60, Value0 = 0, Value124 = 124,
    Value127 = 127, Value78 = 78, Value40 = 40, Value100 = 100, Value51 = 51, Value107 = 107, Value149 = 149,
    Value38 = 38, Value49 = 49, Value160 = 160, Value77 = 77, Value165 = 165, Value217 = 217, Value16 = 16,
    Value42 = 42, Value28 = 28, Value79 = 79, Value104 = 104, Value36 = 36, Value34 = 34, Value128 = 128,
    Value224 = 224, Value109 = 109, Value172 = 172, Value131 = 131, Value150 = 150, Value63 = 63, Value185 = 185,
    Value216 = 216, Value86 = 86, Value92 = 92, Value197 = 197, Value68 = 68, Value193 = 193, Value177 = 177,
    Value146 = 146, Value41 = 41, Value156 = 156, Value105 = 105, Value194 = 194, Value58 = 58, Value24 = 24,
    Value21 = 21, Value112 = 112, Value106 = 106, Value212 = 212, Value74 = 74, Value174 = 174, Value96 = 96,
    Value113 = 113, Value53 = 53, Value65 = 65, Value115 = 115, Value56 = 56, Value157 = 157, Value73 = 73,
    Value204 = 204, Value154 = 154, Value82 = 82, Value151 = 151, Value195 = 195, Value142 = 142, Value138 = 138,
    Value52 = 52, Value64 = 64, Value54 = 54, Value91 = 91, Value67 = 67, Value119 = 119, Value87 = 87, Value152 = 152,
    Value46 = 46, Value196 = 196, Value43 = 43, Value153 = 153, Value147 = 147, Value12 = 12, Value99 = 99,
    Value178 = 178, Value62 = 62, Value161 = 161, Value125 = 125, Value155 = 155, Value110 = 110, Value120 = 120,
    Value17 = 17, Value200 = 200, Value202 = 202, Value203 = 203, Value205 = 205, Value206 = 206, Value208 = 208,
    Value85 = 85, Value163 = 163, Value201 = 201, Value33 = 33, Value139 = 139, Value84 = 84, Value14 = 14,
    Value167 = 167, Value168 = 168, Value88 = 88, Value22 = 22, Value76 = 76, Value72 = 72, Value189 = 189,
    Value25 = 25, Value211 = 211, Value71 = 71, Value39 = 39, Value18 = 18, Value102 = 102, Value175 = 175,
    Value57 = 57, Value19 = 19, Value7 = 7, Value134 = 134, Value29 = 29, Value210 = 210, Value11 = 11, Value123 = 123,
    Value45 = 45, Value133 = 133, Value166 = 166, Value221 = 221, Value137 = 137, Value121 = 121, Value116 = 116,
    Value61 = 61, Value170 = 170, Value126 = 126, Value143 = 143, Value55 = 55, Value179 = 179, Value66 = 66,
    Value141 = 141, Value191 = 191, Value173 = 173, Value207 = 207, Value209 = 209, Value44 = 44, Value164 = 164,
    Value59 = 59, Value159 = 159, Value213 = 213, Value81 = 81, Value75 = 75, Value93 = 93, Value35 = 35,
    Value184 = 184, Value48 = 48, Value132 = 132, Value32 = 32, Value9 = 9, Value94 = 94, Value222 = 222, Value15 = 15,
    Value223 = 223, Value145 = 145, Value199 = 199, Value215 = 215, Value218 = 218, Value80 = 80, Value187 = 187,
    Value97 = 97, Value95 = 95, Value69 = 69, Value140 = 140, Value144 = 144, Value114 = 114, Value13 = 13,
    Value130 = 130, Value117 = 117, Value169 = 169, Value183 = 183, Value158 = 158, Value90 = 90, Value50 = 50,
    Value101 = 101, Value26 = 26, Value70 = 70, Value129 = 129, Value192 = 192, Value111 = 111, Value176 = 176,
    Value103 = 103, Value186 = 186, Value135 = 135, Value118 = 118, Value214 = 214, Value180 = 180, Value89 = 89,
    Value8 = 8, Value31 = 31, Value188 = 188, Value136 = 136, Value220 = 220, Value162 = 162, Value198 = 198,
    Value190 = 190, Value20 = 20, Value98 = 98, Value182 = 182, Value30 = 30, Value6 = 6, Value83 = 83, Value37 = 37,
    Value27 = 27, Value219 = 219, Value23 = 23, Value148 = 148, Value122 = 122, Value108 = 108, Value10 = 10,
    /// <summary>
    /// Unknown refers forward to fg, which resolves to Value6, so Unknown is 6. Text, Raw and Plain
    /// are 1, 2 and 3, the same values as c, d and b.
    /// </summary>
    Value47 = 47, Value171 = 171, Value181 = 181, Unknown = fg, Text = Value1, Raw = Value2, Plain = Value3,
    a = Value4, b = Value3, c = Value1, d = Value2, e = Value5, f = Value60, g = Value0, h = Value124, i = Value127,
    j = Value78, k = Value40, l = Value100, m = Value51, n = Value107, o = Value149, p = Value38, q = Value49,
    r = Value160, s = Value77, t = Value165, u = Value217, v = Value16, w = Value42, x = Value28, y = Value79,
    z = Value104, aa = Value36, ab = Value34, ac = Value128, ad = Value224, ae = Value109, af = Value172,
    ag = Value131, ah = Value150, ai = Value63, aj = Value185, ak = Value216, al = Value86, am = Value92,
    an = Value197, ao = Value68, ap = Value193, aq = Value177, ar = Value146, @as = Value41, at = Value156,
    au = Value105, av = Value194, aw = Value58, ax = Value24, ay = Value21, az = Value112, a0 = Value106,
    a1 = Value212, a2 = Value74, a3 = Value174, a4 = Value96, a5 = Value113, a6 = Value53, a7 = Value65, a8 = Value115,
    a9 = Value56, ba = Value157, bb = Value73, bc = Value204, bd = Value154, be = Value82, bf = Value151,
    bg = Value195, bh = Value142, bi = Value138, bj = Value52, bk = Value64, bl = Value54, bm = Value91, bn = Value67,
    bo = Value119, bp = Value87, bq = Value152, br = Value46, bs = Value196, bt = Value43, bu = Value153,
    bv = Value147, bw = Value12, bx = Value99, by = Value178, bz = Value62, b0 = Value161, b1 = Value125,
    b2 = Value155, b3 = Value110, b4 = Value120, b5 = Value17, b6 = Value200, b7 = Value202, b8 = Value203,
    b9 = Value205, ca = Value206, cb = Value208, cc = Value85, cd = Value163, ce = Value201, cf = Value33,
    cg = Value139, ch = Value84, ci = Value14, cj = Value167, ck = Value168, cl = Value88, cm = Value22, cn = Value76,
    co = Value72, cp = Value189, cq = Value25, cr = Value211, cs = Value71, ct = Value39, cu = Value18, cv = Value102,
    cw = Value175, cx = Value57, cy = Value19, cz = Value7, c0 = Value134, c1 = Value29, c2 = Value210, c3 = Value11,
    c4 = Value123, c5 = Value45, c6 = Value133, c7 = Value166, c8 = Value221, c9 = Value137, da = Value121,
    db = Value116, dc = Value61, dd = Value170, de = Value126, df = Value143, dg = Value55, dh = Value179,
    di = Value66, dj = Value141, dk = Value191, dl = Value173, dm = Value207, dn = Value209, @do = Value44,
    dp = Value164, dq = Value59, dr = Value159, ds = Value213, dt = Value81, du = Value75, dv = Value93, dw = Value35,
    dx = Value184, dy = Value48, dz = Value132, d0 = Value32, d1 = Value9, d2 = Value94, d3 = Value222, d4 = Value15,
    d5 = Value223, d6 = Value145, d7 = Value199, d8 = Value215, d9 = Value218, ea = Value80, eb = Value187,
    ec = Value97, ed = Value95, ee = Value69, ef = Value140, eg = Value144, eh = Value114, ei = Value13, ej = Value130,
    ek = Value117, el = Value169, em = Value183, en = Value158, eo = Value90, ep = Value50, eq = Value101,
    er = Value26, es = Value70, et = Value129, eu = Value192, ev = Value111, ew = Value176, ex = Value103,
    ey = Value186, ez = Value135, e0 = Value118, e1 = Value214, e2 = Value180, e3 = Value89, e4 = Value8, e5 = Value31,
    e6 = Value188, e7 = Value136, e8 = Value220, e9 = Value162, fa = Value198, fb = Value190, fc = Value20,
    fd = Value98, fe = Value182, ff = Value30, fg = Value6, fh = Value83, fi = Value37, fj = Value27, fk = Value219,
    fl = Value23, fm = Value148, fn = Value122, fo = Value108, fp = Value10, fq = Value47, fr = Value171,
    fs = Value181
}

/// <summary>
/// Empty and b are both Value255, the largest value a byte can hold. default(Color) is therefore
/// Value0, which is g, not Empty.
/// </summary>
internal enum Color : byte
{
    Value2 = 2, Value255 = 255, Value1 = 1, Value4 = 4, Value5 = 5, Value7 = 7, Value0 = 0, Value8 = 8, Value6 = 6,
    Value3 = 3, Empty = Value255, a = Value2, b = Value255, c = Value1, d = Value4, e = Value5, f = Value7, g = Value0,
    h = Value8, i = Value6, j = Value3
}

/// <summary>
/// Byte-backed, and all 109 values from 0 to 108 are present. Value0 is declared out of order, but
/// that changes nothing because this enum has no letter aliases.
/// </summary>
internal enum RangeKind : byte
{
    Value1 = 1, Value2 = 2, Value3 = 3, Value4 = 4, Value5 = 5, Value6 = 6, Value7 = 7, Value8 = 8, Value9 = 9,
    Value10 = 10, Value11 = 11, Value12 = 12, Value13 = 13, Value14 = 14, Value15 = 15, Value16 = 16, Value17 = 17,
    Value18 = 18, Value19 = 19, Value20 = 20, Value21 = 21, Value22 = 22, Value23 = 23, Value24 = 24, Value25 = 25,
    Value26 = 26, Value27 = 27, Value28 = 28, Value29 = 29, Value30 = 30, Value31 = 31, Value32 = 32, Value33 = 33,
    Value34 = 34, Value35 = 35, Value36 = 36, Value37 = 37, Value38 = 38, Value39 = 39, Value40 = 40, Value41 = 41,
    Value42 = 42, Value43 = 43, Value44 = 44, Value45 = 45, Value46 = 46, Value47 = 47, Value48 = 48, Value49 = 49,
    Value50 = 50, Value51 = 51, Value52 = 52, Value53 = 53, Value54 = 54, Value55 = 55, Value56 = 56, Value57 = 57,
    Value58 = 58, Value59 = 59, Value60 = 60, Value61 = 61, Value62 = 62, Value63 = 63, Value64 = 64, Value65 = 65,
    Value66 = 66, Value67 = 67, Value68 = 68, Value69 = 69, Value70 = 70, Value71 = 71, Value72 = 72, Value73 = 73,
    Value74 = 74, Value75 = 75, Value76 = 76, Value77 = 77, Value78 = 78, Value79 = 79, Value80 = 80, Value81 = 81,
    Value82 = 82, Value83 = 83, Value84 = 84, Value85 = 85, Value86 = 86, Value87 = 87, Value88 = 88, Value89 = 89,
    Value90 = 90, Value91 = 91, Value92 = 92, Value93 = 93, Value94 = 94, Value95 = 95, Value96 = 96, Value97 = 97,
    Value98 = 98, Value99 = 99, Value100 = 100, Value101 = 101, Value102 = 102, Value103 = 103, Value104 = 104,
    Value0 = 0, Value105 = 105, Value106 = 106, Value107 = 107, Value108 = 108
}

/// <summary>
/// The fourteen values 0 to 13 fall into three runs of descriptive names: Paragraph sides are 0 to
/// 3, Row edges and inside lines are 4 to 9, and Cell sides are 10 to 13.
/// </summary>
internal enum Operation : byte
{
    Value3 = 3, Value13 = 13, Value10 = 10, Value12 = 12, Value11 = 11, Value0 = 0, Value2 = 2, Value7 = 7, Value8 = 8,
    /// <summary>
    /// ScopeColor, FrameColor, RecordColor and BaseColor are aliases of ParagraphTop through
    /// ParagraphRight, 0 to 3. SlotOne to SlotSix are aliases of RowTop through RowInsideVertical,
    /// 4 to 9. Each shares its number, for example ScopeColor == ParagraphTop == 0.
    /// </summary>
    Value4 = 4, Value6 = 6, Value5 = 5, Value9 = 9, Value1 = 1, ParagraphTop = Value0, ParagraphLeft = Value1,
    ParagraphBottom = Value2, ParagraphRight = Value3, ScopeColor = ParagraphTop, FrameColor = ParagraphLeft,
    RecordColor = ParagraphBottom, BaseColor = ParagraphRight, RowTop = Value4, RowLeft = Value5, RowBottom = Value6,
    RowRight = Value7, RowInsideHorizontal = Value8, RowInsideVertical = Value9, SlotOne = RowTop, SlotTwo = RowLeft,
    SlotThree = RowBottom, SlotFour = RowRight, SlotFive = RowInsideHorizontal, SlotSix = RowInsideVertical,
    CellTop = Value10, CellLeft = Value11, CellBottom = Value12, CellRight = Value13, a = Value3, b = Value13,
    c = Value10, d = Value12, e = Value11, f = Value0, g = Value2, h = Value7, i = Value8, j = Value4, k = Value6,
    l = Value5, m = Value9, n = Value1
}

internal enum PairKind : byte
{
    Value3 = 3, Value2 = 2, Value4 = 4, Value5 = 5, Value1 = 1, Value0 = 0
}

internal enum BoolKind : int
{
    Value0 = 0, Value1 = 1
}

/// <summary>
/// c and Text are both 0, and Symbol is 1. Values 2 and 3 have only their ValueN names.
/// </summary>
internal enum CodePageInfo : int
{
    Value3 = 3, Value1 = 1, Value0 = 0, Value2 = 2,
    c = Value0, Text = Value0, Symbol = Value1
}

/// <summary>
/// Byte-backed, holding 0 to 5 plus 255, which is the top of the byte range.
/// </summary>
internal enum CodeKind : byte
{
    Value4 = 4, Value3 = 3, Value2 = 2, Value0 = 0, Value5 = 5, Value255 = 255, Value1 = 1
}

/// <summary>
/// Seven single-bit flags from 1 to 64, so any combination fits in the byte. All seven together
/// make 127, and bit 128 has no name.
/// </summary>
[Flags]
internal enum CharMapTable : byte
{
    Value2 = 2, Value4 = 4, Value8 = 8, Value16 = 16, Value1 = 1, Value32 = 32, Value64 = 64
}

/// <summary>
/// Value1 has five descriptive names (Default, Empty, DefaultWidth, DefaultGap) plus b, and Start
/// and Content are both 2. Value7 has only the alias h. None is 0, so it equals default(Alignment).
/// </summary>
internal enum Alignment : byte
{
    Value2 = 2, Value1 = 1, Value3 = 3, Value5 = 5, Value0 = 0, Value4 = 4, Value6 = 6, Value7 = 7, None = Value0,
    Default = Value1, Empty = Value1, DefaultWidth = Value1, DefaultGap = Value1, Start = Value2, Content = Value2,
    Justify = Value3, End = Value4, Center = Value5, Distribute = Value6, a = Value2, b = Value1, c = Value3,
    d = Value5, e = Value0, f = Value4, g = Value6, h = Value7
}

internal enum TriState : int
{
    Value0 = 0, Value1 = 1, Value2 = 2
}

/// <summary>
/// This [Flags] enum mixes single bits with multi-bit masks. Value4278190080 is 0xFF000000 and
/// Value16777215 is 0x00FFFFFF; together they cover all 32 bits with no overlap. Value2147483664 is
/// Value2147483648 | Value16, Value1572864 is 524288 | 1048576, and Value57344 is 8192 | 16384 |
/// 32768.
/// </summary>
[Flags]
internal enum RtfToken : uint
{
    Value8 = 8u, Value2147483648 = 2147483648u, Value1024 = 1024u, Value32 = 32u, Value1572864 = 1572864u,
    Value65536 = 65536u, Value4096 = 4096u, Value2 = 2u, Value524288 = 524288u, Value16384 = 16384u,
    Value128 = 128u, Value32768 = 32768u, Value256 = 256u, Value2147483664 = 2147483664u,
    /// <summary>
    /// Several large values are the 24-bit mask with a few bits cleared. For example, Value16776315
    /// is 16777215 − 900, which is Value16777215 &amp; ~Value900 (900 = 512 + 256 + 128 + 4).
    /// Value16776443 is the same mask minus Value772. Value16718587 and Value16718587Alt are equal.
    /// </summary>
    Value16776315 = 16776315u, Value16718587 = 16718587u, Value900 = 900u, Value260 = 260u, Value772 = 772u,
    Value24 = 24u, Value16774075 = 16774075u, Value132 = 132u, Value16718971 = 16718971u,
    Value16718847 = 16718847u, Value16718587Alt = 16718587u, Value16719035 = 16719035u,
    Value1073741824 = 1073741824u, Value16776443 = 16776443u, Value0 = 0u, Value64 = 64u, Value2048 = 2048u,
    Value16775161 = 16775161u, Value3917120 = 3917120u, Value16775163 = 16775163u, Value12858043 = 12858043u,
    Value1 = 1u, Value16 = 16u, Value4278190080 = 4278190080u, Value262144 = 262144u, Value57344 = 57344u,
    Value536870912 = 536870912u, Value8192 = 8192u, Value512 = 512u, Value1048576 = 1048576u,
    Value2097152 = 2097152u, Value16777215 = 16777215u, Value131072 = 131072u, Value4 = 4u
}

/// <summary>
/// Every value is a whole multiple of 16777216, so only bits 24 to 31 are ever set. For example,
/// 251658240 = 15 × 16777216 = 0x0F000000. Value0 and Value0Alt, and so b and l, are both zero.
/// Without [Flags], ToString on an unnamed combination prints the bare number.
/// </summary>
internal enum ElementFlags : uint
{
    Value251658240 = 251658240u, Value0 = 0u, Value234881024 = 234881024u, Value771751936 = 771751936u,
    Value872415232 = 872415232u, Value855638016 = 855638016u, Value905969664 = 905969664u, Value889192448 = 889192448u,
    Value218103808 = 218103808u, Value721420288 = 721420288u, Value704643072 = 704643072u, Value0Alt = 0u,
    Value805306368 = 805306368u, Value939524096 = 939524096u, Value738197504 = 738197504u,
    Value1174405120 = 1174405120u, Value1207959552 = 1207959552u, Value1191182336 = 1191182336u,
    Value788529152 = 788529152u, Value687865856 = 687865856u, Value671088640 = 671088640u, Value956301312 = 956301312u,
    Value486539264 = 486539264u, Value536870912 = 536870912u, Value452984832 = 452984832u, Value503316480 = 503316480u,
    Value469762048 = 469762048u, Value436207616 = 436207616u, Value419430400 = 419430400u, Value520093696 = 520093696u,
    Value369098752 = 369098752u, Value352321536 = 352321536u, Value285212672 = 285212672u, Value402653184 = 402653184u,
    Value385875968 = 385875968u, Value268435456 = 268435456u, Value318767104 = 318767104u, Value335544320 = 335544320u,
    Value301989888 = 301989888u, Value201326592 = 201326592u, Value134217728 = 134217728u, Value922746880 = 922746880u,
    Value822083584 = 822083584u, Value16777216 = 16777216u, Value754974720 = 754974720u, Value838860800 = 838860800u,
    Value973078528 = 973078528u, a = Value251658240, b = Value0, c = Value234881024, d = Value771751936,
    e = Value872415232, f = Value855638016, g = Value905969664, h = Value889192448, i = Value218103808,
    j = Value721420288, k = Value704643072, l = Value0Alt, m = Value805306368, n = Value939524096, o = Value738197504,
    p = Value1174405120, q = Value1207959552, r = Value1191182336, s = Value788529152, t = Value687865856,
    u = Value671088640, v = Value956301312, w = Value486539264, x = Value536870912, y = Value452984832,
    z = Value503316480, aa = Value469762048, ab = Value436207616, ac = Value419430400, ad = Value520093696,
    ae = Value369098752, af = Value352321536, ag = Value285212672, ah = Value402653184, ai = Value385875968,
    aj = Value268435456, ak = Value318767104, al = Value335544320, am = Value301989888, an = Value201326592,
    ao = Value134217728, ap = Value922746880, aq = Value822083584, ar = Value16777216, @as = Value754974720,
    at = Value838860800, au = Value973078528
}

internal enum ThreeState : byte
{
    Value0 = 0, Value1 = 1, Value2 = 2
}

/// <summary>
/// Byte-backed, and all nineteen values from 0 to 18 are present, declared out of numeric order.
/// </summary>
internal enum OpKind : byte
{
    Value5 = 5, Value6 = 6, Value7 = 7, Value4 = 4, Value3 = 3, Value11 = 11, Value10 = 10, Value12 = 12,
    Value13 = 13, Value0 = 0, Value1 = 1, Value9 = 9, Value14 = 14, Value15 = 15, Value16 = 16, Value17 = 17,
    Value18 = 18, Value8 = 8, Value2 = 2
}
