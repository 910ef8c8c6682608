/*
 * Label whose Title dependency property is mirrored into Content. The registered change callback
 * copies each new value, so setting Title, even through a binding, changes what the label shows.
 */
using Dorsarel.GitParser;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using System.Windows.Media.Animation;
using System.Timers;

namespace Dorsarel
{
    public partial class TitleControl : Label
    {
        private static System.Windows.Media.DrawingImage editingImage;
        private static Random random;
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register(nameof(Title), typeof(string), typeof(TitleControl),
            new PropertyMetadata((control, e) => ((TitleControl)control).Content = e.NewValue));

        public string Title { get => GetValue(TitleProperty) as string; set => SetValue(TitleProperty, value); }
    }
}
