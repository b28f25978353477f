/*
 * Parameter object for AIs, carrying a map id, a position, a line id, an offset flag and a
 * reusable list of positions.
 */
using System.Collections.Generic;
using Data;
using static Tower.StaticParam;
using UnityEngine;
using Data.Beans;
using LuaInterface;

namespace Tower{
	public class CAICMMParam : CNewAIParam
	{
        [NoToLua]
        public List<Vector3> list;
        public int mapId;
		public Vector3 pos;
		public int lineId = -1;
		public bool doOffset = true;

        /// <summary>
        /// Reuses the same list, so an empty array leaves it empty.
        /// </summary>
        public void SetArr(Vector3[] arr)
        {
            if (list == null)
            {
                list = new List<Vector3>();
            }
            list.Clear();
            if (arr.Length > 0)
            {
                list.AddRange(arr);
            }
        }
    }
}
