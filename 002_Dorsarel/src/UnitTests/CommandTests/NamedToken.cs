namespace Dorsarel.UnitTests.CommandTests
{
    /// <summary>
    /// A token expected in a typed command: its type, its text, and its position or the name it
    /// stands for.
    /// </summary>
    public record NamedToken(TokenTypes Type, string Text, object Detail = null);

    public enum TokenTypes
    {
        Git,
        LiteralString,
        String,
        Name,
        Colon,
        Equals,
        LesserThanEqual,
        CommentBegin,
        OpeningParentheses,
        ClosingParentheses,
    }
}
