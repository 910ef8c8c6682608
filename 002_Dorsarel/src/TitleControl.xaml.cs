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
        public static readonly DependencyProperty TitleProperty;

        public string Title { get => GetValue(TitleProperty) as string; set => SetValue(TitleProperty, value); }
    }
}
