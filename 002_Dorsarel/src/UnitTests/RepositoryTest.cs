/*
 * Runs the repository reader against real temporary git repositories built with GitTestRepository.
 * It checks the head, status entries and merge state, commit history, diffs, stashes and branch
 * listings, and how the parameter objects turn into git options. Each test first sets up the
 * repository with git commands, then opens a tab and queries CurrentRepository.
 */
using System.IO;
using System.Linq;
using Dorsarel.GitParser;
using Xunit;

namespace Dorsarel.UnitTests
{
    public class RepositoryTest
    {
        [Fact]
        public void HeadIsTheCurrentBranch()
        {
            using var git = new GitTestRepository();
            // Right after init there is no commit yet, and Head is expected to be an empty string.
            Assert.Equal(string.Empty, git.OpenTab().CurrentRepository.Head);

            git.Commit("a.txt", "a", "first");
            git.Git("checkout -q -b feature");

            // A new tab is opened after the checkout, and Head names the branch just checked out.
            Assert.Equal("feature", git.OpenTab().CurrentRepository.Head);
        }

        [Fact]
        public void StatusListsEachEntryWithItsFlagsAndPaths()
        {
            using var git = new GitTestRepository();
            git.Commit("dir/sub/kept.txt", "kept", "first");
            git.Commit("gone.txt", "gone", "second");
            git.Write("dir/sub/kept.txt", "changed");
            git.Write("new.txt", "new");
            git.Git("add new.txt");
            git.Write("loose.txt", "loose");
            File.Delete(Path.Combine(git.Path, "gone.txt"));

            // Entries are keyed by FullPath, which is relative to the repository and uses forward
            // slashes, as in dir/sub/kept.txt.
            var files = git.OpenTab().CurrentRepository.Status.Cast<FileSource>().ToDictionary(file => file.FullPath);

            // There is one entry per touched file: the modified file, the staged new file, the
            // untracked file and the deleted file.
            Assert.Equal(4, files.Count);
            var kept = files["dir/sub/kept.txt"];
            Assert.Equal(FileSourceStatus.UpdatedInWorkTree, kept.Status);
            Assert.Equal("kept.txt", kept.FileName);
            // Directory is built with the platform separator, unlike FullPath. SystemPath joins
            // the repository path with it.
            Assert.Equal(Path.Combine("dir", "sub"), kept.Directory);
            Assert.Equal(Path.Combine(git.Path, "dir", "sub", "kept.txt"), kept.SystemPath);
            // A change made only in the work tree counts as unstaged. The staged new.txt is the
            // reverse.
            Assert.True(kept.Unstaged && !kept.Staged);
            Assert.Equal(FileSourceStatus.AddedToIndex, files["new.txt"].Status);
            Assert.True(files["new.txt"].Staged && !files["new.txt"].Unstaged);
            Assert.Equal(FileSourceStatus.Untracked, files["loose.txt"].Status);
            Assert.Equal(FileSourceStatus.DeletedInWorkTree, files["gone.txt"].Status);
        }

        [Fact]
        public void StagedRenameGivesTwoEntriesTheSecondWithTheOtherPath()
        {
            using var git = new GitTestRepository();
            git.Commit("old.txt", "text", "first");
            git.Git("mv old.txt new.txt");

            // git mv stages the rename, so the status holds two entries, both RenamedInIndex.
            var files = git.OpenTab().CurrentRepository.Status.Cast<FileSource>().ToList();

            Assert.Equal(2, files.Count);
            Assert.All(files, file => Assert.Equal(FileSourceStatus.RenamedInIndex, file.Status));
            // Only the second entry carries the other path in RenamedPath; the first entry's
            // RenamedPath is null.
            Assert.Null(files[0].RenamedPath);
            Assert.Equal("old.txt", files[1].RenamedPath);
        }

        [Fact]
        public void MergeConflictGivesTheUnmergedFilesThenTheMergeState()
        {
            using var git = new GitTestRepository();
            git.Commit("f.txt", "base\n", "base");
            git.Git("checkout -q -b other");
            git.Commit("f.txt", "other\n", "other");
            git.Git("checkout -q main");
            git.Commit("f.txt", "main\n", "main");
            // Both branches change the same line from the same base, so the merge stops on a
            // conflict. mayFail keeps git's nonzero exit from failing the test.
            git.Git("merge other", mayFail: true);

            // Status mixes FileSource items with a MergeState value, so it is read without Cast.
            var status = git.OpenTab().CurrentRepository.Status.ToList();

            var unmerged = Assert.IsType<FileSource>(status[0]);
            Assert.True(unmerged.IsUnmerged);
            Assert.Equal("f.txt", unmerged.FullPath);
            // The merge state follows the unmerged file as the second and last item.
            Assert.Equal(MergeState.Active, status[1]);
            Assert.Equal(2, status.Count);
        }

        [Fact]
        public void ConflictLeftByStashPopIsCaused()
        {
            using var git = new GitTestRepository();
            git.Commit("f.txt", "base\n", "base");
            git.Write("f.txt", "stashed\n");
            git.Git("stash -q");
            git.Commit("f.txt", "committed\n", "committed");
            // The stashed edit and the new commit change the same line, so stash pop conflicts. No
            // merge is under way, so the state is Caused.
            git.Git("stash pop", mayFail: true);

            var status = git.OpenTab().CurrentRepository.Status.ToList();

            Assert.True(Assert.IsType<FileSource>(status[0]).IsUnmerged);
            Assert.Equal(MergeState.Caused, status[1]);
        }

        [Fact]
        public void GetAllCommitsGivesUncommittedChangesThenEachCommit()
        {
            using var git = new GitTestRepository();
            git.Commit("a.txt", "a", "first");
            git.Commit("b.txt", "b", "second");
            // Git gives the full hash of HEAD and the short hash of its parent, which the commit
            // fields are compared against.
            var (hash, parent) = (git.Git("rev-parse HEAD"), git.Git("rev-parse --short HEAD~1"));

            var commits = git.OpenTab().CurrentRepository.GetAllCommits(new CommitsParameters()).ToList();

            // Three rows: a leading row for uncommitted changes, which has no hash, then the two
            // commits, newest first.
            Assert.Equal(3, commits.Count);
            Assert.Equal("Uncommitted Changes", commits[0].Message);
            Assert.Null(commits[0].Hash);
            var second = commits[1];
            Assert.Equal(hash, second.Hash);
            // MergeHash is expected to hold the parent's short hash.
            Assert.Equal(parent, second.MergeHash);
            Assert.Equal("tester", second.Author);
            Assert.Equal("tester@example.com", second.Committer);
            Assert.False(string.IsNullOrEmpty(second.AuthorDate));
            // CommitDate is compared in Unix seconds with git's %ct committer timestamp.
            Assert.Equal(git.Git("log -1 --format=%ct"), new System.DateTimeOffset(second.CommitDate).ToUnixTimeSeconds().ToString());
            Assert.Equal("second", second.Message);
            // A commit without tags has null Tags, not an empty list.
            Assert.Null(second.Tags);
            Assert.Equal("first", commits[2].Message);
        }

        [Fact]
        public void GetAllCommitsReadsTagsAndMultiLineBodies()
        {
            using var git = new GitTestRepository();
            git.Write("a.txt", "a");
            git.Git("add a.txt");
            // The two -m options give a subject and a two-line body, and only the subject is
            // expected as Message.
            git.Git("commit -q -m subject -m \"body line one\nbody line two\"");
            git.Git("tag v1");
            // v1 is a lightweight tag and v2 an annotated one, both on the first commit.
            git.Git("tag -a v2 -m annotated");
            git.Commit("b.txt", "b", "after");

            var commits = git.OpenTab().CurrentRepository.GetAllCommits(new CommitsParameters()).ToList();

            Assert.Equal(new[] { "Uncommitted Changes", "after", "subject" }, commits.Select(commit => commit.Message));
            // Tags is expected as v2 then v1. RemainingTagsCount is (+1): two tags, one beyond the
            // first.
            Assert.Equal(new[] { "v2", "v1" }, commits[2].Tags);
            Assert.Equal("(+1)", commits[2].RemainingTagsCount);
        }

        [Fact]
        public void GetAllCommitsMarksTheCommitsThePushTargetLacks()
        {
            using var remote = new GitTestRepository(init: false);
            // The remote is a bare repository in a plain folder, so the push has a target.
            remote.Git("init -q --bare -b main");
            using var git = new GitTestRepository();
            git.Commit("a.txt", "a", "first");
            git.Commit("b.txt", "b", "second");
            git.Git($"remote add origin \"{remote.Path}\"");
            // -u makes origin/main the upstream. The commit third is made after the push and
            // exists only locally.
            git.Git("push -q -u origin main");
            git.Commit("c.txt", "c", "third");

            // Skip(1) drops the uncommitted-changes row.
            var commits = git.OpenTab().CurrentRepository.GetAllCommits(new CommitsParameters()).Skip(1).ToList();

            Assert.Equal(new[] { "third", "second", "first" }, commits.Select(commit => commit.Message));
            Assert.True(commits[0].IsAheadOrigin);
            // third is ahead of origin, while first was pushed.
            Assert.False(commits[2].IsAheadOrigin);
        }

        [Fact]
        public void GetDifferenceGivesEachHunkWithTheFileLineNumbers()
        {
            using var git = new GitTestRepository();
            var lines = Enumerable.Range(1, 20).Select(number => $"line {number}").ToList();
            lines[1] = "";
            git.Git("config diff.suppressBlankEmpty true");
            git.Commit("f.txt", string.Join("\n", lines) + "\n", "first");
            lines[2] = "changed 3";
            lines.RemoveRange(14, 2);
            lines.InsertRange(14, new[] { "new a", "new b", "new c" });
            git.Write("f.txt", string.Join("\n", lines) + "\n");
            var tab = git.OpenTab();
            var file = tab.CurrentRepository.Status.Cast<FileSource>().Single();

            var rows = tab.CurrentRepository.GetDifference(new DiffParameters { Source = file, ContextLinesCount = 1 }).ToList();

            Assert.Equal(new[] { DifferenceLineType.Header, DifferenceLineType.Context, DifferenceLineType.Removed, DifferenceLineType.Added, DifferenceLineType.Context,
                                 DifferenceLineType.Header, DifferenceLineType.Context, DifferenceLineType.Removed, DifferenceLineType.Added, DifferenceLineType.Context },
                         rows.Select(row => row.Type));
            Assert.StartsWith("-2,3 +2,3 @@", rows[0].Text);
            Assert.Equal(new[] { 0, 0, 0, 0, 0, 1, 1, 1, 1, 1 }, rows.Select(row => row.HunkNbr));
            Assert.Equal(new int?[] { null, 2, 3, null, 4, null, 14, 15, null, 17 }, rows.Select(row => row.RemovedLineNbr));
            Assert.Equal(new int?[] { null, 2, null, 3, 4, null, 14, null, 15, 18 }, rows.Select(row => row.AddedLineNbr));
            Assert.Equal(new[] { "-", "+" }, new[] { rows[7].Prefix, rows[8].Prefix });
            // The consecutive removed lines share one row, joined with the platform newline.
            Assert.Equal($"line 15{System.Environment.NewLine}line 16", rows[7].Text);
            Assert.Equal("changed 3", rows[3].Text);
            Assert.Equal("", rows[1].Text);
        }

        [Fact]
        public void GetDifferenceMarksTheChangedWordOfAStagedLine()
        {
            using var git = new GitTestRepository();
            // The only change is the last word, so it starts at text.Length and spans 3 characters
            // in both old and new.
            var text = string.Concat(Enumerable.Repeat("word ", 30));
            git.Commit("f.txt", text + "old\n", "first");
            git.Write("f.txt", text + "new\n");
            git.Git("add f.txt");
            var tab = git.OpenTab();
            var file = tab.CurrentRepository.Status.Cast<FileSource>().Single();

            // Row 0 is the header, row 1 the removed line and row 2 the added line of the staged
            // change.
            var rows = tab.CurrentRepository.GetDifference(new DiffParameters { Source = file, IsStagedArea = true, ShowWordDiff = true }).ToList();

            Assert.True(rows[1].HasWordDiff);
            Assert.Equal((text.Length, 3), Assert.Single(rows[1].RemovedWords));
            Assert.Equal((text.Length, 3), Assert.Single(rows[2].AddedWords));
            // Without IsStagedArea the work tree is compared with the index. The two match, so no
            // rows come back.
            Assert.Empty(tab.CurrentRepository.GetDifference(new DiffParameters { Source = file }));
            // The expected string gives the context count, --cached for the staged area, the
            // whitespace flag, the range Hash^ to Hash, and the quoted path after --.
            Assert.Equal("--unified=3 --cached --ignore-all-space abc^ abc -- \"f.txt\"",
                         new DiffParameters { Source = file, IsStagedArea = true, IgnoreWhitespace = true, Hash = "abc", ContextLinesCount = 3 }.BuildParameters());
        }

        [Fact]
        public void TryGetStashesGivesEachStashNewestFirst()
        {
            using var git = new GitTestRepository();
            git.Commit("f.txt", "base", "first");
            var repository = git.OpenTab().CurrentRepository;
            // Before any stash, the call returns false and still gives an empty sequence.
            Assert.False(repository.TryGetStashes(out var none));
            Assert.Empty(none);

            git.Write("f.txt", "one");
            // The message holds colons, and it is expected back whole.
            git.Git("stash push -q -m \"fix: keep: colons\"");
            git.Write("f.txt", "two");
            git.Git("stash -q");

            Assert.True(repository.TryGetStashes(out var stashes));
            var list = stashes.ToList();
            // stash@{0} is the newer, unnamed stash, whose default message ends with the subject
            // of the base commit.
            Assert.Equal(new[] { "stash@{0}", "stash@{1}" }, list.Select(stash => stash.Id));
            Assert.All(list, stash => Assert.Equal("main", stash.Branch));
            Assert.EndsWith(" first", list[0].Message);
            Assert.Equal("fix: keep: colons", list[1].Message);
            // The stash's single file is reported as changed in the index.
            var file = Assert.Single(repository.GetStashChangedFiles(list[1]));
            Assert.Equal("f.txt", file.FullPath);
            Assert.Equal(FileSourceStatus.UpdatedInIndex, file.Status);
        }

        [Fact]
        public void FailingCommandGivesFalseOutsideARepository()
        {
            // Git fails in a plain folder, and TryGetStashes turns that into false and an empty
            // result.
            using var folder = new GitTestRepository(init: false);

            Assert.False(folder.OpenTab().CurrentRepository.TryGetStashes(out var stashes));
            Assert.Empty(stashes);
        }

        [Fact]
        public void GetBranchesReadsLocalAndRemoteListings()
        {
            using var remote = new GitTestRepository();
            remote.Commit("a.txt", "a", "first");
            // The clone brings origin/main. The local branch team/feature checks how a name with a
            // slash splits into directory and branch name.
            using var git = new GitTestRepository(cloneOf: remote);
            git.Git("branch team/feature");
            var repository = git.OpenTab().CurrentRepository;

            var locals = repository.GetBranches(false).ToList();
            var origin = Assert.Single(repository.GetBranches(true));

            Assert.Equal(new[] { "main", "team/feature" }, locals.Select(branch => branch.FullPath).OrderBy(path => path));
            var feature = locals.Single(branch => branch.BranchName == "feature");
            Assert.Equal("team", feature.Directory);
            Assert.False(feature.IsCurrent || feature.IsRemote);
            Assert.True(locals.Single(branch => branch.FullPath == "main").IsCurrent);
            // For the remote branch, the remote name serves as both Directory and RemoteName.
            Assert.Equal(("origin/main", "origin", "main", "origin"), (origin.FullPath, origin.Directory, origin.BranchName, origin.RemoteName));
            Assert.True(origin.IsRemote && !origin.IsCurrent);
        }

        [Fact]
        public void CommitsParametersBecomeLogOptions()
        {
            var options = new CommitsParameters { MaxCount = 5, ShowAll = true, ShowMerge = false, ShowFirstParentOnly = true }.GetActiveOptions();

            // The options follow --date=iso-strict in a fixed order, and ShowMerge false adds
            // --no-merges.
            Assert.Equal("--date=iso-strict --max-count=5 --all --no-merges --first-parent", options);
            // With only ShowMerge set, nothing is added beyond the date format.
            Assert.Equal("--date=iso-strict", new CommitsParameters { ShowMerge = true }.GetActiveOptions());
        }
    }
}
