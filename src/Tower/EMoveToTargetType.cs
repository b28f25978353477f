namespace Tower
{
    /// <summary>
    /// CAIMoveParam.moveType used by CAIMission for its walk to the task target. Chosen as the
    /// pathfinding walk that mounts (type 1), the same walk the other task AIs ask for.
    /// </summary>
    public enum EMoveToTargetType
    {
        DoHangUp = 1,
    }
}
