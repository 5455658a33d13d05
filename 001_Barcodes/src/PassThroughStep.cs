/// <summary>
/// Step keeping the base Run, supplying only a fixed flags value.
/// </summary>
internal class PassThroughStep : StepBase {
  internal override long GetFlags() {
    return 2147483652L;
  }
}
