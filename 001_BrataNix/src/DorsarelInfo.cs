/*
 * Holds an identifier string and a version string as settable properties.
 */
using System;

namespace BrataNix
{
    public class DorsarelInfo
    {
        public string Id { get; set; }
        public string Version { get; set; }
    }
}
