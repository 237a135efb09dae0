using System;

namespace QUADATO.Harness.Core.Attributes
{
    /// <summary>
    /// An event that is not to be persisted.
    /// The disadvantage of it is that event is more obvious that it will not be transferred than with the private state - the event will
    /// always be ? null in the copy.
    /// </summary>
    [AttributeUsage(AttributeTargets.Delegate | AttributeTargets.Event, AllowMultiple = false, Inherited = true)]
    public class NonSerializedEventAttribute : Attribute
    {
        /// <summary>
        /// Base ctor
        /// </summary>
        public NonSerializedEventAttribute()
        {
        }
    }
}
