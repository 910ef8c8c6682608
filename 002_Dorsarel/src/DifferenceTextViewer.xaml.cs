/*
 * User control that holds a text diff view's options as plain properties: ShowWordDiff,
 * ShowSideBySide, ShowSpaces, ShowTabs and a syntax highlighting definition. It also has a
 * per-instance map from int to string. DiffLineInfo pairs a DifferenceLine with its start and end
 * offsets.
 */
using Dorsarel;
using Dorsarel.Preferences;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using ICSharpCode.AvalonEdit.Highlighting;
using Dorsarel.GitParser;
using ICSharpCode.AvalonEdit.Document;
using DiffMatchPatch;
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Rendering;
using ICSharpCode.AvalonEdit.Editing;
namespace Dorsarel
{
    public class DifferenceTextViewer : System.Windows.Controls.UserControl
    {
        private bool showWordDiff;
        private bool showSideBySide;
        private bool showSpaces;
        private bool showTabs;
        private IHighlightingDefinition syntaxHighlighting;
        private static Brush diffColor;
        /// <summary>
        /// Static, so one diff_match_patch object and one brush serve every viewer.
        /// </summary>
        private static DiffMatchPatch.diff_match_patch textDiff;
        private Dictionary<int, string> lineNumberMargin;

        public bool ShowWordDiff { get => showWordDiff; set => showWordDiff = value; }
        public bool ShowSideBySide { get => showSideBySide; set => showSideBySide = value; }
        public bool ShowSpaces { get => showSpaces; set => showSpaces = value; }
        public bool ShowTabs { get => showTabs; set => showTabs = value; }
        public IHighlightingDefinition SyntaxHighlighting { get => syntaxHighlighting; set => syntaxHighlighting = value; }

        public class DiffLineInfo
        {
            public DifferenceLine Line;
            public int StartOffset, EndOffset;
        }
    }
}
