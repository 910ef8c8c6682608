/*
 * Splits text into one or more names separated by whitespace.
 */
using System.Collections.Generic;
using Pidgin;
using static Pidgin.Parser;
using static Pidgin.Parser<char>;

namespace Dorsarel.Commands
{
    public static class ConsoleCommandArgumentLexer
    {
        /// <summary>
        /// Unlike CommandLexer's name characters, ':' is allowed here, so "a:b" stays one name,
        /// while '-' and '=' still end a name.
        /// </summary>
        static readonly Parser<char, char> SpecialIdentifierCharacter = AnyCharExcept('-', '=', ' ', '\t', '\r', '\n', '\v', '\f', '\0', '"', '\'', '<', '>', ')', '&', '|');
        static readonly Parser<char, char> AllowedInIdentifierInDoubleQuotes = Token(c => c != '"');

        static readonly Parser<char, string> Identifier = SpecialIdentifierCharacter.AtLeastOnceString().Before(SkipWhitespaces);
        public static readonly Parser<char, IEnumerable<string>> ParameterNames = Identifier.AtLeastOnce();
    }
}
