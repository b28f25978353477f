/*
 * Reparents a descendant of the affected object under newParent when fired. The descendant is
 * found by name, using either modelName or the name of the role's real model; if no child matches,
 * nothing moves.
 */
using UnityEngine;
using WellFired;
namespace Tower
{
    [USequencerFriendlyName("修改节点")]
    [USequencerEvent("自定义/修改节点")]
    [USequencerEventHideDuration]
    public class USDetachModelEvent : USEventBase
    {
        [Header("分离模型")]
        public string modelName;
        [Header("分离主角")]
        public bool isRole;
        [Header("新节点")]
        public Transform newParent;

        public override void FireEvent()
        {
            Transform go = null;
            if (isRole)
            {
                GameObject roleModel = CRole.GetInstance().GetShowObj().GetRealObj();
                if (roleModel != null)
                {
                    go = GetTransByName(AffectedObject.transform, roleModel.name);
                }
            }
            else
            {
                go = GetTransByName(AffectedObject.transform, modelName);
            }


            if (go != null)
            {
                // Passing false keeps the local position, rotation and scale, so the model keeps
                // the same offset under its new parent.
                go.SetParent(newParent, false);
            }
        }

        public override void ProcessEvent(float runningTime)
        {

        }

        /// <summary>
        /// Searches depth-first in child order and returns the first match, never testing trans
        /// itself. With children B (holding C) and D, a search for C returns C before D is visited.
        /// Returns null when nothing matches.
        /// </summary>
        public static Transform GetTransByName(Transform trans, string name)
        {
            for (int i = 0; i < trans.childCount; i++)
            {
                if (trans.GetChild(i).name == name)
                {
                    return trans.GetChild(i);
                }
                else
                {
                    Transform temp = GetTransByName(trans.GetChild(i), name);
                    if (temp != null && temp.name == name)
                    {
                        return temp;
                    }
                }
            }
            return null;
        }
    }
}
