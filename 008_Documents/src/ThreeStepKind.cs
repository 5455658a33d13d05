/// <summary>
/// Model values of the attribute that ReferenceFrame spells; the numbers are those of ReferenceFrame,
/// which the converters cast them to and from.
/// </summary>
internal enum ThreeStepKind
{
    Margin = 0,
    Page = 1,
    Text = 2
}
