/*
 * Builds Pidgin parsers that turn a typed line into a CommandAstNode: a name followed by zero or
 * more parameters. Each parameter is either "--name=value" or a bare value. Every token parser
 * also consumes the whitespace after it, so the next parser starts on the next token. Try wraps
 * the alternatives that can consume input before failing. This lets a failed branch rewind instead
 * of ending the whole parse.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pidgin;
using ValueTuple = System.ValueTuple;
using static Pidgin.Parser;
using static Pidgin.Parser<char>;
using static Dorsarel.SharpTools.ConsoleTools;
using static Dorsarel.SharpTools.StringTools;

namespace Dorsarel.Commands
{
    public static class CommandLexer
    {
        /// <summary>
        /// Name characters stop at '-', ':', '=', whitespace, quotes and the listed operator signs,
        /// so in "--depth=3" the name ends at '='.
        /// </summary>
        static readonly Parser<char, char> SpecialIdentifierCharacter = AnyCharExcept('-', ':', '=', ' ', '\t', '\r', '\n', '\v', '\f', '\0', '"', '\'', '<', '>', ')', '&', '|');
        static readonly Parser<char, char> AllowedInIdentifierInDoubleQuotes = Token(c => c != '"');
        static readonly Parser<char, char> AllowedInIdentifierInSingleQuotes = Token(c => c != '\'');
        public static readonly Parser<char, string> Identifier = SpecialIdentifierCharacter.AtLeastOnceString().Before(SkipWhitespaces);
        public static readonly Parser<char, CommandAstNode> CommandName = Identifier.Select(commandName => new CommandAstNode(commandName));
        public static readonly Parser<char, ArgumentNameAstNode> ParameterName = String("--").Then(Identifier).Select(parameterName => new ArgumentNameAstNode(null, parameterName));
        /// <summary>
        /// Unlike a name, a bare word may contain ':' and '=', so "origin:main" reads as one word,
        /// but it still stops at any '-'.
        /// </summary>
        public static readonly Parser<char, string> Word = AnyCharExcept('-', ' ', '\t', '\r', '\n', '\v', '\f', '\0', '"', '\'', '<', '>', ')', '&', '|').AtLeastOnceString().Before(SkipWhitespaces);
        public static readonly Parser<char, char> DoubleQuote = Char('"');
        public static readonly Parser<char, char> SingleQuote = Char('\'');
        /// <summary>
        /// The escape branch turns \" into a plain quote, and Try lets a lone backslash fall back
        /// to the one-character branch. For example, a\"b reads as a"b. AtLeastOnce makes an empty
        /// pair of quotes fail.
        /// </summary>
        public static readonly Parser<char, string> AllowedInDoubleQuotes = Try(String("\\\"")).ThenReturn("\"").Or(AllowedInIdentifierInDoubleQuotes.Select(c => c.ToString())).AtLeastOnce().Select(str => string.Concat(str));
        public static readonly Parser<char, string> AllowedInSingleQuotes = Try(String("\\'")).ThenReturn("'").Or(AllowedInIdentifierInSingleQuotes.Select(c => c.ToString())).AtLeastOnce().Select(str => string.Concat(str));
        public static readonly Parser<char, string> DoubleQuotedString = DoubleQuote.Then(AllowedInDoubleQuotes, (_, value) => value).Before(DoubleQuote).Before(SkipWhitespaces);
        public static readonly Parser<char, string> SingleQuotedString = SingleQuote.Then(AllowedInSingleQuotes, (_, value) => value).Before(SingleQuote).Before(SkipWhitespaces);
        /// <summary>
        /// Try rewinds when a double-quoted string fails after its opening quote, so the
        /// single-quoted form is tried from the same place.
        /// </summary>
        public static readonly Parser<char, string> QuotedString = OneOf(Try(DoubleQuotedString), SingleQuotedString);
        public static readonly Parser<char, ArgumentValueAstNode> ParameterValue = OneOf(Try(QuotedString), Word).Select(parameterValue => new ArgumentValueAstNode(parameterValue));
        /// <summary>
        /// The name and '=' both skip trailing whitespace, so "--msg = 'hi'" reads like
        /// "--msg='hi'".
        /// </summary>
        public static readonly Parser<char, ValueTuple<ArgumentNameAstNode, ArgumentValueAstNode>> FullParameter = Map((parameterName, parameterValue) => new ValueTuple<ArgumentNameAstNode, ArgumentValueAstNode>(parameterName, parameterValue),
            ParameterName,
            Char('=').Before(SkipWhitespaces).Then(ParameterValue));

        /// <summary>
        /// A bare value is paired with a name node built from nulls, so every parameter has the
        /// same tuple shape.
        /// </summary>
        public static readonly Parser<char, ValueTuple<ArgumentNameAstNode, ArgumentValueAstNode>> Parameter = Try(FullParameter)
            .Or(ParameterValue.Select(parameterValue => new ValueTuple<ArgumentNameAstNode, ArgumentValueAstNode>(new ArgumentNameAstNode(null, null), parameterValue)));

        public static readonly Parser<char, IEnumerable<ValueTuple<ArgumentNameAstNode, ArgumentValueAstNode>>> ParameterList = Parameter.AtLeastOnce();
        /// <summary>
        /// An empty list is supplied so that both command forms are built through the same
        /// constructor.
        /// </summary>
        public static readonly Parser<char, CommandAstNode> CommandWithoutParameters = Map((commandName, parameters) => new CommandAstNode(commandName.Name, parameters), CommandName, Return(new List<(ArgumentNameAstNode, ArgumentValueAstNode)>()));
        public static readonly Parser<char, CommandAstNode> ParametrizedCommand = Map((commandName, parameters) => new CommandAstNode(commandName.Name, parameters), CommandName, ParameterList);
        /// <summary>
        /// With "status" alone, ParametrizedCommand reads the name and then fails on the missing
        /// parameter. Try rewinds, and CommandWithoutParameters returns status with an empty list.
        /// </summary>
        public static readonly Parser<char, CommandAstNode> Command = Try(ParametrizedCommand).Or(CommandWithoutParameters);
    }
}
