/*
 * Checks that a tab opened on a clone reports how far its branch trails and leads the fetched
 * upstream.
 */
using Xunit;

namespace Dorsarel.UnitTests
{
    public class TabTest
    {
        [Fact]
        public void CommitsAheadBehindTextCountsAgainstTheUpstream()
        {
            using var remote = new GitTestRepository();
            remote.Commit("a.txt", "a", "first");
            using var local = new GitTestRepository(cloneOf: remote);
            remote.Commit("b.txt", "b", "remote only");
            // Fetching without merging makes the remote-only commit count as one behind.
            local.Git("fetch -q");
            local.Commit("c.txt", "c", "local one");
            local.Commit("d.txt", "d", "local two");

            var tab = local.OpenTab();

            // The behind count comes first with the down arrow, then the ahead count with the up
            // arrow.
            Assert.Equal("\u21931 \u21912", tab.CommitsAheadBehindText);
        }
    }
}
