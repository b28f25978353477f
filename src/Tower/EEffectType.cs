namespace Tower
{
    /// <summary>
    /// t_effect.t_first: the layer an effect is attached to (CEntity.GetEffectObj). Mount is 1, as
    /// CTransforActivity asks for layer 1 to get a mounted role's mount.
    /// </summary>
    public enum EEffectType
    {
        Mount = 1,
    }
}
