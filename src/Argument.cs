namespace Zalvarex.RTArgAsm
{
    /// <summary>
    /// The native argument: holds the string array that RTArg reads.
    /// </summary>
    internal struct Argument
    {
        public CStringArray StringValues;
    }
}
