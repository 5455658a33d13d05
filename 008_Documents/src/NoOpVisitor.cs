/// <summary>
/// Base visitor whose handlers all do nothing, so a subclass overrides only the node kinds it turns
/// into output.
/// </summary>
internal class NoOpVisitor : ExpressionVisitor
{
    public override void bk(ArgumentExpression node) { }

    public override void bl(ConstantExpression node) { }

    public override void bm(UnaryExpression node) { }

    public override void bn(BinaryExpression node) { }

    public override void bo(NameExpression node) { }

    public override void bp(CallExpression node) { }

    public override void bq(MissingArgumentExpression node) { }

    public override void br(ParenthesizedExpression node) { }

    public override void bs(RangeExpression node) { }

    public NoOpVisitor() { }
}
