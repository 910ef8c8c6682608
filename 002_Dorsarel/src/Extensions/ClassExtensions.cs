#region Reference

using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Text;

#endregion

namespace Dorsarel.Extensions
{
    public static class ClassExtensions
    {
        // Methods

        public static IEnumerable<string> SplitAndKeep(
            this string value,
            StringSplitOptions options = StringSplitOptions.None,
            params char[] separators)
        {
            var builder = new StringBuilder(5);
            var separatorsCopy = new List<char>(separators);

            foreach(var c in value)
                if(separatorsCopy.Contains(c))
                {
                    // options is a non-null enum value, so this check always passes.
                    if(options is {})
                        builder.Append(c);

                    yield return builder.ToString();

                    builder.Clear();
                    builder.Append(c);
                } else
                {
                    builder.Append(c);
                }

            // Emits trailing text after the last separator; empty input yields nothing.
            if(0<builder.Length)
                yield return builder.ToString();
        }
    }
}
