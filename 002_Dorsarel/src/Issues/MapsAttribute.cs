using System;

namespace Dorsarel.Issues
{
    /// <summary>
    /// Tags an issue description with the exception type it describes.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class MapsAttribute : Attribute
    {
        public MapsAttribute(Type exceptionType)
        {
            ExceptionType = exceptionType;
        }

        public Type ExceptionType { get; }
    }
}
