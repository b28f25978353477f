namespace Tower
{
    /// <summary>
    /// Kind of a sound played by CAudioManager; the volume settings apply per kind. Lua passes it
    /// as an int (EntityToLuaTools.SetAudioVolume).
    /// </summary>
    public enum SndTypeMusic
    {
        SndTypeMusic,
        SndTypeEffect,
        SndTypeEnvironment,
        SndTypeOther,
    }
}
