using System;
using System.Buffers.Binary;

/// <summary>
/// Puts a value in network (big-endian) byte order, so that BitConverter.GetBytes of the result
/// gives its big-endian bytes. On a big-endian host the value is returned unchanged.
/// </summary>
public static class BigEndian {
    public static int ToBigEndian(int value) {
        return BitConverter.IsLittleEndian ? BinaryPrimitives.ReverseEndianness(value) : value;
    }

    public static long ToBigEndian(long value) {
        return BitConverter.IsLittleEndian ? BinaryPrimitives.ReverseEndianness(value) : value;
    }
}
