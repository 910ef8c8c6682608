/*
 * xUnit tests for the command lexer. Facts parse command strings with CommandLexer.Command and
 * ConsoleCommandArgumentLexer.ParameterNames through Pidgin's ParseOrThrow, which throws when a
 * parse fails. They check the command name, the parameter names and values, unquoting, and the
 * shape of the whole syntax tree. Nested TestDataBase subclasses build rows of an input string,
 * expected NamedToken values and two integers through AddMultiline and AddFromTokens.
 */
using Dorsarel.Commands;
using Dorsarel.Preferences;
using Dorsarel.GitParser;
using Xunit;
using Pidgin;
using System;
using System.Collections.Generic;
using Dorsarel.UnitTests.CommandTests;
using Pidgin.Comment;
using Newtonsoft.Json.Linq;
using DiffMatchPatch;

namespace Dorsarel.UnitTests
{
    public class CommandLexerTest
    {
        [Fact]
        public void CommandGivesItsNameAndParameters()
        {
            // "origin" has no leading name, so its parameter's Name.Name is null. "--force=true"
            // gives the name "force" and the value "true". Assert.Collection checks both the order
            // and the count, exactly two.
            var command = CommandLexer.Command.ParseOrThrow("push origin --force=true");

            Assert.Equal("push", command.Name);
            Assert.Collection(command.Parameters,
                parameter => { Assert.Null(parameter.Name.Name); Assert.Equal("origin", parameter.Value.Value); },
                parameter => { Assert.Equal("force", parameter.Name.Name); Assert.Equal("true", parameter.Value.Value); });
            // Assert.Equal compares through the nodes' Equals, so this check passes only if the
            // AST types compare by content. The first ArgumentNameAstNode argument is null in both
            // pairs, and the second holds the name.
            Assert.Equal(new CommandAstNode("push", new[] { (new ArgumentNameAstNode(null, null), new ArgumentValueAstNode("origin")),
                                                            (new ArgumentNameAstNode(null, "force"), new ArgumentValueAstNode("true")) }),
                         command);
        }

        [Fact]
        public void QuotedValueKeepsItsEscapedQuote()
        {
            // The C# literal reads as commit --message="say \"hi\" now". The expected value drops
            // the outer quotes and turns each \" into a plain quote, giving say "hi" now.
            // Assert.Single also requires exactly one parameter.
            var command = CommandLexer.Command.ParseOrThrow("commit --message=\"say \\\"hi\\\" now\"");

            Assert.Equal("say \"hi\" now", Assert.Single(command.Parameters).Value.Value);
        }

        [Fact]
        public void CommandWithoutParametersHasNone()
        {
            // A bare command name parses with an empty parameter list rather than null.
            var command = CommandLexer.Command.ParseOrThrow("status");

            Assert.Equal("status", command.Name);
            Assert.Empty(command.Parameters);
        }

        [Fact]
        public void FlagWithoutValueIsLeftUnread()
        {
            // Only "origin" comes back. Assert.Single fails if "--force" with no "=value" had
            // produced a second parameter.
            var command = CommandLexer.Command.ParseOrThrow("push origin --force");

            Assert.Equal("origin", Assert.Single(command.Parameters).Value.Value);
        }

        [Fact]
        public void ParameterNamesAreSplitAtWhitespace()
        {
            // Whitespace separates the names, and the colon stays inside "remote:name".
            Assert.Equal(new[] { "branch", "remote:name" }, ConsoleCommandArgumentLexer.ParameterNames.ParseOrThrow("branch remote:name"));
        }

        public class EntireCommandTestData : TestDataBase
        {
            public EntireCommandTestData()
            {
                // The verbatim string opens with a line break and indentation, which puts "git" at
                // 13. Each later token starts one past the previous token's end plus a space:
                // "log" at 13+3+1 = 17, the second hash after the 41-character first one at
                // 21+41+1 = 63, and "--" at 104.
                AddMultiline(
                @"
            git log d74d0dfec905067757a6e5222def99eb8fa80d78^ d74d0dfec905067757a6e5222def99eb8fa80d78 -- ""Dorsarel/Utils/Extensions.cs""",
                new[] {
                    new NamedToken(TokenTypes.Git, "git", 13),
                    new NamedToken(TokenTypes.LiteralString, "log", 17),
                    new NamedToken(TokenTypes.String, "d74d0dfec905067757a6e5222def99eb8fa80d78^", 21),
                    new NamedToken(TokenTypes.String, "d74d0dfec905067757a6e5222def99eb8fa80d78", 63),
                    new NamedToken(TokenTypes.LiteralString, "--", 104),
                    new NamedToken(TokenTypes.String, "\"Dorsarel/Utils/Extensions.cs\"", 107),
                },
                0,
                136
                );
            }
        }

        public class ParameterNameTestData : TestDataBase 
        {
            public ParameterNameTestData()
            {
                // The same ten tokens are given with every row of this class. Each row changes
                // only the input and the two integers.
                var allTokens = new List<NamedToken>
                {
                    new NamedToken(TokenTypes.ClosingParentheses, ")"),
                    new NamedToken(TokenTypes.Colon, ":"),
                    new NamedToken(TokenTypes.CommentBegin, "#"),
                    new NamedToken(TokenTypes.Git, "git"),
                    new NamedToken(TokenTypes.LesserThanEqual, "<="),
                    new NamedToken(TokenTypes.Name, "6"),
                    new NamedToken(TokenTypes.Name, "aaaaa"),
                    new NamedToken(TokenTypes.OpeningParentheses, "("),
                    new NamedToken(TokenTypes.String, "\"Project Name\"", "PROJECT_NAME"),
                    new NamedToken(TokenTypes.String, "/'src'", "FOLDER"),
                };

                // This input has 43 characters and the git-prefixed input below has 47, so the 44
                // and 48 here are each one more than their input's length. The row with 4 and 39
                // sums to exactly 43.
                AddFromTokens("xxx -a!@#$%^&*()_+-= <#++>?,{|}[];,.\"bc d'e", allTokens,
                    0, 44);
                AddFromTokens("xxx -a!@#$%^&*()_+-= <#++>?,{|}[];,.\"bc d'e", allTokens,
                    4, 39);
                AddFromTokens("git xxx -a!@#$%^&*()_+-= <#++>?,{|}[];,.\"bc d'e", allTokens,
                    0, 48);
                // This input has 86 characters, so 100 lies past its end.
                AddFromTokens("git(empty==\"PROJECT_NAME\")  : git codesearch <= #\"Project Name\"(FOLDER='src') 6  aaaaa", allTokens,
                    0, 100);
            }
        }

        public class ParameterValueTestData : TestDataBase
        {
            public ParameterValueTestData()
            {
                var allTokens = new List<NamedToken>()
                {
                    new NamedToken(TokenTypes.ClosingParentheses, ")"),
                    new NamedToken(TokenTypes.Colon, ":"),
                    new NamedToken(TokenTypes.CommentBegin, "#"),
                    new NamedToken(TokenTypes.Git, "git"),
                    new NamedToken(TokenTypes.LesserThanEqual, "<="),
                    new NamedToken(TokenTypes.Name, "6"),
                    new NamedToken(TokenTypes.Name, "aaaaa"),
                    new NamedToken(TokenTypes.OpeningParentheses, "("),
                    new NamedToken(TokenTypes.String, "\"Project Name\"", "PROJECT_NAME"),
                    new NamedToken(TokenTypes.String, "/'src'", "FOLDER"),
                };

                AddFromTokens("git xxx -a!@#$%^&*()_+-= <#++>?,{|}[];,.\"bc d'e", allTokens,
                    4, 39);
                // 999 lies far past the end of this 47-character input, and a later row passes -7.
                // Both numbers fall outside the input.
                AddFromTokens("git xxx -a!@#$%^&*()_+-= <#++>?,{|}[];,.\"bc d'e", allTokens,
                    999, 0);
                AddFromTokens("git(empty==\"PROJECT_NAME\")  : git codesearch <= #\"Project Name\"(FOLDER='src') 6  aaaaa", allTokens,
                    -7, 100);
                AddFromTokens("git(empty==\"PROJECT_NAME\")  : git codesearch <= #\"Project Name\"(FOLDER='src') 6  aaaaa", allTokens,
                    1, 99);
                AddFromTokens("git(empty==\"PROJECT_NAME\")  : git codesearch <= #\"Project Name\"(FOLDER='src') 6  aaaaa", allTokens,
                    0, 0);
            }
        }

        public class ParameterValuePairTestData : TestDataBase
        {
            public ParameterValuePairTestData()
            {
                // The single expected token is "'e", the input's last two characters.
                AddFromTokens("xxx -a!@#$%^&*()_+-= <#++>?,{|}[];,.\"bc d'e",
                    new[] { new NamedToken(TokenTypes.String, "'e") },
                    37, 39);

                AddFromTokens("git xxx -a!@#$%^&*()_+-= <#++>?,{|}[];,.\"bc d'e",
                    new[] {
                        new NamedToken(TokenTypes.Git, "git"),
                        new NamedToken(TokenTypes.Name, "-a"),
                        new NamedToken(TokenTypes.Name, "-="),
                        new NamedToken(TokenTypes.Colon, ","),
                        new NamedToken(TokenTypes.String, "'e") },
                    37, 39);

                AddFromTokens("git xxx -a!@#$%^&*()_+-= <#++>?,{|}[];,.\"bc d'e",
                    new[] {
                        new NamedToken(TokenTypes.Git, "git"),
                        new NamedToken(TokenTypes.Name, "-a"),
                        new NamedToken(TokenTypes.Name, "-="),
                        new NamedToken(TokenTypes.Colon, ","),
                        new NamedToken(TokenTypes.String, "'e") },
                    0, 48);

                AddFromTokens("git xxx -a!@#$%^&*()_+-= <#++>?,{|}[];,.\"bc d'e",
                    new[] {
                        new NamedToken(TokenTypes.Git, "git") },
                    0, 3);
            }
        }

        public class ParameterTestData : TestDataBase
        {
            public ParameterTestData()
            {
                // Each inner list is a three-token group: a name or string, an Equals token ("=="
                // or "="), then a string.
                var pairs = new List<List<NamedToken>>()
                {
                    new List<NamedToken>(){
                        new NamedToken(TokenTypes.Name, "empty"),
                        new NamedToken(TokenTypes.Equals, "=="),
                        new NamedToken(TokenTypes.String, "\"PROJECT_NAME\"")},

                    new List<NamedToken>(){
                        new NamedToken(TokenTypes.String, "\"Project Name\""),
                        new NamedToken(TokenTypes.Equals, "="),
                        new NamedToken(TokenTypes.String, "/'src'")},
                };

                AddFromTokens("git(empty==\"PROJECT_NAME\")  : git codesearch <= #\"Project Name\"(FOLDER='src') 6  aaaaa", pairs,
                    0, 100);
                AddFromTokens("git(empty==\"PROJECT_NAME\")  : git codesearch <= #\"Project Name\"(FOLDER='src') 6  aaaaa", pairs,
                    1, 99);
            }
        }

        public class ParameterListTestData : TestDataBase
        {
            public ParameterListTestData()
            {
                var pairs = new List<NamedToken>()
                {
                    new NamedToken(TokenTypes.String, "'e"),
                    new NamedToken(TokenTypes.String, "\"bc")
                };

                // The two rows differ only in their last number. Against this 43-character input,
                // 32 + 11 reaches exactly its end and 32 + 12 goes one past it.
                AddFromTokens("xxx -a!@#$%^&*()_+-= <#++>?,{|}[];,.\"bc d'e", pairs, 32, 11);
                AddFromTokens("xxx -a!@#$%^&*()_+-= <#++>?,{|}[];,.\"bc d'e", pairs, 32, 12);
            }
        }
    }
}
