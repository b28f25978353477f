/*
 * Holds one reusable MemoryStream and BinaryReader behind a lazily created singleton: SetBytes
 * loads a byte range, then the Read methods consume fields in order from one shared position that
 * only SetBytes resets.
 */
using System.IO;
using System.Text;

public class BinaryStreamReader
{
	#region 单例
	private static BinaryStreamReader m_instance = null;
	private BinaryStreamReader ()
	{
		m_stream = new MemoryStream ();
		m_reader = new BinaryReader (m_stream);
	}

	public static BinaryStreamReader Singleton {
		get {
			if (m_instance == null) {
				m_instance = new BinaryStreamReader ();
			}
			return m_instance;
		}
	}

	#endregion
	
	private MemoryStream m_stream;
	private BinaryReader m_reader;

	/// <summary>
	/// Empties the stream, copies len bytes starting at bytes[offset], and rewinds, so the next
	/// read starts at that first byte and any unread earlier data is gone.
	/// </summary>
	public void SetBytes (byte[] bytes, int offset, int len)
	{

		m_stream.SetLength (0);
		m_stream.Position = 0;


		m_stream.Write (bytes, offset, len);

		m_stream.Position = 0;
	}

	
	public int ReadInt32 ()
	{
		return m_reader.ReadInt32 ();
	}


	public long ReadInt64 ()
	{
		return m_reader.ReadInt64 ();
	}

	/// <summary>
	/// Reads a two-byte little-endian length, then that many UTF-8 bytes; e.g. 03 00 61 62 63 gives
	/// "abc", while a length of zero or below returns empty and reads nothing more.
	/// </summary>
	public string ReadString ()
	{
		int len = m_reader.ReadInt16 ();
		if (len > 0) {
			byte[] d = m_reader.ReadBytes (len);
			return Encoding.UTF8.GetString (d);
		}
		return string.Empty;
	}

	public short ReadInt16 ()
	{
		return m_reader.ReadInt16 ();
	}

	public float ReadFloat ()
	{
		return m_reader.ReadSingle ();
	}

	public double ReadFloat64 ()
	{
		return m_reader.ReadDouble ();
	}

	public bool ReadBool ()
	{
		return m_reader.ReadBoolean ();
	}

	public byte[] ReadBytes (int len)
	{
		return m_reader.ReadBytes (len);
	}

	public byte ReadByte ()
	{
		return m_reader.ReadByte ();
	}
	
	
	public void Close() {
		if (m_stream != null) {
			m_stream.Dispose();
		}
		
		if (m_reader != null) {
			m_reader.Close();
		}
	}
}
