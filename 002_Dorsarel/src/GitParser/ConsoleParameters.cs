#region References
using Dorsarel.Preferences;

using Newtonsoft.Json;

#endregion

namespace Dorsarel.GitParser
{
    /// <summary>
    /// Provides the parameters for construction of <see cref="ConsoleView"/> class.
    /// </summary>
    // Fields are intentional structured like this to make the serialization output more pretty.
    public class ConsoleParameters:
        ViewParameters
    {
        // Fields
        #region Fields

        private object _engineDefault;

        #endregion
        // Properties

        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public ConsoleEngine Engine
        {
            // Stored by enum name, so renaming a ConsoleEngine member breaks older settings.
            get;
            set;
        }
    }
}
