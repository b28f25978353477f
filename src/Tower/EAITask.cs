namespace Tower
{
    /// <summary>
    /// Task types that CAIMission passes to Lua (HasTask, GetTaskIdByType) and picks its task
    /// table by. The values were chosen; 100 stays free, since CAITask reads it as a multi task.
    /// </summary>
    public enum EAITask
    {
        MAIN_TASK = 1,
        DAYLY_TASK = 2,
        FAMILY_TAST = 3,
        BRANCH_TASK = 4,
    }
}
