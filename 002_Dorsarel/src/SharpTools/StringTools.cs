namespace Dorsarel.SharpTools
{
    /// <summary>
    /// Named by the command lexer's using lines; it calls nothing of it yet.
    /// </summary>
    public static class StringTools
    {
    }
}
