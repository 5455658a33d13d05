/*
 * Parses a block made of an optional kind-2154 opener, an optional kind-2132 modifier, a required
 * kind-4132 name, a required AttachedLabel and an optional kind-2133 terminator, and can replay
 * those parts in the same order. The label becomes the root of a Children body, and the block
 * itself is passed to that body's a method. TryParse returns false as soon as a required part is
 * missing, leaving result partly filled.
 */
using System.Collections.Generic;

namespace Valrozo.Documents.Spreadsheets
{
    class DelimitedBlock
    {
        public BiffRecord Opener;

        public BiffRecord Modifier;

        public BiffRecord Name;

        public BiffRecord Terminator;

        public Children Body;
        /// <summary>
        /// True for kind 2154 or 4132; records of kind 2132 or 2133 do not match.
        /// </summary>
        public static bool IsEndMarker(BiffRecord record) { return (((record.GetKind() == 2154) || (record.GetKind() == 4132))); }
        public static bool TryParse(BiffRecord record, IdFilterEnumerator records, out DelimitedBlock result)
        {
            records.Unread(record);

            result = new DelimitedBlock();

            if (records.TryReadIf(item => (item.GetKind() == 2154)))
            {
                result.Opener = records.Current;
            }

            if (records.TryReadIf(item => (item.GetKind() == 2132)))
            {
                result.Modifier = records.Current;
            }

            if (records.TryReadIf(item => (item.GetKind() == 4132)))
            {
                result.Name = records.Current;
            }
            else
            {
                return false;
            }

            // The label is required: without a label start, or when AttachedLabel.TryParse fails,
            // the whole block fails even though the name was already read.
            if (records.TryReadIf(AttachedLabel.IsBeginRecord))
            {
                AttachedLabel label;

                if (AttachedLabel.TryParse(records.Current, records, out label))
                {

                    Children body = new Children(label);
                    body.a(result);
                    result.Body = body;

                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }

            if (records.TryReadIf(item => (item.GetKind() == 2133)))
            {
                result.Terminator = records.Current;
            }

            return true;
        }

        /// <summary>
        /// Yields the stored parts in parse order and skips any that are null, placing the records
        /// that aw produces under the given filter between the name and the terminator. The method
        /// is an iterator, so none of this runs until the sequence is enumerated.
        /// </summary>
        public IEnumerable<BiffRecord> EnumerateBody(Filter2 filter)
        {
            if (this.Opener != null)
            {
                yield return this.Opener;
            }

            if (this.Modifier != null)
            {
                yield return this.Modifier;
            }

            if (this.Name != null)
            {
                yield return this.Name;
            }

            if (this.Body != null)
            {
                foreach (BiffRecord child in this.Body.aw(filter))
                {
                    yield return child;
                }
            }

            if (this.Terminator != null)
            {
                yield return this.Terminator;
            }
        }

        public DelimitedBlock() { }
    }
}
