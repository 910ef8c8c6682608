/*
 * Holds a success flag with the output and error text of one run.
 */
namespace Dorsarel.GitParser
{
    public class CommandResult
    {
        public bool Success;
        public string Output;
        public string Error;
    }
}
