/*
 * Shows a statue as a copy of a player model built from JSON data, with a name window above it.
 * InitInstance reads one JSON string from the shared stream and fills the name, guild, job, gear,
 * fashion, ride and artifact fields. EnterMap asks CPlayerOutLineCopyer to build the model and
 * receives it through the _Go callback, which places, rotates and scales it, finds the HP anchor
 * and opens the name window. GetHpPosition finds that anchor later if the callback could not.
 * LeaveMap closes the window and hands the model back using the id EnterMap stored.
 */
using UnityEngine;
using System;
using Data.Beans;

namespace Tower
{
    public class CStatue : CEntity
    {
        private string m_statueName;
        private string m_gangName;
        private int m_profession;
        private int m_vip;
        private string m_wing;
        private string m_rideTempId;
        private int[] m_equip;
        private int[] m_fashion;
        private int m_magicId = -1;
        private Vector3 m_hpPos;
        private GameObject m_playGo;
        private CGo m_obj;
        private int m_playerId;
        /// <summary>
        /// Pooled window parameter, taken from the class cache in FakeCtr and returned in FakeDtr,
        /// so _CreateHangPointWnd only works between those calls.
        /// </summary>
        private CNPCHangPointParam p;
        private int m_ride;
        private int m_title;
        private float m_scale;

        public CStatue()
        {

        }



        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);

            p = CClassCacheManager.New<CNPCHangPointParam>();
        }

        public override void FakeDtr()
        {
            base.FakeDtr();

            CClassCacheManager.Delete(p);
        }

        public override bool InitInstance(object data)
        {
            base.InitInstance(data);

            // Reads one string from the stream's current position; if parsing does not give a JSON
            // object, the fields keep their values and true is still returned.
            string json = BinaryStreamReader.Singleton.ReadString();

            var root = SimpleJSON.JSON.Parse(json) as SimpleJSON.JSONClass;
            if (root != null)
            {
                m_statueName = root["name"].Value;
                m_gangName = root["guildName"].Value;
                m_profession = root["job"].AsInt;
                m_wing = root["wing"].Value;
                m_ride = root["ride"].AsInt;
                m_title = root["title"].AsInt;
                m_vip = root["vipLevel"].AsInt; ;
                m_rideTempId = root["rideTempId"].Value;
                m_magicId = root["artifactId"].AsInt;

                // Each element is an object whose "value" is the id kept, e.g.
                // [{"value":101},{"value":202}] gives m_equip = {101, 202}; when AsArray gives
                // null, m_equip is not touched.
                var equip = root["equip"].AsArray;
                if (equip != null)
                {
                    m_equip = new int[equip.Count];

                    for (int i = 0; i < equip.Count; ++i)
                    {
                        m_equip[i] = equip[i]["value"].AsInt;
                    }


                }

                var fashion = root["fashion"].AsArray;
                if (fashion != null)
                {
                    m_fashion = new int[fashion.Count];

                    for (int i = 0; i < fashion.Count; ++i)
                    {
                        m_fashion[i] = fashion[i]["value"].AsInt;
                    }
                }
            }

            return true;
        }

        public override void EnterMap()
        {
            m_obj = null;
            // The returned id is kept for ReturnPlayer in LeaveMap; the model itself arrives later
            // through _Go, the only place m_obj is set again after being cleared above.
            m_playerId = CPlayerOutLineCopyer.CreatePlayer(m_profession, m_equip, m_fashion, m_wing, m_ride, false, this._Go, m_rideTempId, false, m_magicId, true);

        }

        public override void SetShowMode(bool value)
        {
            IsShowMode = value;
        }

        private void _Go(CGo obj)
        {
            m_obj = obj;

            if (m_obj == null)
            {
                return;
            } 

            m_playGo = m_obj.GetRealObj();
            if (m_playGo == null)
            {
                return;
            }

            var ps = m_playGo.AddComponent<ParticleSystemScaler>();

            var trans = m_playGo.transform;
            trans.localPosition = GetPosition();
            // Global config 10268 holds three integers joined by '+', e.g. "0+180+0" gives
            // Euler(0, 180, 0); int.Parse throws if a part is not an integer.
            var at = ConfigBean.getBean<t_globalBean, int>(10268).t_string_param;
            string[] rot = at.Split('+');
            trans.localRotation = Quaternion.Euler(new Vector3(int.Parse(rot[0]), int.Parse(rot[1]), int.Parse(rot[2])));
            // Config 10230 is a percentage: 150 gives 1.5, applied to the particle scaler only.
            m_scale = ConfigBean.getBean<t_globalBean, int>(10230).t_int_param / 100.0f;
            ps.scale = m_scale;

            // With a ride, the anchor sits under the mount: the ride's skin entry names the mount
            // hang point, its first child is taken, and that child's "HPPos" world position is
            // stored.
            if (m_ride != 0)
            {
                string hangPoint = ConfigBean.getBean<t_skinBean, int>(m_ride).t_point;
                Transform mount = trans.Find(hangPoint).GetChild(0);
                if (mount != null)
                {
                    m_hpPos = mount.Find("HPPos").position;
                }
            }
            else
            {
                string hangPoint = "HPPos";
                m_hpPos = m_obj.GetPosition(hangPoint);
            }

            _CreateHangPointWnd();
        }

        public Vector3 GetHpPosition()
        {
            // Vector3.zero means the anchor is still unknown, so the lookup from _Go is repeated
            // with guards for a missing skin entry or model; an anchor exactly at the origin is
            // looked up on every call.
            if (m_hpPos == Vector3.zero)
            {
                if (m_ride != 0)
                {
                    t_skinBean rideData = ConfigBean.getBean<t_skinBean, int>(m_ride);
                    if (rideData == null)
                    {//防空！！
                        return m_hpPos;
                    }

                    string hangPoint = rideData.t_point;
                    if (m_playGo == null)
                    {
                        return m_hpPos;
                    }
                    var trans = m_playGo.transform;
                    Transform mount = trans.Find(hangPoint).GetChild(0);
                    if (mount != null)
                    {
                        m_hpPos = mount.Find("HPPos").position;
                    }
                }
                else
                {
                    string hangPoint = "HPPos";
                    if (m_obj != null)
                    {
                        m_hpPos = m_obj.GetPosition(hangPoint);
                    }
                }
            }

            return m_hpPos;
        }

        public override void LeaveMap()
        {
            // The window is removed before base.LeaveMap, and the model is handed back last by the
            // EnterMap id.
            _RemoveHangPointWnd();

            base.LeaveMap();

            CPlayerOutLineCopyer.ReturnPlayer(m_playerId);
        }

        private void _CreateHangPointWnd()
        {
            p.scriptName = "NPC/NPCNameWnd";
            p.wndName = "Wnd_hangPoint";
            p.flag = false;
            p.obj = this;
            p.npcName = m_statueName;
            p.bangName = "【帮】" + m_gangName;
            p.title = m_title;
            p.vip = m_vip;

            LuaBrigde.GetInstance().OpenWindow("NPC/NPCNameWnd", "Wnd_hangPoint", p);
        }

        private void _RemoveHangPointWnd()
        {
            GetEventDispatcher().DispatchEvent(EEventID.RemoveEntity);
        }
    }
}
