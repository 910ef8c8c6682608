/*
 * Holds how many commits the current branch is ahead of its upstream and how many it is behind;
 * both counts stay 0 when there is no upstream.
 */
#region References


#endregion

namespace Dorsarel.GitParser
{
    /// <summary>
    /// Holds commit information of the current repository.
    /// </summary>
    public class StatusInfo
    {
        #region Fields

        private int _commitsAheadCount;
        private int _commitsBehindCount;

        #endregion
        #region Properties

        public int CommitsAheadCount
        {
            get;
            set;
        }

        public int CommitsBehindCount
        {
            get;
            set;
        }

        #endregion
    }
}
