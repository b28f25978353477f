using System;
using System.IO;

/// <summary>
/// Hotfix files brought by the forced update.
/// </summary>
public class ForceManager
{
    public static ForceManager Singleton
    {
        get
        {
            if (instance == null)
            {
                instance = new ForceManager();
            }
            return instance;
        }
    }
    private static ForceManager instance = null;

    /// <summary>
    /// Hands each Lua file of the download folder (*.lua) to callback, by its lower-case name
    /// without extension (the key LuaManager.ReadFile looks up) with its bytes.
    /// </summary>
    public void LoadLua(Action<string, byte[]> callback)
    {
        string dir = PathUtil.GetBackABPath();
        if (!Directory.Exists(dir))
        {
            return;
        }
        foreach (string file in Directory.GetFiles(dir, "*.lua", SearchOption.AllDirectories))
        {
            callback(Path.GetFileNameWithoutExtension(file).ToLower(), File.ReadAllBytes(file));
        }
    }
}
