using System;
using System.IO;

internal struct CharsetDetector
{
  private const uint CountedPagesMask = 0x0F7FE000U;

  internal static uint SupportMask;
  private int[] myCharStat;
  private int[] myCodePageStat;

  static CharsetDetector()
  {
    SupportMask = ComputeSupportMask();
  }

  /// <summary>
  ///   Обнуляет статистику по символам.
  /// </summary>
  public void InitializeCounts()
  {
    // Allocates one counter per character class; counting methods require this call first, since
    // the array is null until then.
    myCharStat = new int[Base64Codec.MaskTable.Length];
  }

  /// <summary>
  ///  Determines whether the specified code page identifier is known to the detector.
  /// </summary>
  /// <param name="codePage">
  ///   The code page identifier to test.
  /// </param>
  /// <param name="checkSupport">
  ///   Indicates whether the code page must also be supported by the installed conversion tables.
  ///   To accept any known code page, the value must be <see langword="false" />; otherwise, <see langword="true" />.
  /// </param>
  /// <returns>
  ///   <see langword="true" /> if the code page can be processed; otherwise, <see langword="false" />.
  /// </returns>
  public static bool IsCodePageCandidate(int codePage, bool checkSupport)
  {
    // The identifier is hashed by remainder into the lookup table; a slot value of 255 marks an
    // empty slot. A negative identifier gives a negative remainder and throws.
    byte signif = Base64Codec.EncodeTable[codePage % Base64Codec.EncodeTable.Length];

    if (signif == 255) return false;

    int id = Base64Codec.DecodeTable[signif].Id;

    if (id != codePage)
    {
      switch (codePage)
      {
      // Identifier 28598 is accepted for the table entry stored as 38598, and 54936 for the entry
      // stored as 936; any other mismatch between the hashed slot and the requested identifier
      // means the code page is unknown.
      case 28598                      : if (id == 38598) break; return false;
      case 54936 /* CP_GB18030 */     : if (id == 936  ) break; return false;
      default                         : return false;
      }
    }

    return !checkSupport || (0U != (SupportMask & Base64Codec.DecodeTable[signif].Mask));
  }

  /// <summary>
  /// Возвращает список идентификаторов кодовых страниц.
  /// </summary>
  public static int[] GetCodePageIds()
  {
    int[] data = new int[Base64Codec.DecodeTable.Length];

    for (int i=0; i < Base64Codec.DecodeTable.Length; ++i)
    {
      data[i] = Base64Codec.DecodeTable[i].Id;
    }

    return data;
  }

  public static char[] GetCharMap()
  {
    return Base64Codec.SymbolChars.Clone() as char[];
  }

  /// <summary>
  ///   Sets all character counts to zero.
  /// </summary>
  public void ClearCounts()
  {
    for (int i=0; i < myCharStat.Length; ++i)
    {
      myCharStat[i] = 0;
    }
  }

  /// <summary>
  ///   Counts a single character.
  /// </summary>
  public void CountChar(char text)
  {
    // Each character maps to a class index, and the count is kept per class rather than per
    // character.
    ++myCharStat[Base64Codec.OutputBuffer[text]];
  }

  /// <summary>
  ///   Counts the characters of the specified part of an array.
  /// </summary>
  public void CountChars(char[] text, int index, int length)
  {
    while (length-->0)
    {
      ++myCharStat[Base64Codec.OutputBuffer[text[index++]]];
    }
  }

  /// <summary>
  ///   Counts the characters of the specified part of a string.
  /// </summary>
  public void CountText(string text, int index, int length)
  {
    while (length-->0)
    {
      ++myCharStat[Base64Codec.OutputBuffer[text[index++]]];
    }
  }

  public void CountReader(TextReader reader, int length)
  {
    char[] buffer = new char[1024]; int bytesRead;

    for ( ; length != 0; length -= bytesRead)
    {
      int copyLength = Math.Min(buffer.Length, length);

      if ((bytesRead = reader.Read(buffer, 0, copyLength)) == 0)
      {
        break;
      }

      for (int i=0; i < bytesRead; ++i)
      {
        ++myCharStat[Base64Codec.OutputBuffer[buffer[i]]];
      }
    }
  }

  /// <summary>
  ///   Determines the code page that fits all counted characters, taking the preferred code pages first.
  /// </summary>
  public int DetectCodePage(int[] preferred, bool relaxSymbols, bool relaxAll, bool supportedOnly)
  {
    uint cutQword = uint.MaxValue;

    for (int i=0; i < myCharStat.Length; ++i)
    {
      if (myCharStat[i] == 0) continue;

      uint charQword = Base64Codec.MaskTable[i];

      // Bit 0 of an index mask flags a symbol; under relaxSymbols only flagged characters widen
      // their mask, while relaxAll widens every character. Bit 0 itself is never copied into the
      // page mask.
      if (relaxAll || (relaxSymbols && (Base64Codec.IndexMasks[i] & 1U) != 0))
      {
        charQword |= Base64Codec.IndexMasks[i] & 0xFFFFFFFEU;
      }

      // Intersecting over every counted character leaves only pages that represent all of them;
      // once the mask is empty no later character can restore it, so the loop stops.
      cutQword &= charQword;

      if (cutQword == 0) break;
    }

    if (supportedOnly) cutQword &= SupportMask;

    return TakeCodePage(ref cutQword, preferred);
  }

  /// <summary>
  ///   Takes the next code page whose mask intersects the given one and removes its bits from the mask.
  /// </summary>
  /// <returns>The code page identifier, or 65001 (UTF-8) if none is left.</returns>
  internal static int TakeCodePage(ref uint cutQword, int[] preferred)
  {
    // 65001 (UTF-8) is the fallback whenever no candidate bit remains.
    if (cutQword == 0) return 65001;

    if (preferred != null)
    {
      for (int i=0; i < preferred.Length; ++i)
      {
        byte signif = Base64Codec.EncodeTable[preferred[i] % Base64Codec.EncodeTable.Length];

        if (signif == 255) continue;
        if ((cutQword & Base64Codec.DecodeTable[signif].Mask) == 0) continue;

        int id = Base64Codec.DecodeTable[signif].Id;

        // A preferred page is returned as the caller wrote it, so 28598 or 54936 come back
        // unchanged even though the table stores 38598 or 936.
        if (id == preferred[i] || (id == 38598 && preferred[i] == 28598) || (id == 936 && preferred[i] == 54936))
        {
          // Clearing the returned page's bits lets repeated calls yield each fitting page once.
          cutQword &= ~Base64Codec.DecodeTable[signif].Mask;
          return preferred[i];
        }
      }
    }

    // Without a matching preferred page, table order decides which page comes next.
    for (int i=0; i < Base64Codec.DecodeTable.Length; ++i)
    {
      if ((cutQword & Base64Codec.DecodeTable[i].Mask) != 0)
      {
        cutQword &= ~Base64Codec.DecodeTable[i].Mask;
        return Base64Codec.DecodeTable[i].Id;
      }
    }

    return 65001;
  }

  /// <summary>
  ///   Returns the number of set bits plus one.
  /// </summary>
  internal static int CountBits(uint value)
  {
    int count = 1;

    for ( ; value != 0; value >>= 1)
    {
      if ((value & 1U) != 0) ++count;
    }

    return count;
  }

  /// <summary>
  ///   Determines all code pages that fit the counted characters; the list ends with 65001 (UTF-8).
  /// </summary>
  public int[] DetectCodePages(int[] preferred, bool relaxSymbols, bool relaxAll, bool supportedOnly)
  {
    uint cutQword = uint.MaxValue;

    for (int i=0; i < myCharStat.Length; ++i)
    {
      if (myCharStat[i] == 0) continue;

      uint charQword = Base64Codec.MaskTable[i];

      if (relaxAll || (relaxSymbols && (Base64Codec.IndexMasks[i] & 1U) != 0))
      {
        charQword |= Base64Codec.IndexMasks[i] & 0xFFFFFFFEU;
      }

      cutQword &= charQword;

      if (cutQword == 0) break;
    }

    if (supportedOnly) cutQword &= SupportMask;

    // Sized as set bits plus one so the trailing 65001 always fits; TakeCodePage clears at least
    // one bit per call while bits remain, so the loop ends within that bound.
    int[] codePages = new int[CountBits(cutQword)];
    int cutIndex = 0;

    while (cutQword != 0)
    {
      codePages[cutIndex++] = TakeCodePage(ref cutQword, preferred);
    }

    // When no page fits, the array has one slot and holds only 65001.
    codePages[cutIndex] = 65001;
    return codePages;
  }

  /// <summary>
  ///   Gets the percentage of counted characters that the specified code page can represent.
  /// </summary>
  public int GetConfidence(int codePage)
  {
    uint pageMask = 0;
    int matched = 0, total = 0;
    byte signif = Base64Codec.EncodeTable[codePage % Base64Codec.EncodeTable.Length];

    if (signif != 255)
    {
      int id = Base64Codec.DecodeTable[signif].Id;

      if (id == codePage || (id == 38598 && codePage == 28598) || (id == 936 && codePage == 54936))
      {
        pageMask = Base64Codec.DecodeTable[signif].Mask;
      }
    }

    if (pageMask != 0)
    {
      for (int i=0; i < myCharStat.Length; ++i)
      {
        // A character matches only if its mask contains every bit of the page mask, not just one.
        // Characters are totalled only for a known page, so an unknown page gives 0.
        if (pageMask == (Base64Codec.MaskTable[i] & pageMask)) matched += myCharStat[i];

        total += myCharStat[i];
      }
    }

    if (total == 0) return 0;

    // The long multiply keeps matched * 100 from overflowing; 7 of 9 characters gives 700 / 9 =
    // 77.
    return (int)(matched * 100L / total);
  }

  /// <summary>
  ///   Determines the code page with the most matching characters; on a tie code page 1252 wins.
  /// </summary>
  public int GetBestCodePage(bool relaxSymbols, bool relaxAll)
  {
    // The counters are reused across calls and must start at zero for each vote.
    if (myCodePageStat != null)
    {
      for (int i=0; i < myCodePageStat.Length; ++i)
      {
        myCodePageStat[i] = 0;
      }
    }
    else myCodePageStat = new int[Base64Codec.DecodeTable.Length + 1];

    for (int i=0; i < myCharStat.Length; ++i)
    {
      if (myCharStat[i] == 0) continue;

      uint cutQword = Base64Codec.MaskTable[i];

      if (relaxAll || (relaxSymbols && (Base64Codec.IndexMasks[i] & 1U) != 0))
      {
        cutQword |= Base64Codec.IndexMasks[i] & 0xFFFFFFFEU;
      }

      // Only pages in CountedPagesMask take part in the best-page vote; bit n adds to counter n,
      // so bit positions line up with table indexes.
      cutQword &= CountedPagesMask;

      for (int bit = 0; cutQword != 0; ++bit, cutQword >>= 1)
      {
        if ((cutQword & 1U) != 0) myCodePageStat[bit] += myCharStat[i];
      }
    }

    int best = 0, bestIndex = 0;
    uint remaining = CountedPagesMask;

    // The loop walks table entries until every counted bit has been seen, so the table must cover
    // every bit of CountedPagesMask in order. Only primary entries can raise the best count; an
    // equal count on 1252 takes the tie.
    for (int i = 0; remaining != 0; ++i)
    {
      if (Base64Codec.DecodeTable[i].IsPrimary && myCodePageStat[i] > best)
      {
        best = myCodePageStat[i];
        bestIndex = i;
      }
      else if (myCodePageStat[i] == best && Base64Codec.DecodeTable[i].Id == 1252)
      {
        bestIndex = i;
      }

      remaining &= ~Base64Codec.DecodeTable[i].Mask;
    }

    return Base64Codec.DecodeTable[bestIndex].Id;
  }

  private static uint ComputeSupportMask()
  {
    uint mask = 0;

    for (int i=0; i < Base64Codec.DecodeTable.Length; ++i)
    {
      CodePageTable table;

      // A page counts as supported only when its conversion table exists and is available; this is
      // computed once for the type.
      if (CodePageTable.TryGetTable(Base64Codec.DecodeTable[i].Id, out table) && table.IsAvailable())
      {
        mask |= Base64Codec.DecodeTable[i].Mask;
      }
    }

    return mask;
  }
}
