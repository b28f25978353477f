/*
 * Pairs a Unity Vector3 with a flag in one IParam payload.
 */
using UnityEngine;

namespace Tower
{
    public class Vector3BoolParam : IParam
    {
        public Vector3 vecValue;
        public bool boolValue;
    }
}
