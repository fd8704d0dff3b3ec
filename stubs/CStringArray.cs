// Stand-in for MFC's CStringArray: a count and a buffer of ATL.CString.
internal unsafe struct CStringArray
{
    public int m_nSize;
    public ATL.CString* m_stringArray;
}
