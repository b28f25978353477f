namespace Tower
{
    /// <summary>
    /// Layer id passed to CEntity.GetEffectObj. Start is 1, the layer effects move to while
    /// mounted (EEffectType.Mount), so a click on a rider's mount also finds the rider.
    /// </summary>
    public enum ECE_Bones
    {
        Start = 1,
    }
}
