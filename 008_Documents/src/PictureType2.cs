/// <summary>
/// Five picture formats whose tokens match their member names. PictOld is 0.
/// </summary>
internal enum PictureType2
{
    [EnumValue("Bitmap")]
    Bitmap = 2,
    [EnumValue("Pict")]
    Pict = 1,
    [EnumValue("PictOld")]
    PictOld = 0,
    [EnumValue("PictPrint")]
    PictPrint = 3,
    [EnumValue("PictScreen")]
    PictScreen = 4
}
