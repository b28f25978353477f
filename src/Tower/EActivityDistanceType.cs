namespace Tower
{
    /// <summary>
    /// How CPlayerInput asks CAIMove to walk; the value goes into CAIMoveParam.moveType. A ground
    /// click walks to a point (type 0), a click on an NPC or collection walks there and mounts
    /// (type 1), and axis input walks in the input direction (type 2).
    /// </summary>
    public enum EActivityDistanceType
    {
        DISTANCE_0 = 0,
        DISTANCE_1 = 1,
        DISTANCE_STOP = 2,
    }
}
