namespace Tower
{
    /// <summary>
    /// Guild job of a player, as the server sends it. Jobs 1-4 are leader to member
    /// (HangPointWnd); 6 is the one chat never sends (ChatService), taken as no guild job.
    /// </summary>
    public enum EGuildJob
    {
        EGuild_Other = 6,
    }
}
