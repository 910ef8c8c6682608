namespace Dorsarel.Preferences
{
    /// <summary>
    /// The engine that runs the commands typed in a tab's console.
    /// </summary>
    public enum ConsoleEngine
    {
        Git,
        Cmd,
        PowerShell,
    }
}
