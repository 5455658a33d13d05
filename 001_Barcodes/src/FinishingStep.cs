/// <summary>
/// A processing step whose flags value is fixed; Run does the base work before c.
/// </summary>
internal class FinishingStep : StepBase {
  internal override void Run(RenderContext context) {
    // Base run comes first so c sees its results.
    base.Run(context);
    this.c();
  }

  internal override long GetFlags() {
    // Constant; does not depend on the context or any state.
    return 536870916L;
  }
}
