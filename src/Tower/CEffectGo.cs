/*
 * Seeks every particle system and animator under an effect's object, inactive children included,
 * to a given time. SetSimulateTime applies the seek at once when m_viewObj exists. Otherwise it
 * wraps _SetSimulateTime and the time in a CViewCmd and hands it to _AddCommand, so the seek is
 * deferred. _SetSimulateTime falls back to m_temObj when there is no view object.
 */
using UnityEngine;

namespace Tower
{
    public class CEffectGo : CGo
    {
        public void SetSimulateTime(float time)
        {
            if (m_viewObj != null)
            {
                _SetSimulateTime(time);
            }
            else
            {
                CViewCmd<float> cmd = CClassCacheManager.New<CViewCmd<float>>();
                cmd.Init(time, _SetSimulateTime);
                _AddCommand(cmd);
            }
        }

        void _SetSimulateTime(float time)
        {
            GameObject obj = m_viewObj == null ? m_temObj : m_viewObj;
            if (obj != null)
            {
                ParticleSystem[] arr = obj.GetComponentsInChildren<ParticleSystem>(true);
                if (arr != null)
                {
                    ParticleSystem sys = null;
                    for (int i = 0, iMax = arr.Length; i < iMax; i++)
                    {
                        sys = arr[i];
                        // A system whose start lifetime is longer than the requested time is
                        // stopped, fast-forwarded to that time and restarted. Otherwise it is
                        // stopped and cleared. For example, startLifetime 2 with time 3 leaves the
                        // system empty.
                        if (sys.startLifetime > time)
                        {
                            sys.Stop();
                            sys.time = time;
                            sys.Simulate(time);
                            sys.Play();
                        }
                        else
                        {
                            sys.Stop();
                            sys.Clear();
                        }
                    }
                }


                Animator[] ArrAni = obj.GetComponentsInChildren<Animator>(true);
                if(ArrAni != null)
                {
                    for (int i = 0, iMax = ArrAni.Length; i < iMax; i++)
                    {
                        // Animator.Update treats time as a delta and advances each animator by
                        // that amount from its current state.
                        ArrAni[i].Update(time);

                    }
                }
            }
        }
    }
}
