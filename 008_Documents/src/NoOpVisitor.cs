/// <summary>
/// Base visitor whose handlers all do nothing, so a subclass overrides only the node kinds it turns
/// into output.
/// </summary>
internal class NoOpVisitor : ExpressionVisitor
{
    public override void bk(a8k node) { }

    public override void bl(bxu node) { }

    public override void bm(qb node) { }

    public override void bn(ou node) { }

    public override void bo(b30 node) { }

    public override void bp(bbp node) { }

    public override void bq(agw node) { }

    public override void br(byc node) { }

    public override void bs(a9h node) { }

    public NoOpVisitor() { }
}
