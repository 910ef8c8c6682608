/*
 * Plain data holder for an update's Version and Url strings.
 */
using System;

namespace Dorsarel
{
    public class DorsarelUpdate
    {
        private string version;
        private string url;

        public string Version { get => version; set => version = value; }
        public string Url { get => url; set => url = value; }
    }
}
