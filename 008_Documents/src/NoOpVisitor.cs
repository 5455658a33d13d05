/// <summary>
/// Gives the visit methods for nine node kinds empty bodies, so a subclass overrides only the kinds
/// it handles and every other kind adds nothing; the translator relies on this for argument nodes.
/// </summary>
internal class NoOpVisitor : ExpressionVisitor
{
    public override void VisitArgument(ArgumentExpression node) { }

    public override void VisitConstant(ConstantExpression node) { }

    public override void VisitUnary(UnaryExpression node) { }

    public override void VisitBinary(BinaryExpression node) { }

    public override void VisitName(NameExpression node) { }

    public override void VisitCall(CallExpression node) { }

    public override void VisitMissingArgument(MissingArgumentExpression node) { }

    public override void VisitParentheses(ParenthesizedExpression node) { }

    public override void VisitRange(RangeExpression node) { }

    public NoOpVisitor() { }
}
