/// <summary>
/// Common base of the operand holders such as TypedValue; it adds nothing to ValueNode.
/// </summary>
internal abstract class OperandBase : ValueNode
{
}
