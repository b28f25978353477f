using System;

namespace Tower
{
    /// <summary>
    /// Reads values from a byte array at an offset and moves the offset past them. Numbers are
    /// little-endian (as BinaryWriter writes them), a bool is one byte (0 is false).
    /// </summary>
    public static class XBuffer
    {
        public static int ReadInt(byte[] bytes, ref int offset)
        {
            int value = bytes[offset] | (bytes[offset + 1] << 8) | (bytes[offset + 2] << 16) | (bytes[offset + 3] << 24);
            offset += 4;
            return value;
        }

        public static float ReadFloat(byte[] bytes, ref int offset)
        {
            return BitConverter.Int32BitsToSingle(ReadInt(bytes, ref offset));
        }

        public static bool ReadBool(byte[] bytes, ref int offset)
        {
            bool value = bytes[offset] != 0;
            offset += 1;
            return value;
        }
    }
}
