/*
 * Empty class with only a parameterless constructor and no state.
 */
using UnityEngine;

public class ServerListEntry
{
    public ServerListEntry()
    {
    }
}
