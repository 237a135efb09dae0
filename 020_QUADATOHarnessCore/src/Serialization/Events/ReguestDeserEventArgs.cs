using QUADATO.Harness.Common.Events;
using System;


namespace QUADATO.Harness.Core.Serialization.Events
{
    /// <summary>
    /// Event argument class for REQUEST DESERIALIZATION event.
    /// </summary>
    public class ReguestDeserEventArgs : EventArgs<object>
    {
        /// <summary>
        /// The payload starts as null, and DataType names the type whose data is requested.
        /// </summary>
        public ReguestDeserEventArgs(Type Typ)
                    : base(null)
        {
            DataType = Typ;
        }
        public Type DataType;
    }
}
