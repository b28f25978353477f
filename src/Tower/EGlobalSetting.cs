namespace Tower
{
    /// <summary>
    /// t_global row ids named in code.
    /// </summary>
    public enum EGlobalSetting
    {
        // distance at which an NPC can be talked to, in hundredths (the row the NPC walks read)
        INT_NPC_DISTANCE = 10070,
    }
}
