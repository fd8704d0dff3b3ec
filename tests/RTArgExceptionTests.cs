/*
 * Checks that RTArgException turns a null-terminated byte string into its Message, without the
 * trailing null.
 */
using Xunit;
using Zalvarex.RTArgAsm;

public class RTArgExceptionTests
{
    [Fact]
    public unsafe void MessageIsTheNativeText()
    {
        fixed (byte* message = "Bad value.\0"u8)
        {
            Assert.Equal("Bad value.", new RTArgException((sbyte*)message).Message);
        }
    }
}
