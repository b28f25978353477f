/*
 * Compares ZUIEventType values by equality, using the enum's integer value as the hash code.
 */
using System.Collections.Generic;
using Code;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.EventSystems;


public class ZUIEventTypeCompare : IEqualityComparer<ZUIEventType>
{
    public bool Equals(ZUIEventType x, ZUIEventType y)
    {
        return x == y;
    }

    public int GetHashCode(ZUIEventType obj)
    {
        return (int)obj;
    }
}
