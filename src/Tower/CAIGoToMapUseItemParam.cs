/*
 * Holds a map id, item id and count, and a position as both a vector and a string.
 */
using UnityEngine;

namespace Tower
{
    public class CAIGoToMapUseItemParam : CNewAIParam
    {
        public int mapId;
        public int itemId;
        public int itemNum;
        public Vector3 pos;
        public string strPos;
    }
}
