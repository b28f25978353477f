/*
 * A lazily created singleton of chat helpers. It maps channels to display names, background
 * sprites and room ids, and sets bubble, head-fashion, avatar and level images. It also turns
 * '+'-separated click payloads from chat text into movement, item, window, team, red-envelope or
 * Lua actions. Finally, it counts consecutive similar outgoing messages so it can warn and then
 * request a silence. Init reads the warning and ban thresholds and a character count from global
 * config once, at creation. Most lookup tables are built from config on first use and reused
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Tower;
using System.Text;
using Data.Beans;
using Debugger;

public class ChatExtend
{
    private static ChatExtend instance;

    /// <summary>
    /// Maps a map id to a UI window id. It is parsed from a global config entry on the first
    /// position click and kept for later clicks.
    /// </summary>
    private Dictionary<int, int> mapUi;

    public static ChatExtend GetInstance()
    {
        if (instance == null)
        {
            instance = new ChatExtend();
            // Init runs immediately after construction, so the spam thresholds and character count
            // are loaded before any caller can reach CheckSpam.
            instance.Init();
        }
        return instance;
    }

    /// <summary>
    /// Holds the run of consecutive matching messages. The list is static, so the run survives
    /// independently of the instance field.
    /// </summary>
    private static List<string> s_spamList = new List<string>();

    private void Init()
    {      
        t_globalBean warningNum = ConfigBean.getBean<t_globalBean, int>(16640);
        if (warningNum != null)
        {
            // The value is expected as "warning+banned", e.g. "4+5". A string that does not split
            // into exactly two parts leaves the defaults of 4 and 5, and int.Parse throws on
            // non-numeric parts.
            string[] strArr = warningNum.t_string_param.Split('+');
            if (strArr.Length == 2)
            {
                m_warningNum = int.Parse(strArr[0]);
                m_bannedNum = int.Parse(strArr[1]);
            }
        }
        t_globalBean charNum = ConfigBean.getBean<t_globalBean, int>(16641);
        if (charNum != null)
        {
            // CheckSpam uses this length to choose between an exact string comparison and
            // ChatTools.CompareChaNum.
            m_charNum = charNum.t_int_param;
        }
    }

    /// <summary>
    /// The character that CalculatePlaceholder repeats to reserve horizontal space in text.
    /// </summary>
    private char replaceChar = 'i';

    public string GetChanneName(EChannelType type)
    {

        // Built once on the first call. A channel whose language entry is missing gets no
        // dictionary entry, so later lookups for it return an empty string.
        if (m_ChannelName == null)
        {
            m_ChannelName = new Dictionary<EChannelType, string>(10);
            t_languageBean languageBean = ConfigBean.getBean<t_languageBean, int>(114006);
            if (languageBean != null)
                m_ChannelName.Add(EChannelType.Scene, languageBean.t_content);
            languageBean = ConfigBean.getBean<t_languageBean, int>(114007);
            if (languageBean != null)
                m_ChannelName.Add(EChannelType.World, languageBean.t_content);
            languageBean = ConfigBean.getBean<t_languageBean, int>(114008);
            if (languageBean != null)
                m_ChannelName.Add(EChannelType.System, languageBean.t_content);
            languageBean = ConfigBean.getBean<t_languageBean, int>(114009);
            if (languageBean != null)
                m_ChannelName.Add(EChannelType.Team, languageBean.t_content);
            languageBean = ConfigBean.getBean<t_languageBean, int>(114010);
            if (languageBean != null)
                m_ChannelName.Add(EChannelType.Trumpet, languageBean.t_content);
            languageBean = ConfigBean.getBean<t_languageBean, int>(114011);
            if (languageBean != null)
                m_ChannelName.Add(EChannelType.PrivateChat, languageBean.t_content);
            languageBean = ConfigBean.getBean<t_languageBean, int>(114012);
            if (languageBean != null)
                m_ChannelName.Add(EChannelType.Party, languageBean.t_content);
            languageBean = ConfigBean.getBean<t_languageBean, int>(114048);
            if (languageBean != null)
                m_ChannelName.Add(EChannelType.Anchor, languageBean.t_content);

        }
        string name;
        // Channels without an entry, including any not added above, yield an empty string rather
        // than null.
        return m_ChannelName.TryGetValue(type, out name) ? name : "";
    }
    private Dictionary<EChannelType, string> m_channeRoomMap;

    private Dictionary<int, string> m_bubbleIcon;
    private Dictionary<int, string> m_headfashion;
    private Dictionary<EChannelType, string> m_ChannelName;

    /// <summary>
    /// Defaults used when the global config entry is missing or malformed.
    /// </summary>
    private int m_warningNum = 4, m_bannedNum = 5;
    public void ShowMsgBgImg(Image imgBg, EChannelType channelType)
    {
        // Every sprite comes from the same atlas. Channel values without a case, such as Anchor,
        // leave the image as it was.
        switch (channelType)
        {
            case EChannelType.System:
                LuaUITools.SetImageSprite(imgBg, "ui_wor_lt_007", "UI_Sgp_zjm", false, false, false);
                break;
            case EChannelType.World:
                LuaUITools.SetImageSprite(imgBg, "ui_wor_lt_006", "UI_Sgp_zjm", false, false, false);
                break;
            case EChannelType.Party:
                LuaUITools.SetImageSprite(imgBg, "ui_wor_lt_001", "UI_Sgp_zjm", false, false, false);
                break;
            case EChannelType.Team:
                LuaUITools.SetImageSprite(imgBg, "ui_wor_lt_003", "UI_Sgp_zjm", false, false, false);
                break;
            case EChannelType.Trumpet:
                LuaUITools.SetImageSprite(imgBg, "ui_wor_lt_002", "UI_Sgp_zjm", false, false, false);
                break;
            case EChannelType.PrivateChat:
                LuaUITools.SetImageSprite(imgBg, "ui_main_chat_miliao", "UI_Sgp_zjm", false, false, false);
                break;
            case EChannelType.Scene:
                LuaUITools.SetImageSprite(imgBg, "ui_wor_lt_005", "UI_Sgp_zjm", false, false, false);
                break;
            case EChannelType.ZuDui:
                LuaUITools.SetImageSprite(imgBg, "ui_wor_lt_004", "UI_Sgp_zjm", false, false, false);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// The atlas and icon come from the facade row read when a cache is first built. Both
    /// SetBubbleIcon and SetHeadFashion overwrite them, so the atlas used by either method is
    /// whichever was set most recently.
    /// </summary>
    private string m_chatBubbleAtlasName = string.Empty;
    private string m_chatPlayIcon = string.Empty;
    public void SetBubbleIcon(Image image, int type)
    {
        // On the first call with a real type, this builds an id-to-icon map from all facade rows,
        // with the first row winning on duplicate ids. It takes the atlas from this type's row. A
        // -1 type before the map exists returns without touching the image.
        if (m_bubbleIcon == null)
        {
            if (type == -1)
            {
                return;
            }
            List<t_facadeBean> beanDatas = ConfigBean.getAllBean<t_facadeBean>();
            m_bubbleIcon = new Dictionary<int, string>();
            for (int i = 0; i < beanDatas.Count; i++)
            {
                if (!m_bubbleIcon.ContainsKey(beanDatas[i].t_facade_id))
                {
                    m_bubbleIcon.Add(beanDatas[i].t_facade_id, beanDatas[i].t_icon);
                }
            }
            t_facadeBean data = ConfigBean.getBean<t_facadeBean, int>(type);
            if (data != null)
            {
                m_chatBubbleAtlasName = data.t_atlas;
                m_chatPlayIcon = data.t_icon;
                // Sets the sprite here during the first build, and then again below from the map
                // with the same atlas.
                LuaUITools.SetImageSprite(image, m_chatPlayIcon, m_chatBubbleAtlasName, false, false, false);

            }
        }
        // Once the map exists, -1 or any id not in the facade table logs an error and leaves the
        // image unchanged.
        if (m_bubbleIcon.ContainsKey(type))
        {
            LuaUITools.SetImageSprite(image, m_bubbleIcon[type], m_chatBubbleAtlasName, false, false, false);
        }
        else
        {
            Debug.LogError("聊天气泡类型不存在" + type);
        }
    }

    /// <summary>
    /// Uses the same lazy build as SetBubbleIcon but keeps its own map, and it also activates the
    /// image's GameObject. An unknown id logs an error and leaves the image's active state
    /// unchanged.
    /// </summary>
    public void SetHeadFashion(Image image, int type)
    {
        if (m_headfashion == null)
        {
            if (type == -1)
            {
                return;
            }
            List<t_facadeBean> beanDatas = ConfigBean.getAllBean<t_facadeBean>();
            m_headfashion = new Dictionary<int, string>();
            for (int i = 0; i < beanDatas.Count; i++)
            {
                if (!m_headfashion.ContainsKey(beanDatas[i].t_facade_id))
                {
                    m_headfashion.Add(beanDatas[i].t_facade_id, beanDatas[i].t_icon);
                }
            }
            t_facadeBean data = ConfigBean.getBean<t_facadeBean, int>(type);
            if (data != null)
            {
                m_chatBubbleAtlasName = data.t_atlas;
                m_chatPlayIcon = data.t_icon;
                LuaUITools.SetImageSprite(image, m_chatPlayIcon, m_chatBubbleAtlasName, false, false, false);
                image.gameObject.SetActive(true);
            }
        }
        if (m_headfashion.ContainsKey(type))
        {
            image.gameObject.SetActive(true);
            LuaUITools.SetImageSprite(image, m_headfashion[type], m_chatBubbleAtlasName, false, false, false);
        }
        else
        {
            Debug.LogError("聊天气泡类型不存在" + type);
        }
    }
    //点击文本触发的事件
    public void OnClikeText(string data)
    {
        //跳转类型|跳转数据|跳转参数
        if (string.IsNullOrEmpty(data))
        {
            return;
        }
        // The first field is an integer action type. For example, "1+1001+10.5+0+20+2" asks to
        // move to (10.5, 0, 20) on map 1001. A non-integer first field returns without doing
        // anything.
        string[] names = data.Split('+');
        int type;
        if (!int.TryParse(names[0], out type))
        {
            return;
        }
        if (type == 1)
        {
            //跳转类型|地图id|x|y|z
            int id, channel;
            float x, y, z;
            // Needs at least six fields. The last one is parsed only as a validity check and is
            // not used afterwards. float.TryParse here uses the current culture.
            if (names.Length < 6
                || !int.TryParse(names[1], out id)
                || !float.TryParse(names[2], out x)
                || !float.TryParse(names[3], out y)
                || !float.TryParse(names[4], out z)
                || !int.TryParse(names[5], out channel))
            {
                return;
            }
            Vector3 targetPos = new Vector3(x, y, z);
            // Entries are "mapId+uiId" pairs separated by ';'. Pieces that do not split into two
            // parts are skipped. int.Parse throws on non-numbers, and a repeated map id makes Add
            // throw.
            if (mapUi == null)
            {
                mapUi = new Dictionary<int, int>();
                t_globalBean mapUiBean = ConfigBean.getBean<t_globalBean, int>(19091);
                if (mapUiBean != null && mapUiBean.t_string_param != null)
                {
                    string[] d_map_ui = mapUiBean.t_string_param.Split(';');
                    //cross_map_fuben_id”和“ui_id”通过“+”写成字符串，记录ui与副本的对应关系，以“;”分隔；
                    if (d_map_ui != null)
                    {
                        for (int i = 0; i < d_map_ui.Length; i++)
                        {
                            string d_str = d_map_ui[i];
                            if (d_str == null)
                            {
                                continue;
                            }
                            string[] d_dd_map_ui = d_str.Split('+');
                            if (d_dd_map_ui == null || d_dd_map_ui.Length != 2)
                            {
                                continue;
                            }
                            mapUi.Add(int.Parse(d_dd_map_ui[0]), int.Parse(d_dd_map_ui[1]));
                        }
                    }
                }
            }
            // On the current map, this dispatches a local move with the transport effect. For a
            // map listed in mapUi, it opens that window instead. Otherwise it starts a cross-map
            // move, unless the target or current map has t_use_transmission 2, in which case it
            // shows a tip and stops.
            if (id == CMap.GetInstance().GetMapID())
            {
                // The move parameter is taken from the class cache pool rather than constructed
                // directly.
                CAIMoveParam para1 = CClassCacheManager.New<CAIMoveParam>();
                para1.evtId = EEventID.InputMoveEvent;
                para1.moveType = 1;
                para1.targetPos = targetPos;
                para1.doOffset = false;
                para1.showTranfor = true;
                Global.g_eventDispatcher.DispatchEvent(EEventID.InputMoveEvent, para1);
            }
            else if (mapUi.ContainsKey(id))
            {
                LuaBrigde.GetInstance().OpenSpecifiedWindow(mapUi[id]);
            }
            else
            {
                t_mapBean targetMapBean = ConfigBean.getBean<t_mapBean, int>(id);
                if (targetMapBean == null)
                {
                    return;
                }
                if (targetMapBean.t_use_transmission == 2 || ConfigBean.getBean<t_mapBean, int>(CMap.GetInstance().GetMapID()).t_use_transmission == 2)
                {
                    LuaBrigde.GetInstance().ShowTip(2, ConfigBean.getBean<t_languageBean, int>(102005).t_content);
                    return;
                }
                // Reuses a shared static parameter object, overwriting its fields before each
                // dispatch.
                CAICMMParam para1 = LuaParam.RoleCrossMapMoveParam;
                para1.mapId = id;
                para1.pos = targetPos;
                para1.doOffset = false;
                para1.evtId = EEventID.InputCrossMapMoveEvent;
                Global.g_eventDispatcher.DispatchEvent(EEventID.InputCrossMapMoveEvent, para1);
            }
        }
        else if (type == 2)
        {
            double propType, propId;
            // Needs at least four fields: action type, item type, item id, and the item's instance
            // text.
            if (names.Length < 4 || !double.TryParse(names[1], out propType) || !double.TryParse(names[2], out propId))
            {
                return;
            }
            StaticParam.sChatPropsParam.m_type = propType;
            StaticParam.sChatPropsParam.m_id = propId;
            // Rewrites every "m_num":N in the instance text to "m_num":1, e.g. "m_num":25 becomes
            // "m_num":1.
            string s = Regex.Replace(names[3], @"""m_num"":\d+", @"""m_num"":" + 1);
            StaticParam.sChatPropsParam.m_instance = s;
            Global.g_eventDispatcher.DispatchEvent(EEventID.OpenProps, StaticParam.sChatPropsParam);
        }
        else if (type == 3)
        {
            // Only the exact form "3+windowId" opens a window; three or more fields are ignored.
            if (names.Length >= 3)
            {
                return;
            }
            int windowId;
            if (names.Length < 2 || !int.TryParse(names[1], out windowId))
            {
                return;
            }
            LuaBrigde.GetInstance().OpenSpecifiedWindow(windowId);
        }
        else if (type == 4)
        {
            if (names.Length < 2)
            {
                Debuger.Wrn("队伍id不存在");
                return;
            }
            // The team id is passed on as the raw string field without parsing.
            ChatService.GetInstance().ReqJoinTeam(names[1]);
        }
        else if (type == 5)
        {
            if (names.Length < 2)
            {
                return;
            }
            LuaBrigde.GetInstance().ReqApplyJoin(names[1]);
        }
        else if (type == 6)
        {
            if (names.Length < 2)
            {
                return;
            }
            LuaBrigde.GetInstance().ReqGrabRedEnvelope(names[1]);
        }
        else if (type != 7)
        {
            LuaBrigde.GetInstance().CallLua("CallClickToGo", data);
            Debuger.Wrn("Lua前往");
        }
    }

    public void SetTextCanClick(CanvasGroup group, bool isTrue)
    {
        // The three flags are toggled together, so a disabled group neither takes clicks nor
        // blocks raycasts, and it follows parent groups again.
        group.interactable = isTrue;
        group.blocksRaycasts = isTrue;
        group.ignoreParentGroups = isTrue;
    }

    private bool m_isSpeak;

    /// <summary>
    /// Re-checks the microphone on every call rather than caching the result.
    /// </summary>
    public bool GetIsSpeak()
    {
        CheckPermissions();
        return m_isSpeak;
    }

    private void CheckPermissions()
    {
        // Requires both user authorization and at least one device. The device name is only
        // written on success, so GetDeviceName keeps the last found name even after m_isSpeak
        // becomes false.
        if(Application.HasUserAuthorization(UserAuthorization.Microphone) && Microphone.devices.Length > 0)
        {
            m_deviceName = Microphone.devices[0];
            m_isSpeak = true;
        }
        else
        {
            m_isSpeak = false;
        }
    }

    private string m_deviceName = string.Empty;
    public string GetDeviceName()
    {
        return m_deviceName;
    }

    public enum TxtePosSelect
    {
        ownerTxtPos = 1,
        passiveTxtPos = 2,
    }

    public void SetDefaultBubbleIcon(Image image, TxtePosSelect type)
    {
        SetDefaultBubbleIcon(image, (int)type);
    }

    /// <summary>
    /// Type 1 reads the own-message config entry; any other value reads the other-message entry.
    /// Values are "atlas+sprite", with a built-in fallback. A configured value without '+' makes
    /// data[1] throw.
    /// </summary>
    public void SetDefaultBubbleIcon(Image image, int type)
    {
        if (type == 1)
        {
            t_globalBean selfIcon = ConfigBean.getBean<t_globalBean, int>(19035);
            string text = "UI_SG_zjm_liaotian+ui_border_liaotian_002";
            if (selfIcon != null)
            {
                text = selfIcon.t_string_param;
            }
            string[] data = text.Split('+');
            LuaUITools.SetImageSprite(image, data[1], data[0], true, true);
        }
        else
        {
            t_globalBean otherIcon = ConfigBean.getBean<t_globalBean, int>(19036);
            string text = "UI_SG_zjm_liaotian+ui_border_liaotian_002";
            if (otherIcon != null)
            {
                text = otherIcon.t_string_param;
            }
            string[] data = text.Split('+');
            LuaUITools.SetImageSprite(image, data[1], data[0], true, true);
        }
    }

    /// <summary>
    /// 计算占位符
    /// </summary>
    /// <param name="leng">占位符要达到的长度</param>
    /// <param name="pixelsPerUnit">缩放尺寸</param>
    /// <param name="settings">文本生成的枚举</param>
    /// <param name="cachedTextGenerator">文本生成器</param>
    /// <param name="size">文本的大小</param>
    /// <returns></returns>
    public string CalculatePlaceholder(float leng, float pixelsPerUnit, TextGenerationSettings settings,TextGenerator cachedTextGenerator, float size)
    {
        StringBuilder sb = new StringBuilder();
        // Converts the preferred pixel width of one replaceChar into layout units by dividing by
        // pixelsPerUnit.
        float singleiLength = 1f / pixelsPerUnit;
        float iLength = cachedTextGenerator.GetPreferredWidth(replaceChar.ToString(), settings) * singleiLength;
        // Rounds up so the padding is at least leng wide. For example, with leng 50 and a
        // character width of 6, ceil(8.33) = 9 characters, 54 wide.
        int iCount = Mathf.CeilToInt(leng / iLength);
        // A fully transparent color tag hides the padding characters while they still take up
        // space at the given size.
        sb.Append(string.Format("<color=#00000000><size={0}>", size));
        sb.Append(replaceChar, iCount);
        sb.Append("</size></color>");
        return sb.ToString();
    }

    /// <summary>
    /// 得到聊天频道房间ID
    /// </summary>
    /// <returns></returns>
    public string GetChanneRoomId(EChannelType type)
    {
        if (m_channeRoomMap == null)
        {
            m_channeRoomMap = new Dictionary<EChannelType, string>();
            // Room ids for channel values 0 to 12 are built once as "ZLLChat" + server id +
            // channel index, e.g. server 12 and channel 3 give "ZLLChat123". The server id is read
            // only at that first call.
            for (int i = 0; i < 13; i++)
            {
                if (!m_channeRoomMap.ContainsKey((EChannelType)i))
                {
                    m_channeRoomMap.Add((EChannelType)i, string.Format("ZLLChat{0}{1}", CRole.GetInstance().GetServerID(), i));
                }
            }
        }
        if (m_channeRoomMap.ContainsKey(type))
        {
            return m_channeRoomMap[type];
        }
        // Channels outside 0 to 12 get this fixed text instead of null.
        return "错误的房间频道";
    }

    public void SetHeadIcon(Image go, int job, int level)
    {
        //UI_Tuxiang_Touxiang+140000_128
        t_jobBean jobBean = ConfigBean.getBean<t_jobBean, int>(job);
        if (jobBean != null && go != null)
        {
            // t_avatar holds '+'-separated sprite names indexed by the level argument. An index
            // beyond the list throws.
            string[] strs = jobBean.t_avatar.Split('+');
            LuaUITools.SetImageSprite(go, strs[level], jobBean.t_atlas_name, false, false);
        }
    }

    public void SetLevelIcon(Image go, Text lvGo, int level)
    {
        // Levels above the configured threshold are shown relative to it with a different icon.
        // For example, a threshold of 100 and a level of 105 show "5". Otherwise the raw level is
        // shown.
        t_globalBean reBirthLv = ConfigBean.getBean<t_globalBean, int>(10396);
        //重生的前试炼等级
        if (reBirthLv != null && level > reBirthLv.t_int_param)
        {
            if (lvGo != null)
            {
                lvGo.text = (level - reBirthLv.t_int_param).ToString();
            }
            if (go != null)
            {
                LuaUITools.SetImageSprite(go, "ui_zs_zjm_001", "UI_Sgp_zjm", false, false);
            }
        }
        else
        {
            if (lvGo != null)
            {
                lvGo.text = level.ToString();
            }
            if (go != null)
            {
                LuaUITools.SetImageSprite(go, "ui_zs_zjm_004", "UI_Sgp_zjm", false, false);
            }
        }
    }

    /// <summary>
    /// Splits levels by the same threshold as SetLevelIcon. Instead of swapping sprites, it shows
    /// the image only above the threshold and prefixes "Lv." to normal levels.
    /// </summary>
    public void SetLevelIcon2(Image go, Text lvGo, int level)
    {
        t_globalBean reBirthLv = ConfigBean.getBean<t_globalBean, int>(10396);
        //重生的前试炼等级
        if (reBirthLv != null && level > reBirthLv.t_int_param)
        {
            if (lvGo != null)
            {
                lvGo.text = (level-reBirthLv.t_int_param).ToString();
            }
            if (go != null)
            {
                go.gameObject.SetActive(true);
            }
        }
        else
        {
            if (lvGo != null)
            {
                lvGo.text = "Lv."+level.ToString();
            }
            if (go != null)
            {
                go.gameObject.SetActive(false);
            }
        }
    }

    #region 聊天刷屏
    /// <summary>
    /// Does nothing while ChatService reports the player as banned. Otherwise it extends or
    /// restarts the run of matching messages.
    /// </summary>
    public void CheckSpam(string str)
    {
        if (!ChatService.GetInstance().IsBanned())
        {
            if (s_spamList.Count <= 0)
            {
                s_spamList.Add(str);
            }
            else
            {
                string oriStr = s_spamList[s_spamList.Count - 1];
                // If either message is shorter than m_charNum, they must be exactly equal. Longer
                // pairs are compared by ChatTools.CompareChaNum. A mismatch restarts the run with
                // this message alone.
                if (str.Length < m_charNum || oriStr.Length < m_charNum)
                {
                    if (str.Equals(oriStr))
                    {
                        s_spamList.Add(str);
                    }
                    else
                    {
                        s_spamList.Clear();
                        s_spamList.Add(str);
                    }
                }
                else
                {
                    if (ChatTools.CompareChaNum(str, oriStr, m_charNum))
                    {
                        s_spamList.Add(str);
                    }
                    else
                    {
                        s_spamList.Clear();
                        s_spamList.Add(str);
                    }
                }
            }
            // With the defaults, the fourth matching message shows a warning and the fifth
            // requests a silence. The checks use equality, so counts past both thresholds trigger
            // nothing.
            if (s_spamList.Count == m_warningNum)
            {
                // The fallback text has a {0} slot for the count; configured text replaces it and
                // is formatted the same way.
                string alertMessage = "您已经连续{0}次发布相同的信息，给予警告提醒，再发布相同的信息将禁言24小时。";
                t_languageBean languageBean = ConfigBean.getBean<t_languageBean, int>(100110);
                if (languageBean != null)
                {
                    alertMessage = languageBean.t_content;
                }
                LuaBrigde.GetInstance().OpenOneButtonTips(string.Format(alertMessage, s_spamList.Count));
            }
            else if (s_spamList.Count == m_bannedNum)
            {
                Tower.ChatService.GetInstance().ReqSilent();
                // Clears the run after requesting the silence, so counting starts again from zero.
                s_spamList.Clear();
            }
        }
    }
    #endregion

    #region 超出聊天限制字符的提示
    /// <summary>
    /// Defaults to 10 until Init replaces it from global config.
    /// </summary>
    private int m_charNum = 10;
    public void LilimitTips()
    {
        string alertMessage = "超出最大发送字符限制";
        // Shows the configured language text if entry 0 exists, otherwise the fallback, as a
        // type-1 tip.
        t_languageBean languageBean = ConfigBean.getBean<t_languageBean, int>(0);
        if (languageBean != null)
        {
            alertMessage = languageBean.t_content;
        }
        LuaBrigde.GetInstance().ShowTip(1, alertMessage);
    }
    #endregion

}
