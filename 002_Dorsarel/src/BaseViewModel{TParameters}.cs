/*
 * Adds to BaseViewModel a privately set Parameters value of a ViewParameters type that has a
 * parameterless constructor.
 */
using Dorsarel.Preferences;
namespace Dorsarel
{
    public abstract class BaseViewModel<TParameters> : BaseViewModel where TParameters : ViewParameters, new()
    {
        private TParameters parameters;
        public TParameters Parameters { get => parameters; private set => parameters = value; }
    }
}
