/*
 * Tests that PersistentSettings and PersistentState read saved JSON files into typed tab settings
 * and layout state, and that a missing file leaves their defaults. Each test falls back to a new
 * instance when Load returns null, and takes the current tab from Tab or else Default.
 */
using System;
using System.IO;
using Dorsarel.Preferences;
using Xunit;

namespace Dorsarel.UnitTests
{
    public class PreferencesTest
    {
        [Fact]
        public void SavedSettingsAndLayoutAreRead()
        {
            // Each run gets a new temporary folder, and the finally block deletes it even when an
            // assertion fails.
            var folder = Directory.CreateTempSubdirectory("dorsarel-").FullName;
            try
            {
                var settingsPath = Path.Combine(folder, "Dorsarel.settings");
                var layoutPath = Path.Combine(folder, "Dorsarel.layout");
                // Enum fields are written as names, such as PowerShell and Tree. The doubled
                // backslash is a JSON escape, so the path reads back as C:\repo.
                File.WriteAllText(settingsPath, @"{ ""Tabs"": [ { ""Id"": ""0f8fad5b-d9cb-469f-a165-70867728950e"", ""CurrentDirectory"": ""C:\\repo"",
                    ""Console"": { ""Engine"": ""PowerShell"" }, ""Commits"": { ""MaxCount"": 50, ""ShowMerge"": true },
                    ""Difference"": { ""ContextLinesCount"": 3, ""ShowWordDiff"": true } } ], ""Mode"": ""plain"" }");
                File.WriteAllText(layoutPath, @"{ ""Theme"": ""Dark"", ""SelectedTabIndex"": 1, ""TabStates"": [ { ""Name"": ""repo"",
                    ""CurrentDirectory"": ""C:\\repo"", ""ChangesAreaStagedViewStyle"": ""Tree"", ""ConsoleFrameHeight"": 120.5 } ] }");

                var settings = PersistentSettings.Load(settingsPath) ?? new PersistentSettings();
                var layout = PersistentState.Load(layoutPath) ?? new PersistentState();

                var tab = settings.Tab ?? settings.Default;
                Assert.Equal("plain", settings.Mode);
                Assert.Equal(Guid.Parse("0f8fad5b-d9cb-469f-a165-70867728950e"), tab.Id);
                Assert.Equal(@"C:\repo", tab.CurrentDirectory);
                Assert.Equal(ConsoleEngine.PowerShell, tab.Console.Engine);
                Assert.Equal((50, true), (tab.Commits.MaxCount, tab.Commits.ShowMerge));
                Assert.Equal((3, true), (tab.Difference.ContextLinesCount, tab.Difference.ShowWordDiff));
                Assert.Equal(("Dark", 1), (layout.Theme, layout.SelectedTabIndex));
                var state = Assert.Single(layout.TabStates);
                Assert.Equal(("repo", @"C:\repo"), (state.Name, state.CurrentDirectory));
                Assert.Equal(ItemsViewStyle.Tree, state.ChangesAreaStagedViewStyle);
                Assert.Equal(120.5, state.ConsoleFrameHeight);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void MissingFilesLeaveTheDefaults()
        {
            // The folder named by a new GUID is never created, so no file exists at this path.
            var missing = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "Dorsarel.settings");

            var settings = PersistentSettings.Load(missing) ?? new PersistentSettings();
            // Both loaders read the same missing path, so the fallbacks to new instances supply
            // the defaults checked below.
            var layout = PersistentState.Load(missing) ?? new PersistentState();

            Assert.Equal(Modes.christmas, settings.Mode);
            Assert.Empty(settings.Tabs);
            // Even with no saved tabs, the tab taken from Tab or Default has its Console, Commits
            // and Difference sections set.
            var tab = settings.Tab ?? settings.Default;
            Assert.NotNull(tab.Console);
            Assert.NotNull(tab.Commits);
            Assert.NotNull(tab.Difference);
            Assert.Equal(("Light", 0), (layout.Theme, layout.SelectedTabIndex));
            Assert.Empty(layout.TabStates);
        }
    }
}
