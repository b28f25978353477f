/*
 * Checks how tables are read. It covers the shipped tables loaded through ConfigManager and
 * GameDataManager, and DataInputStream's big-endian numbers and Java modified UTF-8. It also
 * covers downloaded tables, which WithTable writes into a temporary GAME_RUN_DIR before
 * ConfigManager reloads its beans. After each body runs, WithTable restores the path and reloads
 * the shipped beans and language table, so later tests see the shipped data again. The row tests
 * show how loading handles malformed input: a short row throws from LoadData, while a container
 * keeps the complete rows it read.
 */
using System;
using System.IO;
using System.Text;
using Data.Beans;
using Data.Containers;
using Tower;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static World;

public class TablesTests
{
    [Fact]
    public void ShippedDisplaySettingsLoadThroughConfigManager()
    {
        ConfigManager.Singleton.LoadBean();
        var container = GameDataManager.Instance.t_display_settingContainer;

        container.loadDataFromBin();

        // GetBin looks a row up by its key, not by its list position.
        Assert.Equal(3, container.getList().Count);
        Assert.Equal(10, container.GetBin(2).t_player_num);
    }

    [Fact]
    public void TheShippedPlayerTableBuildsTheRoleAtTheLevelItReaches()
    {
        // A start after the level-up: the server names level 2, the role's template is "0+2".
        InWorld(() =>
        {
            CRole.GetInstance().DestoryMe();

            // The current role is destroyed first, so the non-null result has to come from
            // CreateRole building one.
            Assert.NotNull(CreateRole(2));
        });
    }

    [Fact]
    public void LoadBeanLoadsTheGlobalRowsReadBeforeTheOtherTables()
    {
        int frameRate = 0;
        // As GameLauncher.Awake reads the frame rate: after LoadBean, before loadAll.
        WithTable("t_globalbean.bytes", Row(19071, "", 45), () => frameRate = ConfigBean.getBean<t_globalBean, int>(19071).t_int_param);

        Assert.Equal(45, frameRate);
    }

    [Fact]
    public void ReadsBigEndianNumbersAndJavaModifiedUtf8()
    {
        // U+0000 as C0 80 and U+1F600 as two 3-byte surrogates, as Java writes them.
        byte[] utf = { 0x00, 0x09, 0x41, 0xC0, 0x80, 0xED, 0xA0, 0xBD, 0xED, 0xB8, 0x80 };
        // The expected values are traced from the bytes. Big-endian 0x00000102 reads back as 1 ×
        // 256 + 2 = 258. The eight long bytes give 1 × 2^32 + 2 = 4294967298. The UTF string's
        // 2-byte length prefix 9 counts the nine bytes after it.
        var dis = new DataInputStream(Concat(Row(258), new byte[] { 0, 0, 0, 1, 0, 0, 0, 2 }, utf, Row("")));

        Assert.Equal(258, dis.ReadInt());
        Assert.Equal(4294967298L, dis.ReadLong());
        Assert.Equal("A\0\U0001F600", dis.ReadUTF());
        Assert.Equal("", dis.ReadUTF());
        // Available returning 0 shows that every read took exactly its own bytes and nothing is
        // left over.
        Assert.Equal(0, dis.Available());
    }

    [Fact]
    public void ARowCutShortThrows()
    {
        var bean = new t_globalBean();
        // The two trailing bytes are fewer than the row's next field needs, so the read runs out
        // partway through.
        var dis = new DataInputStream(Concat(Row(10001, "a"), new byte[] { 0, 0 }));

        Assert.Throws<EndOfStreamException>(() => bean.LoadData(dis));
    }

    [Fact]
    public void ADownloadedTableIsLoadedByLoadAllAndLookedUpByKey()
    {
        t_languageBean found = null, missing = null;
        WithLanguageTable(Concat(Row(1, "a"), Row(2, "b")), () =>
        {
            GameDataManager.Instance.loadAll();
            found = ConfigBean.getBean<t_languageBean, int>(2);
            // Key 3 is absent, and the lookup returns null rather than throwing.
            missing = ConfigBean.getBean<t_languageBean, int>(3);
        });

        Assert.Equal("b", found.t_content);
        Assert.Null(missing);
    }

    [Fact]
    public void ATruncatedLastRowKeepsTheRowsBeforeIt()
    {
        var container = GameDataManager.Instance.t_languageContainer;
        int rows = 0;
        // The trailing bytes hold a complete key 3 and then a single byte of its string. The
        // container drops that partial row instead of throwing as LoadData does.
        WithLanguageTable(Concat(Row(1, "a"), Row(2, "b"), new byte[] { 0, 0, 0, 3, 0 }), () =>
        {
            container.loadDataFromBin();
            rows = container.getMap().Count;
        });

        Assert.Equal(2, rows);
    }

    [Fact]
    public void ARepeatedKeyEndsTheLoadWithTheListOneRowLongerThanTheMap()
    {
        var container = GameDataManager.Instance.t_languageContainer;
        int listed = 0, mapped = 0;
        string first = null;
        // The second key-1 row is appended to the list, but the map keeps the first one. Loading
        // stops there, so the key-2 row reaches neither, which gives list 2, map 1, content "a".
        WithLanguageTable(Concat(Row(1, "a"), Row(1, "b"), Row(2, "c")), () =>
        {
            container.loadDataFromBin();
            listed = container.getList().Count;
            mapped = container.getMap().Count;
            first = container.GetBin(1).t_content;
        });

        Assert.Equal((2, 1, "a"), (listed, mapped, first));
    }

    [Fact]
    public void LanguageContentFillsItsTextsFromTheLanguageTableOnAwake()
    {
        FrameLoop.Reset();
        var go = new GameObject("label");
        // The object stays inactive, so LanguageContent's Awake runs only at SetActive(true). That
        // happens inside WithLanguageTable after loadAll, when the test table is the one loaded.
        go.SetActive(false);
        var text = go.AddComponent<Text>();
        go.AddComponent<LanguageContent>().mContents = new[] { new SLanguageContent { mText = text, mBeanID = 7 } };

        WithLanguageTable(Row(7, "hello"), () =>
        {
            GameDataManager.Instance.loadAll();
            go.SetActive(true);
        });

        FrameLoop.Reset();
        Assert.Equal("hello", text.text);
    }

    static void WithLanguageTable(byte[] table, Action load) => WithTable("t_languagebean.bytes", table, load);

    // Puts the table where the game reads a downloaded one (resource names are lower-cased), runs load, then reads the shipped ones again.
    static void WithTable(string file, byte[] table, Action load)
    {
        string run = Path.Combine(Path.GetTempPath(), "tables-" + Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("GAME_RUN_DIR", run);
        // PathUtil is initialised again after each change of GAME_RUN_DIR, so GetBackABPath
        // resolves under the current run directory.
        PathUtil.InitPath();
        File.WriteAllBytes(PathUtil.GetBackABPath(file), table);
        ConfigManager.Singleton.LoadBean();
        try
        {
            load();
        }
        finally
        {
            // The restore runs in finally even if load throws, in this order: clear the variable,
            // reset the paths, reload the beans, then reload the language container that the body
            // may have filled from the test file.
            Environment.SetEnvironmentVariable("GAME_RUN_DIR", null);
            PathUtil.InitPath();
            ConfigManager.Singleton.LoadBean();
            GameDataManager.Instance.t_languageContainer.loadDataFromBin();
            // The delete is recursive, so the whole temporary run directory is removed along with
            // the written table.
            Directory.Delete(run, true);
        }
    }

    static byte[] Concat(params byte[][] parts)
    {
        // The parts are written in argument order, and ToArray returns the whole stream as one
        // array.
        var s = new MemoryStream();
        foreach (byte[] p in parts) s.Write(p, 0, p.Length);
        return s.ToArray();
    }
}
