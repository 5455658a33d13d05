/// <summary>
/// A processing step whose flags value is fixed; Run does the base work before EnableGs1.
/// </summary>
internal class FinishingStep : StepBase {
  internal override void Run(ScanSource context) {
    // Base run comes first so EnableGs1 sees its results.
    base.Run(context);
    this.EnableGs1();
  }

  internal override long GetFlags() {
    // Constant; does not depend on the context or any state.
    return 536870916L;
  }
}
