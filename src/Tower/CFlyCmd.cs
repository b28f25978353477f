/*
 * Moves an entity along a path as a jump or a fly activity. Callers set the path, the time in
 * milliseconds and a template id before the command runs. CanRunCmd allows it with no activity,
 * while idle, or during a jump that has not yet doubled. RunCmd pops the current activity; if that
 * is not a CFlyActivity, it builds one through the shared FlyCmdParam and starts it on a CMover.
 * If it is an undoubled jump, the jump is doubled along the new path and run again.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// CActivityCmd的一个具体命令- CFlyCmd
/// 第一段冲刺移动
/// 第二段技能命中：攻击者击飞操作
/// </summary>

namespace Tower
{
    public class CFlyCmd : CActivityCmd
    {
        //移动路径
        List<Vector3> m_paths;
        //移动所需时间
        float m_flyTime;
        int m_boardTmpId;

        /// <summary>
        /// 构造函数
        /// </summary>
        public CFlyCmd()
        {
        }

        /// <summary>
        /// On reuse from the pool, only the stored path is emptied; fly time and template id keep
        /// old values until the setters run again.
        /// </summary>
        public override void FakeCtr(IParam param)
        {
            /*缓存初始化入口，类似于构造函数*/
            //初始化的变量
            if (m_paths != null)
            {
                m_paths.Clear();
            }
        }

        /// <summary>
        /// 设置移动路径
        /// </summary>
        /// <param name="vec"></param>
        public void SetPath(List<Vector3> vec)
        {
            m_paths = vec;
        }

        /// <summary>
        /// 设置时间
        /// </summary>
        /// <param name="time"></param>
        public void SetFlyTime(int time)
        {
            // Milliseconds to seconds, e.g. 1500 becomes 1.5.
            m_flyTime = time / 1000.0f;
        }

        /// <summary>
        /// 设置击飞动作id
        /// </summary>
        /// <param name="id"></param>
        public void SetTempleteID(int id)
        {
            m_boardTmpId = id;
        }

        /// <summary>
        /// 检查是否能够额执行命令
        /// </summary>
        /// <param name="activity"></param>
        /// <returns></returns>
        public override bool CanRunCmd(CActivity activity)
        {
            JumpActivity tempjump = activity as JumpActivity;
            return activity == null ||
                activity is CIdleActivity ||
                (tempjump != null && !tempjump.Doubled);
        }

        /// <summary>
        /// 执行命令
        /// </summary>
        public override void RunCmd(CEntity entity)
        {
            CActivityManager acManager = entity.GetActivityMgr();
            CActivity nowActivity = acManager.PopActivity();
            /*
             * 如果当前的Activity完成，一直在IdleActivity中
             * 移动控制类型的命令 RunCmd 的时候，
             * 都要先行从 当前的 ActivityMgr 中将Idle取出来
             * 
             * 所以，在Activity的第一个分支里面，
             * 这个时候，拿到的nowActivity，必然是IdleAccticity
             * 
             * 
             * 然后再行判断nowActivity是不是IdleActivity
             * 1. 如果当前Activity是IdleActivity：
             *      ->这种情况下没有正在执行的Activity，只要创建一个新的CFlyActivity就可以
             * 2. 如果当前Activity不是IdleActivity：
             *      ->比如说在持续读条技能过程中： CFlyActivity
             *      ->那么只需要将jump的速度修改就可以了，不用重新生成Activity
             */
            CFlyActivity tempAc = nowActivity as CFlyActivity;
            var attacker = entity as CMover;

            // JumpActivity can be stored in a CFlyActivity variable, so it derives from it; a
            // running jump therefore takes the else branch.
            if (tempAc == null)//隶属于1
            {
                //1
                StaticParam.FlyCmdParam.entity = entity;
                StaticParam.FlyCmdParam.templeteID = m_boardTmpId;
                // A template id of -1 makes a plain JumpActivity; any other id makes a
                // CFlyActivity with that template.
                if (m_boardTmpId == -1)
                {
                    tempAc = CClassCacheManager.New<JumpActivity>(StaticParam.FlyCmdParam);
                }
                else
                {
                    tempAc = CClassCacheManager.New<CFlyActivity>(StaticParam.FlyCmdParam);
                }

                StaticParam.FlyCmdParam.time = m_flyTime;
                if (attacker != null)
                {
                    // Only a CMover starts the flight along m_paths.
                    attacker.StartFly(m_paths, tempAc);
                }
            }
            else//隶属于2
            {
                JumpActivity jumpActivity = nowActivity as JumpActivity;
                // A jump that has already doubled, or a non-jump fly activity, is left as it is.
                if (jumpActivity != null && !jumpActivity.Doubled)
                {
                    //从头开始执行
                    jumpActivity.DoubleJump(m_paths);
                    acManager.ExcuteSingleActivity(jumpActivity);
                }
            }
        }
    }
}
