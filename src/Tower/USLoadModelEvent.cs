/*
 * Loads a model resource and attaches it under the sequencer's affected object. FireEvent resolves
 * the name, first by an optional Lua lookup by id and then by the player's profession, and starts
 * a load whose callback parents the result. The ended flag, read through isAlive, lets StopEvent
 * mark a pending load as unwanted before unloading. USLoadAniModelEvent derives from this class
 * and reuses modelGo, ended, isAlive and professionSplitStr.
 */
using UnityEngine;
using WellFired;
using static Tower.Resource;
using Data.Beans;

namespace Tower
{
    /// <summary>
    /// 添加模型
    /// </summary>
    [USequencerFriendlyName("添加模型")]
    [USequencerEvent("自定义/添加模型")]
    [USequencerEventHideDuration]
    public class USLoadModelEvent : USEventBase
    {
        [Header("资源名字")]
        public string modelName;

        [Header("资源名字对外ID")]
        public int ModelNameID = -1;

        [Header("层级")]
        public string layer = "Serial";

        protected bool ended = false;
        protected CEntityGo modelGo = new CEntityGo();

        public override void FireEvent()
        {
            // A positive id asks the Lua function SerialModel for the name. A null or empty reply
            // keeps the inspector's modelName.
            if (ModelNameID > 0)
            {
                string rs = LuaBrigde.GetInstance().CallLua<string>("SerialModel", ModelNameID);
                if (!string.IsNullOrEmpty(rs))
                {
                    modelName = rs;
                }
            }

            modelName = professionSplitStr(modelName);

            ended = false;
            // The event length is fixed at five seconds.
            Duration = 5;

            if (Application.isPlaying)
            {
                modelGo.SetLoadedCallBack(onModelLoaded);
                modelGo.Load(modelName, null, isAlive);
            }
        }

        /// <summary>
        /// Picks a name by the player's profession from entries of the form "profession+name"
        /// separated by ';'. For "1+ModelA;2+ModelB" and profession 2, it returns "ModelB". A
        /// string without ';', or one with no matching entry, is returned unchanged.
        /// </summary>
        protected string professionSplitStr(string str)
        {
            if (!str.Contains(";")) { return str; }

            string pro = CRole.GetInstance().GetProfession().ToString();

            string[] arr1 = str.Split(';');
            for (int i = 0; i < arr1.Length; i++)
            {
                string[] arr2 = arr1[i].Split('+');
                if (arr2.Length == 2 && pro == arr2[0])
                {
                    return arr2[1];
                }
            }

            return str;
        }

        protected virtual void onModelLoaded(CGo go)
        {
            GameObject roleEfx = go.GetRealObj();
            if (roleEfx != null)
            {
                // The model is tagged with the configured layer and parented with its local
                // transform kept.
                roleEfx.AddComponent<ZUILayer>().Layer = layer;
                roleEfx.transform.SetParent(AffectedObject.transform, false);
            }
        }

        public override void ProcessEvent(float runningTime)
        {
        }

        /// <summary>
        /// Passed to each Load call as a liveness check. It turns false once StopEvent has set
        /// ended.
        /// </summary>
        protected bool isAlive(IParam p)
        {
            return !ended;
        }

        public override void EndEvent()
        {
            base.EndEvent();
        }

        public override void StopEvent()
        {
            base.StopEvent();

            ended = true;
            modelGo.Unload(false);
        }
    }
}
