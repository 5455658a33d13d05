internal partial class DocumentBuilder : BaseWriter, System.IDisposable {
    /// <summary>
    /// Walks every block the parser yields and dispatches on each block's c() code, with e() as its
    /// numeric parameter. A block that arrives right after a group opens is first checked as a
    /// destination word, which may change the Tokenizer mode, skip the block, or end the whole
    /// call. Every block that is not skipped then goes through the second switch, which sets
    /// Tokenizer, group, font and table state. The Destination values are copied into the Tokenizer
    /// at the end only when the loop runs out of blocks; every early return skips that copy.
    /// </summary>
    private void Execute(RtfParser parser) {
        // When awf is nonzero and awe has reached it, no block is read and the closing Destination
        // copy does not run either.
        if (this.Tokenizer.awf != 0 && this.Tokenizer.awe >= this.Tokenizer.awf)
            return;

        RtfParser.BlockEnumerator blocks = parser.GetBlockEnumerator();
        // The loop reads each block through GetBlocks after MoveNext returns true.
        RtfParser.BlockEnumerator enumerator = blocks.GetEnumerator();
        while (enumerator.MoveNext())
        {
            BlockReader block = enumerator.GetBlocks();

            // GroupOpened marks the first block of a new group, which gets the destination check
            // below. It is cleared once a word other than code 1 is seen.
            if (this.GroupOpened)
            {
                // Code 1 flags the group as ignorable and skips the block without clearing
                // GroupOpened, so the next block is still treated as the group's first word. For
                // example, codes 1 then 300 set IgnorableGroup, and 300 then hits Mark and return.
                if (block.c() == 1)
                {
                    this.IgnorableGroup = true;
                    continue;
                }

                this.GroupOpened = false;
                short word = block.c();
                bool unknown = false;
                switch (word)
                {
                    // For these destination codes Mark is called and Execute returns. No later
                    // block is processed, and the Destination copy at the end is skipped.
                    case 8:
                    case 15:
                    case 24:
                    case 39:
                    case 91:
                    case 200:
                    case 211:
                    case 226:
                    case 232:
                    case 256:
                    case 282:
                    case 300:
                    case 314:
                    case 318:
                        this.Tokenizer.Mark();
                        return;
                    // Code 9 acts only in mode q and adds a slot to the current state's PackEntry
                    // array. That array has nine entries (see code 53), so a count b of 9 means it
                    // is full and the block is skipped.
                    case 9:
                        if (this.Tokenizer.GetMode2() == LineStyle.q)
                        {
                            if (this.ParagraphStates[this.CurrentState].b == 9)
                                continue;
                            this.Tokenizer.SetMode(LineStyle.l);
                            // This takes the next free slot and bumps the count: with b = 3,
                            // CurrentSlot becomes 3 and b becomes 4. The slot's b is then seeded
                            // with 1, which code 43 may overwrite while in mode l.
                            byte slot = this.ParagraphStates[this.CurrentState].b;
                            this.ParagraphStates[this.CurrentState].b = (byte) (slot + 1);
                            this.CurrentSlot = slot;
                            this.ParagraphStates[this.CurrentState].c[this.CurrentSlot].b = 1;
                        }
                        // Here break rather than continue is used, so code 9 also reaches the
                        // second switch, where it matches no case.
                        break;
                    case 29:
                        // This is the same "mode 0, or mode g while not Suppressed" test that
                        // codes 47, 67 and 125 use. In either outcome Execute returns right after.
                        if ((byte) this.Tokenizer.GetMode2() == 0 || (this.Tokenizer.GetMode2() == LineStyle.g && !this.Suppressed))
                            this.Tokenizer.SetMode(LineStyle.e);
                        return;
                    case 49:
                        // Entering picture mode aa resets both dimensions to 0 and both scales to
                        // 100. Codes 6, 153, 331 and 332 then fill these in while the mode stays
                        // aa.
                        if ((byte) this.Tokenizer.GetMode2() == 0 || this.Tokenizer.GetMode2() == LineStyle.g)
                        {
                            this.Tokenizer.SetMode(LineStyle.aa);
                            this.PictureHeight = 0;
                            this.PictureWidth = 0;
                            this.PictureScaleX = 100;
                            this.PictureScaleY = 100;
                            continue;
                        }
                        this.Tokenizer.Mark();
                        return;
                    case 53:
                        // A new state is created only from mode p and only while ParagraphStates
                        // has room. When the array is full the block is skipped and the mode stays
                        // p.
                        if (this.Tokenizer.GetMode2() == LineStyle.p && this.ColorCount < this.ParagraphStates.Length)
                        {
                            // Each state gets a fresh nine-entry slot array. Codes 9, 43 and 295
                            // fill this array, and codes 85, 204 and 218 read it.
                            this.ParagraphStates[this.ColorCount].c = new PackEntry[9];
                            this.CurrentState = this.ColorCount;
                            this.ColorCount++;
                            this.Tokenizer.SetMode(LineStyle.q);
                        }
                        continue;
                    case 64:
                        this.Tokenizer.SetMode(LineStyle.s);
                        continue;
                    case 122:
                        // Outside picture mode, rank and tag are reset to 0 before mode y begins.
                        // The block then falls through to the second switch.
                        if (this.Tokenizer.GetMode2() != LineStyle.aa)
                        {
                            this.Tokenizer.SetRank(0);
                            this.Tokenizer.SetTag(0);
                            this.Tokenizer.SetMode(LineStyle.y);
                        }
                        break;
                    case 174:
                        if ((byte) this.Tokenizer.GetMode2() == 0)
                        {
                            // A priority of -1 means no font entry is selected yet. Codes 209 and
                            // 267 refuse to leave mode i until code 112 has set a priority of 0 or
                            // more.
                            this.Tokenizer.SetPriority(-1);
                            this.Tokenizer.SetMode(LineStyle.i);
                        }
                        continue;
                    case 192:
                        if ((byte) this.Tokenizer.GetMode2() == 0 || (this.Tokenizer.GetMode2() == LineStyle.g && !this.Suppressed))
                        {
                            this.Tokenizer.SetMode(LineStyle.b);
                            continue;
                        }
                        this.Tokenizer.Mark();
                        return;
                    case 202:
                        if (this.Tokenizer.GetMode2() == LineStyle.n)
                        {
                            // Counter is bounded by ParagraphStates.Length here. Each new entry
                            // starts at 0, which code 172 may replace with a matching state index.
                            if (this.Counter < this.ParagraphStates.Length)
                            {
                                this.Lengths[this.Counter] = 0;
                                this.Counter++;
                            }
                            this.Tokenizer.SetMode(LineStyle.o);
                        }
                        continue;
                    case 209:
                        if (this.Tokenizer.GetMode2() == LineStyle.i && this.Tokenizer.GetPriority() >= 0)
                            this.Tokenizer.SetMode(LineStyle.ab);
                        continue;
                    case 245:
                        // Mode p is only entered when exactly two states exist, that is when
                        // ColorCount is 2.
                        if ((byte) this.Tokenizer.GetMode2() == 0 && this.ColorCount == 2)
                            this.Tokenizer.SetMode(LineStyle.p);
                        continue;
                    case 251:
                        if ((byte) this.Tokenizer.GetMode2() == 0)
                            this.Tokenizer.SetMode(LineStyle.c);
                        continue;
                    case 267:
                        if (this.Tokenizer.GetMode2() == LineStyle.i && this.Tokenizer.GetPriority() >= 0)
                            this.Tokenizer.SetMode(LineStyle.a);
                        continue;
                    case 268:
                        // Codes 268 and 305 are accepted only in mode e. In any other mode they
                        // end Execute through Mark, the same way the fixed list above does.
                        if (this.Tokenizer.GetMode2() != LineStyle.e)
                        {
                            this.Tokenizer.Mark();
                            return;
                        }
                        this.Tokenizer.SetMode(LineStyle.g);
                        continue;
                    case 305:
                        if (this.Tokenizer.GetMode2() != LineStyle.e)
                        {
                            this.Tokenizer.Mark();
                            return;
                        }
                        this.Tokenizer.SetMode(LineStyle.f);
                        continue;
                    case 315:
                        // Mode n is only entered when Counter is exactly 1.
                        if ((byte) this.Tokenizer.GetMode2() == 0 && this.Counter == 1)
                            this.Tokenizer.SetMode(LineStyle.n);
                        continue;
                    default:
                        unknown = true;
                        break;
                }

                // An unrecognized first word ends processing only inside a group flagged by code
                // 1. Otherwise the block goes on to the second switch like any other word.
                // IgnorableGroup is not reset anywhere in this method.
                if (unknown && this.IgnorableGroup)
                {
                    this.Tokenizer.Mark();
                    return;
                }
            }

            // The second switch sees every block that was not consumed by a continue or return
            // above, including first words that broke out of the switch.
            short key = block.c();
            switch (key)
            {
                case 4:
                case 5:
                case 19:
                case 60:
                case 62:
                case 75:
                case 149:
                case 154:
                case 158:
                case 177:
                case 189:
                case 224:
                case 277:
                case 278:
                case 293:
                case 298:
                case 309:
                case 312:
                case 325:
                    // These codes are on/off toggles: any nonzero parameter turns the flag on, and
                    // 0 turns it off. The flag setters for codes 17, 98, 135, 179, 261 and 322
                    // follow the same pattern.
                    this.Tokenizer.SetFlag16(!(0 == block.e()));
                    break;
                case 6:
                    if (this.Tokenizer.GetMode2() == LineStyle.aa)
                        this.PictureWidth = block.e();
                    break;
                case 7:
                case 10:
                case 12:
                case 16:
                case 22:
                case 25:
                case 180:
                case 185:
                case 187:
                case 193:
                case 194:
                case 195:
                case 214:
                case 217:
                    // LookupTable.it is indexed by the code itself, and its b byte is cast to the
                    // enum the case needs. Codes 236, 247, 331 and 361 use the same lookup for
                    // other enums.
                    this.CurrentKey = (PropertyKey) (byte) LookupTable.it[block.c()].b;
                    break;
                case 11:
                case 14:
                case 23:
                case 45:
                case 51:
                case 63:
                case 79:
                case 88:
                case 89:
                case 96:
                case 121:
                case 131:
                case 155:
                case 170:
                case 208:
                case 215:
                case 238:
                case 242:
                case 246:
                case 250:
                case 253:
                case 255:
                case 260:
                case 275:
                case 288:
                case 320:
                case 327:
                case 329:
                    this.ApplyColorProperty((Color) (byte) LookupTable.it[block.c()].b);
                    break;
                case 17:
                    this.Tokenizer.SetFlag512(!(0 == block.e()));
                    break;
                case 21:
                case 36:
                case 76:
                case 247:
                case 273:
                    if (this.Tokenizer.GetMode2() == LineStyle.y)
                        this.Tokenizer.SetSource((ArgKind) (byte) LookupTable.it[block.c()].b);
                    break;
                case 40:
                    this.ProcessControlWord(false);
                    break;
                case 41:
                case 90:
                    if (this.CurrentGroup != null)
                        this.CurrentGroup.o = true;
                    break;
                case 43:
                    if (this.Tokenizer.GetMode2() == LineStyle.l && block.e() > 0)
                        this.ParagraphStates[this.CurrentState].c[this.CurrentSlot].b = (short) block.e();
                    break;
                case 47:
                    if ((byte) this.Tokenizer.GetMode2() == 0 || (this.Tokenizer.GetMode2() == LineStyle.g && !this.Suppressed))
                        this.Flush();
                    break;
                case 50:
                    if (this.Tokenizer.GetMode2() == LineStyle.y)
                    {
                        this.Tokenizer.SetRank(1);
                        this.Tokenizer.SetTag(0);
                        this.Tokenizer.SetSource(ArgKind.b);
                    }
                    break;
                case 54:
                    this.ProcessControlWord(true);
                    break;
                case 57:
                    // Color indices must lie in [0, ColorTableLength). Index 0 does not read the
                    // table and stores the constant 16777215 instead.
                    if (block.e() >= 0 && block.e() < this.ColorTableLength)
                    {
                        if (block.e() == 0)
                            this.Tokenizer.SetSerial(16777215);
                        else
                            this.Tokenizer.SetSerial(this.ColorTable[block.e()]);
                    }
                    break;
                case 65:
                    // The range check keeps the value within a short, though 32767 itself is
                    // excluded. The value is applied only while avx is 0, before any entry has
                    // been completed, and it seeds both n and l.
                    if (block.e() >= -32768 && block.e() < 32767 && this.CurrentGroup != null && this.CurrentGroup.avx == 0)
                    {
                        short indent = (short) block.e();
                        this.CurrentGroup.n = indent;
                        this.CurrentGroup.l = indent;
                    }
                    break;
                case 67:
                    if ((byte) this.Tokenizer.GetMode2() == 0 || (this.Tokenizer.GetMode2() == LineStyle.g && !this.Suppressed))
                        this.ProcessGroupEnd();
                    break;
                case 72:
                    if (this.CurrentGroup != null)
                        this.CurrentGroup.k = true;
                    break;
                case 77:
                    // Per-entry writes require TryGrow to succeed first. They target g[avx], the
                    // entry being built, which code 227 later completes by advancing avx.
                    if (this.CurrentGroup != null && this.CurrentGroup.TryGrow())
                        this.CurrentGroup.g[this.CurrentGroup.avx].awb = true;
                    break;
                case 81:
                case 284:
                    if (block.e() >= 0 && block.e() < this.ColorTableLength)
                    {
                        // For codes 81 and 284, index 0 copies the current serial, which code 57
                        // may have set, instead of reading a table entry.
                        if (block.e() == 0)
                            this.Tokenizer.SetIndex(this.Tokenizer.GetSerial());
                        else
                            this.Tokenizer.SetIndex(this.ColorTable[block.e()]);
                    }
                    break;
                case 85:
                    // This needs mode y and a selected rank, since a rank of -1 means none. The
                    // parameter is truncated to a short and stored in that state's slot at the
                    // current tag.
                    if (this.Tokenizer.GetMode2() == LineStyle.y && this.Tokenizer.GetRank() != -1)
                        this.ParagraphStates[this.Tokenizer.GetRank()].c[this.Tokenizer.GetTag()].b = (short) block.e();
                    break;
                case 87:
                case 147:
                case 308:
                    if (this.Tokenizer.GetMode2() == LineStyle.c)
                    {
                        // LookupTable's b here picks which byte of PackedValue to replace. That
                        // byte is cleared first and then given the low 8 bits of the parameter.
                        // For example, with b = 2 and a parameter of 300, bits 16 to 23 become 44.
                        this.PackedValue &= ~ (255 << LookupTable.it[block.c()].b * 8);
                        this.PackedValue |= (block.e() & 255) << LookupTable.it[block.c()].b * 8;
                    }
                    break;
                case 97:
                case 99:
                    if (block.e() >= 0 && block.e() < this.ColorTableLength && this.CurrentGroup != null && this.CurrentGroup.TryGrow())
                        this.CurrentGroup.g[this.CurrentGroup.avx].k = (TintKind) (byte) LookupTable.it[block.c()].b;
                    break;
                case 98:
                case 197:
                    this.Tokenizer.SetFlag128(!(0 == block.e()));
                    break;
                case 100:
                    // Only parameters from 0 to 9 are stored.
                    if (block.e() >= 0 && block.e() < 10)
                        this.LastCharacter = block.e();
                    break;
                case 101:
                    // A parameter from 1 to 9 is accepted only while no rank is set. It selects
                    // rank 0 and a tag one lower, so 1 gives tag 0 and 9 gives tag 8, which fits
                    // the nine-entry slot arrays.
                    if (this.Tokenizer.GetMode2() == LineStyle.y && block.e() >= 1 && block.e() <= 9 && this.Tokenizer.GetRank() == -1)
                    {
                        this.Tokenizer.SetRank(0);
                        this.Tokenizer.SetTag((byte) (block.e() - 1));
                    }
                    break;
                case 102:
                    if (block.e() >= 0 && block.e() <= 3 && this.CurrentGroup != null && this.CurrentGroup.TryGrow())
                        this.CurrentGroup.g[this.CurrentGroup.avx].e = (byte) block.e();
                    break;
                case 104:
                    this.ProcessGroupStart(true);
                    break;
                case 110:
                case 111:
                case 115:
                case 119:
                case 139:
                case 140:
                    this.Tokenizer.SetAnchor((Compression) (byte) LookupTable.it[block.c()].b);
                    break;
                case 112:
                    if (this.Tokenizer.GetMode2() == LineStyle.i || this.Tokenizer.GetMode2() == LineStyle.a || this.Tokenizer.GetMode2() == LineStyle.ab)
                    {
                        // Before a new font is selected, any pending name collected in NameBuffer
                        // is stored into the entry at the current priority. The buffer is then
                        // cleared and the priority goes back to -1.
                        if (this.Tokenizer.GetPriority() >= 0 && this.Tokenizer.GetPriority() < this.FontCount)
                        {
                            this.FontTable[this.Tokenizer.GetPriority()].Value = ByteBuffer.t(this.NameBuffer);
                            this.NameBuffer.h();
                            this.Tokenizer.SetPriority(-1);
                        }
                        // Destination.ao turns the parameter into a table index, and a negative
                        // result selects nothing.
                        short fontIndex = this.Destination.ao((short) block.e());
                        if (fontIndex >= 0)
                        {
                            this.Tokenizer.SetPriority(fontIndex);
                            if (fontIndex >= this.FontCount)
                            {
                                if (fontIndex >= this.FontTable.Length)
                                {
                                    // The table grows to at least double its size, or to the index
                                    // plus one if that is larger. For example, a length of 4 with
                                    // index 10 gives max(8, 11) = 11. Only the first FontCount
                                    // entries are copied over.
                                    TextToken[] grown = new TextToken[System.Math.Max(this.FontTable.Length * 2, fontIndex + 1)];
                                    System.Array.Copy(this.FontTable, grown, this.FontCount);
                                    this.FontTable = grown;
                                }
                                this.FontCount = (short) (fontIndex + 1);
                            }
                            // If the chosen entry's options report a2(), they are released and
                            // replaced with LineBox.ald.
                            if (this.FontTable[fontIndex].Options.a2())
                            {
                                this.ReleaseOptions(this.FontTable[fontIndex].Options);
                                this.FontTable[fontIndex].Options = LineBox.ald;
                            }
                        }
                    }
                    break;
                case 117:
                    if (block.e() >= 0 && block.e() < 32767 && this.CurrentGroup != null)
                        this.CurrentGroup.avy.c = (short) block.e();
                    break;
                case 118:
                    this.ProcessGroupStart(false);
                    break;
                case 120:
                    if (block.e() >= 0 && block.e() < 32767 && this.CurrentGroup != null)
                        this.CurrentGroup.avy.b = (short) block.e();
                    break;
                case 125:
                    if ((byte) this.Tokenizer.GetMode2() == 0 || (this.Tokenizer.GetMode2() == LineStyle.g && !this.Suppressed))
                        this.HandleOperator(1);
                    break;
                case 130:
                    if (block.e() >= 0 && block.e() < 32767 && this.CurrentGroup != null)
                        this.CurrentGroup.avy.avs = (short) block.e();
                    break;
                case 135:
                    this.Tokenizer.SetFlag1024(!(block.e() == 0));
                    break;
                case 137:
                    this.Tokenizer.SetDepth((short) block.e());
                    break;
                case 138:
                    this.Tokenizer.SetAngle((short) block.e());
                    break;
                case 141:
                    this.Tokenizer.SetShift((short) block.e());
                    break;
                case 142:
                    if (block.e() >= 0 && block.e() < this.ColorTableLength && this.CurrentGroup != null)
                        this.CurrentGroup.avt = this.ColorTable[block.e()];
                    break;
                case 143:
                    if (block.e() >= 0 && block.e() < 32767 && this.CurrentGroup != null)
                        this.CurrentGroup.avy.d = (short) block.e();
                    break;
                case 150:
                    if (block.e() >= 0 && block.e() < 32767 && this.CurrentGroup != null)
                        this.CurrentGroup.i = (short) block.e();
                    break;
                case 153:
                    if (this.Tokenizer.GetMode2() == LineStyle.aa)
                        this.PictureHeight = block.e();
                    break;
                case 156:
                    if (this.Started)
                        this.ReadControlWord();
                    this.EnterMode(Mode.j, true);
                    SegmentCursor cursor = this.GetCursor();
                    cursor.WriteString(Channel.a, CharCode.x, "objattph://");
                    this.Running = false;
                    break;
                case 159:
                    if (this.CurrentGroup != null && this.CurrentGroup.TryGrow())
                        this.CurrentGroup.g[this.CurrentGroup.avx].awa = true;
                    break;
                case 160:
                    if (block.e() >= 0 && block.e() < 32767 && this.CurrentGroup != null && this.CurrentGroup.TryGrow())
                        this.CurrentGroup.g[this.CurrentGroup.avx].j.c = (short) block.e();
                    break;
                case 162:
                    if (block.e() >= 0 && block.e() < 32767 && this.CurrentGroup != null && this.CurrentGroup.TryGrow())
                        this.CurrentGroup.g[this.CurrentGroup.avx].j.b = (short) block.e();
                    break;
                case 166:
                    if (block.e() >= 0 && block.e() < this.ColorTableLength)
                        this.ApplyIntProperty(this.ColorTable[block.e()]);
                    break;
                case 169:
                    this.Tokenizer.Reset();
                    break;
                case 171:
                    if (block.e() >= 0 && block.e() < 32767 && this.CurrentGroup != null && this.CurrentGroup.TryGrow())
                        this.CurrentGroup.g[this.CurrentGroup.avx].j.avs = (short) block.e();
                    break;
                case 172:
                    if (this.Tokenizer.GetMode2() == LineStyle.q)
                    {
                        this.ParagraphStates[this.CurrentState].a = block.e();
                    }
                    else if (this.Tokenizer.GetMode2() == LineStyle.o && this.ColorCount != 1)
                    {
                        for (short stateIndex = 1; stateIndex < this.ColorCount; stateIndex++)
                        {
                            if (this.ParagraphStates[stateIndex].a == block.e())
                            {
                                this.Lengths[this.Counter - 1] = stateIndex;
                                break;
                            }
                        }
                    }
                    break;
                case 173:
                case 330:
                    if (block.e() >= 0 && block.e() < this.ColorTableLength)
                    {
                        this.Tokenizer.SetTotal(this.ColorTable[block.e()]);
                        // A total taken from the table that equals 16777215 is replaced with
                        // 13619151.
                        if (this.Tokenizer.GetTotal() == 16777215)
                            this.Tokenizer.SetTotal(13619151);
                    }
                    break;
                case 175:
                    this.Tokenizer.SetByteFlag1(true);
                    break;
                case 178:
                    if (block.e() >= 0 && block.e() < 32767 && this.CurrentGroup != null && this.CurrentGroup.TryGrow())
                        this.CurrentGroup.g[this.CurrentGroup.avx].j.d = (short) block.e();
                    break;
                case 179:
                    this.Tokenizer.SetFlag256(!(0 == block.e()));
                    break;
                case 183:
                    // Code 183 resets the Tokenizer and LastCharacter together. Code 190 then
                    // raises LastCharacter to 1 only if nothing has changed it since.
                    this.Tokenizer.Initialize();
                    this.LastCharacter = 0;
                    break;
                case 190:
                    if (this.LastCharacter == 0)
                        this.LastCharacter = 1;
                    break;
                case 198:
                case 258:
                    if (this.CurrentGroup != null)
                        this.CurrentGroup.TryGrow();
                    break;
                case 199:
                    this.PushGroupState();
                    break;
                case 204:
                    // The tag must be below the selected state's used-slot count b. The slot's a
                    // value then becomes the argument source.
                    if (this.Tokenizer.GetRank() >= 0 && block.e() >= 0 && block.e() < this.ParagraphStates[this.Tokenizer.GetRank()].b)
                    {
                        this.Tokenizer.SetTag((byte) block.e());
                        this.Tokenizer.SetSource(this.ParagraphStates[this.Tokenizer.GetRank()].c[this.Tokenizer.GetTag()].a);
                    }
                    break;
                case 205:
                    this.Tokenizer.SetHeight((short) block.e());
                    break;
                case 210:
                    this.Tokenizer.SetFlag16(false);
                    break;
                case 212:
                    if (block.e() >= 0 && block.e() < 32767 && this.CurrentGroup != null && this.CurrentGroup.TryGrow())
                        this.CurrentGroup.g[this.CurrentGroup.avx].awd = (short) block.e();
                    break;
                case 218:
                    if (this.Tokenizer.GetMode2() != LineStyle.o && block.e() >= 1)
                    {
                        // Codes 1 and up index Lengths to pick a state. An index outside [0,
                        // Counter) falls back to entry 0. A parameter above 32767 turns negative
                        // when cast to a short (40000 becomes -25536), and that also falls back to
                        // 0.
                        short index = (short) block.e();
                        if (index < 0 || index >= this.Counter)
                            index = 0;
                        this.Tokenizer.SetRank(this.Lengths[index]);
                        this.Tokenizer.SetTag(0);
                        this.Tokenizer.SetSource(this.ParagraphStates[this.Tokenizer.GetRank()].c[this.Tokenizer.GetTag()].a);
                    }
                    break;
                case 219:
                    // Only byte values from 0 to 75 are passed on.
                    if (block.e() >= 0 && block.e() <= 75)
                        this.ApplyByteProperty((byte) block.e());
                    break;
                case 227:
                    if (block.e() >= 0 && block.e() < 32767 && this.CurrentGroup != null && this.CurrentGroup.TryGrow())
                    {
                        // A stored width never drops below n. With n = 100, a parameter of 80
                        // stores 100, while 150 stores 150 and raises n to 150.
                        if (block.e() < this.CurrentGroup.n)
                        {
                            this.CurrentGroup.g[this.CurrentGroup.avx].awc = this.CurrentGroup.n;
                        }
                        else
                        {
                            short width = (short) block.e();
                            this.CurrentGroup.g[this.CurrentGroup.avx].awc = width;
                            this.CurrentGroup.n = width;
                        }
                        // Advancing avx completes the entry, so the next TryGrow works on a fresh
                        // one.
                        this.CurrentGroup.avx = (short) (this.CurrentGroup.avx + 1);
                    }
                    break;
                case 228:
                    if (this.Tokenizer.GetMode2() == LineStyle.y)
                    {
                        // This clears the rank to -1, which allows codes 101 and 321 to select a
                        // rank again.
                        this.Tokenizer.SetSource(ArgKind.e);
                        this.Tokenizer.SetRank(-1);
                    }
                    break;
                case 236:
                    if (block.e() >= 0 && block.e() < 32767 && this.CurrentGroup != null)
                        this.CurrentGroup.p = (short) block.e();
                    break;
                case 261:
                    this.Tokenizer.SetFlag32(!(0 == block.e()));
                    break;
                case 263:
                    // Code 263 clears both flags that codes 261 and 322 set.
                    this.Tokenizer.SetFlag32(false);
                    this.Tokenizer.SetFlag64(false);
                    break;
                case 283:
                    this.Tokenizer.SetWidth((short) block.e());
                    break;
                case 292:
                    if (this.CurrentGroup != null)
                        this.CurrentGroup.h = true;
                    break;
                case 295:
                    // In mode l a character-set parameter from 0 to 255 is mapped and stored as
                    // the current slot's a.
                    if (this.Tokenizer.GetMode2() == LineStyle.l && block.e() >= 0 && block.e() <= 255)
                        this.ParagraphStates[this.CurrentState].c[this.CurrentSlot].a = this.MapCharacterSet(block.e());
                    break;
                case 317:
                    if (block.e() >= 0 && block.e() < this.ColorTableLength && this.CurrentGroup != null && this.CurrentGroup.TryGrow())
                    {
                        if (block.e() == 0)
                            this.CurrentGroup.g[this.CurrentGroup.avx].f = 16777215;
                        else
                            this.CurrentGroup.g[this.CurrentGroup.avx].f = this.ColorTable[block.e()];
                    }
                    break;
                case 319:
                    // Only values from 0 to 3 are stored, the same range that code 102 accepts per
                    // entry.
                    if (block.e() >= 0 && block.e() <= 3 && this.CurrentGroup != null)
                        this.CurrentGroup.q = (byte) block.e();
                    break;
                case 321:
                    // This selects rank 0 and tag 0 only while no rank is set, and only in mode y.
                    if (this.Tokenizer.GetMode2() == LineStyle.y && this.Tokenizer.GetRank() == -1)
                    {
                        this.Tokenizer.SetRank(0);
                        this.Tokenizer.SetTag(0);
                    }
                    break;
                case 322:
                    this.Tokenizer.SetFlag64(!(0 == block.e()));
                    break;
                case 331:
                    if (this.Tokenizer.GetMode2() == LineStyle.aa)
                        this.PictureScaleX = block.e();
                    break;
                case 332:
                    if (this.Tokenizer.GetMode2() == LineStyle.aa)
                        this.PictureScaleY = block.e();
                    break;
                default:
                    break;
            }
        }

        // This copy runs only after every block has been read. The priority is taken only when it
        // indexes a known font. The other Destination values, including the mode, are always
        // written.
        if (this.Destination.u() < this.FontCount)
            this.Tokenizer.SetPriority(this.Destination.u());
        this.Tokenizer.SetWeight(this.Destination.k());
        this.Tokenizer.SetMode(this.Destination.r());
        this.Tokenizer.SetEnabled(this.Destination.q());
        this.Tokenizer.SetFlag8(this.Destination.n());
        this.Tokenizer.SetBold(this.Destination.s());
        this.Tokenizer.SetFlag2(this.Destination.v());
    }
}
