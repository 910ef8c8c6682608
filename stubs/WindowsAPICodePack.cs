// Stand-in for the Windows API Code Pack (Microsoft.WindowsAPICodePack.Dialogs), which no registry
// here serves: only the namespace that Dorsarel names, with no behaviour.

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    public class CommonOpenFileDialog
    {
    }
}
