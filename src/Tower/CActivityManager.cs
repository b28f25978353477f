/*
 * Runs an entity's activities as a first-in, first-out queue, and only the front activity is
 * updated on each tick. Activities are started as soon as they are queued. When the front one
 * finishes, it is stopped, passed to CClassCacheManager.Delete and removed, and the next one is
 * updated with the same dt in the same call. The execute methods cancel whatever is queued, append
 * the new work, and tick once at zero time if the queue had been empty. UpdateForward lets a
 * caller advance the queue by a long span in fixed-size steps.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Tower
{
    // ActivityManager 行为的管理器
    public class CActivityManager : IClassCache
    {
        /// <summary>
        /// Largest step, in seconds, that UpdateForward passes to Update.
        /// </summary>
        const float deltaForwardTime = 0.1f;

        /// <summary>
        /// The front element is the running activity; entries behind it wait until every earlier
        /// one reports ActivityIsOver.
        /// </summary>
        List<CActivity> m_activityList = new List<CActivity>();
        CEntity m_entity;

        public CActivityManager() { }

        /// <summary>
        /// Binds the owning entity from a CEntityInitParam and clears any activities still in the
        /// list, so the manager starts empty.
        /// </summary>
        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
            StaticParam.CEntityInitParam initParam = param as StaticParam.CEntityInitParam;
            m_entity = initParam.m_entity;
            m_activityList.Clear();
        }

        public void UpdateForward(float time)
        {
            if(time <= 0)
            {
                return;
            }

            float delta = time;

            // Cuts time into 0.1 s steps: for time 0.25 it calls Update(0.1), Update(0.1), then
            // Update(0.05); delta is then about -0.05 and the loop exits. Zero or negative time
            // returns before any update.
            while (true)
            {
                if (delta > deltaForwardTime)
                {
                    Update(deltaForwardTime);
                }
                else
                {
                    Update(delta);
                }

                delta -= deltaForwardTime;

                if(delta <= 0)
                {
                    // After the last step, a front activity that is a CSubActivity is told its
                    // time changed, once per UpdateForward call rather than once per step.
                    if(m_activityList.Count > 0)
                    {
                        CSubActivity subActivity = m_activityList[0] as CSubActivity;
                        if(subActivity != null)
                        {
                            subActivity.ActivityTimeChanged();
                        }
                    }

                    break;
                }
            }
        }

        public bool IsEmpty()
        {
            return m_activityList.Count == 0;
        }

        // 更新行为队列中的行为
        // 返回：0表示没有剩余行为，1表示有剩余行为.
        public int Update(float dt)
        {
            CActivity _activity = null;
            while (m_activityList.Count > 0)
            {
                _activity = m_activityList[0];
                if (_activity != null)
                {
                    // One call can finish several activities: each finished front entry is
                    // removed, and the loop updates the new front with the same dt.
                    _activity.Update(dt);
                    if (!_activity.ActivityIsOver())
                    {
                        return 1;
                    }
                    else
                    {
                        // Stop is called before the instance goes back to the class cache and
                        // before removal, so the activity is still in the list while it cleans up.
                        m_activityList[0].Stop();
                        CClassCacheManager.Delete(ref _activity);
                        m_activityList.RemoveAt(0);
                    }
                }
                else
                {
                    // Null entries are dropped with an error instead of stalling the queue.
                    Debuger.Err("CActivityManager.log CActivityManager:Update 中获得当前行为为空");
                    m_activityList.RemoveAt(0);
                }
            }
            return 0;
        }

        public void ExcuteSingleActivity(CActivity activity)
        {
            // The count is taken before cancelling because CancelAllActivity does not remove
            // entries; cancelled activities leave the list only when Update finds them over.
            int lastCount = m_activityList.Count;
            CancelAllActivity();
            InsertSingleActivity(activity);

            if (lastCount == 0)
            {
                // When nothing was running, this zero-time tick updates the new activity at once
                // instead of waiting for the next update.
                Update(0);
            }
        }

        private void InsertSingleActivity(CActivity activity)
        {
            if (activity == null)
            {
                Debuger.Log("行为管理器中添加空的行为!");
                return;
            }

            m_activityList.Add(activity);
            activity.Start();
        }

        public void ExcuteActivity(params CActivity[] activitys)
        {
            int lastCount = m_activityList.Count;
            CancelAllActivity();
            InsertActivity(activitys);

            if (lastCount == 0)
            {
                Update(0);
            }
        }

        public CActivity GetFirstActivity()
        {
            if(m_activityList.Count == 0)
            {
                return null;
            }
            else
            {
                return m_activityList[0];
            }
        }

        /// <summary>
        /// Stops and removes the front activity without passing it to CClassCacheManager.Delete,
        /// unlike Update, so the returned instance stays with the caller.
        /// </summary>
        public CActivity PopActivity()
        {
            if (m_activityList.Count == 0)
            {
                return null;
            }

            CActivity activity = m_activityList[0];
            activity.Stop();
            m_activityList.RemoveAt(0);
            return activity;
        }

        // 取消所有行为
        public bool CancelAllActivity()
        {
            for (int i = 0; i < m_activityList.Count; i++)
            {
                m_activityList[i].CancelActivity();
            }
            return true;
        }

        // 向行为队列中插入行为
        public bool InsertActivity(params CActivity[] activitys)
        {
            if (activitys == null)
            {
                return false;
            }

            for (int i = 0; i < activitys.Length; i++)
            {
                CActivity _activity = activitys[i];
                // A null element stops the loop: elements after it are neither queued nor started,
                // yet the method still returns true.
                if (_activity == null)
                {
                    Debuger.Err("activity is nil." + i);
                    break;
                }
                m_activityList.Add(_activity);
                _activity.Start();
            }
            return true;
        }

        void _CheckActivities()
        {
        }

        /// <summary>
        /// 取得当前队列中对应类型的行为
        /// </summary>
        public CActivity GetActitvity(CActivity.EActivityType _type)
        {
            // Searches from the front and returns the first queued activity of the given type, or
            // null.
            int _count = m_activityList.Count;
            for (int i = 0; i < _count; i++)
            {
                CActivity _activity = m_activityList[i];
                if (_activity.GetActivityType() == _type)
                {
                    return _activity;
                }
            }
            return null;
        }
    }
}
