namespace Dorsarel.Commands
{
    /// <summary>
    /// The name of a parameter, as typed after "--"; null for a positional value.
    /// </summary>
    public class ArgumentNameAstNode : AstNodeBase
    {
        /// <summary>
        /// The lexer does not track positions, so it passes a null start position.
        /// </summary>
        public ArgumentNameAstNode(int? startPosition, string name)
            : base(startPosition ?? 0)
        {
            Name = name;
        }

        public string Name { get; }

        public override int Length => Name?.Length ?? 0;

        public override bool Equals(AstNodeBase other) => base.Equals(other) && ((ArgumentNameAstNode)other).Name == Name;
    }
}
