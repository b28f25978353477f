using LuaInterface;

/// <summary>
/// Script loader for DoFile and require: reads through LuaManager, which keys scripts by lowercase
/// file name without extension ("Scripts/Main.lua" is found as "main").
/// </summary>
public class LuaScriptLoader : LuaFileUtils
{
    public override byte[] ReadFile(string fileName)
    {
        return LuaManager.Singleton.ReadFile(fileName);
    }
}
