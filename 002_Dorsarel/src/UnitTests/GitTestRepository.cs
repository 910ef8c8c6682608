using System;
using System.Diagnostics;
using System.IO;

namespace Dorsarel.UnitTests
{
    /// <summary>
    /// A temporary git repository that a test makes, works in with the real git, and removes.
    /// </summary>
    public sealed class GitTestRepository : IDisposable
    {
        /// <summary>
        /// A new repository, a clone of cloneOf, or with init false a plain folder.
        /// </summary>
        public GitTestRepository(bool init = true, GitTestRepository cloneOf = null)
        {
            Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "dorsarel-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path);

            if(!init)
                return;

            Git(cloneOf is null ? "init -q -b main" : $"clone -q \"{cloneOf.Path}\" .");
            Git("config user.name Tester");
            Git("config user.email tester@example.com");
        }

        public string Path { get; }

        /// <summary>
        /// Runs git here and returns what it printed; fails the test when git fails.
        /// </summary>
        public string Git(string arguments, bool mayFail = false)
        {
            var startInfo = new ProcessStartInfo("git", arguments)
            {
                WorkingDirectory = Path,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            using var process = Process.Start(startInfo);
            var error = process.StandardError.ReadToEndAsync();
            var output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();

            if(process.ExitCode != 0 && !mayFail)
                throw new InvalidOperationException($"git {arguments}: {error.Result}");

            return output.Trim();
        }

        public void Write(string relativePath, string text)
        {
            var path = System.IO.Path.Combine(Path, relativePath);
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
        }

        /// <summary>
        /// Writes a file and commits it with the message.
        /// </summary>
        public void Commit(string relativePath, string text, string message)
        {
            Write(relativePath, text);
            Git($"add \"{relativePath}\"");
            Git($"commit -q -m \"{message}\"");
        }

        /// <summary>
        /// Opens the repository the way the program does: through a tab for its folder.
        /// </summary>
        public Tab OpenTab() => new Tab(Path);

        public void Dispose()
        {
            foreach(var file in Directory.EnumerateFiles(Path, "*", SearchOption.AllDirectories))
                File.SetAttributes(file, FileAttributes.Normal);

            Directory.Delete(Path, true);
        }
    }
}
