/*
 * ProcessKeyword reads the keyword tokens of one decoder run and turns each one into changes to
 * the builder's state. That state includes the token reader's current kind and character settings,
 * the level table, the cellBorders list, the newState record, the font entries and several picture
 * and paragraph fields. Just after a group opens (endPending), the first token that matters picks
 * a new current kind or marks the level so the whole group is skipped. Every token that is not
 * consumed by that step then goes through a second switch that applies its numeric argument by
 * Flags code. When the loop runs to the end, font, size, language and style flags from
 * documentContext are copied back onto the token reader.
 */
using System;

internal partial class RtfTreeBuilder : FormatTreeBuilder, System.IDisposable
{
   /// <summary>
   /// Handles one keyword run. A return from inside the loop also skips the documentContext copy at
   /// the end of the method.
   /// </summary>
   private void ProcessKeyword(RtfDecoder decoder)
   {
      // When a level has been marked and the reader is at that depth or deeper, the run belongs to
      // a skipped group and nothing is applied.
      if (this.tokenReader.MarkedLevel != 0 && this.tokenReader.Level >= this.tokenReader.MarkedLevel)
      {
         return;
      }
      RtfDecoder.CursorState cursor = decoder.CreateCursor();
      RtfDecoder.CursorState tokens = cursor.Self();
      // Advance returns false when no token is left. Each snapshot gives the keyword code in Flags
      // and its numeric argument in Size.
      while (tokens.Advance())
      {
         ChunkCursor token = tokens.CreateSnapshot();
         // Runs only for the first token after a group opened. A continue consumes the token, a
         // break lets it also reach the second switch, and a return ends the run.
         if (endPending)
         {
            // A Flags 1 token leaves endPending set and records ignoreBreaks, so the decision
            // moves to the next token.
            if (token.Flags == 1)
            {
               ignoreBreaks = true;
               continue;
            }
            // Cleared before the switch so that only one token per group can choose the
            // destination.
            endPending = false;
            switch (token.Flags)
            {
               // Each of these codes marks the current level. The check at the top of the method
               // then skips the rest of this group on later calls.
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
                  this.tokenReader.MarkLevel();
                  return;
               // Under kind q, this reserves the next item slot in the current row (cellPadding),
               // using the row's Kind as the item count. For example, Kind 2 gives markerCode 2
               // and raises Kind to 3. Once Kind reaches 9 the token is ignored, which matches the
               // nine items allocated in case 53.
               case 9:
                  if (this.tokenReader.CurrentKind() == ByteKind.q)
                  {
                     if (this.levelTable[this.cellPadding].Kind == 9)
                     {
                        continue;
                     }
                     this.tokenReader.SetCurrentKind((ByteKind)8);
                     byte item = this.levelTable[this.cellPadding].Kind;
                     this.levelTable[this.cellPadding].Kind = (byte)(item + 1);
                     this.markerCode = item;
                     // A new item starts with Weight 1. Case 43 can later replace it with a
                     // positive argument.
                     this.levelTable[this.cellPadding].Items[this.markerCode].Weight = 1;
                  }
                  break;
               case 29:
                  // Kind 0, or kind g outside a picture, switches to the new kind. In every other
                  // state the run simply ends.
                  if ((byte)this.tokenReader.CurrentKind() == 0 || (this.tokenReader.CurrentKind() == ByteKind.g && !this.inPicture))
                  {
                     this.tokenReader.SetCurrentKind((ByteKind)14);
                  }
                  return;
               case 49:
                  // Any other current kind besides 0 or g causes the group to be skipped.
                  if ((byte)this.tokenReader.CurrentKind() != 0 && this.tokenReader.CurrentKind() != ByteKind.g)
                  {
                     this.tokenReader.MarkLevel();
                     return;
                  }
                  this.tokenReader.SetCurrentKind((ByteKind)27);
                  // Resets the picture measurements. Cases 6, 153, 331 and 332 fill these fields
                  // later, but only while the kind is aa.
                  this.colStart = 0;
                  this.naturalWidth = 0;
                  this.heightScale = 100;
                  this.height = 100;
                  continue;
               case 53:
                  // cellWidth counts the rows in use and cellPadding is the current row. For
                  // example, with cellWidth 1, row 1 gets nine empty items, becomes current, and
                  // cellWidth becomes 2. Nothing happens when the table is full.
                  if (this.tokenReader.CurrentKind() == ByteKind.p && this.cellWidth < this.levelTable.Length)
                  {
                     this.levelTable[this.cellWidth].Items = new RtfTreeBuilder.BlockItem[9];
                     this.cellPadding = this.cellWidth;
                     this.cellWidth++;
                     this.tokenReader.SetCurrentKind((ByteKind)7);
                  }
                  continue;
               case 64:
                  this.tokenReader.SetCurrentKind((ByteKind)19);
                  continue;
               case 122:
                  // Unless the kind is already aa, spacing and flags are reset before the kind
                  // changes.
                  if (this.tokenReader.CurrentKind() != ByteKind.aa)
                  {
                     this.tokenReader.SetSpacing((short)0);
                     this.tokenReader.SetFlags((byte)0);
                     this.tokenReader.SetCurrentKind((ByteKind)17);
                  }
                  break;
               case 174:
                  // A font index of -1 keeps case 112 from storing collected text as the name of
                  // an earlier font.
                  if ((byte)this.tokenReader.CurrentKind() == 0)
                  {
                     this.tokenReader.SetFontIndex((short)(-1));
                     this.tokenReader.SetCurrentKind((ByteKind)1);
                  }
                  continue;
               case 192:
                  // Allowed only from kind 0, or from kind g outside a picture. Otherwise the
                  // group is skipped.
                  if ((byte)this.tokenReader.CurrentKind() != 0 && (this.tokenReader.CurrentKind() != ByteKind.g || this.inPicture))
                  {
                     this.tokenReader.MarkLevel();
                     return;
                  }
                  this.tokenReader.SetCurrentKind((ByteKind)32);
                  continue;
               case 202:
                  if (this.tokenReader.CurrentKind() == ByteKind.n)
                  {
                     // Appends a zero slot to cellBorders while there is room. Priority is the
                     // number of slots used, which cases 315, 172 and 218 read.
                     if (this.Priority < this.cellBorders.Length)
                     {
                        this.cellBorders[this.Priority] = 0;
                        this.Priority++;
                     }
                     this.tokenReader.SetCurrentKind((ByteKind)10);
                  }
                  continue;
               case 209:
                  // Changes the kind only when a font has been selected, meaning a non-negative
                  // font index.
                  if (this.tokenReader.CurrentKind() == ByteKind.i && this.tokenReader.FontIndex() >= 0)
                  {
                     this.tokenReader.SetCurrentKind((ByteKind)2);
                  }
                  continue;
               case 245:
                  if ((byte)this.tokenReader.CurrentKind() == 0 && this.cellWidth == 2)
                  {
                     this.tokenReader.SetCurrentKind((ByteKind)6);
                  }
                  continue;
               case 251:
                  if ((byte)this.tokenReader.CurrentKind() == 0)
                  {
                     this.tokenReader.SetCurrentKind((ByteKind)4);
                  }
                  continue;
               case 267:
                  if (this.tokenReader.CurrentKind() == ByteKind.i && this.tokenReader.FontIndex() >= 0)
                  {
                     this.tokenReader.SetCurrentKind((ByteKind)3);
                  }
                  continue;
               case 268:
                  // Valid only directly under kind e. Anywhere else the group is skipped.
                  if (this.tokenReader.CurrentKind() != ByteKind.e)
                  {
                     this.tokenReader.MarkLevel();
                     return;
                  }
                  this.tokenReader.SetCurrentKind((ByteKind)15);
                  continue;
               case 305:
                  if (this.tokenReader.CurrentKind() != ByteKind.e)
                  {
                     this.tokenReader.MarkLevel();
                     return;
                  }
                  this.tokenReader.SetCurrentKind((ByteKind)16);
                  continue;
               case 315:
                  // Changes the kind only when exactly one cellBorders slot has been added.
                  if ((byte)this.tokenReader.CurrentKind() == 0 && this.Priority == 1)
                  {
                     this.tokenReader.SetCurrentKind((ByteKind)9);
                  }
                  continue;
               default:
                  // If a Flags 1 token came before it, an unlisted destination causes the group to
                  // be skipped. Otherwise the token is handled as a normal keyword below.
                  if (ignoreBreaks)
                  {
                     this.tokenReader.MarkLevel();
                     return;
                  }
                  break;
            }
         }
         // Size is the numeric argument. Many cases below range-check it before narrowing it to
         // short or byte.
         int size = token.Size;
         switch (token.Flags)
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
               // An argument of zero turns underline off and any other value turns it on.
               this.tokenReader.SetUnderline(size != 0);
               break;
            case 6:
               if (this.tokenReader.CurrentKind() == ByteKind.aa)
               {
                  this.naturalWidth = size;
               }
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
               // These codes share one handler. The table entry's Argument selects the Operation
               // stored in output.
               output = (Operation)(byte)KeywordTable.Entries[token.Flags].Argument;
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
               // The table entry's Argument selects which color tag is applied.
               this.ApplyColorTag((Color)(byte)KeywordTable.Entries[token.Flags].Argument);
               break;
            case 17:
               this.tokenReader.SetIsValid(size != 0);
               break;
            case 21:
            case 36:
            case 76:
            case 247:
            case 273:
               // Alignment changes only while the current kind is y.
               if (this.tokenReader.CurrentKind() == ByteKind.y)
               {
                  this.tokenReader.SetAlignment((Alignment)(byte)KeywordTable.Entries[token.Flags].Argument);
               }
               break;
            case 40:
               // Cases 40 and 54 call the same flush and differ only in the flag they pass.
               this.FlushGroup(false);
               break;
            case 41:
            case 90:
               if (this.newState != null)
               {
                  // Only sets a flag on the pending state record, and only when one exists.
                  this.newState.isDirty = true;
               }
               break;
            case 43:
               if (this.tokenReader.CurrentKind() == ByteKind.l && size > 0)
               {
                  this.levelTable[this.cellPadding].Items[this.markerCode].Weight = (short)size;
               }
               break;
            case 47:
               if ((byte)this.tokenReader.CurrentKind() == 0 || (this.tokenReader.CurrentKind() == ByteKind.g && !this.inPicture))
               {
                  this.AddLineBreak();
               }
               break;
            case 50:
               if (this.tokenReader.CurrentKind() == ByteKind.y)
               {
                  this.tokenReader.SetSpacing((short)1);
                  this.tokenReader.SetFlags((byte)0);
                  this.tokenReader.SetAlignment((Alignment)1);
               }
               break;
            case 54:
               this.FlushGroup(true);
               break;
            case 57:
               // The argument indexes runLengths and must be below fontIndex. Index 0 is never
               // looked up and sets the fixed value 16777215 instead.
               if (size >= 0 && size < fontIndex)
               {
                  if (size == 0)
                  {
                     this.tokenReader.SetIndent(16777215);
                  }
                  else
                  {
                     this.tokenReader.SetIndent(runLengths[size]);
                  }
               }
               break;
            case 65:
               // The argument must fit in a short, and it is accepted only before any entry has
               // been added (index 0). It seeds both depth and anchor, and case 227 compares
               // widths against depth.
               if (size >= -32768 && size < 32767 && this.newState != null && this.newState.index == 0)
               {
                  short depth = (short)size;
                  this.newState.depth = depth;
                  this.newState.anchor = depth;
               }
               break;
            case 67:
               if ((byte)this.tokenReader.CurrentKind() == 0 || (this.tokenReader.CurrentKind() == ByteKind.g && !this.inPicture))
               {
                  this.FinishDocument();
               }
               break;
            case 72:
               if (this.newState != null)
               {
                  this.newState.isHidden = true;
               }
               break;
            case 77:
               // EnsureCapacity must succeed before the entry at the current index is touched. The
               // same guard appears in every case that writes entries.
               if (this.newState != null && this.newState.EnsureCapacity())
               {
                  this.newState.entries[this.newState.index].isVisible = true;
               }
               break;
            case 81:
            case 284:
               // Index 0 copies the current Indent, so the result depends on whether case 57 came
               // earlier in the stream.
               if (size >= 0 && size < fontIndex)
               {
                  if (size == 0)
                  {
                     this.tokenReader.SetBackColor(this.tokenReader.Indent());
                  }
                  else
                  {
                     this.tokenReader.SetBackColor(runLengths[size]);
                  }
               }
               break;
            case 85:
               // A GetWeight of -1 means no level row is bound. Otherwise the argument becomes the
               // Weight of the bound row's item chosen by GetGrade.
               if (this.tokenReader.CurrentKind() == ByteKind.y && this.tokenReader.GetWeight() != -1)
               {
                  this.levelTable[this.tokenReader.GetWeight()].Items[this.tokenReader.GetGrade()].Weight = (short)size;
               }
               break;
            case 87:
            case 147:
            case 308:
               // Replaces one byte of paragraphIndex, with the table Argument giving the byte
               // position. For example, Argument 1 and size 0x1234 give shift 8: bits 8 to 15 are
               // cleared and 0x34 is stored there.
               if (this.tokenReader.CurrentKind() == ByteKind.c)
               {
                  int shift = KeywordTable.Entries[token.Flags].Argument * 8;
                  paragraphIndex &= ~(255 << shift);
                  paragraphIndex |= (size & 255) << shift;
               }
               break;
            case 97:
            case 99:
               // Accepted only when the argument is a valid runLengths index. The table Argument,
               // not the size, chooses the style that is written.
               if (size >= 0 && size < fontIndex && this.newState != null && this.newState.EnsureCapacity())
               {
                  this.newState.entries[this.newState.index].style = (StyleKind)(byte)KeywordTable.Entries[token.Flags].Argument;
               }
               break;
            case 98:
            case 197:
               this.tokenReader.SetSmallCaps(size != 0);
               break;
            case 100:
               // lastScale keeps values 0 to 9 only. Cases 183 and 190 also change it.
               if (size >= 0 && size < 10)
               {
                  this.lastScale = size;
               }
               break;
            case 101:
               // List levels are given 1-based in the input (1..9) and stored 0-based, and only
               // when no level row is already bound (GetWeight() == -1).
               if (this.tokenReader.CurrentKind() == ByteKind.y && size >= 1 && size <= 9 && this.tokenReader.GetWeight() == -1)
               {
                  this.tokenReader.SetSpacing((short)0);
                  this.tokenReader.SetFlags((byte)(size - 1));
               }
               break;
            case 102:
               // Only kinds 0 to 3 are stored on the current entry.
               if (size >= 0 && size <= 3 && this.newState != null && this.newState.EnsureCapacity())
               {
                  this.newState.entries[this.newState.index].kind = (byte)size;
               }
               break;
            case 104:
               // Cases 104 and 118 close the open group and differ only in the flag they pass.
               this.CloseOpenGroup(true);
               break;
            case 110:
            case 111:
            case 115:
            case 119:
            case 139:
            case 140:
               // The table Argument is cast to Colour and stored as the reader's kind.
               this.tokenReader.SetKind((Colour)(byte)KeywordTable.Entries[token.Flags].Argument);
               break;
            case 112:
               // First, any text collected in headerStyle becomes the name of the previously
               // selected font, and the buffer is cleared. Then the argument is mapped through
               // documentContext.
               if (this.tokenReader.CurrentKind() == ByteKind.i || this.tokenReader.CurrentKind() == ByteKind.a || this.tokenReader.CurrentKind() == ByteKind.ab)
               {
                  if (this.tokenReader.FontIndex() >= 0 && this.tokenReader.FontIndex() < fontCount)
                  {
                     fontEntries[this.tokenReader.FontIndex()].Name = ByteUtil.ToText(this.headerStyle);
                     this.headerStyle.Clear();
                     this.tokenReader.SetFontIndex((short)(-1));
                  }
                  short font = this.documentContext.GetFontIndex((short)size);
                  if (font >= 0)
                  {
                     this.tokenReader.SetFontIndex(font);
                     if (font >= fontCount)
                     {
                        // The array grows to the larger of double its length and font + 1. For
                        // example, length 4 and font 9 give length 10. Only the fontCount entries
                        // in use are copied.
                        if (font >= fontEntries.Length)
                        {
                           FontEntry[] grown = new FontEntry[Math.Max(fontEntries.Length * 2, font + 1)];
                           Array.Copy(fontEntries, grown, fontCount);
                           fontEntries = grown;
                        }
                        // fontCount becomes one past the highest font index seen, so any gap
                        // entries keep their defaults.
                        fontCount = (short)(font + 1);
                     }
                     // A pending operand on the font entry is handed to the base writer once and
                     // then replaced by Operand.Unset, so choosing the same font again does not emit
                     // it a second time.
                     if (fontEntries[font].Value.IsRefCounted())
                     {
                        base.ReleaseValue(fontEntries[font].Value);
                        fontEntries[font].Value = Operand.Unset;
                     }
                  }
               }
               break;
            case 117:
               if (size >= 0 && size < 32767 && this.newState != null)
               {
                  // The short slot setters at cases 117, 120, 130 and 143 all accept 0 to 32766
                  // and need a newState record.
                  this.newState.shortSlots.third = (short)size;
               }
               break;
            case 118:
               this.CloseOpenGroup(false);
               break;
            case 120:
               if (size >= 0 && size < 32767 && this.newState != null)
               {
                  this.newState.shortSlots.second = (short)size;
               }
               break;
            case 125:
               // Same state test as cases 47 and 67: kind 0, or kind g outside a picture.
               if ((byte)this.tokenReader.CurrentKind() == 0 || (this.tokenReader.CurrentKind() == ByteKind.g && !this.inPicture))
               {
                  this.HandleControl(1);
               }
               break;
            case 130:
               if (size >= 0 && size < 32767 && this.newState != null)
               {
                  this.newState.shortSlots.first = (short)size;
               }
               break;
            case 135:
               this.tokenReader.SetSuppressed(size != 0);
               break;
            case 137:
               this.tokenReader.SetFieldLeft((short)size);
               break;
            case 138:
               this.tokenReader.SetIndex((short)size);
               break;
            case 141:
               this.tokenReader.SetPort((short)size);
               break;
            case 142:
               if (size >= 0 && size < fontIndex && this.newState != null)
               {
                  // The argument is an index into runLengths, and the looked-up value is what gets
                  // stored.
                  this.newState.maxValue = runLengths[size];
               }
               break;
            case 143:
               if (size >= 0 && size < 32767 && this.newState != null)
               {
                  this.newState.shortSlots.fourth = (short)size;
               }
               break;
            case 150:
               if (size >= 0 && size < 32767 && this.newState != null)
               {
                  this.newState.limit = (short)size;
               }
               break;
            case 153:
               if (this.tokenReader.CurrentKind() == ByteKind.aa)
               {
                  this.colStart = size;
               }
               break;
            case 156:
            {
               // Pending state is flushed first only when autoFlush is set.
               if (autoFlush)
               {
                  this.FlushPendingState();
               }
               // Opens an element of kind j, writes a fixed string to its channel and then clears
               // isDirty.
               this.OpenElement(ElementKind.j, true);
               ChannelHandle channel = this.OpenedElement();
               channel.WriteString((RtfCommandKind)0, (Opcode)49, "objattph://");
               isDirty = false;
               break;
            }
            case 159:
               if (this.newState != null && this.newState.EnsureCapacity())
               {
                  this.newState.entries[this.newState.index].isMarked = true;
               }
               break;
            case 160:
               if (size >= 0 && size < 32767 && this.newState != null && this.newState.EnsureCapacity())
               {
                  this.newState.entries[this.newState.index].shortValues.third = (short)size;
               }
               break;
            case 162:
               if (size >= 0 && size < 32767 && this.newState != null && this.newState.EnsureCapacity())
               {
                  this.newState.entries[this.newState.index].shortValues.second = (short)size;
               }
               break;
            case 166:
               if (size >= 0 && size < fontIndex)
               {
                  this.ApplyTagValue(runLengths[size]);
               }
               break;
            case 169:
               // Resets the reader's current record and nothing else.
               this.tokenReader.ResetCurrentRecord();
               break;
            case 171:
               if (size >= 0 && size < 32767 && this.newState != null && this.newState.EnsureCapacity())
               {
                  this.newState.entries[this.newState.index].shortValues.first = (short)size;
               }
               break;
            case 172:
               // Under kind q, this sets the Id of the current row. Under kind o, it searches rows
               // 1 up to cellWidth - 1 for that Id, so row 0 is never matched.
               if (this.tokenReader.CurrentKind() == ByteKind.q)
               {
                  this.levelTable[this.cellPadding].Id = size;
               }
               else if (this.tokenReader.CurrentKind() == ByteKind.o && this.cellWidth != 1)
               {
                  short level = 1;
                  while (level < this.cellWidth && this.levelTable[level].Id != size)
                  {
                     level++;
                  }
                  // A matching row is stored in the last cellBorders slot added. For example, with
                  // rows 1 and 2 having Ids 5 and 7, size 7 stores 2. With no match, the argument
                  // is used as the leading instead.
                  if (level < this.cellWidth)
                  {
                     if (this.Priority > 0 && this.Priority <= this.cellBorders.Length)
                     {
                        this.cellBorders[this.Priority - 1] = level;
                     }
                  }
                  else
                  {
                     this.tokenReader.SetLeading((short)size);
                  }
               }
               break;
            case 173:
            case 330:
               if (size >= 0 && size < fontIndex)
               {
                  this.tokenReader.SetForeColor(runLengths[size]);
                  // A looked-up color equal to 16777215 is replaced with 13619151.
                  if (this.tokenReader.ForeColor() == 16777215)
                  {
                     this.tokenReader.SetForeColor(13619151);
                  }
               }
               break;
            case 175:
               this.tokenReader.SetFieldVisible(true);
               break;
            case 178:
               if (size >= 0 && size < 32767 && this.newState != null && this.newState.EnsureCapacity())
               {
                  this.newState.entries[this.newState.index].shortValues.fourth = (short)size;
               }
               break;
            case 179:
               this.tokenReader.SetIsDirty(size != 0);
               break;
            case 183:
               // Resets the current scope together with lastScale, so a later case 190 sets it to
               // 1.
               this.tokenReader.ResetCurrentScope();
               this.lastScale = 0;
               break;
            case 190:
               // Raises lastScale to 1 only when it is 0, so a value set by case 100 is kept.
               if (this.lastScale == 0)
               {
                  this.lastScale = 1;
               }
               break;
            case 198:
            case 258:
               if (this.newState != null)
               {
                  // Only makes room for an entry. The return value is not used.
                  this.newState.EnsureCapacity();
               }
               break;
            case 199:
               // PushStateNode takes no argument from the token.
               this.PushStateNode();
               break;
            case 204:
               // The argument selects an item and must be below the bound row's item count (Kind).
               // The alignment is then taken from that row's item chosen by GetGrade.
               if (this.tokenReader.GetWeight() >= 0 && size >= 0 && size < this.levelTable[this.tokenReader.GetWeight()].Kind)
               {
                  this.tokenReader.SetFlags((byte)size);
                  this.tokenReader.SetAlignment(this.levelTable[this.tokenReader.GetWeight()].Items[this.tokenReader.GetGrade()].Owner);
               }
               break;
            case 205:
               this.tokenReader.SetFieldTop((short)size);
               break;
            case 210:
               this.tokenReader.SetUnderline(false);
               break;
            case 212:
               if (size >= 0 && size < 32767 && this.newState != null && this.newState.EnsureCapacity())
               {
                  this.newState.entries[this.newState.index].heightValue = (short)size;
               }
               break;
            case 218:
               // The argument is narrowed to short, which can wrap to a negative value, and any
               // index outside the used cellBorders slots falls back to slot 0. For example, with
               // Priority 3, size 2 reads slot 2 and size 5 reads slot 0.
               if (this.tokenReader.CurrentKind() != ByteKind.o && size >= 1)
               {
                  short column = (short)size;
                  if (column < 0 || column >= this.Priority)
                  {
                     column = 0;
                  }
                  this.tokenReader.SetSpacing(this.cellBorders[column]);
                  this.tokenReader.SetFlags((byte)0);
                  this.tokenReader.SetAlignment(this.levelTable[this.tokenReader.GetWeight()].Items[this.tokenReader.GetGrade()].Owner);
               }
               break;
            case 219:
               // Only arguments 0 to 75 are passed on as a byte tag.
               if (size >= 0 && size <= 75)
               {
                  this.ApplyByteTag((byte)size);
               }
               break;
            case 227:
               // Entry widths never drop below the running depth. For example, with depth 100,
               // size 80 stores 100 and leaves depth unchanged, while size 150 stores 150 and
               // raises depth to 150.
               if (size >= 0 && size < 32767 && this.newState != null && this.newState.EnsureCapacity())
               {
                  if (size < this.newState.depth)
                  {
                     this.newState.entries[this.newState.index].widthValue = this.newState.depth;
                  }
                  else
                  {
                     short width = (short)size;
                     this.newState.entries[this.newState.index].widthValue = width;
                     this.newState.depth = width;
                  }
                  // Advancing index finishes the entry, so later entry fields go to the next slot.
                  this.newState.index = (short)(this.newState.index + 1);
               }
               break;
            case 228:
               if (this.tokenReader.CurrentKind() == ByteKind.y)
               {
                  // Clears alignment and sets spacing to -1, only while the kind is y.
                  this.tokenReader.SetAlignment((Alignment)0);
                  this.tokenReader.SetSpacing((short)(-1));
               }
               break;
            case 236:
               if (size >= 0 && size < 32767 && this.newState != null)
               {
                  this.newState.count = (short)size;
               }
               break;
            case 261:
               this.tokenReader.SetSuperscript(size != 0);
               break;
            case 263:
               // Clears both superscript and subscript. Cases 261 and 322 set each one from its
               // argument.
               this.tokenReader.SetSuperscript(false);
               this.tokenReader.SetSubscript(false);
               break;
            case 283:
               this.tokenReader.SetLeading((short)size);
               break;
            case 292:
               if (this.newState != null)
               {
                  this.newState.isFull = true;
               }
               break;
            case 295:
               // Arguments 0 to 255 are mapped through MapCellAlignment onto the item reserved by
               // case 9.
               if (this.tokenReader.CurrentKind() == ByteKind.l && size >= 0 && size <= 255)
               {
                  this.levelTable[this.cellPadding].Items[this.markerCode].Owner = MapCellAlignment(size);
               }
               break;
            case 317:
               // Works like case 57: index 0 gives 16777215, and any other valid index is looked
               // up in runLengths.
               if (size >= 0 && size < fontIndex && this.newState != null && this.newState.EnsureCapacity())
               {
                  if (size == 0)
                  {
                     this.newState.entries[this.newState.index].colorValue = 16777215;
                  }
                  else
                  {
                     this.newState.entries[this.newState.index].colorValue = runLengths[size];
                  }
               }
               break;
            case 319:
               if (size >= 0 && size <= 3 && this.newState != null)
               {
                  this.newState.mode = (byte)size;
               }
               break;
            case 321:
               // Resets spacing and flags only when no level row is bound.
               if (this.tokenReader.CurrentKind() == ByteKind.y && this.tokenReader.GetWeight() == -1)
               {
                  this.tokenReader.SetSpacing((short)0);
                  this.tokenReader.SetFlags((byte)0);
               }
               break;
            case 322:
               this.tokenReader.SetSubscript(size != 0);
               break;
            case 331:
               if (this.tokenReader.CurrentKind() == ByteKind.aa)
               {
                  this.heightScale = size;
               }
               break;
            case 332:
               if (this.tokenReader.CurrentKind() == ByteKind.aa)
               {
                  this.height = size;
               }
               break;
         }
      }
      // The context font is applied only if it names an entry that is already registered. The
      // remaining character properties are always copied from the context.
      if (this.documentContext.GetFont() < fontCount)
      {
         this.tokenReader.SetFontIndex(this.documentContext.GetFont());
      }
      this.tokenReader.SetRank(this.documentContext.GetFontSize());
      this.tokenReader.SetOffset(this.documentContext.GetLanguage());
      this.tokenReader.SetHidden(this.documentContext.IsHidden());
      this.tokenReader.SetStrikeout(this.documentContext.IsStrike());
      this.tokenReader.SetBold(this.documentContext.IsBold());
      this.tokenReader.SetItalic(this.documentContext.IsItalic());
   }
}
