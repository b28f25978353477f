/*
 * Loads an animated model under the affected object. The model is either a copy of the player's
 * own character or a named resource, and it can be seated on a ride model taken from the ride
 * table. FireEvent starts the loads, and each finished load calls putTogether. putTogether waits
 * until every needed part is present, parents the rider to the mount point, attaches the result to
 * the affected object and starts the default animation. StopEvent returns the player copy and
 * unloads the ride, while the base class unloads modelGo.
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
    [USequencerFriendlyName("动画模型")]
    [USequencerEvent("自定义/添加动画模型")]
    [USequencerEventHideDuration]
    public class USLoadAniModelEvent : USLoadModelEvent
    {
        [Header("使用主角外形")]
        public bool useRoleModel = false;

        [Header("显示坐骑（主角）")]
        public bool showMount = false;

        [Header("坐骑（坐骑表）")]
        public int mountId;

        [Header("初始动画")]
        public string defaultAnimation = "DaiJi1";

        [Header("显示翅膀（主角）")]
        public bool showWing = true;

        [Header("显示时装（主角）")]
        public bool useRoleFashion = true;

        /// <summary>
        /// The separate ride model, loaded only when mountId is positive and showMount is false.
        /// </summary>
        private CEntityGo rideGo = new CEntityGo();

        /// <summary>
        /// The ride table row for mountId, which gives the ride's model name and the mount point
        /// that putTogether uses.
        /// </summary>
        private t_rideBean rb;

        private string aniName;
        private CGo roleGo;
        /// <summary>
        /// Handle from CPlayerOutLineCopyer.GetPlayer. A value of 0 means there is no player copy
        /// to return in StopEvent.
        /// </summary>
        private int roleId;

        public override void FireEvent()
        {
            // Unlike the base FireEvent, there is no ModelNameID lookup here, but the profession
            // split still applies.
            modelName = professionSplitStr(modelName);
            rb = null;

            ended = false;
            Duration = 5;

            aniName = string.Empty;
            if (Application.isPlaying)
            {
                if (useRoleModel)
                {
                    roleGo = null;
                    // The player copy is built with the wing and mount flags, and the finished
                    // copy arrives in onRoleLoaded.
                    roleId = CPlayerOutLineCopyer.GetPlayer(CRole.GetInstance().GetEntityID(), showWing, showMount, false, onRoleLoaded);
                }
                else
                {
                    modelGo.SetLoadedCallBack(onLoaded);
                    modelGo.Load(modelName, null, isAlive);
                }

                // A table ride is added only when the player's own mount is not shown.
                if (mountId > 0 && !showMount)
                {
                    rideGo.SetLoadedCallBack(onLoaded);
                    // The ride table is keyed by the mount id as a string. If no row is found, no
                    // ride load starts.
                    rb = ConfigBean.getBean<t_rideBean, string>(""+mountId);
                    if (rb != null)
                    {
                        rideGo.Load(rb.t_model, null, isAlive);
                    }
                }
            }
        }

        void onRoleLoaded(CGo go)
        {
            roleGo = go;

            putTogether();
        }

        void onLoaded(CGo go)
        {
            putTogether();
        }

        /// <summary>
        /// Runs once per finished load, so it can run several times. The result is attached only on
        /// a call that finds every required part loaded.
        /// </summary>
        void putTogether()
        {
            GameObject roleEfx = null;
            bool canLoad = false;
            if (!showMount && mountId > 0)
            {
                if (useRoleModel)
                {
                    // The player copy has not been delivered yet, so this waits for onRoleLoaded
                    // to call again.
                    if (roleGo == null)
                    {
                        return;
                    }
                    // The rider is hung on the ride's mount point named in the table row on every
                    // call, even before both parts are loaded.
                    roleGo.SetParent(rideGo, rb.t_point);
                    if (roleGo.IsLoaded() && rideGo.IsLoaded())
                    {
                        canLoad = true;
                    }
                }
                else
                {
                    modelGo.SetParent(rideGo, rb.t_point);
                    if (modelGo.IsLoaded() && rideGo.IsLoaded())
                    {
                        canLoad = true;
                    }
                }
                // With a ride, the ride is the root placed in the scene and the rider hangs
                // beneath it.
                roleEfx = rideGo.GetRealObj();
            }
            else
            {
                // Without a ride, the single model is attached as soon as its own callback runs.
                canLoad = true;

                if (useRoleModel)
                {
                    roleEfx = roleGo.GetRealObj();
                }
                else
                {
                    roleEfx = modelGo.GetRealObj();
                }
            }

            if (canLoad && roleEfx != null)
            {
                // The model is tagged with the configured layer, and SetParent with false keeps
                // its local transform values under the affected object.
                roleEfx.AddComponent<ZUILayer>().Layer = layer;
                roleEfx.transform.SetParent(AffectedObject.transform, false);

                Animator[] ams = roleEfx.GetComponentsInChildren<Animator>();
                for (int i = 0; i < ams.Length; i++)
                {
                    // A zero transition snaps every Animator in the assembled tree, rider and ride
                    // alike, to the start animation.
                    ams[i].CrossFade(defaultAnimation, 0);
                }
            }
        }

        public override void StopEvent()
        {
            base.StopEvent();

            if (roleId > 0)
            {
                CPlayerOutLineCopyer.ReturnPlayer(roleId, false);
                roleId = 0;
            }

            if (!string.IsNullOrEmpty(aniName))
            {
                SingletonTemplate<Resource>.Singleton.ReturnObj(aniName);
            }
            // The base StopEvent has already set ended and unloaded modelGo, so pending loads see
            // isAlive return false.
            rideGo.Unload(false);
        }
    }
}
