/*
 * Builds an Attribute2 from a record of kind 2212, handing any kind-4192 records that Unread
 * returns right after it to that record's a method; MemberDeclaration calls this once for each
 * attribute start it meets.
 */
using System.Collections.Generic;

namespace Valrozo.Documents.Spreadsheets
{
    class Attribute2
    {

        public BiffRecord Target;
        public static bool IsAttributeStart(BiffRecord record) { return record.GetKind() == 2212; }
        public static bool TryParse(BiffRecord record, IdFilterEnumerator records, out Attribute2 result)
        {
            // The starting record goes back to Unread first, so the kind-2212 test below looks at
            // it again.
            records.Unread(record);

            result = new Attribute2();

            // If no kind-2212 record matches, the method returns false, but result is already an
            // empty Attribute2 whose Target is null.
            if (records.Unread(item => (item.GetKind() == 2212)))
            {
                BiffRecord target = records.Current;

                List<BiffRecord> continuations = ((PushbackEnumerator<BiffRecord>)records).Unread(item => (item.GetKind() == 4192));

                if (continuations.Count > 0)
                {
                    target.a(continuations);
                }

                result.Target = target;
            }
            else
            {
                return false;
            }

            return true;

        }
    }
}
