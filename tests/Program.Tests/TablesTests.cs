using System;
using System.IO;
using System.Text;
using Data.Beans;
using Data.Containers;
using Xunit;

public class TablesTests
{
    // Java DataOutputStream layout, as the tables are written.
    static byte[] Row(params object[] cells)
    {
        var s = new MemoryStream();
        foreach (object c in cells)
        {
            byte[] b = c is string str ? Encoding.UTF8.GetBytes(str) : BitConverter.GetBytes((int)c);
            if (c is string) { s.WriteByte((byte)(b.Length >> 8)); s.WriteByte((byte)b.Length); }
            else Array.Reverse(b);
            s.Write(b, 0, b.Length);
        }
        return s.ToArray();
    }

    [Fact]
    public void ShippedDisplaySettingsLoadThroughConfigManager()
    {
        ConfigManager.Singleton.LoadBean();
        var container = GameDataManager.Instance.t_display_settingContainer;

        container.loadDataFromBin();

        Assert.Equal(3, container.getList().Count);
        Assert.Equal(10, container.GetBin(2).t_player_num);
    }

    [Fact]
    public void ReadsBigEndianNumbersAndJavaModifiedUtf8()
    {
        // U+0000 as C0 80 and U+1F600 as two 3-byte surrogates, as Java writes them.
        byte[] utf = { 0x00, 0x09, 0x41, 0xC0, 0x80, 0xED, 0xA0, 0xBD, 0xED, 0xB8, 0x80 };
        var dis = new DataInputStream(Concat(Row(258), new byte[] { 0, 0, 0, 1, 0, 0, 0, 2 }, utf, Row("")));

        Assert.Equal(258, dis.ReadInt());
        Assert.Equal(4294967298L, dis.ReadLong());
        Assert.Equal("A\0\U0001F600", dis.ReadUTF());
        Assert.Equal("", dis.ReadUTF());
        Assert.Equal(0, dis.Available());
    }

    [Fact]
    public void ARowCutShortThrows()
    {
        var bean = new t_globalBean();
        var dis = new DataInputStream(Concat(Row(10001, "a"), new byte[] { 0, 0 }));

        Assert.Throws<EndOfStreamException>(() => bean.LoadData(dis));
    }

    static byte[] Concat(params byte[][] parts)
    {
        var s = new MemoryStream();
        foreach (byte[] p in parts) s.Write(p, 0, p.Length);
        return s.ToArray();
    }
}
