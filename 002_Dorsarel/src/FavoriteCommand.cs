/*
 * Wraps a CommandDefinition for display. Name, ConfirmationText, Category and Description are read
 * from the wrapped definition on each access. Image and RunCommand are stored by the wrapper
 * itself.
 */
using Dorsarel.Commands;
using Dorsarel.Preferences;
using System.Drawing;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
namespace Dorsarel
{
    public class FavoriteCommand
    {
        private readonly CommandDefinition groupCommand;
        private DrawingImage image;
        private ICommand runCommand;

        public string Name => groupCommand.Name;

        public string ConfirmationText => groupCommand.ConfirmationText;

        public DrawingImage Image => image;

        public string Category => groupCommand.Category;

        public string Description => groupCommand.Description;

        public ICommand RunCommand { get => runCommand; set => runCommand = value; }
    }
   }
