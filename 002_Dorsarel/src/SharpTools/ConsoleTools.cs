namespace Dorsarel.SharpTools
{
    /// <summary>
    /// Named by the command parsers' using lines; they call nothing of it yet.
    /// </summary>
    public static class ConsoleTools
    {
    }
}
