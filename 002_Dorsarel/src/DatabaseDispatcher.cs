/*
 * Declares DatabaseDispatcher as a class with no members.
 */
namespace Dorsarel
{
    public class DatabaseDispatcher
    {
    }
}
