/*
 * Declares the shared enums for command parameters: value domain, whether one is needed, and value
 * type. It also declares IPosition, the length contract that AstNodeBase implements through its
 * abstract Length.
 */
using System;
using static Pidgin.Parser;
using static Pidgin.Parser<char>;
using Pidgin;
using ValueTuple = System.ValueTuple;
using Dorsarel.GitParser;
using Pidgin.Expression;
using Dorsarel.SharpTools;
using static Dorsarel.SharpTools.ConsoleTools;

namespace Dorsarel.Commands
{
    public enum Domain
    {
        None,
        Branch,
        Commit,
        FileSystemPath,
        FilePath,
        FolderPath,
        RemoteUrl,
        RemoteName,
        CommitMessage,
        Tag
    }

    public interface IPosition
    {
        int Length { get; }
    }

    public enum Necessary
    {
        Yes,
        No,
        Context
    }

    public enum ParameterType
    {
        String,
        Bool,
        Int,
        Decimal
    }
}
