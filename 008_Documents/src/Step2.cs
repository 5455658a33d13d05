/// <summary>
/// Seven plain members numbered 0 to 6, with no tokens attached.
/// </summary>
internal enum Step2
{
    Step0 = 0,
    Step1 = 1,
    Step22 = 2,
    Step3 = 3,
    Step4 = 4,
    Step5 = 5,
    Step6 = 6
}
