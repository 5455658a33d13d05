/// <summary>
/// Nine plain steps numbered 0 to 8, with no EnumValue texts.
/// </summary>
internal enum Ordinal9
{
    Step0 = 0,

    Step1 = 1,

    Step2 = 2,

    Step3 = 3,

    Step4 = 4,

    Step5 = 5,

    Step6 = 6,

    Step7 = 7,

    Step8 = 8,
}
