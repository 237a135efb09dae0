using System;

namespace QUADATO.Harness.Common.Events
{
    /// <summary>
    /// Event arguments carrying one value; a handler may set it to answer the sender (e.g. an image index).
    /// </summary>
    public class EventArgs<T> : EventArgs
    {
        public EventArgs()
        {
        }

        public EventArgs(T value)
        {
            Object = value;
        }

        public T Object { get; set; }
    }

    /// <summary>
    /// Event handler whose argument is one value of T.
    /// </summary>
    public delegate void EventHandlerT<T>(object sender, EventArgs<T> e);
}
