namespace Dorsarel.UnitTests
{
    /// <summary>
    /// The context that CommandParserTest's tests share.
    /// </summary>
    public class CommandContextFixture
    {
    }
}
