/*
 * Allocates, frees and reads a native Argument in HGlobal memory and raises RTArgException for bad
 * arguments. Callers pair @new with delete. dtor frees the strings and their buffer, while delete
 * frees only the struct, so dtor must run before delete.
 */
using System;
using System.Runtime.InteropServices;

namespace Zalvarex.RTArgAsm
{
    /// <summary>
    /// The native argument's functions. Native memory is HGlobal.
    /// </summary>
    internal static class CArgument
    {
        /// <summary>
        /// The native destructor: frees each string of StringValues, then the array buffer.
        /// </summary>
        public static unsafe void dtor(Argument* pThis)
        {
            int num;

            // Only the first m_nSize entries are freed; a zero count frees no strings.
            for (num = 0; num < pThis->StringValues.m_nSize; num++)
            {
                Marshal.FreeHGlobal((IntPtr)pThis->StringValues.m_stringArray[num].m_pszData);
            }
            Marshal.FreeHGlobal((IntPtr)pThis->StringValues.m_stringArray);
        }

        public static unsafe Argument* @new()
        {
            Argument* pThis;

            pThis = (Argument*)Marshal.AllocHGlobal(sizeof(Argument));
            *pThis = default;
            return pThis;
        }

        public static unsafe void delete(Argument* pThis)
        {
            Marshal.FreeHGlobal((IntPtr)pThis);
        }

        public static unsafe char* gcString(ref ATL.CString str)
        {
            // Hands out the stored pointer itself, which dtor later frees.
            return str.m_pszData;
        }

        public static unsafe void AfxThrowInvalidArgException()
        {
            // The literal carries its own terminating zero, so the exception gets a
            // null-terminated C string.
            fixed (byte* message = "Invalid argument.\0"u8)
            {
                throw new RTArgException((sbyte*)message);
            }
        }
    }
}
