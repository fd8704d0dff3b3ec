/*
 * Fills an RTArg's private native argument with two UTF-16 strings through reflection, then checks
 * that StringValues returns them in order, including non-ASCII text, and that Dispose can be
 * called twice.
 */
using System.Reflection;
using System.Runtime.InteropServices;
using Xunit;
using Zalvarex.RTArgAsm;

public class RTArgTests
{
    [Fact]
    public unsafe void ReadsTheNativeStringsInOrderAndFreesThem()
    {
        RTArg arg = new RTArg();
        Argument* native;

        Assert.Empty(arg.StringValues);
        // m_argument comes back as a boxed pointer, and Pointer.Unbox recovers the Argument* the
        // RTArg holds.
        native = (Argument*)Pointer.Unbox(typeof(RTArg)
            .GetField("m_argument", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(arg));
        native->StringValues.m_stringArray = (ATL.CString*)Marshal.AllocHGlobal(2 * sizeof(ATL.CString));
        native->StringValues.m_stringArray[0].m_pszData = (char*)Marshal.StringToHGlobalUni("first");
        native->StringValues.m_stringArray[1].m_pszData = (char*)Marshal.StringToHGlobalUni("zweite Größe");
        native->StringValues.m_nSize = 2;

        Assert.Equal(new[] { "first", "zweite Größe" }, arg.StringValues);
        arg.Dispose();
        arg.Dispose();
    }
}
