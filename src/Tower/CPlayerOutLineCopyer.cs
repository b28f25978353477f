using System;
using System.Collections.Generic;
using Data.Beans;
using UnityEngine;

namespace Tower
{
    /// <summary>
    /// Stand-alone copies of a player's look for statues, UI previews and cutscenes: the body with
    /// its dresses, wings and growth shapes, riding its mount when it has one. The dress rules are
    /// those of CPlayer._RefreshOutline. Each copy gets an id (from 1) that ReturnPlayer takes
    /// back.
    /// </summary>
    public class CPlayerOutLineCopyer
    {
        private static Dictionary<int, CPlayerOutLineCopyer> m_copies = new Dictionary<int, CPlayerOutLineCopyer>();
        private static int m_lastId = 0;

        private CEntityGo m_body;
        private CEntityGo m_mount;
        // dresses, wings and growth shapes hung on the body
        private List<CEntityGo> m_parts = new List<CEntityGo>();
        private Action<CGo> m_callBack;
        private bool m_isUI;
        // loads not answered yet; the callback runs when the last one answers
        private int m_waitNum;

        /// <summary>
        /// Copies a look from its parts: equipment and fashion ids (CPlayer's slot order), wing
        /// and mount t_skin ids, and the magic weapon's t_skin id. rideTempId is the t_ride row
        /// whose temporary model stands in for the mount while it loads. callBack gets the root of
        /// the copy (the mount when riding, else the body) once every part has loaded; with isUI
        /// the whole copy is put on the UI layer first. magicIsHigh false shows the growth shapes
        /// with their light skin models (t_model_skintemp).
        /// </summary>
        public static int CreatePlayer(int profession, int[] equips, int[] fashions, string wing, int ride, bool isUI, Action<CGo> callBack, string rideTempId, bool fightMode, int magicId = -1, bool magicIsHigh = true)
        {
            Dictionary<int, int> grow = new Dictionary<int, int>();
            if (magicId > 0)
            {
                grow.Add((int)CPlayer.EGrowthSytem.SORCERY_WEAPON, magicId);
            }
            return _Create(profession, equips, fashions, wing, ride, rideTempId, grow, isUI, callBack, fightMode, magicIsHigh);
        }

        /// <summary>
        /// Copies the look of a player on screen, with its wings and mount when asked. growParam
        /// gives the growth shapes to show and goes back to the class cache here. Returns -1 when
        /// the entity is not a player.
        /// </summary>
        public static int GetPlayer(int entityId, bool showWing, bool showMount, bool isUI, Action<CGo> callBack, CGrowTypeParam growParam = null, bool fightMode = false)
        {
            Dictionary<int, int> grow = new Dictionary<int, int>();
            if (growParam != null)
            {
                foreach (var kv in growParam.growData)
                {
                    grow[kv.Key] = kv.Value;
                }
                CClassCacheManager.Delete(ref growParam);
            }
            CPlayer player = CEntityManager.GetInstance().GetEntity(entityId) as CPlayer;
            if (player == null)
            {
                Debuger.Err("CPlayerOutLineCopyer.GetPlayer 实体不是玩家", entityId);
                return -1;
            }
            return _Create(player.GetProfession(), player.GetOutLineEquips(), player.GetOutLineFashions(),
                showWing ? player.GetWingsId() : null, showMount ? player.GetMountId() : 0, null, grow, isUI, callBack, fightMode, true);
        }

        /// <summary>
        /// Unloads a copy; with cache false its objects are destroyed instead of pooled.
        /// </summary>
        public static void ReturnPlayer(int id, bool cache = true)
        {
            CPlayerOutLineCopyer copy;
            if (!m_copies.TryGetValue(id, out copy))
            {
                return;
            }
            m_copies.Remove(id);
            copy._Clear(cache);
        }

        private static int _Create(int profession, int[] equips, int[] fashions, string wing, int ride, string rideTempId, Dictionary<int, int> grow, bool isUI, Action<CGo> callBack, bool fightMode, bool magicIsHigh)
        {
            int id = ++m_lastId;
            CPlayerOutLineCopyer copy = new CPlayerOutLineCopyer();
            m_copies.Add(id, copy);
            copy.m_isUI = isUI;
            copy.m_callBack = callBack;
            copy._Build(profession, equips ?? new int[0], fashions ?? new int[0], wing, ride, rideTempId, grow, fightMode, magicIsHigh);
            return id;
        }

        private void _Build(int profession, int[] equips, int[] fashions, string wing, int ride, string rideTempId, Dictionary<int, int> grow, bool fightMode, bool magicIsHigh)
        {
            // One extra wait covers the building itself, so a load answered at once cannot end
            // the wait before every part is asked for.
            m_waitNum = 1;
            m_body = CClassCacheManager.New<CEntityGo>();

            t_dressBean bodyDress;
            Dictionary<string, t_dressBean> pointDress = _ChooseDresses(profession, equips, fashions, grow, fightMode, out bodyDress);
            t_jobBean job = ConfigBean.getBean<t_jobBean, int>(profession);
            string bodyRes = bodyDress != null ? CPlayer.GetProfessionStr(bodyDress.t_dress_model, profession) : null;
            if (string.IsNullOrEmpty(bodyRes) && job != null)
            {
                bodyRes = job.t_model;
            }
            _Load(m_body, bodyRes, job != null ? job.t_model_temp : null);
            if (bodyDress != null && !string.IsNullOrEmpty(bodyDress.t_dress_material))
            {
                m_body.SetMaterial(CPlayer.GetProfessionStr(bodyDress.t_dress_material, profession), CPlayer.GetProfessionStr(bodyDress.t_dress_mat_name, profession));
            }

            foreach (var kv in pointDress)
            {
                CEntityGo go = _AddPart(CPlayer.GetProfessionStr(kv.Value.t_dress_model, profession), null, kv.Key);
                if (!string.IsNullOrEmpty(kv.Value.t_dress_material))
                {
                    go.SetMaterial(CPlayer.GetProfessionStr(kv.Value.t_dress_material, profession), CPlayer.GetProfessionStr(kv.Value.t_dress_mat_name, profession));
                }
            }

            int wingId = 0;
            if (int.TryParse(wing, out wingId) && wingId != 0)
            {
                t_skinBean wingBean = ConfigBean.getBean<t_skinBean, int>(wingId);
                if (wingBean != null)
                {
                    _AddPart(wingBean.t_model, wingBean.t_model_skintemp, wingBean.t_point);
                }
            }

            t_skinBean rideBean = ride != 0 ? ConfigBean.getBean<t_skinBean, int>(ride) : null;

            // Growth shapes as CPlayer.MagicOn hangs them. The magic weapon is worn as a dress
            // (see _ChooseDresses), and activity shapes 1201-1299 are hidden on a mount.
            foreach (var kv in grow)
            {
                if (kv.Key == (int)CPlayer.EGrowthSytem.MAGIC_WEAPON || !_IsShape(kv.Value))
                {
                    continue;
                }
                if (kv.Key == (int)CPlayer.EGrowthSytem.ActivitySkin && rideBean != null && kv.Value > 1200 && kv.Value < 1300)
                {
                    continue;
                }
                t_skinBean skin = ConfigBean.getBean<t_skinBean, int>(kv.Value);
                if (skin == null)
                {
                    continue;
                }
                string point = fightMode && !string.IsNullOrEmpty(skin.t_point_fight) ? skin.t_point_fight : skin.t_point;
                if (magicIsHigh || string.IsNullOrEmpty(skin.t_model_skintemp))
                {
                    _AddPart(skin.t_model, skin.t_model_skintemp, point);
                }
                else
                {
                    _AddPart(skin.t_model_skintemp, null, point);
                }
            }

            if (rideBean != null)
            {
                m_mount = CClassCacheManager.New<CEntityGo>();
                string mountTemp = null;
                if (!string.IsNullOrEmpty(rideTempId))
                {
                    t_rideBean rideTemp = ConfigBean.getBean<t_rideBean, string>(rideTempId);
                    if (rideTemp != null)
                    {
                        mountTemp = rideTemp.t_model_temp;
                    }
                }
                // The body sits exactly on the mount's hang point, as CPlayer._RideOn places it.
                m_body.SetParent(m_mount, rideBean.t_point);
                m_body.SetPosition(Vector3.zero, true);
                m_body.SetRotation(Vector3.zero, true);
                _Load(m_mount, rideBean.t_model, mountTemp);
            }

            _OnLoaded(null);
        }

        /// <summary>
        /// The dresses CPlayer._RefreshOutline would put on: equipment (through t_equip_clothes),
        /// then fashions, then the job's default dresses (or the magic weapon's dress in their
        /// place). bodyDress is the whole-body dress, if any; the rest are keyed by hang point,
        /// a later dress replacing an earlier one on the same point.
        /// </summary>
        private Dictionary<string, t_dressBean> _ChooseDresses(int profession, int[] equips, int[] fashions, Dictionary<int, int> grow, bool fightMode, out t_dressBean bodyDress)
        {
            Dictionary<string, t_dressBean> pointDress = new Dictionary<string, t_dressBean>();
            bodyDress = null;

            int[] ps = new int[0];
            t_jobBean job = ConfigBean.getBean<t_jobBean, int>(profession);
            if (job != null && !string.IsNullOrEmpty(job.t_default_dress))
            {
                string[] dress = job.t_default_dress.Split('+');
                ps = new int[dress.Length];
                for (int i = 0; i < dress.Length; i++)
                    int.TryParse(dress[i], out ps[i]);
            }

            int magicDress = -1;
            int magicShow;
            if (grow.TryGetValue((int)CPlayer.EGrowthSytem.MAGIC_WEAPON, out magicShow) && _IsShape(magicShow))
            {
                t_skinBean skin = ConfigBean.getBean<t_skinBean, int>(magicShow);
                magicDress = skin != null ? skin.t_dressId : 0;
            }

            for (int i = 0, n = equips.Length + fashions.Length + ps.Length; i < n; i++)
            {
                int dressId = 0;
                bool isDefault = false;
                if (i < equips.Length)
                {
                    if (equips[i] <= 0)
                        continue;
                    var equip = ConfigBean.getBean<t_equipBean, int>(equips[i]);
                    if (equip == null)
                        continue;
                    var list = ConfigBean.getAllBean<t_equip_clothesBean>();
                    for (int j = 0; j < list.Count; j++)
                    {
                        var clothes = list[j];
                        if (clothes.t_minlevel <= equip.t_equip_stage && clothes.t_maxlevel >= equip.t_equip_stage && clothes.t_equip == equip.t_equip_part)
                        {
                            dressId = clothes.t_clothesid;
                            break;
                        }
                    }
                }
                else if (i < equips.Length + fashions.Length)
                {
                    int facadeId = fashions[i - equips.Length];
                    if (facadeId <= 0)
                        continue;
                    var fic = ConfigBean.getBean<t_facadeBean, int>(facadeId);
                    if (fic == null)
                        continue;
                    dressId = fic.t_facade_dress;
                }
                else if (magicDress >= 0)
                {
                    dressId = magicDress;
                }
                else
                {
                    isDefault = true;
                    dressId = ps[i - equips.Length - fashions.Length];
                }
                if (dressId <= 0)
                    continue;
                var dressBean = ConfigBean.getBean<t_dressBean, int>(dressId);
                if (dressBean == null || string.IsNullOrEmpty(dressBean.t_dress_model))
                    continue;

                if (string.IsNullOrEmpty(dressBean.t_dress_point) || string.IsNullOrEmpty(dressBean.t_dress_point_fight))
                {
                    // A default whole-body dress never replaces one chosen by equipment or fashion.
                    if (isDefault && bodyDress != null && !string.IsNullOrEmpty(CPlayer.GetProfessionStr(bodyDress.t_dress_model, profession)))
                        continue;
                    bodyDress = dressBean;
                }
                else
                {
                    string[] tp = CPlayer.GetProfessionList(fightMode ? dressBean.t_dress_point_fight : dressBean.t_dress_point, profession);
                    for (int j = 0; j < tp.Length; j++)
                    {
                        // Default dresses only fill points that nothing else took.
                        if (isDefault && pointDress.ContainsKey(tp[j]))
                            continue;
                        pointDress[tp[j]] = dressBean;
                    }
                }
            }
            return pointDress;
        }

        // Ids -1, 0 and -2 show no shape.
        private static bool _IsShape(int showId)
        {
            return showId != -1 && showId != 0 && showId != -2;
        }

        private CEntityGo _AddPart(string res, string temRes, string point)
        {
            CEntityGo go = CClassCacheManager.New<CEntityGo>();
            m_parts.Add(go);
            _Load(go, res, temRes);
            go.SetParent(m_body, point);
            go.SetPosition(Vector3.zero, true);
            return go;
        }

        private void _Load(CEntityGo go, string res, string temRes)
        {
            ++m_waitNum;
            go.SetLoadedCallBack(_OnLoaded);
            // A load that cannot start never answers, so it stops waiting here.
            if (!go.Load(res, temRes))
            {
                _OnLoaded(go);
            }
        }

        private void _OnLoaded(CGo go)
        {
            if (--m_waitNum > 0 || m_callBack == null)
            {
                return;
            }
            CGo root = m_mount != null ? m_mount : m_body;
            GameObject obj = root.GetRealObj();
            if (m_isUI && obj != null)
            {
                obj.AddComponent<ZUILayer>().Layer = "UI";
            }
            Action<CGo> callBack = m_callBack;
            m_callBack = null;
            callBack(root);
        }

        private void _Clear(bool cache)
        {
            m_callBack = null;
            // Parts go before the body and the body before the mount, so no object is unloaded
            // while a child still hangs on it.
            for (int i = 0; i < m_parts.Count; i++)
            {
                CEntityGo go = m_parts[i];
                go.Unload(cache);
                CClassCacheManager.Delete(ref go);
            }
            m_parts.Clear();
            m_body.Unload(cache);
            CClassCacheManager.Delete(ref m_body);
            if (m_mount != null)
            {
                m_mount.Unload(cache);
                CClassCacheManager.Delete(ref m_mount);
            }
        }
    }
}
