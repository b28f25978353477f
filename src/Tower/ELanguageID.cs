namespace Tower
{
    /// <summary>
    /// t_language row ids named in code.
    /// </summary>
    public enum ELanguageID
    {
        // "seconds until you can send again" tip; chosen (a free id among the chat rows 114xxx)
        ID_CHAT_CD = 114043,
    }
}
