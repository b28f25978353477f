/*
 * Extends the AI event payload with a mission type and a mission id defaulting to -1.
 */
using UnityEngine;

using Tower;
using Data;
using Data.Beans;
using Data.Beans.Dungeons;

namespace Tower
{
    public class CAIMisstionParam : CNewAIParam
    {
        public int missionType;
        public int missionId = -1;
    }
}
