/*
 * Wraps the dash for the local role. Before the base dash starts, it turns auto-mount off, makes
 * the role a phantom, dismounts it and starts the after-image trail. ActivityOver ends the phantom
 * state and the trail before the base cleanup runs.
 */
using UnityEngine;

namespace Tower
{
    public class CRoleDashActivity : CDashActivity
    {
        public CRoleDashActivity() : base()
        {
        }

        public override bool InitActivity()
        {
            StaticParam.RoleAutoMountParam.value = false;
            CRole.GetInstance().SetPhantom(true);
            //这里设置主角模型不被显示
            Global.g_eventDispatcher.DispatchEvent(EEventID.RoleAutoMount, StaticParam.RoleAutoMountParam);
            CRole.GetInstance().RideDown();
			CRole.GetInstance().DoAfterImage();
            return base.InitActivity();
        }

        public override bool ActivityOver()
        {
            CRole.GetInstance().SetPhantom(false);
			CRole.GetInstance().EndAfterImage();
            return base.ActivityOver();
        }
    }
}
