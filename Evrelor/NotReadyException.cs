using System;

namespace Evrelor
{
    /// <summary>
    /// An operation was asked of an object that is not yet set up for it.
    /// </summary>
    public class NotReadyException : InvalidOperationException
    {
        public NotReadyException(string message)
            : base(message)
        {
        }
    }
}
