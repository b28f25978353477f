/*
 * Move command holding a path of points; it may run when the entity has no activity, is idle or is
 * already moving. RunCmd pops the entity's first activity, continues it if it is a CMoveActivity
 * and otherwise creates a new one. It then hands the path and the activity to
 * CMover.StartMoveSingle.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Tower
{
    public class CMoveCmd : CActivityCmd
    {
        private List<Vector3> m_paths;

        public override void FakeCtr(IParam param)
        {
            // m_paths is the list passed to SetPath, not a copy, so Clear here also empties the
            // caller's list.
            if(null!=m_paths)
            {
                m_paths.Clear();
            }
        }
        /// <summary>
        /// 设置寻路列表
        /// </summary>
        public void SetPath(List<Vector3> vec)
        {
            m_paths = vec;
        }

        public override bool CanRunCmd(CActivity activity)
        {
            return activity == null || activity is CMoveActivity || activity is CIdleActivity;
        }

        public override void RunCmd(CEntity entity)
        {
            CActivity moveActivity = entity.GetActivityMgr().PopActivity();
            if(moveActivity==null)
            {
                //重新行动
                StaticParam._CMoveCmdParam.entity = entity;
                moveActivity = CClassCacheManager.New<CMoveActivity>(StaticParam._CMoveCmdParam);
            }
            else  if(!(moveActivity is CMoveActivity))
            {
                StaticParam._CMoveCmdParam.entity = entity;
                moveActivity = CClassCacheManager.New<CMoveActivity>(StaticParam._CMoveCmdParam);
            }
            else
            {
                //继续移动
                moveActivity.ContinueActivity();
            }

            
            // For entities that are not CMover, the activity is popped or created but no movement
            // is started.
            CMover mover = entity as CMover;
            if (mover != null)
            {
                mover.StartMoveSingle(m_paths, moveActivity);
            }
        }
    }
}
