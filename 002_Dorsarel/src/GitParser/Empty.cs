namespace Dorsarel.GitParser
{
    public static class Empty
    {
        public const string String = "";
    }
}
