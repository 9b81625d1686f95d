/*
 * An in-memory Stream over a byte array, plus an int holder with value equality and a cached trust
 * check on the interpreter's assembly. ByteBufferStream keeps origin, position, length and
 * capacity as absolute indexes into buffer. Length, Position, Seek and GetCapacity subtract
 * origin, so a stream over a slice reports offsets from the slice start. Only the capacity
 * constructor makes a growable stream, which reallocates on writes past capacity; the array
 * constructors wrap the caller's array and throw on writes beyond its end. After Dispose the
 * stream is closed and most members throw a plain Exception.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security;

internal sealed class FieldValue
{
    private int current;
    /// <summary>
    /// Set once in the constructor and never part of equality or hashing.
    /// </summary>
    private readonly int fixedValue;

    public FieldValue(int current, int fixedValue)
    {
        SetCurrent(current);
        this.fixedValue = fixedValue;
    }

    public int GetCurrent()
    {
        return current;
    }

    public void SetCurrent(int value)
    {
        current = value;
    }

    public int GetFixed()
    {
        return fixedValue;
    }

    public override bool Equals(object obj)
    {
        FieldValue other = obj as FieldValue;
        if ((object)other == null)
        {
            return false;
        }
        return IsSameAs(other);
    }

    public bool IsSameAs(FieldValue other)
    {
        // Throws NullReferenceException for null; Equals and the == operator screen out null
        // before calling it.
        return other.GetCurrent() == GetCurrent();
    }

    public static bool operator ==(FieldValue left, FieldValue right)
    {
        if ((object)left == null)
        {
            return (object)right == null;
        }
        if ((object)right == null)
        {
            return false;
        }
        return left.IsSameAs(right);
    }

    public static bool operator !=(FieldValue left, FieldValue right)
    {
        return !(left == right);
    }

    /// <summary>
    /// Hashes current only, matching IsSameAs. Calling SetCurrent on an instance used as a hash key
    /// changes its hash, so lookups by it stop finding the entry.
    /// </summary>
    public override int GetHashCode()
    {
        return GetCurrent().GetHashCode();
    }

    public override string ToString()
    {
        return GetCurrent().ToString();
    }
}

internal sealed class ByteBufferStream : Stream, IDisposable
{
    private byte[] buffer;
    /// <summary>
    /// Absolute index where the stream's data begins; Position 0 maps here and Seek refuses targets
    /// before it.
    /// </summary>
    private int origin;
    private int position;
    /// <summary>
    /// Absolute end of the data, not a count: for origin 4 and length 10 the stream's Length is 6.
    /// </summary>
    private int length;
    /// <summary>
    /// Also an absolute index: the array size for growable streams, and index + count for a slice.
    /// </summary>
    private int capacity;
    /// <summary>
    /// Set true only by the capacity constructor. The array constructors leave it false, so
    /// SetCapacity throws on them for any new size.
    /// </summary>
    private bool expandable;
    private bool writable;
    private bool isOpen;
    private bool disposed;

    public ByteBufferStream() : this(0)
    {
    }

    public ByteBufferStream(int capacity)
    {
        // Zero is allowed and gives an empty array; the first write then grows it to at least 256
        // bytes.
        if (capacity < 0)
        {
            throw new ArgumentOutOfRangeException();
        }
        buffer = new byte[capacity];
        this.capacity = capacity;
        expandable = true;
        writable = true;
        origin = 0;
        isOpen = true;
    }

    public ByteBufferStream(byte[] data) : this(data, true)
    {
    }

    public ByteBufferStream(byte[] data, bool writable)
    {
        if (data == null)
        {
            throw new ArgumentNullException();
        }
        buffer = data;
        // The whole array counts as data and position starts at 0, so reads begin at its first
        // byte.
        length = capacity = data.Length;
        this.writable = writable;
        origin = 0;
        isOpen = true;
    }

    public ByteBufferStream(byte[] data, int index, int count) : this(data, index, count, true)
    {
    }

    public ByteBufferStream(byte[] data, int index, int count, bool writable)
    {
        if (data == null)
        {
            throw new ArgumentNullException();
        }
        if (index < 0)
        {
            throw new ArgumentOutOfRangeException();
        }
        if (count < 0)
        {
            throw new ArgumentOutOfRangeException();
        }
        // Example: a 10-byte array with index 4 and count 7 fails, since 10 - 4 = 6 is less than
        // 7. The subtraction cannot overflow, as index + count could.
        if (data.Length - index < count)
        {
            throw new ArgumentException();
        }
        buffer = data;
        // For index 4 and count 6, origin and position become 4, and length and capacity become
        // 10.
        origin = position = index;
        length = capacity = index + count;
        this.writable = writable;
        expandable = false;
        isOpen = true;
    }

    public override bool CanRead
    {
        get { return isOpen; }
    }

    public override bool CanSeek
    {
        get { return isOpen; }
    }

    public override bool CanWrite
    {
        get { return writable; }
    }

    /// <summary>
    /// Only flags change and the array stays referenced, so GetBuffer and ToArray, which check no
    /// flag, still work afterwards.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (!disposed)
        {
            if (disposing)
            {
                isOpen = false;
                writable = false;
                expandable = false;
            }
            disposed = true;
        }
    }

    /// <summary>
    /// Returns true only when it reallocated, which tells callers the new bytes are already zero.
    /// The new size is the largest of the request, 256 and twice the old capacity: with capacity
    /// 300 and a request of 301 it becomes 600.
    /// </summary>
    private bool EnsureCapacity(int value)
    {
        if (value < 0)
        {
            throw new IOException();
        }
        if (value > capacity)
        {
            int newCapacity = value;
            if (newCapacity < 256)
            {
                newCapacity = 256;
            }
            if (newCapacity < capacity * 2)
            {
                newCapacity = capacity * 2;
            }
            SetCapacity(newCapacity);
            return true;
        }
        return false;
    }

    public override void Flush()
    {
    }

    internal byte[] GetBuffer()
    {
        return buffer;
    }

    internal void GetBounds(out int start, out int end)
    {
        if (!isOpen)
        {
            throw new Exception();
        }
        start = origin;
        end = length;
    }

    internal int GetPosition()
    {
        if (!isOpen)
        {
            throw new Exception();
        }
        return position;
    }

    /// <summary>
    /// Moves ahead by count bytes, at most up to length, and returns the distance moved: length 10,
    /// position 7 and count 5 moves 3. A negative count or a position past length moves nothing.
    /// </summary>
    public int Advance(int count)
    {
        if (!isOpen)
        {
            throw new Exception();
        }
        int available = length - position;
        if (available > count)
        {
            available = count;
        }
        if (available < 0)
        {
            available = 0;
        }
        position += available;
        return available;
    }

    public int GetCapacity()
    {
        if (!isOpen)
        {
            throw new Exception();
        }
        return capacity - origin;
    }

    public void SetCapacity(int value)
    {
        if (!isOpen)
        {
            throw new Exception();
        }
        if (value != capacity)
        {
            if (!expandable)
            {
                throw new Exception();
            }
            // Refuses sizes that would cut off stored data.
            if (value < length)
            {
                throw new ArgumentOutOfRangeException();
            }
            if (value > 0)
            {
                byte[] newBuffer = new byte[value];
                if (length > 0)
                {
                    // Copies from index 0, so bytes keep their indexes and origin stays valid.
                    Buffer.BlockCopy(buffer, 0, newBuffer, 0, length);
                }
                buffer = newBuffer;
            }
            else
            {
                buffer = null;
            }
            capacity = value;
        }
    }

    public override long Length
    {
        get
        {
            if (!isOpen)
            {
                throw new Exception();
            }
            return length - origin;
        }
    }

    public override long Position
    {
        get
        {
            if (!isOpen)
            {
                throw new Exception();
            }
            return position - origin;
        }
        set
        {
            if (!isOpen)
            {
                throw new Exception();
            }
            if (value < 0L)
            {
                throw new ArgumentOutOfRangeException();
            }
            if (value > int.MaxValue)
            {
                throw new ArgumentOutOfRangeException();
            }
            // A position past length is accepted; a later write fills the gap with zeros.
            position = origin + (int)value;
        }
    }

    public override int Read(byte[] target, int offset, int count)
    {
        if (!isOpen)
        {
            throw new Exception();
        }
        if (target == null)
        {
            throw new ArgumentNullException();
        }
        if (offset < 0)
        {
            throw new ArgumentOutOfRangeException();
        }
        if (count < 0)
        {
            throw new ArgumentOutOfRangeException();
        }
        if (target.Length - offset < count)
        {
            throw new ArgumentException();
        }
        // Copies the smaller of count and the bytes left; at or past the end it returns 0 without
        // moving.
        int available = length - position;
        if (available > count)
        {
            available = count;
        }
        if (available <= 0)
        {
            return 0;
        }
        // Up to 8 bytes are copied in a loop from last to first; larger runs go through
        // Buffer.BlockCopy.
        if (available <= 8)
        {
            int i = available;
            while (--i >= 0)
            {
                target[offset + i] = buffer[position + i];
            }
        }
        else
        {
            Buffer.BlockCopy(buffer, position, target, offset, available);
        }
        position += available;
        return available;
    }

    public override int ReadByte()
    {
        if (!isOpen)
        {
            throw new Exception();
        }
        if (position >= length)
        {
            return -1;
        }
        return buffer[position++];
    }

    /// <summary>
    /// SeekOrigin Begin, Current and End count from origin, from the current position and from the end. A
    /// target before origin throws IOException; a target past the end is allowed.
    /// </summary>
    public override long Seek(long offset, SeekOrigin seekOrigin)
    {
        if (!isOpen)
        {
            throw new Exception();
        }
        if (offset > int.MaxValue)
        {
            throw new ArgumentOutOfRangeException();
        }
        switch (seekOrigin)
        {
            case SeekOrigin.Begin:
                if (offset < 0L)
                {
                    throw new IOException();
                }
                position = origin + (int)offset;
                break;
            case SeekOrigin.Current:
                // Example: origin 4, position 6 and offset -3 give 3, which is before origin, so
                // it throws.
                if (offset + position < origin)
                {
                    throw new IOException();
                }
                position += (int)offset;
                break;
            case SeekOrigin.End:
                if (length + offset < origin)
                {
                    throw new IOException();
                }
                position = length + (int)offset;
                break;
            default:
                throw new ArgumentException();
        }
        return position - origin;
    }

    public override void SetLength(long value)
    {
        if (!writable)
        {
            throw new Exception();
        }
        if (value > int.MaxValue)
        {
            throw new ArgumentOutOfRangeException();
        }
        // The upper bound keeps origin + value within int: with origin 4, values above
        // int.MaxValue - 4 are refused.
        if (value < 0L || value > int.MaxValue - origin)
        {
            throw new ArgumentOutOfRangeException();
        }
        int newLength = origin + (int)value;
        // When EnsureCapacity did not reallocate, the old array may hold stale bytes between the
        // old and new end, so those are zeroed. A freshly allocated array is already zero.
        if (!EnsureCapacity(newLength) && newLength > length)
        {
            Array.Clear(buffer, length, newLength - length);
        }
        length = newLength;
        // Shrinking pulls position back to the new end so reads and writes stay inside the data.
        if (position > newLength)
        {
            position = newLength;
        }
    }

    public byte[] ToArray()
    {
        // Copies from origin up to length, ignoring position; GetBuffer gives the array itself
        // instead.
        byte[] copy = new byte[length - origin];
        Buffer.BlockCopy(buffer, origin, copy, 0, length - origin);
        return copy;
    }

    public override void Write(byte[] source, int offset, int count)
    {
        if (!isOpen)
        {
            throw new Exception();
        }
        if (!writable)
        {
            throw new Exception();
        }
        if (source == null)
        {
            throw new ArgumentNullException();
        }
        if (offset < 0)
        {
            throw new ArgumentOutOfRangeException();
        }
        if (count < 0)
        {
            throw new ArgumentOutOfRangeException();
        }
        if (source.Length - offset < count)
        {
            throw new ArgumentException();
        }
        int end = position + count;
        // A sum past int.MaxValue wraps negative and is reported as IOException.
        if (end < 0)
        {
            throw new IOException();
        }
        if (end > length)
        {
            // A gap between the old end and position exists only after a seek past the end, and it
            // must read as zeros.
            bool mustClear = position > length;
            // On a stream wrapping a caller's array this reaches SetCapacity, which throws, so
            // writes never run past the wrapped array's end.
            if (end > capacity && EnsureCapacity(end))
            {
                mustClear = false;
            }
            if (mustClear)
            {
                Array.Clear(buffer, length, end - length);
            }
            length = end;
        }
        if (count <= 8)
        {
            int i = count;
            while (--i >= 0)
            {
                buffer[position + i] = source[offset + i];
            }
        }
        else
        {
            Buffer.BlockCopy(source, offset, buffer, position, count);
        }
        position = end;
    }

    public override void WriteByte(byte value)
    {
        if (!isOpen)
        {
            throw new Exception();
        }
        if (!writable)
        {
            throw new Exception();
        }
        if (position >= length)
        {
            int newLength = position + 1;
            bool mustClear = position > length;
            if (newLength >= capacity && EnsureCapacity(newLength))
            {
                mustClear = false;
            }
            if (mustClear)
            {
                Array.Clear(buffer, length, position - length);
            }
            length = newLength;
        }
        buffer[position++] = value;
    }

    public void WriteTo(Stream stream)
    {
        if (!isOpen)
        {
            throw new Exception();
        }
        if (stream == null)
        {
            throw new ArgumentNullException();
        }
        // Writes from origin through length whatever the position, leaving position unchanged.
        stream.Write(buffer, origin, length - origin);
    }

    internal int ReadInt32()
    {
        if (!isOpen)
        {
            throw new Exception();
        }
        // Position moves 4 ahead before the bounds check. If fewer than 4 bytes remained, it is
        // left at length and a plain Exception is thrown.
        int end = position = position + 4;
        if (end > length)
        {
            position = length;
            throw new Exception();
        }
        // Byte order here is neither little nor big endian: bytes 01 02 03 04 give 0x04010203. The
        // third byte is lowest, then the second, then the first, with the fourth highest.
        return buffer[end - 2] | buffer[end - 4] << 16 | buffer[end - 3] << 8 | buffer[end - 1] << 24;
    }
}

internal static class PartialTrustCheck
{
    private static readonly bool partialTrustAllowed;

    /// <summary>
    /// Runs once per type, so the result is fixed when first needed.
    /// </summary>
    static PartialTrustCheck()
    {
        partialTrustAllowed = DetectPartialTrust();
    }

    /// <summary>
    /// Returns false on runtimes before version 4 and on any exception. Otherwise it scans the
    /// interpreter assembly's attributes. An attribute from the security assembly that matches one
    /// StringTable entry by full name, and whose property named by another entry is not the byte 2,
    /// returns false at once. If no such attribute is found, the result is true only if
    /// AllowPartiallyTrustedCallersAttribute was present.
    /// </summary>
    private static bool DetectPartialTrust()
    {
        try
        {
            if (Environment.Version.Major < 4)
            {
                return false;
            }
            Assembly interpreterAssembly = typeof(OpcodeInterpreter).Assembly;
            Assembly securityAssembly = typeof(SecurityCriticalAttribute).Assembly;
            bool allowsPartialTrust = false;
            foreach (object attribute in interpreterAssembly.GetCustomAttributes(false))
            {
                if (attribute is AllowPartiallyTrustedCallersAttribute)
                {
                    allowsPartialTrust = true;
                }
                else
                {
                    Type attributeType = attribute.GetType();
                    if (attributeType.Assembly == securityAssembly
                        && StringTable.Get(1860001323).Equals(attributeType.FullName, StringComparison.Ordinal)
                        && (byte)attributeType.GetProperty(StringTable.Get(1860001734)).GetValue(attribute, null) != 2)
                    {
                        return false;
                    }
                }
            }
            return allowsPartialTrust;
        }
        catch
        {
            return false;
        }
    }

    public static bool IsPartialTrustAllowed()
    {
        return partialTrustAllowed;
    }
}
