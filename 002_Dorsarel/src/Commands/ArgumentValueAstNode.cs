namespace Dorsarel.Commands
{
    /// <summary>
    /// The value of a parameter, without the quotes it was typed in.
    /// </summary>
    public class ArgumentValueAstNode : AstNodeBase
    {
        public ArgumentValueAstNode(string value)
        {
            Value = value;
        }

        public string Value { get; }

        public override int Length => Value.Length;

        public override bool Equals(AstNodeBase other) => base.Equals(other) && ((ArgumentValueAstNode)other).Value == Value;
    }
}
