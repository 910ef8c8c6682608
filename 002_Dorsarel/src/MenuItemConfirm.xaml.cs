/*
 * Menu item with a plain, non-dependency ConfirmationText property and a Confirmed event. It keeps
 * per-instance fields for the original header, a timer, a first-click flag and a tooltip. The
 * tooltip template is static and shared by all instances.
 */
using Dorsarel.GitParser;
using System;
using System.Windows;
using System.Windows.Controls;
using ICSharpCode.AvalonEdit.Highlighting;
using ICSharpCode.AvalonEdit.Highlighting.Xshd;
using Dorsarel.Preferences;

namespace Dorsarel
{
    public partial class MenuItemConfirm : MenuItem
    {
        public event EventHandler Confirmed;
        private string confirmationText;
        public string ConfirmationText { get => confirmationText; set => confirmationText = value; }
        private object originalHeader;
        private System.Timers.Timer confirmationTimer;
        private bool firstClickRegistered;
        private ToolTip confirmationTooltip;
        private static ControlTemplate confirmationTooltipTemplate;
    }
}
