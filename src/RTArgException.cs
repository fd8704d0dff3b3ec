/*
 * Exception whose message is copied from a native null-terminated sbyte string.
 */
using System;

namespace Zalvarex.RTArgAsm
{
    public class RTArgException : Exception
    {
        public unsafe RTArgException(sbyte* message)
            : base(new String(message))
        {
        }
        
    }
}
