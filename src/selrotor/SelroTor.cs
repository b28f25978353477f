/*
 * Every platform request goes out by method name on AndroidCallObject.Singleton through the two
 * private SDKCall overloads: one returns a typed result, the other returns nothing. Login, logout,
 * pay, account switch and exit only send the request. Their outcomes arrive later on the callback
 * object whose GameObject name setListener passed on, and that object stores or clears the user
 * through the UserInfo pair. That stored user is all IsLogin looks at. Role updates and payments
 * are packed as SimpleJSON objects and sent as one string. The notification part merges config and
 * extra entries, keeps a planned time per entry in PlayerPrefs, and sends one setNotification call
 * for each entry whose stored time has not passed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Text;
using SimpleJSON;
using Tower;
using Data;
using Data.Beans;

namespace selrotor
{
    /// <summary>
    /// Singleton bridge to the native platform service. Requests go out through SDKCall by method
    /// name, and results come back asynchronously to SelroTorCallback, which stores the logged-in
    /// user here.
    /// </summary>
    public class SelroTor : SDKInterface
    {
        /// <summary>
        /// Shared instance, created on the first getInstance call and kept for the rest of the run.
        /// </summary>
        private static SelroTor _instance;
        /// <summary>
        /// Set by the callback's login success handler and set back to null on logout success or
        /// exit; IsLogin checks only whether it is non-null.
        /// </summary>
        private UserInfo m_userInfo;
        public bool IsNotifyInit = false;

        public SelroTor()
        {
        }

        public static SelroTor getInstance()
        {
            if (_instance == null)
            {
                _instance = new SelroTor();
            }

            return _instance;
        }

        // 通知SDK游戏初始化完成，并传入接收回调的对象名
        public void setListener(SelroTorCallback gameObj)
        {
            // Only the GameObject's name is passed across, not the component itself.
            SDKCall("gameInitSuccess", new object[]{gameObj.gameObject.name});
        }

        /// <summary>
        /// Typed variant: the native method's return value comes straight back as T, so callers
        /// such as IsLowMemory, GetChannelType and GetURLFileSize get their answer synchronously.
        /// </summary>
        private T SDKCall<T>(string method, params object[] param)
        {
            return AndroidCallObject.Singleton.AndroidCallMethod<T>(method, param);
        }

        private void SDKCall(string method, params object[] param)
        {
            AndroidCallObject.Singleton.AndroidCallMethod(method, param);
        }


        // 登录（异步，回调SelroTorCallback.OnLoginSuccess、SelroTorCallback.OnLoginFailed）
        public void Login(string trans)
        {
            // The callback's _Login passes the literal "new_Login" here; success or failure
            // arrives later on the callback object.
            SDKCall("login", new object[]{trans});
        }

        // 登出（异步，回调SelroTorCallback.OnLogoutSuccess、SelroTorCallback.OnLogoutFailed）
        public void Logout()
        {
            Debug.Log("-------------------------sdk-------Logout--------------------------");
            SDKCall("logout");
        }

        // 是否支持用户中心
        public bool SupportUserCenter()
        {
            return SDKCall<bool>("isSupportUserCenter");
        }

        // 是否有SDK自带的退出确认
        public bool HasExitConfirm()
        {
            return SDKCall<bool>("hasExitConfirm");
        }

        // 用户中心
        public void UserCenter(string trans)
        {
            SDKCall("userCenter", new object[]{trans});
        }

        // 切换账号，可能会弹出界面要求用户再进行登录验证
        public void AccountSwitch()
        {
            // The callback's SDKLogout handler calls this rather than Logout.
            SDKCall("accountSwitch");
        }

        // 支付（异步，回调SelroTorCallback.OnPaySuccess、SelroTorCallback.OnPayFailed）
        public void Pay(OrderInfo orderInfo, GameRoleInfo gameRoleInfo)
        {
            // A missing order or role ends the request here with no pay call and no failure event;
            // the callback's _Pay checks the same two values first and reports the failure itself.
            if (orderInfo == null || gameRoleInfo == null)
            {
                return;
            }

            // An exception while building the JSON or calling out is logged and swallowed, so this
            // path raises no failure event either.
            try
            {
                JSONClass json = new JSONClass();
                // count and amount go out as strings, and null text fields become empty strings,
                // so every key is present in the payload.
                json.Add("count", orderInfo.count.ToString());
                json.Add("totalMoney", orderInfo.amount.ToString());
                json.Add("productId", orderInfo.goodsID ?? string.Empty);
                json.Add("productName", orderInfo.goodsName ?? string.Empty);
                json.Add("productDesc", orderInfo.goodsDesc ?? string.Empty);
                json.Add("callBackInfo", orderInfo.extrasParams ?? string.Empty);
                json.Add("callBackUrl", orderInfo.callbackUrl ?? string.Empty);

                Debug.Log("------------------------------------------------------------------请求支付:"+json.ToString());
                SDKCall("pay", new object[]{json.ToString()});
            }
            catch (Exception ex)
            {
                Debug.LogError(ex);
            }
        }

        public void SetExtraData(string data)
        {
            SDKCall("setExtraData", new object[]{data});
        }

        // 显示退出界面，然后会回调游戏中设置的退出回调函数
        public void Exit()
        {
            SDKCall("exit");
        }

        public override void Initialize()
        {
        }

        public override bool IsLowMemory()
        {
            return SDKCall<bool>("isLowMemory");
        }

        public override void InstallApp(string path)
        {
            SDKCall("InstallApp", new object[]{path});
        }

        public override bool IsLogin()
        {
            return m_userInfo != null;
        }

        /// <summary>
        /// The login callbacks store this value as the channel id each time a login succeeds or is
        /// replayed.
        /// </summary>
        public override string GetChannelType()
        {
            Debug.Log("Snake ==> GetChannelType");
            return SDKCall<string>("GetChannelId");
        }

        /// <summary>
        /// Fixed values, not asked from the native side.
        /// </summary>
        public override string GetChannelName()
        {
            return "snake_ChannelName";
        }

        public override string GetChannelVersion()
        {
            return "0";
        }

        /// <summary>
        /// Builds the role payload and hands it on as one JSON string through SetExtraData. The
        /// game key holds a fixed literal rather than a value from roleInfo. roleInfo must not be
        /// null, because its fields are read without a check.
        /// </summary>
        public override void UpdateRoleInfo(GameRoleInfo roleInfo, bool isCreate)
        {
            JSONClass json = new JSONClass();
            json.Add("game", "game_name");//游戏名称
            json.Add("role_id", roleInfo.gameRoleID);//玩家角色ID
            json.Add("role_name", roleInfo.gameRoleName);//玩家角色名
            json.Add("server_id", roleInfo.serverID);//游戏区服ID
            json.Add("server_name", roleInfo.serverName);//游戏区服名称
            json.Add("role_level", roleInfo.gameRoleLevel);//玩家角色等级
            json.Add("vip", roleInfo.vipLevel);//玩家VIP等级
            json.Add("balance", roleInfo.gameRoleBalance);//玩家游戏币余额（角色拥有游戏币余额）
            json.Add("party_name", roleInfo.partyName);//玩家角色所属帮派
            json.Add("role_create_time", (roleInfo.roleCreateTime));
            json.Add("type", (roleInfo.type));
            Debuger.Log("Sdk玩家信息："+json.ToString());
            SetExtraData(json.ToString());
        }

        public override int GetURLFileSize(string url)
        {
            return SDKCall<int>("GetURLFileSize", new object[]{url});
        }

        public override bool IsDiskLowMemory()
        {
            // Free space is asked for the app's persistent data folder.
            long freeSize = SDKCall<long>("GetPathFreeSpace", new object[]{Application.persistentDataPath});
            Debuger.Log("磁盘内存剩余：", freeSize);
            // Example: 524,288 free bytes is below 1024 * 1024 = 1,048,576, so the disk counts as
            // low; exactly 1,048,576 does not.
            return freeSize < 1024 * 1024;
        }

        public override void UnityLog(string log)
        {
            Debuger.Log(new object[]{log});
        }

        /// <summary>
        /// Two overloads share this name: the one with an argument replaces the stored user, null
        /// included, and the one without arguments returns it.
        /// </summary>
        public void UserInfo(UserInfo userInfo)
        {
            this.m_userInfo = userInfo;
        }

        public UserInfo UserInfo()
        {
            return this.m_userInfo;
        }

        /// <summary>
        /// okCall and cancelCall are method names; the callback classes pass "onShowTipsOK" and
        /// "onShowTipsCancel", which they define.
        /// </summary>
        public void ShowTips(string title, string content, string ok, string cancel, string okCall, string cancelCall)
        {
            SDKCall("OnShowTips", new object[]{title, content, ok, cancel, okCall, cancelCall});
        }

        //获取自己的应用id
        public override string GetAppId()
        {
            return SDKCall<string>("GetAppId");
        }

        //-------------------------推送---------------------------------------
        public override void initNotification(bool containSpecail = false)
        {
        }

        void intervalAddSpecailNotify(System.Object obj)
        {
            // Runs only on Android; the three fixed ids are cancelled before
            // addSpecailNotifications is called.
            if (Application.platform == RuntimePlatform.Android)
            {
                cancelSpecailNotifications();
                addSpecailNotifications();
            }
        }

        /// <summary>
        /// Fixed notification ids, cancelled together by cancelSpecailNotifications.
        /// </summary>
        const int fixed_id0 = 111000;
        const int fixed_id1 = 111001;
        const int fixed_id2 = 111002;

        public void addSpecailNotifications()
        {
        }

        public void cancelSpecailNotifications()
        {

            List<int> idList = new List<int>();
            idList.Add(fixed_id0);
            idList.Add(fixed_id1);
            idList.Add(fixed_id2);

            // cancelNotifications joins these into the single string "111000+111001+111002" for
            // one native call.
            cancelNotifications(idList);
        }

        /// <summary>
        /// 添加推送提醒，包括配置表中的推送和额外传入的推送
        /// </summary>
        /// <param name="extraList">额外的推送配置，可为空</param>
        public void addNotification(List<t_notifyBean> extraList)
        {
            Debug.LogError("mgr addnofity");
            JSONClass obj = new JSONClass();
            JSONArray jsonArr = new JSONArray();
            JSONClass item = null;

            // Config entries come first, then extraList entries, so a config entry's place in the
            // list, and so its PlayerPrefs key, does not change when extras are added.
            List<t_notifyBean> configList = ConfigBean.getAllBean<t_notifyBean>();
            List<t_notifyBean> tList = new List<t_notifyBean>();
            foreach (var item2 in configList)
            {
                tList.Add(item2);
            }
            if (extraList != null)
                tList.AddRange(extraList);

            // j counts the entries that reach the JSON. The PlayerPrefs keys are numbered by the
            // entry's place in the list, so a skipped entry keeps its own key.
            int j = 0;
            List<int> notOperaireList = new List<int>();
            foreach (var t in tList)
            {
                int day = t.t_day;
                // IndexOf returns the first equal element, so an entry that appears twice in the
                // list shares the first copy's key.
                string key = "dayNotify_" + tList.IndexOf(t);
                string notifyTimeStr = PlayerPrefs.GetString(key, string.Empty);
                // A stored time is reused only when one exists and the entry has t_is_const >= 0
                // and t_day other than -1; in every other case a fresh time from
                // TimeUtils.getNotifyTime is written under the key and t_day is sent unchanged.
                if (!string.IsNullOrEmpty(notifyTimeStr) && t.t_is_const >= 0 && t.t_day != -1)
                {
                    try
                    {
                        DateTime notifyTime = DateTime.Parse(notifyTimeStr);
                        DateTime nowTime = DateTime.Now;
                        // day is adjusted by the day-of-year gap between today and the stored
                        // time. Example: t_day 7, stored time on day 105 and today day 103 gives
                        // 103 - 105 = -2, so day becomes 9.
                        day -= nowTime.DayOfYear - notifyTime.DayOfYear;
                        // A stored time at or before now marks the entry as done: its id goes to
                        // notOperaireList, it stays out of the JSON, and it gets no
                        // setNotification call below.
                        int res = DateTime.Compare(notifyTime, nowTime);
                        if (res <= 0)
                        {
                            notOperaireList.Add(t.t_id);
                            continue;
                        }

                    }
                    catch (Exception)
                    {
                        // An unparsable stored string keeps the entry out of the JSON but does not
                        // put its id in notOperaireList, so the entry still reaches
                        // setNotification below, and the stored string is left as it is.
                        Debug.LogError("转换本地存储时间错误" + notifyTimeStr);
                        continue;
                    }
                }
                else
                {
                    DateTime time = TimeUtils.getNotifyTime(t.t_notify_time, t.t_day);
                    PlayerPrefs.SetString(key, time.ToString());
                }

                j++;
                item = new JSONClass();
                item["t_id"].AsInt = t.t_id;
                item["t_day"].AsInt = day;
                item["t_notify_time"] = t.t_notify_time;
                item["t_content"] = t.t_content;
                jsonArr.Add(item["t_id"].Value, item);
            }

            obj.Add("notifies", jsonArr);
            string str = "";
            Debug.LogError("tuisong info : " + obj.ToString());
            // str gets the JSON text only when at least one entry passed the checks above.
            if (j > 0 && obj != null)
            {
                str = obj.ToString();
            }

            // Each remaining entry gets its own call with a fixed title, its content,
            // t_day_of_week and t_id. Skipping matches by t_id, so a config entry and an extra
            // entry with the same id are skipped together.
            foreach (var t in tList)
            {
                if (notOperaireList.IndexOf(t.t_id) >= 0)
                    continue;
                SDKCall("setNotification",
                    new object[] {
                    "主宰霸业",
                    t.t_content,
                    t.t_day_of_week,
                    t.t_id});
            }
        }

        /// <summary>
        /// 取消推送
        /// </summary>
        /// <param name="idList">需要取消的推送ID列表</param>
        public void cancelNotifications(List<int> idList)
        {
            // Joins the ids with '+' and no trailing separator: [5, 6, 7] becomes "5+6+7", a
            // single id is sent alone, and an empty list makes no native call.
            string realId = string.Empty;
            for (int i = 0; i < idList.Count; i++)
            {
                if (i < idList.Count - 1)
                    realId += idList[i] + "+";
                else
                    realId += idList[i];
            }
            if (!string.IsNullOrEmpty(realId))
            {
                SDKCall("cancelNotifies", new object[] { realId });
            }
        }
        /// <summary>
        /// 清除推送
        /// </summary>
        public void clearNotification()
        {
            // Only writes two log lines; no native call is made.
            Debug.LogError("mQuickSDK is not null");
            Debug.LogError("android clearNotification");
        }

        /// <summary>
        /// This and the other snakeAnalysis methods forward their arguments unchanged and in order
        /// through the params overload of SDKCall.
        /// </summary>
        public override void snakeAnalysisRegister(string areaId, string serverId, string accountId, string registerAt, int level, int vipLevel)
        {
            SDKCall("snakeAnalysisRegister", areaId, serverId, accountId, registerAt, level, vipLevel);
        }

        public override void snakeAnalysisLogin(string areaId, string serverId, string accountId, string registerAt, int level, int vipLevel)
        {
             SDKCall("snakeAnalysisLogin", areaId, serverId, accountId, registerAt, level, vipLevel);
        }

        public override void snakeAnalysisPayment(int currencyAmount, int level, int vipLevel, string order)
        {
             SDKCall("snakeAnalysisPayment", currencyAmount, level, vipLevel, order);
        }

        public override void snakeAnalysisLevelUp(int level)
        {
             SDKCall("snakeAnalysisLevelUp", level);
        }

        public override void snakeAnalysisEvent(int type, string eventName, string payLoad)
        {
            SDKCall("snakeAnalysisEvent", type, eventName, payLoad);
        }
    }
}
