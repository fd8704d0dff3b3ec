/*
 * Wraps one natively allocated Argument object in a disposable managed class. The constructor
 * allocates it, StringValues copies its native string array into new managed strings, and disposal
 * runs the native destructor before freeing the memory. Calling Dispose() frees the object
 * eagerly, clears the pointer and suppresses the finalizer; the finalizer path frees it without
 * clearing the field.
 */
using System;
using System.Runtime.InteropServices;

namespace Zalvarex.RTArgAsm
{
    public class RTArg : IDisposable
    {
        /// <summary>
        /// Null means no native object is held; the eager Dispose path resets it to null so a
        /// repeated call frees nothing.
        /// </summary>
        private unsafe Argument* m_argument = null;

        public unsafe RTArg()
        {
            m_argument = CArgument.@new();
        }

        ~RTArg()
        {
            Dispose(false);
        }

        private unsafe void DestroyArgument()
        {
            Argument* pThis;

            pThis = m_argument;
            if (pThis != null)
            {
                CArgument.dtor(pThis);
                CArgument.delete(pThis);
            }
        }

        private unsafe void FinalizeArgument()
        {
            Argument* pThis;

            pThis = m_argument;
            if (pThis != null)
            {
                CArgument.dtor(pThis);
                CArgument.delete(pThis);
            }
        }

        public unsafe string[] StringValues {
            get
            {
                int num;
                int count;
                String[] strings;
                CStringArray* array;

                // Reads the native string array in place; the constructor made m_argument.
                array = &m_argument->StringValues;
                // m_nSize is used as the element count, so an empty array yields an empty
                // managed array.
                count = array->m_nSize;

                strings = new String[count];

                for (num = 0; num < count; num++)
                {
                    // m_nSize is reread on each pass, so if it differs from count the
                    // invalid-argument call is made and copying stops.
                    if (num < 0 || num >= array->m_nSize)
                    {
                        CArgument.AfxThrowInvalidArgException();
                        break;
                    }

                    // Each native element is converted by gcString and copied into a fresh managed
                    // string.
                    strings[num] = new string(CArgument.gcString(ref array->m_stringArray[num]));
                }

                return strings;
            }
        }

        /// <summary>
        /// The finalizer passes false and Dispose() passes true.
        /// </summary>
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (!disposing)
            {
                FinalizeArgument();
            }
            else
            {
                Argument* pThis = m_argument;
                if (pThis != null)
                {
                    // The destructor runs before delete so the object is torn down before its
                    // memory is released.
                    CArgument.dtor(pThis);
                    CArgument.delete(pThis);
                    m_argument = null;
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // After eager cleanup the finalizer would have nothing left to free.
            GC.SuppressFinalize(this);
        }
    }
}
