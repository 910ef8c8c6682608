/*
 * Declares CommandParameter as a class with no members.
 */
namespace Dorsarel.Commands
{
    public class CommandParameter
    {
    }
}
