// Stand-in for AvalonEdit (ICSharpCode.AvalonEdit), which no registry here serves: only the types
// and namespaces that Dorsarel names, with no behaviour.

namespace ICSharpCode.AvalonEdit
{
    public class TextEditor
    {
    }
}

namespace ICSharpCode.AvalonEdit.Highlighting
{
    public interface IHighlightingDefinition
    {
    }
}

namespace ICSharpCode.AvalonEdit.Highlighting.Xshd
{
    public class XshdSyntaxDefinition
    {
    }
}

namespace ICSharpCode.AvalonEdit.Document
{
    public class TextDocument
    {
    }
}

namespace ICSharpCode.AvalonEdit.Rendering
{
    public class TextView
    {
    }
}

namespace ICSharpCode.AvalonEdit.Editing
{
    public class TextArea
    {
    }
}
