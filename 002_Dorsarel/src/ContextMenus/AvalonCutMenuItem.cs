/*
 * A WPF menu item that only carries a settable AvalonEdit TextEditor property; it adds no
 * behaviour of its own that uses it.
 */
#region Reference

using System.Windows;
using System.Windows.Controls;

using ICSharpCode.AvalonEdit;

#endregion

namespace Dorsarel.ContextMenus
{
    public class AvalonCutMenuItem:
        MenuItem
    {
        #region Fields

        private TextEditor _editor;

        #endregion
        #region Properties

        public TextEditor Editor
        {
            get;
            set;
        }

        #endregion
    }
}
