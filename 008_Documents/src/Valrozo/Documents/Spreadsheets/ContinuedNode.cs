/*
 * Collects a run of head records of kind 2206, each followed by zero or more records of kind 2207,
 * into ContinuedNode objects. Each head's 2207 records are handed to that node's a method, and the
 * finished list goes back to MemberDeclaration.
 */
using System.Collections.Generic;

namespace Valrozo.Documents.Spreadsheets
{
    class ContinuedNode : BiffRecord
    {
        public static bool IsHeadKind(BiffRecord record) { return record.GetKind() == 2206; }
        public static bool TryParseContinued(BiffRecord record, IdFilterEnumerator records, out List<ContinuedNode> result)
        {
            // The record parameter is not read; records.Current is what goes to Unread before the
            // loop.
            records.Unread(records.Current);

            List<ContinuedNode> nodes = new List<ContinuedNode>();

            while (records.Unread(IsHeadKind))
            {
                BiffRecord head = records.Current;

                ContinuedNode node = new ContinuedNode(head);

                List<BiffRecord> continuations = new List<BiffRecord>();

                // The inner loop takes 2207 records until one of another kind appears, which is
                // passed to Unread before the loop breaks; for the kinds 2206, 2207, 2207, 2206
                // this yields two nodes, the first with two continuations and the second with
                // none.
                while (records.MoveNext())
                {
                    if (records.Current.GetKind() == 2207)
                    {
                        continuations.Add(records.Current);
                    }
                    else
                    {
                        records.Unread(records.Current);
                        break;
                    }

                }

                if (continuations.Count > 0)
                {
                    node.a(continuations);
                }

                nodes.Add(node);

            }

            result = nodes;
            // Always returns true, with an empty list when no 2206 head matches.
            return true;
        }
        public ContinuedNode(BiffRecord record) : base(record) { }
    }
}
