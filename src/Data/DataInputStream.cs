using System.IO;
using System.Text;

/// <summary>
/// Reads a config table written by Java's DataOutputStream: big-endian numbers and writeUTF
/// strings. A read past the end throws EndOfStreamException, which the containers catch to keep
/// the rows read before it.
/// </summary>
public class DataInputStream
{
    private byte[] buf;
    private int pos;

    public DataInputStream(byte[] data)
    {
        buf = data;
        pos = 0;
    }

    /// <summary>
    /// Bytes not yet read.
    /// </summary>
    public int Available()
    {
        return buf.Length - pos;
    }

    public int ReadInt()
    {
        Need(4);
        int v = (buf[pos] << 24) | (buf[pos + 1] << 16) | (buf[pos + 2] << 8) | buf[pos + 3];
        pos += 4;
        return v;
    }

    public long ReadLong()
    {
        Need(8);
        long v = 0;
        for (int i = 0; i < 8; i++)
        {
            v = (v << 8) | buf[pos + i];
        }
        pos += 8;
        return v;
    }

    /// <summary>
    /// Two-byte big-endian length, then that many bytes of Java's modified UTF-8: U+0000 is
    /// C0 80 and a character beyond the BMP is two 3-byte surrogates. An empty cell gives "".
    /// </summary>
    public string ReadUTF()
    {
        Need(2);
        int utflen = (buf[pos] << 8) | buf[pos + 1];
        pos += 2;
        Need(utflen);

        StringBuilder sb = new StringBuilder(utflen);
        int start = pos;
        int end = pos + utflen;
        int count = start;
        pos = end;
        while (count < end)
        {
            int c = buf[count];
            switch (c >> 4)
            {
                case 0: case 1: case 2: case 3: case 4: case 5: case 6: case 7:
                    // 0xxxxxxx
                    count++;
                    sb.Append((char)c);
                    break;
                case 12: case 13:
                    // 110x xxxx   10xx xxxx
                    count += 2;
                    if (count > end)
                        throw new InvalidDataException("malformed input: partial character at end");
                    int char2 = buf[count - 1];
                    if ((char2 & 0xC0) != 0x80)
                        throw new InvalidDataException("malformed input around byte " + (count - start));
                    sb.Append((char)(((c & 0x1F) << 6) | (char2 & 0x3F)));
                    break;
                case 14:
                    // 1110 xxxx  10xx xxxx  10xx xxxx
                    count += 3;
                    if (count > end)
                        throw new InvalidDataException("malformed input: partial character at end");
                    int c2 = buf[count - 2];
                    int c3 = buf[count - 1];
                    if (((c2 & 0xC0) != 0x80) || ((c3 & 0xC0) != 0x80))
                        throw new InvalidDataException("malformed input around byte " + (count - 1 - start));
                    sb.Append((char)(((c & 0x0F) << 12) | ((c2 & 0x3F) << 6) | (c3 & 0x3F)));
                    break;
                default:
                    // 10xx xxxx, 1111 xxxx
                    throw new InvalidDataException("malformed input around byte " + (count - start));
            }
        }
        return sb.ToString();
    }

    /// <summary>
    /// Nothing to release: the stream only reads the array it was given.
    /// </summary>
    public void Close()
    {
    }

    private void Need(int n)
    {
        if (buf.Length - pos < n)
        {
            pos = buf.Length;
            throw new EndOfStreamException();
        }
    }
}
