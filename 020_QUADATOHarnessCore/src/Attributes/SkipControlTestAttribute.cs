using System;
namespace QUADATO.Harness.Core.Attributes
{
    /// <summary>
    /// Applied to classes that act as a container for swappable items so that for example forms don't have to be added for templates which are swappable.
    /// When applied to a class, it means that the class need not be tested for the usage of the Control attribute
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class SkipControlTestAttribute : Attribute
    {
    }
}
