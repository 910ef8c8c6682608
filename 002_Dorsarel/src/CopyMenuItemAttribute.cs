using System;

namespace Dorsarel
{
    /// <summary>
    /// Marks a property whose value a copy menu item offers, under DisplayName; IsDefault marks the
    /// one copied by default.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class CopyMenuItemAttribute : Attribute
    {
        public string DisplayName { get; set; }
        public bool IsDefault { get; set; }
    }
}
