using System;

namespace Evrelor
{
    /// <summary>
    /// Lets a handler hand a value back to the code that raised the event.
    /// </summary>
    public class ReturnEventArgs<T> : EventArgs
    {
        public T ReturnValue { get; set; }
    }

    public class EventArgs<T> : EventArgs
    {
        public EventArgs(T value)
        {
            this.Value = value;
        }

        public T Value { get; private set; }
    }

    public class PointEventArgs : EventArgs
    {
        public PointEventArgs(int x, int y)
        {
            this.X = x;
            this.Y = y;
        }

        public int X { get; private set; }
        public int Y { get; private set; }

        public override string ToString()
        {
            return "(" + X + ", " + Y + ")";
        }
    }

    public static class EventExtensions
    {
        /// <summary>
        /// Raises the event if it has any handlers.
        /// </summary>
        public static void Raise(this EventHandler handler, object sender)
        {
            if (handler != null)
                handler(sender, EventArgs.Empty);
        }

        public static void Raise<T>(this EventHandler<T> handler, object sender, T e) where T : EventArgs
        {
            if (handler != null)
                handler(sender, e);
        }
    }
}
