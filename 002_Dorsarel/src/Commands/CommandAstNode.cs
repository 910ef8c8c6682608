/*
 * Represents a parsed command as a name plus an ordered list of name and value pairs. Two nodes
 * are equal when base equality holds and their names match and their parameters match pair by
 * pair, in order.
 */
using System.Collections.Generic;
using System.Linq;

namespace Dorsarel.Commands
{
    /// <summary>
    /// A typed command: its name and its parameters, each a name (null for a positional value) and
    /// a value.
    /// </summary>
    public class CommandAstNode : AstNodeBase
    {
        public CommandAstNode(string name)
            : this(name, Enumerable.Empty<(ArgumentNameAstNode, ArgumentValueAstNode)>())
        {
        }

        public CommandAstNode(string name, IEnumerable<(ArgumentNameAstNode Name, ArgumentValueAstNode Value)> parameters)
        {
            Name = name;
            // ToList copies the pairs into a new list, so a lazy sequence is enumerated once,
            // here.
            Parameters = parameters.ToList();
        }

        public string Name { get; }

        public IReadOnlyList<(ArgumentNameAstNode Name, ArgumentValueAstNode Value)> Parameters { get; }

        /// <summary>
        /// Length counts only the command name, not its parameters.
        /// </summary>
        public override int Length => Name.Length;

        public override bool Equals(AstNodeBase other) => base.Equals(other)
                                                          && other is CommandAstNode command
                                                          && command.Name == Name
                                                          && command.Parameters.SequenceEqual(Parameters);
    }
}
