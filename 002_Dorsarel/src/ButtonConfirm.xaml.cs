/*
 * Button subclass whose SkipConfirmation, ConfirmationText and ConfirmedCommand settings are
 * dependency properties, read and written through GetValue and SetValue, so bindings and styles
 * can supply them.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Controls.Primitives;
using System.Timers;
using System.Windows.Media.Animation;
using Dorsarel.Preferences;

namespace Dorsarel
{
    public partial class ButtonConfirm : Button
    {
        public event EventHandler Confirmed;
        public static readonly DependencyProperty SkipConfirmationProperty;
        public static readonly DependencyProperty ConfirmationTextProperty;
        public static readonly DependencyProperty ConfirmedCommandProperty;

        /// <summary>
        /// The original content, timer, first-click flag and tooltip are kept per instance. The
        /// tooltip template is static and shared by every ButtonConfirm.
        /// </summary>
        private object originalContent;
        private Timer confirmationTimer;
        private bool firstClickRegistered;
        private ToolTip confirmationTooltip;
        private static ControlTemplate confirmationTooltipTemplate;

        public bool SkipConfirmation { get => (bool)GetValue(SkipConfirmationProperty); set => SetValue(SkipConfirmationProperty, value); }
        /// <summary>
        /// The as casts give null, instead of throwing, when the stored value is not a string or an
        /// ICommand.
        /// </summary>
        public string ConfirmationText { get => GetValue(ConfirmationTextProperty) as string; set => SetValue(ConfirmationTextProperty, value); }
        public ICommand ConfirmedCommand { get => GetValue(ConfirmedCommandProperty) as ICommand; set => SetValue(ConfirmedCommandProperty, value); }
    }
}
