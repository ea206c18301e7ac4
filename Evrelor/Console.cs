/*
 * Static message hub: PostWarning wraps a text as a Warning-typed MessageEventArgs and raises
 * MessagePosted for any subscriber, with a null sender because the class is static.
 */
using System;
using System.Windows.Forms;

namespace Evrelor
{
    public static class Console
    {
        public static event EventHandler<MessageEventArgs> MessagePosted;

        public static void PostWarning(string message)
        {
            MessagePosted.Raise(null, new MessageEventArgs(ConsoleMessageType.Warning, message));
        }
    }

    public class MessageEventArgs : EventArgs
    {
        public MessageEventArgs(ConsoleMessageType type, string message)
        {
            this.Type = type;
            this.Message = message;
        }

        public ConsoleMessageType Type { get; private set; }

        public string Message { get; private set; }
    }
}
