using System;

namespace QUADATO.Harness.Common.Extensions
{
    public static class EventExtensions
    {
        /// <summary>Raises the event (when anyone listens) with empty arguments.</summary>
        public static void Fire(this EventHandler handler, object sender) => handler.Fire(sender, EventArgs.Empty);

        /// <summary>Raises the event when it has handlers (EventArgs.Empty for null args).</summary>
        public static void Fire(this EventHandler handler, object sender, EventArgs args)
        {
            if (handler != null)
            {
                handler(sender, args ?? EventArgs.Empty);
            }
        }

        public static void Fire<T>(this EventHandler<T> handler, object sender, T args) where T : EventArgs
        {
            if (handler != null)
            {
                handler(sender, args);
            }
        }
    }
}
