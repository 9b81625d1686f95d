/*
 * Disposable reader of one byte per integer id, via out or ref.
 */
using System;

internal interface IByteAccessor : IDisposable
{
    void ReadByte(int id, out byte value);

    void ReadByte2(int id, ref byte value);
}
