// Stand-in for ATL's CString: one pointer to its null-terminated UTF-16 text.
namespace ATL
{
    internal unsafe struct CString
    {
        public char* m_pszData;
    }
}
