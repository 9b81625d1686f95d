/// <summary>
/// Abstract byte stream whose members ByteBufferStream overrides; Dispose() calls Dispose(true).
/// </summary>
internal abstract class IStreamSource
{
    public abstract bool CanRead { get; }

    public abstract bool CanSeek { get; }

    public abstract bool CanWrite { get; }

    public abstract long Length { get; }

    public abstract long Position { get; set; }

    public void Dispose()
    {
        Dispose(true);
    }

    protected abstract void Dispose(bool disposing);

    public abstract void Flush();

    public abstract int Read(byte[] target, int offset, int count);

    public abstract int ReadByte();

    public abstract long Seek(long offset, int seekOrigin);

    public abstract void SetLength(long value);

    public abstract void Write(byte[] source, int offset, int count);

    public abstract void WriteByte(byte value);
}
