/*
 * Parses one member: a required kind-4102 keyword and kind-4147 identifier, a series of optional
 * single records and an optional InitializerNode header, then zero or more Attribute2 entries, an
 * optional run of ContinuedNode items and a required kind-4148 closer. Every step reads from the
 * same records enumerator, so the order of the steps decides which record each one sees.
 * TypeDeclaration calls this in a loop for each member start, and a false return here ends that
 * whole type parse.
 */
using System.Collections.Generic;

namespace Valrozo.Documents.Spreadsheets
{
    class MemberDeclaration
    {

        public BiffRecord Keyword;

        public BiffRecord Identifier;

        public BiffRecord Qualifier;

        public BiffRecord OpenParen;

        public BiffRecord Marker;

        public BiffRecord Annotation;

        public BiffRecord Default;

        public InitializerNode Header;

        public BiffRecord Semicolon;

        public BiffRecord Trailer;

        /// <summary>
        /// Stays null when no attribute follows; the list is created only when the first one is
        /// met.
        /// </summary>
        public List<Attribute2> Attributes;

        /// <summary>
        /// Null unless a kind-2206 head follows the trailer.
        /// </summary>
        public List<ContinuedNode> Continuations;

        public BiffRecord Closer;

        public static bool IsMemberStart(BiffRecord record) { return (record.GetKind() == 4102); }
        public static bool TryParse(BiffRecord record, IdFilterEnumerator records, out MemberDeclaration result)
        {
            records.Unread(record);

            result = new MemberDeclaration();

            if (records.TryReadIf(item => item.GetKind() == 4102))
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

            if (records.TryReadIf(item => item.GetKind() == 4191))
            {
                result.Qualifier = records.Current;
            }

            if (records.TryReadIf(item => item.GetKind() == 4103))
            {
                result.OpenParen = records.Current;
            }

            // FindFirst gets a kind-4106 test and a second test for kinds 2131 or 2130; Current is
            // taken as the marker only when it returns true.
            if (records.FindFirst(item => item.GetKind() == 4106, item => ((item.GetKind() == 2131) || (item.GetKind() == 2130))))
            {
                result.Marker = records.Current;
            }

            if (records.TryReadIf(item => item.GetKind() == 4107))
            {
                result.Annotation = records.Current;
            }

            if (records.TryReadIf(item => item.GetKind() == 4189))
            {
                result.Default = records.Current;
            }

            // The header is optional, but once InitializerNode.c accepts a record, a false return
            // from InitializerNode.a fails the whole member.
            if (records.TryReadIf(InitializerNode.c))
            {
                InitializerNode header;

                if (InitializerNode.a(records.Current, records, out header))
                {
                    result.Header = header;
                }
                else
                {
                    return false;
                }
            }

            if (records.TryReadIf(item => item.GetKind() == 4105))
            {
                result.Semicolon = records.Current;
            }

            if (records.TryReadIf(item => item.GetKind() == 4108))
            {
                result.Trailer = records.Current;
            }

            // Each attribute start is parsed in turn, so two 2212 records in a row give a list of
            // two entries; any failed attribute returns false.
            while (records.Unread(Attribute2.IsAttributeStart))
            {
                if (result.Attributes == null)
                {
                    result.Attributes = new List<Attribute2>();
                }

                Attribute2 attribute;

                if (Attribute2.TryParse(records.Current, records, out attribute))
                {
                    result.Attributes.Add(attribute);

                }
                else
                {
                    return false;
                }

            }

            if (records.TryReadIf(ContinuedNode.IsHeadKind))
            {
                List<ContinuedNode> continuations;

                if (ContinuedNode.TryParseContinued(records.Current, records, out continuations))
                {
                    result.Continuations = continuations;
                }
                else
                {
                    return false;
                }
            }

            // The closer is matched through Unread rather than TryReadIf; a missing kind-4148
            // record fails the member and leaves the fields read so far in result.
            if (records.Unread(item => item.GetKind() == 4148))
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
