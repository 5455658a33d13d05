/*
 * Builds small syntax nodes from a stream of BiffRecord values by matching record type ids in a
 * fixed order. Each class pairs a static start test that checks one id with a static TryParse.
 * TryParse passes the given record to reader.Unread, creates the result, then runs required and
 * optional steps against the same IdFilterEnumerator, storing reader.Current in a field after each
 * matched id. A missing required id makes TryParse return false at once, while an optional id that
 * does not match is passed over. Nested structures are parsed by calling other node types' start
 * tests and TryParse with the shared reader, so the reader position carries from one parser to the
 * next.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime;
using Valrozo.Documents.Spreadsheets;

/// <summary>
/// Parses the sequence 4125, 4147, optional 4128, 4194, optional 2134, an optional DataFormatBlock,
/// an optional ContinuedNode list, and finally 4148.
/// </summary>
internal class DeclarationHeader: ParserNodeBase
{
        /// <summary>
        /// Null unless a 4128 record follows the 4147 record.
        /// </summary>
        public BiffRecord Label;

		public BiffRecord Name;

		/// <summary>
		/// Null unless a 2134 record comes directly after Name.
		/// </summary>
		public BiffRecord Initializer;

		/// <summary>
		/// Null unless the DataFormatBlock start test matches after the Name and Initializer steps.
		/// </summary>
		public DataFormatBlock Body;

		public DeclarationHeader()
		{
		}

		/// <summary>
		/// Accepts only id 4125. PropertyHeader.IsStartToken tests the same id, so this check alone
		/// cannot tell the two headers apart.
		/// </summary>
		public static bool IsStartToken(BiffRecord record)
		{
			bool flag;
			flag = (record.RecordTypeId() != 4125 ? false : true);
			return flag;
		}

		/// <summary>
		/// Example: the ids 4125, 4147, 4194, 4148 succeed and leave Label, Initializer and Body
		/// null. The ids 4125, 4147, 4148 fail at the Name step, because 4194 is required there.
		/// </summary>
		public static bool TryParse(BiffRecord record, IdFilterEnumerator reader, out DeclarationHeader result)
		{
			reader.Unread(record);
			// The result exists before any test runs, so on a false return it may be partly
			// filled. Callers must check the return value before using it.
			result = new DeclarationHeader();
			if (!reader.Unread((BiffRecord next) => next.RecordTypeId() == 4125))
			{
				return false;
			}
			result.a = reader.Current;
			if (!reader.Unread((BiffRecord next) => next.RecordTypeId() == 4147))
			{
				return false;
			}
			result.b = reader.Current;
			if (reader.Unread((BiffRecord next) => next.RecordTypeId() == 4128))
			{
				result.Label = reader.Current;
			}
			if (!reader.Unread((BiffRecord next) => next.RecordTypeId() == 4194))
			{
				return false;
			}
			result.Name = reader.Current;
			if (reader.Unread((BiffRecord next) => next.RecordTypeId() == 2134))
			{
				result.Initializer = reader.Current;
			}
			// The body is parsed through the same reader, so the records it consumes are gone for
			// the later steps. If the body parse fails, the whole header fails.
			if (reader.Unread((BiffRecord next) => DataFormatBlock.g(next)))
			{
				DataFormatBlock block = null;
				if (!DataFormatBlock.a(reader.Current, reader, out block))
				{
					return false;
				}
				result.Body = block;
			}
			// The whole list comes from ContinuedNode.TryParseContinued and is stored only when
			// that call succeeds.
			if (reader.Unread((BiffRecord next) => ContinuedNode.IsHeadKind(next)))
			{
				List<ContinuedNode> list = null;
				if (!ContinuedNode.TryParseContinued(reader.Current, reader, out list))
				{
					return false;
				}
				result.c = list;
			}
			// The closing 4148 is required even when every optional part is absent.
			if (!reader.Unread((BiffRecord next) => next.RecordTypeId() == 4148))
			{
				return false;
			}
			result.d = reader.Current;
			return true;
		}
}

/// <summary>
/// Follows the same steps as DeclarationHeader but has no required 4194 step and no 2134 step. The
/// optional 4128 record is stored as Modifier instead of Label.
/// </summary>
internal class PropertyHeader: ParserNodeBase
{
        public BiffRecord Modifier;

		public DataFormatBlock Body;

		public PropertyHeader()
		{
		}

		public static bool IsStartToken(BiffRecord record)
		{
			bool flag;
			flag = (record.RecordTypeId() != 4125 ? false : true);
			return flag;
		}

		/// <summary>
		/// Example: 4125, 4147, 4148 succeeds with Modifier and Body null. The ids 4125, 4147, 4194
		/// fail, because once the optional steps pass, only 4148 is accepted.
		/// </summary>
		public static bool TryParse(BiffRecord record, IdFilterEnumerator reader, out PropertyHeader result)
		{
			List<ContinuedNode> list;
			reader.Unread(record);
			result = new PropertyHeader();
			if (!reader.Unread((BiffRecord next) => next.RecordTypeId() == 4125))
			{
				return false;
			}
			result.a = reader.Current;
			if (!reader.Unread((BiffRecord next) => next.RecordTypeId() == 4147))
			{
				return false;
			}
			result.b = reader.Current;
			if (reader.Unread((BiffRecord next) => next.RecordTypeId() == 4128))
			{
				result.Modifier = reader.Current;
			}
			if (reader.Unread((BiffRecord next) => DataFormatBlock.g(next)))
			{
				DataFormatBlock block = null;
				if (!DataFormatBlock.a(reader.Current, reader, out block))
				{
					return false;
				}
				result.Body = block;
			}
			if (reader.Unread((BiffRecord next) => ContinuedNode.IsHeadKind(next)))
			{
				list = null;
				if (!ContinuedNode.TryParseContinued(reader.Current, reader, out list))
				{
					return false;
				}
				result.c = list;
			}
			if (!reader.Unread((BiffRecord next) => next.RecordTypeId() == 4148))
			{
				return false;
			}
			result.d = reader.Current;
			return true;
		}
}

/// <summary>
/// Parses a 4116 record, a 4147 record, a run of optional single records, an optional ObjectBlock,
/// and lists of parameters, entries and members. It then takes optional MemberDeclaration and
/// Attribute2 parts and ends on 4148.
/// </summary>
internal class TypeDeclaration2
{
        public BiffRecord Keyword;

		public BiffRecord Name;

		public BiffRecord Terminator;

		public BiffRecord Modifier;

		public BiffRecord Visibility;

		public BiffRecord Generic;

		public BiffRecord Variance;

		public BiffRecord BaseTypeOpen;

		public BiffRecord BaseTypeClose;

		public BiffRecord OpenBrace;

		public BiffRecord CloseBrace;

		public BiffRecord Comma;

		public BiffRecord Colon;

		public BiffRecord Dot;

		public BiffRecord Star;

		public BiffRecord Hash;

		public ObjectBlock ArgumentList;

		/// <summary>
		/// Once parsing reaches the entries loop, Entries and Members are always non-null, though
		/// they may be empty. Parameters and Constraints stay null unless at least one item is
		/// parsed.
		/// </summary>
		public List<Endpoints> Entries;

		public List<ParameterDeclaration> Parameters;

		public List<DelimitedBlock> Members;

		public BiffRecord Semicolon;

		public MemberDeclaration Attributes;

		public List<Attribute2> Constraints;

		public TypeDeclaration2()
		{
		}

		public static bool IsTypeKeyword(BiffRecord record)
		{
			bool flag;
			flag = (record.RecordTypeId() != 4116 ? false : true);
			return flag;
		}

		/// <summary>
		/// Only 4116 and 4147 are required at the start. Example: 4116, 4147, 4148 succeeds with
		/// every optional field null, Entries and Members empty, and Terminator holding the 4148
		/// record.
		/// </summary>
		public static bool TryParse(BiffRecord record, IdFilterEnumerator reader, out TypeDeclaration2 result)
		{
			reader.Unread(record);
			result = new TypeDeclaration2();
			if (!reader.TryReadIf((BiffRecord next) => next.RecordTypeId() == 4116))
			{
				return false;
			}
			result.Keyword = reader.Current;
			if (!reader.TryReadIf((BiffRecord next) => next.RecordTypeId() == 4147))
			{
				return false;
			}
			result.Name = reader.Current;
			if (reader.TryReadIf((BiffRecord next) => next.RecordTypeId() == 4119))
			{
				result.Modifier = reader.Current;
			}
			if (reader.TryReadIf((BiffRecord next) => next.RecordTypeId() == 4120))
			{
				result.Visibility = reader.Current;
			}
			// Variance is tested only right after Generic matched. A 4199 record with no 4193
			// before it is not taken by this step.
			if (reader.TryReadIf((BiffRecord next) => next.RecordTypeId() == 4193))
			{
				result.Generic = reader.Current;
				if (reader.TryReadIf((BiffRecord next) => next.RecordTypeId() == 4199))
				{
					result.Variance = reader.Current;
				}
			}
			// Each of these optional single records is tried once, in this fixed order. A record
			// whose id arrives out of this order is not picked up by its own step.
			if (reader.TryReadIf((BiffRecord next) => next.RecordTypeId() == 4121))
			{
				result.BaseTypeOpen = reader.Current;
			}
			if (reader.TryReadIf((BiffRecord next) => next.RecordTypeId() == 4122))
			{
				result.BaseTypeClose = reader.Current;
			}
			if (reader.TryReadIf((BiffRecord next) => next.RecordTypeId() == 4123))
			{
				result.OpenBrace = reader.Current;
			}
			if (reader.TryReadIf((BiffRecord next) => next.RecordTypeId() == 4158))
			{
				result.CloseBrace = reader.Current;
			}
			if (reader.TryReadIf((BiffRecord next) => next.RecordTypeId() == 4160))
			{
				result.Comma = reader.Current;
			}
			if (reader.TryReadIf((BiffRecord next) => next.RecordTypeId() == 4159))
			{
				result.Colon = reader.Current;
			}
			if (reader.TryReadIf((BiffRecord next) => next.RecordTypeId() == 4130))
			{
				result.Dot = reader.Current;
			}
			if (reader.TryReadIf((BiffRecord next) => next.RecordTypeId() == 4118))
			{
				result.Star = reader.Current;
			}
			if (reader.TryReadIf((BiffRecord next) => next.RecordTypeId() == 4154))
			{
				result.Hash = reader.Current;
			}
			if (reader.TryReadIf((BiffRecord next) => ObjectBlock.IsStartRecord(next)))
			{
				ObjectBlock block = null;
				if (!ObjectBlock.TryParse(reader.Current, reader, out block))
				{
					return false;
				}
				result.ArgumentList = block;
			}
			// Repeats while the next record has id 4157 and creates the list only for the first
			// match. A failed parameter fails the whole declaration.
			while (reader.TryReadIf((BiffRecord next) => ParameterDeclaration.IsParameterStart(next)))
			{
				if (result.Parameters == null)
				{
					result.Parameters = new List<ParameterDeclaration>();
				}
				ParameterDeclaration parameter = null;
				if (!ParameterDeclaration.TryParse(reader.Current, reader, out parameter))
				{
					return false;
				}
				result.Parameters.Add(parameter);
			}
			result.Entries = new List<Endpoints>();
			// Each 4103 record starts an entry. A 4124 directly after it becomes that entry's End;
			// otherwise End stays null.
			while (reader.TryReadIf((BiffRecord next) => next.RecordTypeId() == 4103))
			{
				Endpoints endpoints = new Endpoints()
				{
					Start = reader.Current
				};
				if (reader.TryReadIf((BiffRecord next) => next.RecordTypeId() == 4124))
				{
					endpoints.End = reader.Current;
				}
				result.Entries.Add(endpoints);
			}
			result.Members = new List<DelimitedBlock>();
			// DelimitedBlock.IsEndMarker serves as the start test for each member. Looping
			// continues until it no longer matches.
			while (reader.TryReadIf((BiffRecord next) => DelimitedBlock.IsEndMarker(next)))
			{
				DelimitedBlock member = null;
				if (!DelimitedBlock.TryParse(reader.Current, reader, out member))
				{
					return false;
				}
				result.Members.Add(member);
			}
			if (reader.TryReadIf((BiffRecord next) => next.RecordTypeId() == 2155))
			{
				result.Semicolon = reader.Current;
			}
			// From here the steps call Unread with a predicate rather than TryReadIf, as the
			// header parsers do.
			if (reader.Unread((BiffRecord next) => MemberDeclaration.IsMemberStart(next)))
			{
				MemberDeclaration declaration = null;
				if (!MemberDeclaration.TryParse(reader.Current, reader, out declaration))
				{
					return false;
				}
				result.Attributes = declaration;
			}
			// Constraints is created lazily, as Parameters is, so it stays null when no Attribute2
			// start matches.
			while (reader.Unread((BiffRecord next) => Attribute2.IsAttributeStart(next)))
			{
				if (result.Constraints == null)
				{
					result.Constraints = new List<Attribute2>();
				}
				Attribute2 attribute = null;
				if (!Attribute2.TryParse(reader.Current, reader, out attribute))
				{
					return false;
				}
				result.Constraints.Add(attribute);
			}
			// SkipWhile receives a predicate that is true for 2206 and 2207 only. It runs just
			// before the required 4148 test.
			reader.SkipWhile((BiffRecord next) => {
				if (next.RecordTypeId() == 2206)
				{
					return true;
				}
				return next.RecordTypeId() == 2207;
			});
			if (!reader.Unread((BiffRecord next) => next.RecordTypeId() == 4148))
			{
				return false;
			}
			result.Terminator = reader.Current;
			return true;
		}
}

/// <summary>
/// Parses 4195, 4147, an optional ObjectBlock, and a required 4148. Example: 4195, 4147, 4148
/// succeeds with ArgumentList null.
/// </summary>
internal class AliasDirective
{
        public BiffRecord Keyword;

		public BiffRecord Name;

		public ObjectBlock ArgumentList;

		public BiffRecord Terminator;

		public AliasDirective()
		{
		}

		public static bool IsAliasKeyword(BiffRecord record)
		{
			bool flag;
			flag = (record.RecordTypeId() != 4195 ? false : true);
			return flag;
		}

		public static bool TryParse(BiffRecord record, IdFilterEnumerator reader, out AliasDirective result)
		{
			ObjectBlock block;
			reader.Unread(record);
			result = new AliasDirective();
			if (!reader.TryReadIf((BiffRecord next) => next.RecordTypeId() == 4195))
			{
				return false;
			}
			result.Keyword = reader.Current;
			if (!reader.TryReadIf((BiffRecord next) => next.RecordTypeId() == 4147))
			{
				return false;
			}
			result.Name = reader.Current;
			if (reader.TryReadIf((BiffRecord next) => ObjectBlock.IsStartRecord(next)))
			{
				block = null;
				if (!ObjectBlock.TryParse(reader.Current, reader, out block))
				{
					return false;
				}
				result.ArgumentList = block;
			}
			if (!reader.TryReadIf((BiffRecord next) => next.RecordTypeId() == 4148))
			{
				return false;
			}
			result.Terminator = reader.Current;
			return true;
		}
}

/// <summary>
/// Parses 2135, 2132, an optional AttachedLabel, and a required 2133. Unlike most classes here, it
/// ends on 2133 instead of 4148.
/// </summary>
internal class ConstraintClause
{
        public BiffRecord Keyword;

		public BiffRecord Name;

		public BiffRecord Terminator;

		public AttachedLabel TypeArgumentList;

		public ConstraintClause()
		{
		}

		public static bool IsConstraintKeyword(BiffRecord record)
		{
			bool flag;
			flag = (record.RecordTypeId() != 2135 ? false : true);
			return flag;
		}

		/// <summary>
		/// Example: 2135, 2132, 2133 succeeds with TypeArgumentList null. If the AttachedLabel
		/// parse fails, the clause fails too, even when a 2133 follows.
		/// </summary>
		public static bool TryParse(BiffRecord record, IdFilterEnumerator reader, out ConstraintClause result)
		{
			AttachedLabel label;
			reader.Unread(record);
			result = new ConstraintClause();
			if (!reader.TryReadIf((BiffRecord next) => next.RecordTypeId() == 2135))
			{
				return false;
			}
			result.Keyword = reader.Current;
			if (!reader.TryReadIf((BiffRecord next) => next.RecordTypeId() == 2132))
			{
				return false;
			}
			result.Name = reader.Current;
			if (reader.TryReadIf((BiffRecord next) => AttachedLabel.IsBeginRecord(next)))
			{
				label = null;
				if (!AttachedLabel.TryParse(reader.Current, reader, out label))
				{
					return false;
				}
				result.TypeArgumentList = label;
			}
			if (!reader.TryReadIf((BiffRecord next) => next.RecordTypeId() == 2133))
			{
				return false;
			}
			result.Terminator = reader.Current;
			return true;
		}
}

/// <summary>
/// Holds exactly three records taken in order with ids 4147, 4156 and 4148.
/// </summary>
internal class KeywordTriple
{
        public BiffRecord First;

		public BiffRecord Second;

		public BiffRecord Third;

		public KeywordTriple()
		{
		}

		/// <summary>
		/// Yields First, Second and Third in that order, which lets foreach walk an instance.
		/// Fields left unset by a failed parse are yielded as null.
		/// </summary>
		public IEnumerator<BiffRecord> GetEnumerator()
		{
			yield return this.First;
			yield return this.Second;
			yield return this.Third;
		}

		/// <summary>
		/// Tests 4147, the id that TryParse requires for First.
		/// </summary>
		public static bool IsThirdToken(BiffRecord record)
		{
			bool flag;
			flag = (record.RecordTypeId() != 4147 ? false : true);
			return flag;
		}

		/// <summary>
		/// All three steps are required. Example: 4147, 4156, 4148 fills every field; 4147, 4148
		/// fails at the second step, leaving Second and Third null.
		/// </summary>
		public static bool TryParse(BiffRecord record, IdFilterEnumerator reader, out KeywordTriple result)
		{
			reader.Unread(record);
			result = new KeywordTriple();
			if (!reader.TryReadIf((BiffRecord next) => next.RecordTypeId() == 4147))
			{
				return false;
			}
			result.First = reader.Current;
			if (!reader.TryReadIf((BiffRecord next) => next.RecordTypeId() == 4156))
			{
				return false;
			}
			result.Second = reader.Current;
			if (!reader.TryReadIf((BiffRecord next) => next.RecordTypeId() == 4148))
			{
				return false;
			}
			result.Third = reader.Current;
			return true;
		}
}

/// <summary>
/// Parses four required records (4157, 4147, 4103, 4106), then an optional InitializerNode and an
/// optional Attribute2, and ends on a required 4148.
/// </summary>
internal class ParameterDeclaration
{
        public BiffRecord Modifier;

		public BiffRecord Type;

		public BiffRecord Name;

		public BiffRecord Default;

		public InitializerNode InitializerNode;

		public Attribute2 Constraint;

		public BiffRecord Terminator;

		public ParameterDeclaration()
		{
		}

		public static bool IsParameterStart(BiffRecord record)
		{
			bool flag;
			flag = (record.RecordTypeId() != 4157 ? false : true);
			return flag;
		}

		/// <summary>
		/// Example: 4157, 4147, 4103, 4106, 4148 succeeds with InitializerNode and Constraint null.
		/// Dropping 4106 fails at the Default step.
		/// </summary>
		public static bool TryParse(BiffRecord record, IdFilterEnumerator reader, out ParameterDeclaration result)
		{
			reader.Unread(record);
			result = new ParameterDeclaration();
			if (!reader.TryReadIf((BiffRecord next) => next.RecordTypeId() == 4157))
			{
				return false;
			}
			result.Modifier = reader.Current;
			if (!reader.TryReadIf((BiffRecord next) => next.RecordTypeId() == 4147))
			{
				return false;
			}
			result.Type = reader.Current;
			if (!reader.TryReadIf((BiffRecord next) => next.RecordTypeId() == 4103))
			{
				return false;
			}
			result.Name = reader.Current;
			if (!reader.TryReadIf((BiffRecord next) => next.RecordTypeId() == 4106))
			{
				return false;
			}
			result.Default = reader.Current;
			if (reader.Unread((BiffRecord next) => InitializerNode.c(next)))
			{
				InitializerNode initializer = null;
				if (!InitializerNode.a(reader.Current, reader, out initializer))
				{
					return false;
				}
				result.InitializerNode = initializer;
			}
			// At most one Attribute2 is kept here, unlike the repeated Constraints list in
			// TypeDeclaration2.
			if (reader.Unread((BiffRecord next) => Attribute2.IsAttributeStart(next)))
			{
				Attribute2 attribute = null;
				if (!Attribute2.TryParse(reader.Current, reader, out attribute))
				{
					return false;
				}
				result.Constraint = attribute;
			}
			if (!reader.Unread((BiffRecord next) => next.RecordTypeId() == 4148))
			{
				return false;
			}
			result.Terminator = reader.Current;
			return true;
		}
}
