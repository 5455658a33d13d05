/*
 * Parses a parameter entry: a required kind-4163 leader, then an optional kind-4147 qualifier, an
 * optional AttachedLabel annotation, an optional ItemSequence of arguments and an optional
 * kind-4148 closer. TypeDeclaration calls this for each leader it finds after the members.
 */
namespace Valrozo.Documents.Spreadsheets
{
    class ParameterDecl
    {
        public BiffRecord Leader;

        public BiffRecord Qualifier;

        public AttachedLabel Annotation;

        public ItemSequence Arguments;

        public BiffRecord Closer;
        public static bool IsLeader(BiffRecord record) { return (record.GetKind() == 4163); }
        public static bool TryParse(BiffRecord record, IdFilterEnumerator records, out ParameterDecl result)
        {
            records.Unread(record);

            result = new ParameterDecl();

            if (records.TryReadIf(item => (item.GetKind() == 4163)))
            {
                result.Leader = records.Current;
            }
            else
            {
                return false;
            }

            if (records.TryReadIf(item => item.GetKind() == 4147))
            {
                result.Qualifier = records.Current;
            }

            // Having no label is fine, but a label start that AttachedLabel.TryParse rejects fails
            // the parameter.
            if (records.TryReadIf(AttachedLabel.IsBeginRecord))
            {
                AttachedLabel label;
                if (AttachedLabel.TryParse(records.Current, records, out label))
                {
                    result.Annotation = label;
                }
                else
                {
                    return false;
                }
            }

            // ItemSequence is entered on either of its kinds, 2213 or 2214.
            if (records.Unread(ItemSequence.IsAnySeparator))
            {
                ItemSequence arguments;

                if (ItemSequence.TryParse(records.Current, records, out arguments))
                {
                    result.Arguments = arguments;
                }
                else
                {
                    return false;
                }
            }

            // Unlike MemberDeclaration, a missing closer does not fail the parse here; Closer just
            // stays null.
            if (records.Unread(item => item.GetKind() == 4148))
            {
                result.Closer = records.Current;
            }


            return true;
        }
    }
}
