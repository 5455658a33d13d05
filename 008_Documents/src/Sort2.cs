/// <summary>
/// Three plain members numbered 0 to 2, with no tokens attached.
/// </summary>
internal enum Sort2
{
    Sort0 = 0,
    Sort1 = 1,
    Sort22 = 2
}
