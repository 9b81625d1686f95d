/*
 * Masks an int to its top eight bits: 0x12345678 gives 0x12000000.
 */
using System.CodeDom.Compiler;

internal static class HighByteMask
{
    public static int KeepHighByte(int value)
    {
        return value & -16777216;
    }
}
