/*
 * Reads up to two optional parts, a kind-2213 prefix and then a kind-2214 suffix. Each part's a
 * method receives any kind-4192 records that Unread returns right after it. Because both parts are
 * optional, TryParse always returns true, and ParameterDecl stores the result as its Arguments.
 */
using System.Collections.Generic;

namespace Valrozo.Documents.Spreadsheets
{
    class ItemSequence
    {
        public BiffRecord Suffix;

        public BiffRecord Prefix;

        /// <summary>The two records under the letters the writers use (in declaration order).</summary>
        public BiffRecord ffq { get { return this.Suffix; } }

        public BiffRecord ffr { get { return this.Prefix; } }

        /// <summary>
        /// Yields Prefix before Suffix, the order they are read in, and skips nulls; with only a
        /// 2214 record present it yields just the suffix.
        /// </summary>
        public IEnumerator<BiffRecord> EnumerateParts()
        {
            if (this.Prefix != null) 
            {
                yield return this.Prefix; 
            }

            if (this.Suffix != null)
            {
                yield return this.Suffix;
            }

            yield break;
        }
        /// <summary>
        /// Matches either kind, 2213 or 2214, so a sequence that holds only a suffix is still
        /// entered.
        /// </summary>
        public static bool IsAnySeparator(BiffRecord record) { return (((record.GetKind() == 2214) || (record.GetKind() == 2213))); }
        public static bool TryParse(BiffRecord record, IdFilterEnumerator records, out ItemSequence result)
        {
            records.Unread(record);

            result = new ItemSequence();

            if (records.TryReadIf(item => (item.GetKind() == 2213)))
            {
                BiffRecord prefix = records.Current;

                // records is cast to PushbackEnumerator<BiffRecord> to reach the Unread form that
                // returns the matched records as a list.
                List<BiffRecord> prefixContinuations = ((PushbackEnumerator<BiffRecord>)records).Unread(item => (item.GetKind() == 4192));

                if (prefixContinuations.Count > 0)
                {
                    prefix.a(prefixContinuations);
                }

                result.Prefix = prefix;
            }

            if (records.TryReadIf(item => (item.GetKind() == 2214)))
            {
                BiffRecord suffix = records.Current;

                List<BiffRecord> suffixContinuations = ((PushbackEnumerator<BiffRecord>)records).Unread(item => (item.GetKind() == 4192));

                if (suffixContinuations.Count > 0)
                {
                    suffix.a(suffixContinuations);
                }

                result.Suffix = suffix;
            }

            return  true;
        }
    }
}
