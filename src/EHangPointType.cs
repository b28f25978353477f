/// <summary>
/// Kinds of world-space labels that HangPointManager pools, one prefab each.
/// </summary>
public enum EHangPointType
{
    Playe,
    Pet,
    Collection,
    Npc,
    Good,
    Escort,
    Transfor,
    Tombstone,
}
