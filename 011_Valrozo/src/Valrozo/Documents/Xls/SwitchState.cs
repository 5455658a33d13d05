/*
 * Two states, Off 0 and On 1.
 */
namespace Valrozo.Documents.Xls
{
    internal enum SwitchState
    {
        Off,
        On
    }
}
