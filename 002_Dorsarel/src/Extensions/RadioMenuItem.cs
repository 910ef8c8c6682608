#region References

using System.Windows.Controls;

#endregion

namespace Dorsarel.Extensions
{
    /// <summary>
    /// A WPF menu item with a settable GroupName string; the item itself adds no behaviour that
    /// uses it.
    /// </summary>
    public class RadioMenuItem:
        MenuItem
    {
        #region Fields

        private string _groupName;

        #endregion
        #region Properties

        public string GroupName
        {
            get;
            set;
        }

        #endregion
    }
}
