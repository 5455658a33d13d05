/// <summary>
/// Abstract base for formula tokens, together with the parser that turns a reader's bytes into a
/// list of them. Each subclass reads its own fields in ReadBody and writes them in Render.
/// ParseTokens peeks at each token's leading id, picks the subclass, constructs it from the reader
/// and advances by that token's size. Ids 24 and 25 instead use a second value from the reader to
/// choose among further classes. Text supplies a display string, which is empty unless a subclass
/// overrides it.
/// </summary>
internal abstract class Token2 : SizedRecord
{
  /// <summary>
  /// Record id tied to this token. ParseTokens never sets it, so it keeps its default until a
  /// caller assigns Owner.
  /// </summary>
  private BiffRecordId owner;

  /// <summary>
  /// Used by subclasses that build a token from scratch, such as AddToken(), which then set their
  /// own fields.
  /// </summary>
  public Token2()
  {
  }

  /// <summary>
  /// Passes the reader on to the base record; subclass reader constructors such as AddToken's
  /// forward to here.
  /// </summary>
  public Token2(RecordReader reader)
    : base(reader)
  {
  }

  public BiffRecordId Owner
  {
    get { return this.owner; }
    set { this.owner = value; }
  }

  /// <summary>
  /// Operator subclasses return their symbol, such as "+" or "&lt;&gt;"; any token that does not
  /// override this yields an empty string.
  /// </summary>
  public virtual string Text()
  {
    return "";
  }

  /// <summary>
  /// Reads tokens until index reaches ptgCount. Because index moves by each token's GetSize,
  /// ptgCount is a size in those units, not a token count: tokens of sizes 3 and 5 are consumed
  /// with ptgCount 8. A count of 0 returns an empty list, and any failure surfaces as
  /// AnnotationException.
  /// </summary>
  public static System.Collections.Generic.List<Token2> ParseTokens(RecordReader opReader, ushort ptgCount)
  {
    var tokens = new System.Collections.Generic.List<Token2>();
    try
    {
      uint index;
      for (index = 0u; index < (uint)ptgCount; index += 1u)
      {
        opReader.i();
        // The id comes back nullable. A null id throws when its Value is read, and the catch below
        // reports that as AnnotationException.
        var intPtgId = opReader.PeekByte();
        {
          int intType = intPtgId.Value;
        }

        // ptg is used unconditionally after the dispatch, so any case that leaves it null ends the
        // parse with AnnotationException through the catch.
        Token2 ptg = null;
        var nullable = intPtgId;
        // For id 24 the class is chosen by a second value obtained through the reader and cast to
        // RecordType, not by the leading byte.
        if (nullable.GetValueOrDefault() == 24 && nullable.HasValue)
        {
          var intType1 = (RecordType)(ushort)opReader.c(1).Value;
          switch (intType1)
          {
            // The six cases from Expression down to Subtract, and the default, create no token, so
            // input naming them fails the parse.
            case RecordType.Expression:
              {
                break;
              }

            case RecordType.Lt_Div:
              {
                break;
              }

            case RecordType.EQ:
              {
                break;
              }

            case RecordType.GE:
              {
                break;
              }

            case RecordType.Add:
              {
                break;
              }

            case RecordType.Subtract:
              {
                break;
              }

            case RecordType.Multiply:
              {
                // Each remaining RecordType case constructs exactly one class from the same
                // reader.
                ptg = new ElfLelToken(opReader);
                break;
              }

            case RecordType.GT:
              {
                ptg = new ElfRwToken(opReader);
                break;
              }

            case RecordType.NE:
              {
                ptg = new ElfColToken(opReader);
                break;
              }

            case RecordType.Division:
              {
                ptg = new ElfRwVToken(opReader);
                break;
              }

            case RecordType.Power:
              {
                ptg = new ElfColVToken(opReader);
                break;
              }

            case RecordType.Concatenation:
              {
                ptg = new ElfRadicalToken(opReader);
                break;
              }

            case RecordType.Intersection:
              {
                ptg = new ElfRadicalSToken(opReader);
                break;
              }

            case RecordType.PercentSign:
              {
                ptg = new ElfColSToken(opReader);
                break;
              }

            case RecordType.LeftParenthesis:
              {
                ptg = new ElfColSVToken(opReader);
                break;
              }

            case RecordType.RightParenthesis:
              {
                ptg = new ElfRadicalLelToken(opReader);
                break;
              }

            case RecordType.ListSeparator:
              {
                ptg = new SxNameToken(opReader);
                break;
              }

            default:
              {
                break;
              }
          }
        }
        else
        {
          var ptgId1 = intPtgId;
          // For id 25 the second value is cast to AttributeFlags. Only the six listed values are
          // accepted, and any other value throws.
          if (ptgId1.GetValueOrDefault() == 25 && ptgId1.HasValue)
          {
            var type = (AttributeFlags)(ushort)opReader.c(1).Value;
            switch (type)
            {
              case AttributeFlags.Value16:
                {
                  ptg = new NamedFunctionToken(opReader);
                  break;
                }

              case AttributeFlags.Value2:
                {
                  ptg = new AttributeToken(opReader);
                  break;
                }

              case AttributeFlags.Value8:
                {
                  ptg = new MissingTokenMarker(opReader);
                  break;
                }

              case AttributeFlags.Value1:
                {
                  ptg = new NoOpToken(opReader);
                  break;
                }

              case AttributeFlags.Value4:
                {
                  ptg = new SpacesToken(opReader);
                  break;
                }

              case AttributeFlags.Value64:
                {
                  ptg = new FillerToken(opReader);
                  break;
                }

              default:
                {
                  throw new AnnotationException("Parse formula errors.");
                }
            }
          }
          else
          {
            // All other ids dispatch on the byte itself. Ids 1 to 23 and 28 to 31 each map to one
            // class, while values such as 0, 26, 27 and 46 to 56 reach the default.
            var ptgId2 = intPtgId.Value;
            switch (ptgId2)
            {
              case 1:
                {
                  ptg = new NoOpMarkerToken(opReader);
                  break;
                }

              case 2:
                {
                  ptg = new DataTableToken(opReader);
                  break;
                }

              case 3:
                {
                  ptg = new AddOperatorToken(opReader);
                  break;
                }

              case 4:
                {
                  ptg = new SubtractOperator(opReader);
                  break;
                }

              case 5:
                {
                  ptg = new MultiplyOperator(opReader);
                  break;
                }

              case 6:
                {
                  ptg = new SubtractOperatorToken(opReader);
                  break;
                }

              case 7:
                {
                  ptg = new ExponentOperator(opReader);
                  break;
                }

              case 8:
                {
                  ptg = new GreaterOrEqualOperatorToken(opReader);
                  break;
                }

              case 9:
                {
                  ptg = new LessThanOperator(opReader);
                  break;
                }

              case 10:
                {
                  ptg = new LessEqualToken(opReader);
                  break;
                }

              case 11:
                {
                  ptg = new GreaterThanOperatorToken(opReader);
                  break;
                }

              case 12:
                {
                  ptg = new GreaterOrEqualOperator(opReader);
                  break;
                }

              case 13:
                {
                  ptg = new GreaterThanOperator(opReader);
                  break;
                }

              case 14:
                {
                  ptg = new NotEqualToken(opReader);
                  break;
                }

              case 15:
                {
                  ptg = new IntersectionOperatorToken(opReader);
                  break;
                }

              case 16:
                {
                  ptg = new UnionToken(opReader);
                  break;
                }

              case 17:
                {
                  ptg = new RangeOperatorToken(opReader);
                  break;
                }

              case 18:
                {
                  ptg = new AddToken(opReader);
                  break;
                }

              case 19:
                {
                  ptg = new SubtractToken(opReader);
                  break;
                }

              case 20:
                {
                  ptg = new ModuloOperator(opReader);
                  break;
                }

              case 21:
                {
                  ptg = new CodeTwentyOneOperator(opReader);
                  break;
                }

              case 22:
                {
                  ptg = new IntersectionToken(opReader);
                  break;
                }

              case 23:
                {
                  ptg = new StringLiteralToken(opReader);
                  break;
                }

              case 28:
                {
                  ptg = new NameOperandToken(opReader);
                  break;
                }

              case 29:
                {
                  ptg = new ErrorOperandToken(opReader);
                  break;
                }

              case 30:
                {
                  ptg = new DataLiteral(opReader);
                  break;
                }

              case 31:
                {
                  ptg = new NumberLiteral2(opReader);
                  break;
                }

              // From 32 onward, each class is listed under three ids 32 apart, so one class reads
              // all three variants; for example, 71 is 39 + 32 and also gives FunctionToken2.
              case 32:
              case 64:
              case 96:
                {
                  ptg = new ArrayConstantToken(opReader);
                  break;
                }

              case 33:
              case 65:
              case 97:
                {
                  ptg = new FunctionToken(opReader);
                  break;
                }

              case 34:
              case 66:
              case 98:
                {
                  ptg = new ArrayFunctionToken(opReader);
                  break;
                }

              case 35:
              case 67:
              case 99:
                {
                  ptg = new ParenthesesToken(opReader);
                  break;
                }

              case 36:
              case 68:
              case 100:
                {
                  ptg = new PackedHeaderDefaultRecord(opReader);
                  break;
                }

              case 37:
              case 69:
              case 101:
                {
                  ptg = new Reference3DToken(opReader);
                  break;
                }

              case 38:
              case 70:
              case 102:
                {
                  ptg = new MemAreaToken(opReader);
                  break;
                }

              case 39:
              case 71:
              case 103:
                {
                  ptg = new FunctionToken2(opReader);
                  break;
                }

              case 40:
              case 72:
              case 104:
                {
                  ptg = new MemNoMemToken(opReader);
                  break;
                }

              case 41:
              case 73:
              case 105:
                {
                  ptg = new ArrayFormulaToken(opReader);
                  break;
                }

              case 42:
              case 74:
              case 106:
                {
                  ptg = new RefErrorRangeToken(opReader);
                  break;
                }

              case 43:
              case 75:
              case 107:
                {
                  ptg = new AreaErrToken(opReader);
                  break;
                }

              case 44:
              case 76:
              case 108:
                {
                  ptg = new PackedHeaderRecord(opReader);
                  break;
                }

              case 45:
              case 77:
              case 109:
                {
                  ptg = new Area3DToken(opReader);
                  break;
                }

              // The sequence skips 46 to 56: the next accepted group is 57 to 61 and their +32 and
              // +64 forms.
              case 57:
              case 89:
              case 121:
                {
                  ptg = new ExternalNameToken(opReader);
                  break;
                }

              case 58:
              case 90:
              case 122:
                {
                  ptg = new ExternalReference3DToken(opReader);
                  break;
                }

              // All three ids are listed here, as in the other groups, so none of them falls to
              // the default.
              case 59:
              case 91:
              case 123:
                {
                  ptg = new ExternalArea3DToken(opReader);
                  break;
                }

              case 60:
              case 92:
              case 124:
                {
                  ptg = new RefErrorToken(opReader);
                  break;
                }

              case 61:
              case 93:
              case 125:
                {
                  ptg = new ExternalNameLookupToken(opReader);
                  break;
                }

              // An unlisted id throws at once, because without a token the loop has no size to
              // advance by.
              default:
                {
                  throw new AnnotationException("Parse formula errors.");
                }
            }
          }
        }

        // Together with the loop's own += 1, this moves index by exactly the token's size; for
        // example, a size-5 token read at index 4 leaves index at 9 for the next peek.
        index += (uint)(ptg.GetSize() - 1ul);
        // Tokens are appended in the order they are read, so the list keeps the stream order.
        tokens.Add(ptg);
      }
    }
    catch (System.Exception exception)
    {
      // Every exception, including the AnnotationException thrown by the default cases, is wrapped
      // in a new AnnotationException with the original as its inner exception. Tokens parsed
      // before the failure are discarded.
      throw new AnnotationException("Parse formula errors.", exception);
    }

    return tokens;
  }
}
