/*
 * Parses a type declaration in a fixed order: a required kind-4099 keyword and kind-4147
 * identifier, repeated FrameFormat imports, repeated MemberDeclaration members, four optional
 * single records, repeated ParameterDecl entries and a required kind-4148 closer. Each repeated
 * part is gathered by a loop that runs while its start test accepts the next record, and the first
 * item that fails to parse stops the whole declaration. All the parsers share one records
 * enumerator, so the order of the steps decides which record each one sees.
 */
using System.Collections.Generic;

namespace Valrozo.Documents.Spreadsheets
{
    class TypeDeclaration
    {
        public BiffRecord Keyword;

        public BiffRecord Identifier;

        public BiffRecord Closer;

        public List<FrameFormat> Imports;

        public List<MemberDeclaration> Members;

        public BiffRecord Base;

        public BiffRecord Colon;

        public BiffRecord Where;

        public BiffRecord Brace;

        public List<ParameterDecl> Parameters;

        public static bool IsDeclarationStart(BiffRecord record) { return record.GetKind() == 4099; }
        public static bool TryParse(BiffRecord record, IdFilterEnumerator records, out TypeDeclaration result)
        {
            records.Unread(record);

            result = new TypeDeclaration();

            if (records.TryReadIf(item => item.GetKind() == 4099))
            {
                result.Keyword = records.Current;
            }
            else
            {
                return false;
            }

            if (records.TryReadIf(item => item.GetKind() == 4147))
            {
                result.Identifier = records.Current;
            }
            else
            {
                return false;
            }

            // Imports, Members and Parameters are each created just before their loop, so a parse
            // that gets that far leaves an empty list rather than null when no item is present.
            result.Imports = new List<FrameFormat>();
            while (records.TryReadIf(FrameFormat.c))
            {
                FrameFormat import;
                if (FrameFormat.a(records.Current, records, out import))
                {
                    result.Imports.Add(import);
                }
                else
                {
                    return false;
                }
            }

            result.Members = new List<MemberDeclaration>();
            while (records.TryReadIf(MemberDeclaration.IsMemberStart))
            {
                MemberDeclaration member;
                if (MemberDeclaration.TryParse(records.Current, records, out member))
                {
                    result.Members.Add(member);
                }
                else
                {
                    return false;
                }
            }

            // Kinds 4165, 4170, 4171 and 4187 are each taken at most once and only in this order;
            // a record of an earlier kind that comes after a later one is not read by these steps.
            if (records.TryReadIf(item => item.GetKind() == 4165))
            {
                result.Base = records.Current;
            }

            if (records.TryReadIf(item => item.GetKind() == 4170))
            {
                result.Colon = records.Current;
            }

            if (records.TryReadIf(item => item.GetKind() == 4171))
            {
                result.Where = records.Current;

            }

            if (records.TryReadIf(item => item.GetKind() == 4187))
            {
                result.Brace = records.Current;

            }

            result.Parameters = new List<ParameterDecl>();
            while (records.TryReadIf(ParameterDecl.IsLeader))
            {
                ParameterDecl parameter;
                if (ParameterDecl.TryParse(records.Current, records, out parameter))
                {
                    result.Parameters.Add(parameter);
                }
                else
                {
                    return false;
                }
            }

            // The closer is found with FindFirst and the same second test for kinds 2131 or 2130
            // that MemberDeclaration uses for its marker; a false return fails the declaration.
            if (records.FindFirst(item => item.GetKind() == 4148, item => ((item.GetKind() == 2131) || (item.GetKind() == 2130))))
            {
                result.Closer = records.Current;
            }
            else
            {
                return false;
            }


            return true;

        }
    }
}
