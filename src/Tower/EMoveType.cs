namespace Tower
{
    /// <summary>
    /// CAIMoveParam.moveType values named by the AIs and the joystick: move walks to the target
    /// with pathfinding and mounts (type 1), MT_Joystick walks in the stick's direction (type 2).
    /// </summary>
    public enum EMoveType
    {
        move = 1,
        MT_Joystick = 2,
    }
}
