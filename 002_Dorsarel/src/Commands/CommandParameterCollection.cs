/*
 * Maps names to parameters and keeps a separate list of names.
 */
using System.Collections.Generic;

namespace Dorsarel.Commands
{
    public class CommandParameterCollection : Dictionary<string, CommandParameter>
    {
        public List<string> Names = new List<string>();
    }
}
