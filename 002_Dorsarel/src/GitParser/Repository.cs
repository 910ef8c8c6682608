#region References

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;

using Dorsarel.Extensions;

using DiffMatchPatch;

#endregion

namespace Dorsarel.GitParser
{
    public partial class Repository
    {
        #region Constants

        /// <summary>
        /// Gets how many characters Git uses to represent a commit id.
        /// </summary>

        public const int ShortHashLength = 7;

        #endregion
        #region Fields

        public static readonly char NewLine = '\n';
        private string _workingDirectory;
        private string _baseDirectory;

        #endregion
        #region Constructors

        public Repository(Tab tab, string workingDirectory)
        {
            Tab = tab;
            WorkingDirectory = workingDirectory;
        }

        #endregion
        #region Properties

        /// <summary>
        /// Gets the tab that shows this repository.
        /// </summary>

        public Tab Tab
        {
            get;
        }

        /// <summary>
        /// Gets the path of the working directory for a Git repository.
        /// </summary>

        public string WorkingDirectory
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the path of the base directory in a Git repository.
        /// </summary>

        public string BaseDirectory
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the current branch.
        /// </summary>

        public string Head
        {
            get
            {
                // silent suppresses error reporting, because failure is an expected state here.
                if(!this.TryRunCommand("rev-parse --abbrev-ref HEAD", out string head, silent: true))
                {
                    // If the command fails, it means the repository is empty (no commits), therefore the
                    // HEAD is undefined.
                    head = string.Empty;
                }

                return head;
            }
        }

        /// <summary>
        /// Gets the status of the repository: its file sources, and the merge state when a file is unmerged.
        /// </summary>

        public IEnumerable<object> Status
        {
            get
            {
                // Opens the request before any git file or command is touched.
                this.OpenRequest(true);

                var hasUnmergedFile = false;
                var unmergedPaths = new HashSet<string>();
                var origHeadFile = new FileInfo(this.GetNativeGitPath("ORIG_HEAD"));
                var cherryPickHeadFile = new FileInfo(this.GetNativeGitPath("CHERRY_PICK_HEAD"));
                // Merge state needs both a head marker file and MERGE_MSG; otherwise unmerged
                // files are reported as Caused.
                var isInMergeState = (origHeadFile.Exists || cherryPickHeadFile.Exists)
                                     && new FileInfo(this.GetNativeGitPath("MERGE_MSG")).Exists;

                foreach(var line in linesFromGitStatus(this))
                {
                    // Only unmerged entries matter in this first pass; normal changes come from
                    // the short status below.
                    if(!line.StartsWith(Symbol.OpeningForUnmergedStatusChar))
                        continue;

                    hasUnmergedFile = true;

                    // An unmerged entry reads "u XY sub m1 m2 m3 mW h1 h2 h3 path": the status
                    // character Y is at index 3, and the path is the eleventh field.
                    var change = $"{FileSourceStatus.Unmerged.ToSymbol()}{line[3]}";
                    var fullPath = line.Split(' ', 11)[10];
                    unmergedPaths.Add(fullPath);

                    yield return new FileSource(this.Tab, true, change, fullPath, fullPath.Split(NewLine));
                }

                // The merge state follows the unmerged files so consumers see the files first.
                if(hasUnmergedFile)
                    yield return (isInMergeState ? MergeState.Active : MergeState.Caused);

                // Null-terminated output keeps paths with spaces or newlines intact and skips CRLF
                // conversion.
                using (var parser = linesFromGitStatusShort(this, autoCRLF: false, nullEnding: true).GetEnumerator())
                {
                    // An output sample of "git status --porcelain -z" : "D  fileName.txt"
                    while(parser.MoveNext())
                    {
                        var line = parser.Current;
                        // First two characters are the staged and unstaged status; the path
                        // follows a single space.
                        var change = line.Substring(0, 2);
                        var fullPath = line.Substring(3);
                        var systemPath = fullPath.Split(NewLine);

                        // An unmerged file is listed once, by the first pass.
                        if(unmergedPaths.Contains(fullPath))
                            continue;

                        yield return new FileSource(this.Tab, false, change, fullPath, systemPath);

                        // With -z a rename is followed by a separate entry holding the other path,
                        // so the next item is consumed here.
                        if(change.Contains(ChangeSignType.Renamed.ToSymbol()))
                        {
                            parser.MoveNext();
                            yield return new FileSource(this.Tab, false, change, fullPath, systemPath)
                            {
                                RenamedPath = parser.Current
                            };
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets how many commits the current branch is ahead of and behind its upstream; 0 and 0
        /// without one.
        /// </summary>

        public StatusInfo StatusInfo
        {
            get
            {
                var info = new StatusInfo();

                // Counts "upstream...HEAD" as left (behind) and right (ahead), as in "1\t2".
                if(this.TryRunCommand("rev-list --left-right --count @{upstream}...HEAD", out string counts, silent: true))
                {
                    var sides = counts.Split('\t');
                    info.CommitsBehindCount = int.Parse(sides[0]);
                    info.CommitsAheadCount = int.Parse(sides[1]);
                }

                return info;
            }
        }

        #endregion
        #region Methods
        #region stash

        /// <summary>
        /// Returns false when the command fails or no stashes exist; stashes is never null.
        /// </summary>
        public bool TryGetStashes(out IEnumerable<Stash> stashes)
        {
            this.OpenRequest();

            if(!this.TryRunCommand("stash list", out string stashList))
            {
                stashes = Enumerable.Empty<Stash>();
                return false;
            }

            // ToArray runs the lazy source once, so Any does not reparse.
            return (stashes =  stashSource().ToArray()).Any();
        }
        #endregion
        #region common

        /// <summary>
        /// Generates list of commits from git-log
        /// </summary>

        public IEnumerable<Commit> GetAllCommits(CommitsParameters commits)
        {
            this.OpenRequest();

            // No push target leaves remote null, which marks every commit as pushed below.
            if(!this.TryRunCommand("rev-parse --abbrev-ref @{push}", out string remote))
                remote = null;

            // Fields are joined by a separator character and split back at index 0 to 8 below.
            if(!this.TryRunCommand($"log --branches --tags --pretty=format:\"%H{Symbol.FieldSeparatorString}%p{Symbol.FieldSeparatorString}%aE{Symbol.FieldSeparatorString}%al{Symbol.FieldSeparatorString}%aD{Symbol.FieldSeparatorString}%cE{Symbol.FieldSeparatorString}%cd{Symbol.FieldSeparatorString}%s{Symbol.FieldSeparatorString}%d%n%-b\" {commits.GetActiveOptions()}", out string logs))
                yield break;

            // The commits that the push target lacks, listed once.
            var aheadHashes = remote.IsNullOrEmpty() ? null : this.runGitCommand($"rev-list --branches --tags --not {remote}").ToHashSet();

            using var logLines = logLinesProvider(logs).GetEnumerator();
            // The first item always stands for the working tree, even with no history.
            yield return new Commit
            {
                Hash = null,
                MergeHash = null,
                Author = null,
                AuthorDate = null,
                Committer = null,
                CommitDate = DateTime.Now,
                IsAheadOrigin = false,
                Message = "Uncommitted Changes",
                Tags = null,
            };

            while (logLines.MoveNext())
            {
                var fields = logLines.Current.Split(Symbol.FieldSeparatorChar);

                // With a push target, a commit is pushed unless the push target lacks it.
                var isPushed = remote.IsNullOrEmpty() || !aheadHashes.Contains(fields[0]);
                // Index 8 holds the ref decorations, parsed into tags (group 1) and branches.
                var tagMatch = Symbol.Regexes.TagOrBranchTags().Match(fields[8]);
                var (tags, branches) = (tagMatch.CaptureValue(1), tagMatch.CaptureValue(Symbol.Regexes.TagOrBranchBranches));

                yield return new Commit
                {
                    Hash = fields[0],
                    MergeHash = fields[1],
                    Author = fields[3],
                    AuthorDate = fields[4],
                    Committer = fields[5],
                    CommitDate = DateTime.Parse(fields[6]),
                    IsAheadOrigin = !isPushed || branches.Length is not 0,
                    Message = fields[7],
                    Tags = tags.IsNullOrEmpty()
                        ? null
                        : tags.Split(new[] { ", " }, StringSplitOptions.RemoveEmptyEntries).ToList(),
                };
            }
        }

        /// <summary>
        /// Generates difference list from git-diff or difference tooling.
        /// </summary>

        public IEnumerable<DifferenceLine> GetDifference(DiffParameters diff)
        {
            this.OpenRequest();

            return difference(diff);
        }
        #endregion
        #region stash methods

        /// <summary>
        /// Lazy; fields per line are id, "On branch", then message, and further parts are ignored.
        /// </summary>
        private IEnumerable<Stash> stashSource()
        {
            this.OpenRequest();

            foreach(var line in linesFromStashList(this))
            {
                var item = new Stash();
                var index = 0;

                foreach(var part in line.Split(new[] { Symbol.FieldSeparatorChar }, StringSplitOptions.RemoveEmptyEntries))
                {
                    switch(index)
                    {
                        case 0:
                            item.Id = part;
                            break;

                        case 1:
                            // Keeps the branch name that follows "On ".
                            item.Branch = part.After("On ");
                            break;

                        case 2:
                            item.Message = part.Trim().UnescapeQuotesAndBackslashes();
                            break;

                        default:
                            index++;
                            continue;
                    }

                    index++;
                }

                yield return item;
            }
        }

        /// <summary>
        /// Lists the files that a stash changed.
        /// </summary>
        public IEnumerable<FileSource> GetStashChangedFiles(Stash stash)
        {
            this.OpenRequest(true);

            // A line reads "M\tpath", or "R100\told\tnew" for a rename.
            foreach(var line in this.runGitCommand($"stash show --name-status {stash.Id}"))
            {
                var fields = line.Split('\t');

                yield return new FileSource(this.Tab, false, $"{fields[0][0]} ", fields[^1], fields[^1].Split(NewLine));
            }
        }
        #endregion
        #region branch methods

        /// <summary>
        /// Lists the local branches, or the remote ones; the line that names a remote's default
        /// branch is left out, since that branch is listed too.
        /// </summary>
        public IEnumerable<Branch> GetBranches(bool remotes)
        {
            this.OpenRequest();

            return this.runGitCommand(remotes ? "branch --remotes" : "branch")
                       .Where(line => !line.Contains(Branch.DefaultRemoteBranchMarker))
                       .Select(line => new Branch(line, remotes))
                       .ToList();
        }
        #endregion
        #region get methods

        public enum CheckoutFileMode
        {
            Normal,
            Ours,
            Theirs,
        }

        private IEnumerable<DifferenceLine> difference(DiffParameters diff)
        {
            this.OpenRequest();

            using var itemsProvider = this.runGitCommand($"diff {diff.BuildParameters()}").GetEnumerator();

            // Empty diff output yields no lines.
            if(!itemsProvider.MoveNext())
                yield break;

            var readNewLine = false;

            // Skips the file header ("index", "---", "+++" and any mode lines) up to the first hunk
            // header, which stays current.
            while((readNewLine = itemsProvider.MoveNext()) && !itemsProvider.Current.StartsWith("@@"))
            { }

            // Each hunk header sets both counters; the hunk counter is raised at each header.
            var deletionStartLineNbr = default(int);
            var additionStartLineNbr = default(int);
            var hunkNbr = -1;

            // readNewLine means a look-ahead line is already current and must be handled before
            // moving on.
            while(readNewLine || itemsProvider.MoveNext())
            {
                readNewLine=false;
                var line = itemsProvider.Current;

                // An empty line (a blank context line under git's diff.suppressBlankEmpty) or a
                // leading space is context and advances both line counters.
                if(0>=line.Length || line[0] is ' ')
                {
                    yield return new DifferenceLine
                    {
                        HunkNbr = hunkNbr,
                        AddedLineNbr = additionStartLineNbr++,
                        RemovedLineNbr = deletionStartLineNbr++,
                        HasWordDiff = false,
                        Type = DifferenceLineType.Context,
                        Text = 0<line.Length ? line.Substring(1) : line,
                        Prefix = line is {Length:0}? null: line.Substring(0,1),
                    };
                } else if(line[0] is '@' && line[1] is '@') // i.e. "@@ -58,7 +58,7 @@" in "@@ -a,c +d,e @@".
                {
                    // Keeps the text after the first "@@", so the hunk range and section title
                    // form the row.
                    var token = line.Substring(line.IndexOf("@@", StringComparison.InvariantCulture) + "@@".Length);
                    var ranges = line.Split(' ');
                    deletionStartLineNbr = int.Parse(ranges[1].Split(',')[0].Substring(1));
                    additionStartLineNbr = int.Parse(ranges[2].Split(',')[0].Substring(1));
                    yield return new DifferenceLine
                    {
                        HunkNbr=++hunkNbr,
                        AddedLineNbr = null,
                        RemovedLineNbr = null,
                        HasWordDiff = false,
                        Type = DifferenceLineType.Header,
                        Text = token.Substring(1),
                        Prefix = 0<token.Length ? token.Substring(0, 1) : null,
                    };
                } else if(line[0] is '-')
                {
                    var deletionBuilder = new StringBuilder(line.Substring(1));
                    var removedCount = 1;

                    // Collects a run of removed lines into one block; the first non-removed line
                    // stays current.
                    while((readNewLine = itemsProvider.MoveNext()) && (itemsProvider.Current is ['-', ..]))
                    {
                        deletionBuilder.AppendLine();
                        deletionBuilder.Append(itemsProvider.Current.Substring(1));
                        removedCount++;
                    }

                    // Gather all lines of '-' and compare against all lines of '+'

                    var addedCount = readNewLine && itemsProvider.Current is ['+', ..] ? 1 : 0;
                    var additionBuilder = new StringBuilder(addedCount is 1 ? itemsProvider.Current.Substring(1): null);

                    while(readNewLine && itemsProvider.Current is ['+', ..] && (readNewLine = itemsProvider.MoveNext()) && (itemsProvider.Current is ['+', ..]))
                    {
                        additionBuilder.AppendLine();
                        additionBuilder.Append(itemsProvider.Current.Substring(1));
                        addedCount++;
                    }

                    var removedText = deletionBuilder.ToString();
                    var addedText = additionBuilder.ToString();

                    // If the update is a bulk by developer, either by IDE formatter or external formatter or a remove/add wholesales due
                    // to minor formatting, then we won't be able to detail every change within their
                    // line. In such case if it's more than 95% match then we'll attempt to mark every changed word.
                    var smallest = Math.Min(removedText.Length, addedText.Length);
                    var similarMeasure = 0m;

                    for(; removedText.Length>similarMeasure && similarMeasure<smallest && removedText[(int)similarMeasure]==addedText[(int)similarMeasure]
                        ; similarMeasure++)
                    { }

                    var bigger = Math.Max(removedText.Length, addedText.Length);
                    // Requires word diff enabled and over 95% shared prefix; 0<bigger avoids
                    // division by zero.
                    var performDetailedDiff = diff.ShowWordDiff && 0<bigger && similarMeasure/bigger>.95m;
                    var removedWords = new List<(int Start, int Length)>();
                    var addedWords = new List<(int Start, int Length)>();

                    if(performDetailedDiff)
                    {
                        var textDiff = new diff_match_patch();
                        var textDifference = textDiff.diff_main(removedText, addedText);

                        // Semantic cleanup merges tiny fragments so highlights follow words rather
                        // than single characters.
                        textDiff.diff_cleanupSemantic(textDifference);

                        // Removed/added texts have their own char positions, so each side keeps its own position.
                        var removedPosition = 0;
                        var addedPosition = 0;

                        foreach(var fragment in textDifference)
                        {
                            switch(fragment.operation)
                            {
                                case Operation.DELETE:
                                    removedWords.Add((removedPosition, fragment.text.Length));

                                    removedPosition += fragment.text.Length; // move by the length of the deleted text
                                    break;

                                case Operation.INSERT:
                                    addedWords.Add((addedPosition, fragment.text.Length));

                                    addedPosition += fragment.text.Length; // move by the length of the inserted text
                                    break;

                                case Operation.EQUAL:
                                    removedPosition += fragment.text.Length; // move by the length of the common text
                                    addedPosition += fragment.text.Length;
                                    break;
                            }
                        }
                    }

                    // A removed block with its added block always yields two rows, even when the
                    // added text is empty; each row carries the number of its first line, and the
                    // counters move past all lines of the block.
                    yield return new DifferenceLine
                    {
                        HunkNbr=hunkNbr,
                        HasWordDiff = performDetailedDiff,
                        RemovedLineNbr = deletionStartLineNbr,
                        Type = DifferenceLineType.Removed,
                        Text = removedText,
                        Prefix = "-",

                        RemovedWords = removedWords,
                    };

                    yield return new DifferenceLine
                    {
                        HunkNbr=hunkNbr,
                        HasWordDiff = performDetailedDiff,
                        AddedLineNbr = additionStartLineNbr,
                        Type = DifferenceLineType.Added,
                        Text = addedText,
                        Prefix = addedCount is 0? null: "+",
                        AddedWords = addedWords,
                    };

                    deletionStartLineNbr += removedCount;
                    additionStartLineNbr += addedCount;
                } else if(line[0] is '+')
                {
                    yield return new DifferenceLine
                    {
                        HunkNbr=hunkNbr,
                        HasWordDiff = false,
                        AddedLineNbr = additionStartLineNbr++,
                        Type = DifferenceLineType.Added,
                        Text = line.Substring(1),
                        Prefix = 0<line.Length? line.Substring(0,1): null,
                    };
                }
            }
        }
        #endregion
        #region git

        /// <summary>
        /// Starts a request; one that reads paths relative to the repository's base directory, or
        /// files inside its git directory, resolves the base directory first. Outside a repository
        /// the working directory stands for it.
        /// </summary>
        private void OpenRequest(bool readsRepositoryFiles = false)
        {
            if(readsRepositoryFiles && BaseDirectory is null)
                BaseDirectory = this.TryRunCommand("rev-parse --show-toplevel", out string baseDirectory, silent: true)
                                ? Path.GetFullPath(baseDirectory)
                                : WorkingDirectory;
        }

        /// <summary>
        /// Gets the path on disk of a file inside the git directory, such as "MERGE_MSG".
        /// </summary>
        private string GetNativeGitPath(string name)
        {
            this.TryRunCommand($"rev-parse --git-path {name}", out string path, silent: true);

            return Path.GetFullPath(Path.Combine(WorkingDirectory, path));
        }

        /// <summary>
        /// Runs git with the arguments; output is what git printed, without its trailing line end.
        /// Unless silent, a failure is reported to the app's log.
        /// </summary>
        public bool TryRunCommand(string arguments, out string output, bool silent = false)
        {
            var result = this.execute(arguments);
            output = result.Output.TrimEnd();

            // A tab gets its lists when a window shows it: only then is there an app, whose log
            // takes the error.
            if(!result.Success && !silent && this.Tab?.Changes is not null)
                logError(result.Error);

            return result.Success;
        }

        /// <summary>
        /// Runs git with the arguments and splits what it printed at the separator.
        /// </summary>
        private IEnumerable<string> runGitCommand(string arguments, char separator = '\n')
        {
            var lines = this.execute(arguments).Output.Split(separator);

            // The output ends with a separator, which leaves an empty item behind.
            return lines[^1].Length is 0 ? lines[..^1] : lines;
        }

        private CommandResult execute(string arguments)
        {
            var startInfo = new ProcessStartInfo("git", arguments)
            {
                WorkingDirectory = this.WorkingDirectory,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                StandardOutputEncoding = Encoding.UTF8,
                StandardErrorEncoding = Encoding.UTF8,
                UseShellExecute = false,
                CreateNoWindow = true,
            };

            using var process = Process.Start(startInfo);
            var error = process.StandardError.ReadToEndAsync();
            var output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();

            return new CommandResult { Success = process.ExitCode is 0, Output = output, Error = error.Result };
        }

        /// <summary>
        /// Kept apart, so that only a running app loads the window types behind the log.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void logError(string error)
        {
            var log = Preferences.EnvironmentManager.Application.Log;
            log.Errors.Add(error);
            log.HasUnreadErrors = true;
        }

        /// <summary>
        /// The lines of "status --porcelain=v2", whose unmerged entries open with
        /// Symbol.OpeningForUnmergedStatusChar.
        /// </summary>
        private static IEnumerable<string> linesFromGitStatus(Repository repository) =>
            repository.runGitCommand("status --porcelain=v2");

        /// <summary>
        /// The entries of "status --porcelain", such as "D  fileName.txt"; with nullEnding, entries end
        /// with a null character and a rename's other path is an entry of its own.
        /// </summary>
        private static IEnumerable<string> linesFromGitStatusShort(Repository repository, bool autoCRLF, bool nullEnding) =>
            repository.runGitCommand($"{(autoCRLF ? string.Empty : "-c core.autocrlf=false ")}status --porcelain{(nullEnding ? " -z" : string.Empty)}",
                                     nullEnding ? '\0' : NewLine);

        /// <summary>
        /// The lines of "stash list", such as "stash@{0}: On main: message", with the id, the
        /// "On branch" part and the message joined by Symbol.FieldSeparatorChar; the message stays
        /// whole.
        /// </summary>
        private static IEnumerable<string> linesFromStashList(Repository repository) =>
            repository.runGitCommand("stash list").Select(line => string.Join(Symbol.FieldSeparatorChar, line.Split(": ", 3)));

        /// <summary>
        /// The first line of each commit in a log whose format starts each commit with fields
        /// joined by Symbol.FieldSeparatorChar; the lines of message bodies are skipped.
        /// </summary>
        private static IEnumerable<string> logLinesProvider(string logs) =>
            logs.Split(NewLine).Where(line => line.Contains(Symbol.FieldSeparatorChar));
        #endregion
        #endregion
    }
}
