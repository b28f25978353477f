namespace Tower
{
    /// <summary>
    /// ResStopEscort.stopType. The value was chosen; nothing in the code gives it.
    /// </summary>
    public enum eEscortResult
    {
        RESULT_COMPLETE = 1,
    }
}
