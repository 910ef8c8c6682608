/*
 * Fixes where theme files live: a Themes folder beside the running assembly. The folder holds a
 * default visual theme and its override, and names are built for syntax-highlighting files.
 */
using System.Xml.Serialization;
using System.IO;
using System.Reflection;
using System.Windows;

namespace Dorsarel.Preferences
{
    public static class ThemeManager
    {
        public const string ThemesDirectoryName = "Themes";
        /// <summary>
        /// The path is based on the assembly's location rather than the current directory, so it
        /// holds wherever the app is launched from.
        /// </summary>
        public static readonly string ThemesDirectoryPath =
            Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), ThemesDirectoryName);
        private const string DefaultVisualThemeExtension = ".theme.xaml";
        private const string OverrideVisualThemeExtension = ".theme.override.xaml";
        private static readonly string DefaultVisualTheme =
            Path.Combine(ThemesDirectoryPath, $"Default{DefaultVisualThemeExtension}");
        /// <summary>
        /// For example, Themes/Default.theme.override.xaml sits next to Themes/Default.theme.xaml.
        /// </summary>
        private static readonly string OverrideVisualTheme =
            Path.Combine(ThemesDirectoryPath, $"Default{OverrideVisualThemeExtension}");
        private const string SyntaxHighlightingKey = "ConsoleOutputHighlight";
        private const string DefaultSyntaxExtension = ".xml";
        private const string OverrideSyntaxExtension = ".override.xml";
    }
}
