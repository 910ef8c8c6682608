/*
 * A settable description of a command: name, confirmation text, category and description.
 */
namespace Dorsarel.Commands
{
    public class CommandDefinition
    {
        public string Name { get; set; }
        public string ConfirmationText { get; set; }
        public string Category { get; set; }
        public string Description { get; set; }
    }
}
