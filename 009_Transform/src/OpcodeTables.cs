/*
 * Builds two static lookup arrays once, in the static constructor, from literal data: Instructions
 * with 120 entries and Bindings with 137. Each filled Instruction carries an ElementKind, a null
 * second argument, an integer code and an optional Operand2 array. Each Operand2 ties a FrameTag
 * and an Opcode to one of the shared ValueDescriptors, and each filled Binding ties an Opcode to
 * one of the MarkerDescriptors. Both descriptor sets wrap HtmlTreeBuilder reader factories, so an
 * index into either table leads to a factory. Codes repeats the table's integer codes as named
 * constants.
 */
using Valrozo.Documents.Transform;
/// <summary>
/// Holds no instance state; everything lives in the two static arrays and the nested descriptor
/// classes. The arrays are built in the static constructor, so the first access to either field
/// runs the whole construction before the read completes.
/// </summary>
internal sealed class OpcodeTables
{
  /// <summary>
  /// Indexed by position from 0 to 136. Entries with no opcode are default Binding objects, not
  /// null, so every index in that range returns an object. An index of 137 or more throws
  /// IndexOutOfRangeException.
  /// </summary>
  internal static Binding[] Bindings;
  /// <summary>
  /// Indexed 0 to 119. Slots such as 0 to 7, 9 and 116 to 119 hold default-constructed Instruction
  /// objects, so an empty entry is told apart from a filled one by its contents, not by a null
  /// check.
  /// </summary>
  internal static Instruction[] Instructions;
  /// <summary>
  /// Builds each table in a local array and assigns the static field only once that local is
  /// complete. In both tables the index is the key, so inserting or removing an entry shifts every
  /// later one and changes what each position means.
  /// </summary>
  static OpcodeTables()
  {
    // Size 120 makes 119 the highest valid index. Every slot from 0 to 119 is written below, so
    // none is left null.
    Instruction[] instructions = new Instruction[120];
    instructions[0] = new Instruction();
    instructions[1] = new Instruction();
    instructions[2] = new Instruction();
    instructions[3] = new Instruction();
    instructions[4] = new Instruction();
    instructions[5] = new Instruction();
    instructions[6] = new Instruction();
    instructions[7] = new Instruction();
    // The local is pointed at a fresh array before each filled instruction, so no two instructions
    // share an operand array, and each Operand2 is a new object. Only the descriptor objects are
    // shared between entries.
    Operand2[] operands = new Operand2[5];
    // Throughout the table each Opcode comes with the same FrameTag and the same value descriptor,
    // for example aq with bj and Left, and z with cx and Front. A new operand that broke this
    // pairing would make the table disagree with itself.
    operands[0] = new Operand2(FrameTag.dg, Opcode.u, ValueDescriptors.Start);
    operands[1] = new Operand2(FrameTag.cg, Opcode.w, ValueDescriptors.Start);
    operands[2] = new Operand2(FrameTag.e0, Opcode.v, ValueDescriptors.Near);
    operands[3] = new Operand2(FrameTag.bj, Opcode.aq, ValueDescriptors.Left);
    operands[4] = new Operand2(FrameTag.cx, Opcode.z, ValueDescriptors.Front);
    // This is the first filled instruction. The second argument is null here and in every other
    // filled instruction in the table.
    instructions[8] = new Instruction(ElementKind.i, null, 12, operands);
    instructions[9] = new Instruction();
    operands = new Operand2[2];
    operands[0] = new Operand2(FrameTag.bj, Opcode.aq, ValueDescriptors.Left);
    operands[1] = new Operand2(FrameTag.cx, Opcode.z, ValueDescriptors.Front);
    // Identical arguments recur, as here and at indices 20 and 94. Equal contents do not merge
    // slots; each index still resolves to its own object.
    instructions[10] = new Instruction(ElementKind.q, null, 0, operands);
    operands = new Operand2[2];
    operands[0] = new Operand2(FrameTag.bj, Opcode.aq, ValueDescriptors.Left);
    operands[1] = new Operand2(FrameTag.cx, Opcode.z, ValueDescriptors.Front);
    instructions[11] = new Instruction(ElementKind.c, null, 5, operands);
    // Filled instructions without operands pass null rather than an empty array, as at 12, 17, 23
    // and 24, so the operand list of a filled entry may be null.
    instructions[12] = new Instruction(ElementKind.q, null, 0, null);
    operands = new Operand2[2];
    operands[0] = new Operand2(FrameTag.cg, Opcode.w, ValueDescriptors.Start);
    operands[1] = new Operand2(FrameTag.e0, Opcode.v, ValueDescriptors.Near);
    // Only this entry and index 8 use the cg/w and e0/v operands. Here they stand without the
    // bj/cx pair that most other operand arrays contain.
    instructions[13] = new Instruction(ElementKind.a, null, 0, operands);
    operands = new Operand2[2];
    operands[0] = new Operand2(FrameTag.bj, Opcode.aq, ValueDescriptors.Left);
    operands[1] = new Operand2(FrameTag.cx, Opcode.z, ValueDescriptors.Front);
    instructions[14] = new Instruction(ElementKind.q, null, 2, operands);
    instructions[15] = new Instruction();
    operands = new Operand2[3];
    operands[0] = new Operand2(FrameTag.bt, Opcode.r, ValueDescriptors.Right);
    operands[1] = new Operand2(FrameTag.el, Opcode.s, ValueDescriptors.Top);
    operands[2] = new Operand2(FrameTag.a5, Opcode.q, ValueDescriptors.Root);
    // Index 16 holds the bt/r, el/s and a5/q trio on its own. Index 42 holds the same trio
    // followed by the bj/cx pair, five operands in all.
    instructions[16] = new Instruction(ElementKind.b, null, 0, operands);
    instructions[17] = new Instruction(ElementKind.q, null, 1, null);
    instructions[18] = new Instruction();
    operands = new Operand2[2];
    operands[0] = new Operand2(FrameTag.bj, Opcode.aq, ValueDescriptors.Left);
    operands[1] = new Operand2(FrameTag.cx, Opcode.z, ValueDescriptors.Front);
    instructions[19] = new Instruction(ElementKind.q, null, 3, operands);
    operands = new Operand2[2];
    operands[0] = new Operand2(FrameTag.bj, Opcode.aq, ValueDescriptors.Left);
    operands[1] = new Operand2(FrameTag.cx, Opcode.z, ValueDescriptors.Front);
    instructions[20] = new Instruction(ElementKind.q, null, 0, operands);
    operands = new Operand2[2];
    operands[0] = new Operand2(FrameTag.bj, Opcode.aq, ValueDescriptors.Left);
    operands[1] = new Operand2(FrameTag.cx, Opcode.z, ValueDescriptors.Front);
    instructions[21] = new Instruction(ElementKind.c, null, 18, operands);
    operands = new Operand2[3];
    operands[0] = new Operand2(FrameTag.ad, Opcode.b, ValueDescriptors.Root);
    operands[1] = new Operand2(FrameTag.bj, Opcode.aq, ValueDescriptors.Left);
    operands[2] = new Operand2(FrameTag.cx, Opcode.z, ValueDescriptors.Front);
    instructions[22] = new Instruction(ElementKind.q, null, 1, operands);
    instructions[23] = new Instruction(ElementKind.q, null, 0, null);
    instructions[24] = new Instruction(ElementKind.q, null, 0, null);
    // ElementKind.u occurs again at 102, both times with code 0 and no operands.
    instructions[25] = new Instruction(ElementKind.u, null, 0, null);
    operands = new Operand2[2];
    operands[0] = new Operand2(FrameTag.bj, Opcode.aq, ValueDescriptors.Left);
    operands[1] = new Operand2(FrameTag.cx, Opcode.z, ValueDescriptors.Front);
    instructions[26] = new Instruction(ElementKind.c, null, 14, operands);
    operands = new Operand2[2];
    operands[0] = new Operand2(FrameTag.bj, Opcode.aq, ValueDescriptors.Left);
    operands[1] = new Operand2(FrameTag.cx, Opcode.z, ValueDescriptors.Front);
    instructions[27] = new Instruction(ElementKind.q, null, 5, operands);
    operands = new Operand2[2];
    operands[0] = new Operand2(FrameTag.bj, Opcode.aq, ValueDescriptors.Left);
    operands[1] = new Operand2(FrameTag.cx, Opcode.z, ValueDescriptors.Front);
    instructions[28] = new Instruction(ElementKind.q, null, 10, operands);
    instructions[29] = new Instruction();
    instructions[30] = new Instruction();
    instructions[31] = new Instruction();
    operands = new Operand2[2];
    operands[0] = new Operand2(FrameTag.bj, Opcode.aq, ValueDescriptors.Left);
    operands[1] = new Operand2(FrameTag.cx, Opcode.z, ValueDescriptors.Front);
    instructions[32] = new Instruction(ElementKind.c, null, 27, operands);
    operands = new Operand2[2];
    operands[0] = new Operand2(FrameTag.bj, Opcode.aq, ValueDescriptors.Left);
    operands[1] = new Operand2(FrameTag.cx, Opcode.z, ValueDescriptors.Front);
    instructions[33] = new Instruction(ElementKind.q, null, 4, operands);
    operands = new Operand2[2];
    operands[0] = new Operand2(FrameTag.bj, Opcode.aq, ValueDescriptors.Left);
    operands[1] = new Operand2(FrameTag.cx, Opcode.z, ValueDescriptors.Front);
    instructions[34] = new Instruction(ElementKind.q, null, 5, operands);
    operands = new Operand2[2];
    operands[0] = new Operand2(FrameTag.bj, Opcode.aq, ValueDescriptors.Left);
    operands[1] = new Operand2(FrameTag.cx, Opcode.z, ValueDescriptors.Front);
    // ElementKind.l appears at 35, 70 and 112 with code 26 and the same two operands. Index 78
    // also uses l, but with code 25 and an extra er/ae operand in front.
    instructions[35] = new Instruction(ElementKind.l, null, 26, operands);
    operands = new Operand2[2];
    operands[0] = new Operand2(FrameTag.bj, Opcode.aq, ValueDescriptors.Left);
    operands[1] = new Operand2(FrameTag.cx, Opcode.z, ValueDescriptors.Front);
    instructions[36] = new Instruction(ElementKind.c, null, 0, operands);
    operands = new Operand2[2];
    operands[0] = new Operand2(FrameTag.bj, Opcode.aq, ValueDescriptors.Left);
    operands[1] = new Operand2(FrameTag.cx, Opcode.z, ValueDescriptors.Front);
    instructions[37] = new Instruction(ElementKind.c, null, 0, operands);
    operands = new Operand2[2];
    operands[0] = new Operand2(FrameTag.bj, Opcode.aq, ValueDescriptors.Left);
    operands[1] = new Operand2(FrameTag.cx, Opcode.z, ValueDescriptors.Front);
    instructions[38] = new Instruction(ElementKind.c, null, 27, operands);
    operands = new Operand2[2];
    operands[0] = new Operand2(FrameTag.bj, Opcode.aq, ValueDescriptors.Left);
    operands[1] = new Operand2(FrameTag.cx, Opcode.z, ValueDescriptors.Front);
    instructions[39] = new Instruction(ElementKind.q, null, 5, operands);
    instructions[40] = new Instruction(ElementKind.q, null, 0, null);
    // Kind c also appears with code 0 and no operands at 61 and 69, alongside c entries that carry
    // codes and operands.
    instructions[41] = new Instruction(ElementKind.c, null, 0, null);
    operands = new Operand2[5];
    operands[0] = new Operand2(FrameTag.bt, Opcode.r, ValueDescriptors.Right);
    operands[1] = new Operand2(FrameTag.el, Opcode.s, ValueDescriptors.Top);
    operands[2] = new Operand2(FrameTag.a5, Opcode.q, ValueDescriptors.Root);
    operands[3] = new Operand2(FrameTag.bj, Opcode.aq, ValueDescriptors.Left);
    operands[4] = new Operand2(FrameTag.cx, Opcode.z, ValueDescriptors.Front);
    instructions[42] = new Instruction(ElementKind.q, null, 0, operands);
    // Several kinds occur once, each with code 0 and no operands: f here, h at 53, n at 68, p at
    // 80, s at 92 and e at 108.
    instructions[43] = new Instruction(ElementKind.f, null, 0, null);
    instructions[44] = new Instruction();
    instructions[45] = new Instruction();
    operands = new Operand2[3];
    operands[0] = new Operand2(FrameTag.r, Opcode.av, ValueDescriptors.Far);
    operands[1] = new Operand2(FrameTag.bj, Opcode.aq, ValueDescriptors.Left);
    operands[2] = new Operand2(FrameTag.cx, Opcode.z, ValueDescriptors.Front);
    // Indices 46 to 51 form a run of ElementKind.c entries whose codes rise by one, from 19 to 24.
    // Each has the same r/av, bj/aq and cx/z operands. The codes match OptionQ through OptionV in
    // Codes.
    instructions[46] = new Instruction(ElementKind.c, null, 19, operands);
    operands = new Operand2[3];
    operands[0] = new Operand2(FrameTag.r, Opcode.av, ValueDescriptors.Far);
    operands[1] = new Operand2(FrameTag.bj, Opcode.aq, ValueDescriptors.Left);
    operands[2] = new Operand2(FrameTag.cx, Opcode.z, ValueDescriptors.Front);
    instructions[47] = new Instruction(ElementKind.c, null, 20, operands);
    operands = new Operand2[3];
    operands[0] = new Operand2(FrameTag.r, Opcode.av, ValueDescriptors.Far);
    operands[1] = new Operand2(FrameTag.bj, Opcode.aq, ValueDescriptors.Left);
    operands[2] = new Operand2(FrameTag.cx, Opcode.z, ValueDescriptors.Front);
    instructions[48] = new Instruction(ElementKind.c, null, 21, operands);
    operands = new Operand2[3];
    operands[0] = new Operand2(FrameTag.r, Opcode.av, ValueDescriptors.Far);
    operands[1] = new Operand2(FrameTag.bj, Opcode.aq, ValueDescriptors.Left);
    operands[2] = new Operand2(FrameTag.cx, Opcode.z, ValueDescriptors.Front);
    instructions[49] = new Instruction(ElementKind.c, null, 22, operands);
    operands = new Operand2[3];
    operands[0] = new Operand2(FrameTag.r, Opcode.av, ValueDescriptors.Far);
    operands[1] = new Operand2(FrameTag.bj, Opcode.aq, ValueDescriptors.Left);
    operands[2] = new Operand2(FrameTag.cx, Opcode.z, ValueDescriptors.Front);
    instructions[50] = new Instruction(ElementKind.c, null, 23, operands);
    operands = new Operand2[3];
    operands[0] = new Operand2(FrameTag.r, Opcode.av, ValueDescriptors.Far);
    operands[1] = new Operand2(FrameTag.bj, Opcode.aq, ValueDescriptors.Left);
    operands[2] = new Operand2(FrameTag.cx, Opcode.z, ValueDescriptors.Front);
    instructions[51] = new Instruction(ElementKind.c, null, 24, operands);
    instructions[52] = new Instruction();
    instructions[53] = new Instruction(ElementKind.h, null, 0, null);
    instructions[54] = new Instruction();
    operands = new Operand2[2];
    operands[0] = new Operand2(FrameTag.bj, Opcode.aq, ValueDescriptors.Left);
    operands[1] = new Operand2(FrameTag.cx, Opcode.z, ValueDescriptors.Front);
    instructions[55] = new Instruction(ElementKind.q, null, 5, operands);
    instructions[56] = new Instruction();
    operands = new Operand2[3];
    operands[0] = new Operand2(FrameTag.ep, Opcode.x, ValueDescriptors.Start);
    operands[1] = new Operand2(FrameTag.fq, Opcode.a0, ValueDescriptors.Back);
    operands[2] = new Operand2(FrameTag.ce, Opcode.t, ValueDescriptors.Back);
    // Indices 57 and 58 are identical: kind j, code 0, and the ep/x, fq/a0 and ce/t operands. Both
    // fq and ce use the Back descriptor.
    instructions[57] = new Instruction(ElementKind.j, null, 0, operands);
    operands = new Operand2[3];
    operands[0] = new Operand2(FrameTag.ep, Opcode.x, ValueDescriptors.Start);
    operands[1] = new Operand2(FrameTag.fq, Opcode.a0, ValueDescriptors.Back);
    operands[2] = new Operand2(FrameTag.ce, Opcode.t, ValueDescriptors.Back);
    instructions[58] = new Instruction(ElementKind.j, null, 0, operands);
    instructions[59] = new Instruction(ElementKind.q, null, 0, null);
    operands = new Operand2[2];
    operands[0] = new Operand2(FrameTag.bj, Opcode.aq, ValueDescriptors.Left);
    operands[1] = new Operand2(FrameTag.cx, Opcode.z, ValueDescriptors.Front);
    // Code 6 appears only here and at 111, matching OptionX and OptionAt.
    instructions[60] = new Instruction(ElementKind.q, null, 6, operands);
    instructions[61] = new Instruction(ElementKind.c, null, 0, null);
    operands = new Operand2[2];
    operands[0] = new Operand2(FrameTag.bj, Opcode.aq, ValueDescriptors.Left);
    operands[1] = new Operand2(FrameTag.cx, Opcode.z, ValueDescriptors.Front);
    instructions[62] = new Instruction(ElementKind.q, null, 10, operands);
    instructions[63] = new Instruction(ElementKind.q, null, 0, null);
    instructions[64] = new Instruction(ElementKind.q, null, 0, null);
    operands = new Operand2[3];
    operands[0] = new Operand2(FrameTag.er, Opcode.ae, ValueDescriptors.Bottom);
    operands[1] = new Operand2(FrameTag.bj, Opcode.aq, ValueDescriptors.Left);
    operands[2] = new Operand2(FrameTag.cx, Opcode.z, ValueDescriptors.Front);
    // Index 65 pairs kind m with code 1. Its er/ae operand on the Bottom descriptor comes ahead of
    // the bj/cx pair.
    instructions[65] = new Instruction(ElementKind.m, null, 1, operands);
    instructions[66] = new Instruction();
    operands = new Operand2[2];
    operands[0] = new Operand2(FrameTag.bj, Opcode.aq, ValueDescriptors.Left);
    operands[1] = new Operand2(FrameTag.cx, Opcode.z, ValueDescriptors.Front);
    instructions[67] = new Instruction(ElementKind.c, null, 16, operands);
    instructions[68] = new Instruction(ElementKind.n, null, 0, null);
    instructions[69] = new Instruction(ElementKind.c, null, 0, null);
    operands = new Operand2[2];
    operands[0] = new Operand2(FrameTag.bj, Opcode.aq, ValueDescriptors.Left);
    operands[1] = new Operand2(FrameTag.cx, Opcode.z, ValueDescriptors.Front);
    instructions[70] = new Instruction(ElementKind.l, null, 26, operands);
    instructions[71] = new Instruction();
    instructions[72] = new Instruction();
    // Code 11 appears only at 73, matching OptionAc, and it comes with no operands.
    instructions[73] = new Instruction(ElementKind.q, null, 11, null);
    instructions[74] = new Instruction();
    instructions[75] = new Instruction();
    instructions[76] = new Instruction();
    instructions[77] = new Instruction(ElementKind.q, null, 0, null);
    operands = new Operand2[3];
    operands[0] = new Operand2(FrameTag.er, Opcode.ae, ValueDescriptors.Bottom);
    operands[1] = new Operand2(FrameTag.bj, Opcode.aq, ValueDescriptors.Left);
    operands[2] = new Operand2(FrameTag.cx, Opcode.z, ValueDescriptors.Front);
    instructions[78] = new Instruction(ElementKind.l, null, 25, operands);
    instructions[79] = new Instruction(ElementKind.q, null, 0, null);
    instructions[80] = new Instruction(ElementKind.p, null, 0, null);
    operands = new Operand2[3];
    operands[0] = new Operand2(FrameTag.r, Opcode.av, ValueDescriptors.Far);
    operands[1] = new Operand2(FrameTag.bj, Opcode.aq, ValueDescriptors.Left);
    operands[2] = new Operand2(FrameTag.cx, Opcode.z, ValueDescriptors.Front);
    instructions[81] = new Instruction(ElementKind.c, null, 13, operands);
    instructions[82] = new Instruction(ElementKind.q, null, 0, null);
    operands = new Operand2[2];
    operands[0] = new Operand2(FrameTag.bj, Opcode.aq, ValueDescriptors.Left);
    operands[1] = new Operand2(FrameTag.cx, Opcode.z, ValueDescriptors.Front);
    instructions[83] = new Instruction(ElementKind.c, null, 17, operands);
    operands = new Operand2[2];
    operands[0] = new Operand2(FrameTag.bj, Opcode.aq, ValueDescriptors.Left);
    operands[1] = new Operand2(FrameTag.cx, Opcode.z, ValueDescriptors.Front);
    instructions[84] = new Instruction(ElementKind.c, null, 15, operands);
    operands = new Operand2[2];
    operands[0] = new Operand2(FrameTag.bj, Opcode.aq, ValueDescriptors.Left);
    operands[1] = new Operand2(FrameTag.cx, Opcode.z, ValueDescriptors.Front);
    instructions[85] = new Instruction(ElementKind.q, null, 0, operands);
    instructions[86] = new Instruction(ElementKind.q, null, 1, null);
    instructions[87] = new Instruction(ElementKind.q, null, 1, null);
    instructions[88] = new Instruction(ElementKind.q, null, 1, null);
    operands = new Operand2[2];
    operands[0] = new Operand2(FrameTag.bj, Opcode.aq, ValueDescriptors.Left);
    operands[1] = new Operand2(FrameTag.cx, Opcode.z, ValueDescriptors.Front);
    instructions[89] = new Instruction(ElementKind.q, null, 4, operands);
    operands = new Operand2[2];
    operands[0] = new Operand2(FrameTag.bj, Opcode.aq, ValueDescriptors.Left);
    operands[1] = new Operand2(FrameTag.cx, Opcode.z, ValueDescriptors.Front);
    instructions[90] = new Instruction(ElementKind.q, null, 10, operands);
    instructions[91] = new Instruction();
    instructions[92] = new Instruction(ElementKind.s, null, 0, null);
    operands = new Operand2[2];
    operands[0] = new Operand2(FrameTag.bj, Opcode.aq, ValueDescriptors.Left);
    operands[1] = new Operand2(FrameTag.cx, Opcode.z, ValueDescriptors.Front);
    instructions[93] = new Instruction(ElementKind.q, null, 7, operands);
    operands = new Operand2[2];
    operands[0] = new Operand2(FrameTag.bj, Opcode.aq, ValueDescriptors.Left);
    operands[1] = new Operand2(FrameTag.cx, Opcode.z, ValueDescriptors.Front);
    instructions[94] = new Instruction(ElementKind.q, null, 0, operands);
    operands = new Operand2[2];
    operands[0] = new Operand2(FrameTag.bj, Opcode.aq, ValueDescriptors.Left);
    operands[1] = new Operand2(FrameTag.cx, Opcode.z, ValueDescriptors.Front);
    instructions[95] = new Instruction(ElementKind.q, null, 4, operands);
    operands = new Operand2[2];
    operands[0] = new Operand2(FrameTag.bj, Opcode.aq, ValueDescriptors.Left);
    operands[1] = new Operand2(FrameTag.cx, Opcode.z, ValueDescriptors.Front);
    instructions[96] = new Instruction(ElementKind.q, null, 2, operands);
    instructions[97] = new Instruction();
    operands = new Operand2[2];
    operands[0] = new Operand2(FrameTag.bj, Opcode.aq, ValueDescriptors.Left);
    operands[1] = new Operand2(FrameTag.cx, Opcode.z, ValueDescriptors.Front);
    instructions[98] = new Instruction(ElementKind.q, null, 8, operands);
    operands = new Operand2[2];
    operands[0] = new Operand2(FrameTag.bj, Opcode.aq, ValueDescriptors.Left);
    operands[1] = new Operand2(FrameTag.cx, Opcode.z, ValueDescriptors.Front);
    instructions[99] = new Instruction(ElementKind.q, null, 9, operands);
    operands = new Operand2[4];
    operands[0] = new Operand2(FrameTag.ad, Opcode.b, ValueDescriptors.Root);
    operands[1] = new Operand2(FrameTag.bj, Opcode.aq, ValueDescriptors.Left);
    operands[2] = new Operand2(FrameTag.cx, Opcode.z, ValueDescriptors.Front);
    operands[3] = new Operand2(FrameTag.fq, Opcode.a0, ValueDescriptors.Back);
    // This is the one operand list where the bj/cx pair is not last: fq/a0 follows it as the
    // fourth element.
    instructions[100] = new Instruction(ElementKind.t, null, 0, operands);
    instructions[101] = new Instruction();
    instructions[102] = new Instruction(ElementKind.u, null, 0, null);
    // The nine-operand lists at 103 and 106 are built separately with the same contents. Bottom
    // serves both a7/ak and d7/al here.
    operands = new Operand2[9];
    operands[0] = new Operand2(FrameTag.ad, Opcode.b, ValueDescriptors.Root);
    operands[1] = new Operand2(FrameTag.bj, Opcode.aq, ValueDescriptors.Left);
    operands[2] = new Operand2(FrameTag.cx, Opcode.z, ValueDescriptors.Front);
    operands[3] = new Operand2(FrameTag.ce, Opcode.t, ValueDescriptors.Back);
    operands[4] = new Operand2(FrameTag.fq, Opcode.a0, ValueDescriptors.Back);
    operands[5] = new Operand2(FrameTag.a7, Opcode.ak, ValueDescriptors.Bottom);
    operands[6] = new Operand2(FrameTag.d7, Opcode.al, ValueDescriptors.Bottom);
    operands[7] = new Operand2(FrameTag.r, Opcode.av, ValueDescriptors.Far);
    operands[8] = new Operand2(FrameTag.fi, Opcode.az, ValueDescriptors.End);
    instructions[103] = new Instruction(ElementKind.v, null, 0, operands);
    instructions[104] = new Instruction(ElementKind.q, null, 0, null);
    instructions[105] = new Instruction();
    operands = new Operand2[9];
    operands[0] = new Operand2(FrameTag.ad, Opcode.b, ValueDescriptors.Root);
    operands[1] = new Operand2(FrameTag.bj, Opcode.aq, ValueDescriptors.Left);
    operands[2] = new Operand2(FrameTag.cx, Opcode.z, ValueDescriptors.Front);
    operands[3] = new Operand2(FrameTag.ce, Opcode.t, ValueDescriptors.Back);
    operands[4] = new Operand2(FrameTag.fq, Opcode.a0, ValueDescriptors.Back);
    operands[5] = new Operand2(FrameTag.a7, Opcode.ak, ValueDescriptors.Bottom);
    operands[6] = new Operand2(FrameTag.d7, Opcode.al, ValueDescriptors.Bottom);
    operands[7] = new Operand2(FrameTag.r, Opcode.av, ValueDescriptors.Far);
    operands[8] = new Operand2(FrameTag.fi, Opcode.az, ValueDescriptors.End);
    instructions[106] = new Instruction(ElementKind.v, null, 0, operands);
    instructions[107] = new Instruction();
    instructions[108] = new Instruction(ElementKind.e, null, 0, null);
    // Index 109 keeps six of those nine operands in the same relative order, dropping fq/a0, a7/ak
    // and d7/al.
    operands = new Operand2[6];
    operands[0] = new Operand2(FrameTag.ad, Opcode.b, ValueDescriptors.Root);
    operands[1] = new Operand2(FrameTag.bj, Opcode.aq, ValueDescriptors.Left);
    operands[2] = new Operand2(FrameTag.cx, Opcode.z, ValueDescriptors.Front);
    operands[3] = new Operand2(FrameTag.ce, Opcode.t, ValueDescriptors.Back);
    operands[4] = new Operand2(FrameTag.r, Opcode.av, ValueDescriptors.Far);
    operands[5] = new Operand2(FrameTag.fi, Opcode.az, ValueDescriptors.End);
    instructions[109] = new Instruction(ElementKind.y, null, 0, operands);
    operands = new Operand2[2];
    operands[0] = new Operand2(FrameTag.bj, Opcode.aq, ValueDescriptors.Left);
    operands[1] = new Operand2(FrameTag.cx, Opcode.z, ValueDescriptors.Front);
    instructions[110] = new Instruction(ElementKind.q, null, 10, operands);
    operands = new Operand2[2];
    operands[0] = new Operand2(FrameTag.bj, Opcode.aq, ValueDescriptors.Left);
    operands[1] = new Operand2(FrameTag.cx, Opcode.z, ValueDescriptors.Front);
    instructions[111] = new Instruction(ElementKind.q, null, 6, operands);
    operands = new Operand2[2];
    operands[0] = new Operand2(FrameTag.bj, Opcode.aq, ValueDescriptors.Left);
    operands[1] = new Operand2(FrameTag.cx, Opcode.z, ValueDescriptors.Front);
    instructions[112] = new Instruction(ElementKind.l, null, 26, operands);
    operands = new Operand2[2];
    operands[0] = new Operand2(FrameTag.bj, Opcode.aq, ValueDescriptors.Left);
    operands[1] = new Operand2(FrameTag.cx, Opcode.z, ValueDescriptors.Front);
    instructions[113] = new Instruction(ElementKind.q, null, 5, operands);
    instructions[114] = new Instruction();
    operands = new Operand2[2];
    operands[0] = new Operand2(FrameTag.bj, Opcode.aq, ValueDescriptors.Left);
    operands[1] = new Operand2(FrameTag.cx, Opcode.z, ValueDescriptors.Front);
    instructions[115] = new Instruction(ElementKind.c, null, 15, operands);
    instructions[116] = new Instruction();
    instructions[117] = new Instruction();
    instructions[118] = new Instruction();
    instructions[119] = new Instruction();
    // The field goes from null straight to a fully filled table in this one assignment, so it
    // never holds a partly built array.
    OpcodeTables.Instructions = instructions;
    // 137 slots, more than Instructions has, so the two tables do not share one index range.
    // Nineteen slots carry an opcode and marker; the rest are default Binding objects.
    Binding[] bindings = new Binding[137];
    bindings[0] = new Binding();
    bindings[1] = new Binding();
    bindings[2] = new Binding();
    bindings[3] = new Binding();
    bindings[4] = new Binding();
    bindings[5] = new Binding();
    bindings[6] = new Binding();
    // Binding takes an opcode and a marker. b is bound to Primary here and again at 54, so one
    // opcode can appear at several indices.
    bindings[7] = new Binding(Opcode.b, MarkerDescriptors.Primary);
    bindings[8] = new Binding();
    bindings[9] = new Binding();
    // aw is bound at 10 and 60, and ax at 81 and 108, both with Default. Each opcode bound more
    // than once gets the same marker every time in this table.
    bindings[10] = new Binding(Opcode.aw, MarkerDescriptors.Default);
    bindings[11] = new Binding();
    bindings[12] = new Binding();
    bindings[13] = new Binding();
    bindings[14] = new Binding(Opcode.k, MarkerDescriptors.Default);
    bindings[15] = new Binding();
    bindings[16] = new Binding();
    bindings[17] = new Binding();
    bindings[18] = new Binding();
    bindings[19] = new Binding();
    bindings[20] = new Binding();
    bindings[21] = new Binding();
    bindings[22] = new Binding();
    // For a0, t, r and av, the marker here wraps the same HtmlTreeBuilder factory as the value
    // descriptor paired with that opcode in Instructions. Default and Back both use
    // CreateLineReader, Secondary and Right both use CreateSourceReader, and Tertiary and Far both
    // use CreateTextReader. For b, q and s the factories differ between the two tables.
    bindings[23] = new Binding(Opcode.a0, MarkerDescriptors.Default);
    bindings[24] = new Binding();
    bindings[25] = new Binding();
    bindings[26] = new Binding();
    bindings[27] = new Binding();
    bindings[28] = new Binding();
    bindings[29] = new Binding();
    bindings[30] = new Binding();
    bindings[31] = new Binding();
    bindings[32] = new Binding();
    bindings[33] = new Binding();
    // r and av hold the only Secondary and Tertiary bindings. Every other filled binding uses
    // Default, except b and q, which use Primary.
    bindings[34] = new Binding(Opcode.r, MarkerDescriptors.Secondary);
    bindings[35] = new Binding();
    bindings[36] = new Binding();
    bindings[37] = new Binding(Opcode.av, MarkerDescriptors.Tertiary);
    bindings[38] = new Binding();
    bindings[39] = new Binding();
    bindings[40] = new Binding();
    bindings[41] = new Binding();
    bindings[42] = new Binding();
    bindings[43] = new Binding();
    // Several bound opcodes, such as ap, k, h, ao, ab, ax, ac, g and aw, never appear in an
    // Instructions operand. Meanwhile aq and z, the opcodes most used there, have no binding, so
    // the two tables cover different opcode sets.
    bindings[44] = new Binding(Opcode.ap, MarkerDescriptors.Default);
    bindings[45] = new Binding(Opcode.s, MarkerDescriptors.Default);
    bindings[46] = new Binding();
    bindings[47] = new Binding();
    bindings[48] = new Binding();
    bindings[49] = new Binding();
    bindings[50] = new Binding();
    bindings[51] = new Binding();
    bindings[52] = new Binding();
    bindings[53] = new Binding();
    bindings[54] = new Binding(Opcode.b, MarkerDescriptors.Primary);
    bindings[55] = new Binding();
    bindings[56] = new Binding();
    bindings[57] = new Binding();
    bindings[58] = new Binding();
    bindings[59] = new Binding(Opcode.h, MarkerDescriptors.Default);
    bindings[60] = new Binding(Opcode.aw, MarkerDescriptors.Default);
    // q binds here to Primary, which wraps CreateCollapsingReader. Its operand in Instructions
    // uses Root, which wraps CreateTrimmedReader.
    bindings[61] = new Binding(Opcode.q, MarkerDescriptors.Primary);
    bindings[62] = new Binding();
    bindings[63] = new Binding();
    bindings[64] = new Binding();
    bindings[65] = new Binding();
    bindings[66] = new Binding();
    bindings[67] = new Binding(Opcode.ao, MarkerDescriptors.Default);
    bindings[68] = new Binding();
    bindings[69] = new Binding();
    bindings[70] = new Binding();
    bindings[71] = new Binding(Opcode.ab, MarkerDescriptors.Default);
    bindings[72] = new Binding();
    bindings[73] = new Binding();
    bindings[74] = new Binding();
    bindings[75] = new Binding();
    bindings[76] = new Binding();
    bindings[77] = new Binding();
    bindings[78] = new Binding();
    bindings[79] = new Binding();
    bindings[80] = new Binding();
    bindings[81] = new Binding(Opcode.ax, MarkerDescriptors.Default);
    bindings[82] = new Binding();
    bindings[83] = new Binding();
    bindings[84] = new Binding();
    bindings[85] = new Binding();
    bindings[86] = new Binding();
    bindings[87] = new Binding();
    bindings[88] = new Binding();
    bindings[89] = new Binding();
    bindings[90] = new Binding();
    bindings[91] = new Binding();
    bindings[92] = new Binding();
    bindings[93] = new Binding();
    bindings[94] = new Binding();
    bindings[95] = new Binding();
    bindings[96] = new Binding();
    bindings[97] = new Binding();
    bindings[98] = new Binding();
    bindings[99] = new Binding();
    bindings[100] = new Binding();
    bindings[101] = new Binding();
    bindings[102] = new Binding();
    bindings[103] = new Binding();
    bindings[104] = new Binding();
    bindings[105] = new Binding();
    bindings[106] = new Binding();
    bindings[107] = new Binding();
    bindings[108] = new Binding(Opcode.ax, MarkerDescriptors.Default);
    bindings[109] = new Binding();
    bindings[110] = new Binding(Opcode.ac, MarkerDescriptors.Default);
    bindings[111] = new Binding();
    bindings[112] = new Binding();
    bindings[113] = new Binding();
    bindings[114] = new Binding();
    bindings[115] = new Binding();
    bindings[116] = new Binding(Opcode.g, MarkerDescriptors.Default);
    bindings[117] = new Binding();
    bindings[118] = new Binding();
    bindings[119] = new Binding();
    bindings[120] = new Binding();
    bindings[121] = new Binding();
    bindings[122] = new Binding();
    bindings[123] = new Binding();
    bindings[124] = new Binding();
    bindings[125] = new Binding(Opcode.t, MarkerDescriptors.Default);
    bindings[126] = new Binding();
    bindings[127] = new Binding();
    bindings[128] = new Binding();
    bindings[129] = new Binding();
    bindings[130] = new Binding();
    bindings[131] = new Binding();
    bindings[132] = new Binding();
    bindings[133] = new Binding();
    bindings[134] = new Binding();
    bindings[135] = new Binding();
    bindings[136] = new Binding();
    // Bindings is published last, so both fields are set once the static constructor returns.
    OpcodeTables.Bindings = bindings;
  }

  /// <summary>
  /// Eleven value descriptors, each wrapping one HtmlTreeBuilder factory. Their static readonly
  /// fields are created the first time the nested class is touched, which happens inside the
  /// OpcodeTables static constructor. They are therefore ready before any operand stores them. Each
  /// field is set once and cannot be reassigned.
  /// </summary>
  internal sealed class ValueDescriptors
  {
    /// <summary>
    /// Root backs the b and q operands. Fields initialize in declaration order, but none reads
    /// another, so the order does not matter.
    /// </summary>
    internal static readonly Descriptor Root = new Descriptor(HtmlTreeBuilder.CreateTrimmedReader);
    /// <summary>
    /// Left and Front are the descriptors in the bj/aq and cx/z pair found in most instructions. A
    /// change to either factory therefore reaches nearly every filled entry.
    /// </summary>
    internal static readonly Descriptor Left = new Descriptor(HtmlTreeBuilder.CreateDirectReader);
    /// <summary>
    /// Right and MarkerDescriptors.Secondary name CreateSourceReader separately, so replacing one
    /// leaves the other unchanged.
    /// </summary>
    internal static readonly Descriptor Right = new Descriptor(HtmlTreeBuilder.CreateSourceReader);
    internal static readonly Descriptor Top = new Descriptor(HtmlTreeBuilder.CreateWhitespaceReader);
    /// <summary>
    /// Bottom is shared by three opcodes, ae, ak and al, each under its own FrameTag.
    /// </summary>
    internal static readonly Descriptor Bottom = new Descriptor(HtmlTreeBuilder.CreateFullReader);
    internal static readonly Descriptor Front = new Descriptor(HtmlTreeBuilder.CreateFragmentReader);
    /// <summary>
    /// Back is shared by the a0 and t operands, and Default wraps the same factory on the Bindings
    /// side.
    /// </summary>
    internal static readonly Descriptor Back = new Descriptor(HtmlTreeBuilder.CreateLineReader);
    internal static readonly Descriptor Near = new Descriptor(HtmlTreeBuilder.CreateCharReader);
    internal static readonly Descriptor Far = new Descriptor(HtmlTreeBuilder.CreateTextReader);
    /// <summary>
    /// Start is used by three different opcodes, u, w and x, so a descriptor alone does not
    /// identify an opcode.
    /// </summary>
    internal static readonly Descriptor Start = new Descriptor(HtmlTreeBuilder.CreateBufferedReader);
    /// <summary>
    /// End appears only with fi/az, in the operand lists at 103, 106 and 109.
    /// </summary>
    internal static readonly Descriptor End = new Descriptor(HtmlTreeBuilder.CreateRootReader);
  }

  /// <summary>
  /// Four markers used by Bindings. Secondary, Default and Tertiary wrap the same factories as
  /// Right, Back and Far, while Primary's CreateCollapsingReader is used by no value descriptor.
  /// Reading a static field triggers the type's initialization, so these are set before the first
  /// Binding that reads them is built.
  /// </summary>
  internal sealed class MarkerDescriptors
  {
    /// <summary>
    /// Primary is bound to b at indices 7 and 54, and to q at 61.
    /// </summary>
    internal static readonly Marker Primary = new Marker(HtmlTreeBuilder.CreateCollapsingReader);
    internal static readonly Marker Secondary = new Marker(HtmlTreeBuilder.CreateSourceReader);
    /// <summary>
    /// Default is used by 14 of the 19 filled bindings.
    /// </summary>
    internal static readonly Marker Default = new Marker(HtmlTreeBuilder.CreateLineReader);
    internal static readonly Marker Tertiary = new Marker(HtmlTreeBuilder.CreateTextReader);
  }

  /// <summary>
  /// Plain int constants, fixed at compile time and copied into any code that names them. Read in
  /// order, they equal the non-zero codes of the filled Instructions entries from index 8 to 115.
  /// The one exception is OptionAd = 0, placed between OptionAc (index 73) and OptionAe (index 78).
  /// Values such as 5 and 1 recur, so a value alone does not pick out one constant or one
  /// instruction.
  /// </summary>
  internal sealed class Codes
  {
    /// <summary>
    /// OptionA is 12, the code at index 8, the first filled instruction.
    /// </summary>
    internal const int OptionA = 12;
    internal const int OptionZr = 5;
    internal const int OptionC = 2;
    internal const int OptionD = 1;
    internal const int OptionE = 3;
    /// <summary>
    /// OptionF = 18 matches index 21, and OptionG = 1 follows for index 22.
    /// </summary>
    internal const int OptionF = 18;
    internal const int OptionG = 1;
    internal const int OptionH = 14;
    internal const int OptionI = 5;
    internal const int OptionJ = 10;
    /// <summary>
    /// OptionK and OptionO are both 27, the codes at indices 32 and 38.
    /// </summary>
    internal const int OptionK = 27;
    internal const int OptionL = 4;
    internal const int OptionM = 5;
    internal const int OptionN = 26;
    internal const int OptionO = 27;
    internal const int OptionP = 5;
    /// <summary>
    /// OptionQ to OptionV run from 19 to 24 for the six consecutive entries 46 to 51.
    /// </summary>
    internal const int OptionQ = 19;
    internal const int OptionR = 20;
    internal const int OptionS = 21;
    internal const int OptionT = 22;
    internal const int OptionU = 23;
    internal const int OptionV = 24;
    internal const int OptionW = 5;
    internal const int OptionX = 6;
    internal const int OptionY = 10;
    internal const int OptionZ = 1;
    internal const int OptionAa = 16;
    internal const int OptionAb = 26;
    internal const int OptionAc = 11;
    /// <summary>
    /// OptionAd is 0 and sits between the codes for indices 73 and 78, although no filled entry
    /// between them has a non-zero code.
    /// </summary>
    internal const int OptionAd = 0;
    internal const int OptionAe = 25;
    internal const int OptionAf = 13;
    internal const int OptionAg = 17;
    internal const int OptionAh = 15;
    /// <summary>
    /// OptionAi, OptionAj and OptionAk are each 1, the codes at 86, 87 and 88, which have no
    /// operands.
    /// </summary>
    internal const int OptionAi = 1;
    internal const int OptionAj = 1;
    internal const int OptionAk = 1;
    internal const int OptionAl = 4;
    internal const int OptionAm = 10;
    internal const int OptionAn = 7;
    internal const int OptionAo = 4;
    internal const int OptionAp = 2;
    internal const int OptionAq = 8;
    internal const int OptionAr = 9;
    /// <summary>
    /// OptionAs, OptionAt, OptionAu and OptionAv follow indices 110 to 113. OptionAw = 15 matches
    /// 115, the last filled instruction.
    /// </summary>
    internal const int OptionAs = 10;
    internal const int OptionAt = 6;
    internal const int OptionAu = 26;
    internal const int OptionAv = 5;
    internal const int OptionAw = 15;
  }
}
