/*
 * Identifies a repository by its working directory, and pairs the old and new contexts for change
 * events.
 */
namespace Dorsarel.GitParser
{
    public class RepositoryContext
    {
        public string WorkingDirectory;
    }
    public class RepositoryContextChangedEventArgs
    {
        public RepositoryContext OldRow;
        public RepositoryContext NewRow;
    }
}
