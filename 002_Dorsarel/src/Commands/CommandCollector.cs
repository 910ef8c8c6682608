using System.Collections.Generic;

namespace Dorsarel.Commands
{
    /// <summary>
    /// Holds the command definitions that the app knows, by name.
    /// </summary>
    public class CommandCollector
    {
        public CommandDefinitionCollection CommandDefinitions { get; } = new CommandDefinitionCollection();
    }

    public class CommandDefinitionCollection : Dictionary<string, CommandDefinition>
    {
    }
}
