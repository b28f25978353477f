/*
 * Wraps one Unity Vector3 as an IParam, held by value.
 */
using UnityEngine;

namespace Tower
{
    public class Vector3Param : IParam
    {
        public Vector3 value;
    }
}
