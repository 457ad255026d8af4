using System;

namespace Beltevio.GenApiDotNET
{
    /// <summary>
    /// Thrown when a native GenICam / GenTL call fails (node not readable or writable, value out of
    /// range, timeout).
    /// </summary>
    public class GenericException : Exception
    {
        public GenericException(string message) : base(message) { }
    }
}
