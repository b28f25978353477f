/*
 * Connects the game to the Android side through SDKInterface and routes that side's results back
 * as game events. PGMPSDK is a singleton created on the first getInstance call. It forwards each
 * request by method-name string through AndroidCallObject.Singleton and keeps the logged-in
 * UserInfo that IsLogin reads. PGMPSDKCallback subscribes in Start to the SDKLogin, SDKLogout,
 * SDKPay and SDKExit events and hands them to PGMPSDK; its other public methods take JSON strings,
 * and OnLoginSuccess turns one into a stored UserInfo plus a LoginSuccess or LoginFailed event.
 * PurchaseVO is a field bag filled from purchase payloads.
 */
using System;

using UnityEngine;

using SimpleJSON;
using Tower;
public class PurchaseVO {
    public int currencyType = 2;
    public int num = 1;
    public string serverName = "_serverName_";
    public int price;
    public string roleId = string.Empty;
    public string orderId = string.Empty;
    public string extrasParams = string.Empty;
    public string proudctId = string.Empty;
}
public class PGMPSDK : SDKInterface {

    static PGMPSDK _instance;

    /// <summary>
    /// This is the only basis of IsLogin; it is written through UserInfo(UserInfo), for example by
    /// PGMPSDKCallback.OnLoginSuccess.
    /// </summary>
    UserInfo m_userInfo;
    /// <summary>
    /// Passed as the currency type to the native getPayServerAuthData call, and copied into
    /// PurchaseVO by PaySuccessListener.
    /// </summary>
    public int m_priceType = 2;
    public static PGMPSDK getInstance() {
        if (_instance == null) {
            _instance = new PGMPSDK();
        }
        return _instance;
    }

    /// <summary>
    /// The method string must name a method on the native side, and the params are sent
    /// positionally; the generic form returns whatever AndroidCallMethod&lt;T&gt; yields.
    /// </summary>
    private T SDKCall<T>(string method, params System.Object[] param) {
        return AndroidCallObject.Singleton.AndroidCallMethod<T>(method, param);
    }

    private void SDKCall(string method, params System.Object[] param) {
        AndroidCallObject.Singleton.AndroidCallMethod(method, param);
    }

    public override bool IsLowMemory() {
        return SDKCall<bool>("isLowMemory");
    }

    public override void InstallApp(string path) {
        SDKCall("InstallApp", path);
    }

    //-1非渠道包 大于10000以上或者跟SDK商量 然后配到后台中
    public override string GetChannelType() {
        // A fixed value returned with no native call; OnLoginSuccess copies this "-1" into the
        // login param's channel id.
        return "-1";
    }
    //渠道名
    public override string GetChannelName() {
        return "QGMP_ChannelName";
    }

    //获取文件的大小
    public override int GetURLFileSize(String url) {
        return SDKCall<int>("GetURLFileSize", url);
    }

    //磁盘内存不足
    public override bool IsDiskLowMemory() {
        // Free space at Application.persistentDataPath is compared to 1024*1024 = 1,048,576 in
        // whatever unit the native call reports; for example, 500,000 gives true and 2,000,000
        // gives false.
        long size = SDKCall<long>("GetPathFreeSpace", Application.persistentDataPath);
        Debuger.Log("磁盘内存剩余：", size);
        return size < 1024 * 1024 * 1;
    }

    //指定sdk中创建的appId
    public override string GetAppId() {
        return SDKCall<string>("GetAppId");
    }

    //sdk提供的 渠道版本号
    public override string GetChannelVersion() {
        return "0";
    }

    //是否已登陆
    public override bool IsLogin() {
        return (m_userInfo != null);
    }

    //设置监听接收对象
    public void setListener(PGMPSDKCallback gameObj) {
        // Only the callback GameObject's name is sent, to the native method gameInitSuccess; the
        // object itself is not stored.
        SDKCall("gameInitSuccess", gameObj.gameObject.name);
    }

    //登陆
    public void Login() {
        SDKCall("login");
    }

    //注销登陆
    public void Logout() {
        Debug.Log("-------------------------sdk-------Logout--------------------------");
        SDKCall("logout");
    }

    //内购
    public void Pay(OrderInfo orderInfo, GameRoleInfo gameRoleInfo) {
        if (orderInfo == null || gameRoleInfo == null) {
            return;
        }

        // Arguments go positionally as goodsID, extrasParams, price, count, serverName,
        // gameRoleName, so their order must match the native pay method.
        SDKCall("pay", orderInfo.goodsID, orderInfo.extrasParams, orderInfo.price, orderInfo.count, gameRoleInfo.serverName, gameRoleInfo.gameRoleName);
    }
    //购买完成上报服务件  不用了并没有再走了
    public void PayComplete(PurchaseVO purchaseVO) {
        SDKCall("PayComplete", purchaseVO.price,
                purchaseVO.currencyType,
                purchaseVO.num,
                purchaseVO.serverName,
                purchaseVO.roleId,
                purchaseVO.orderId,
                purchaseVO.extrasParams,
                purchaseVO.proudctId);
    }

    public string GetServerCheckTokenData() {
        // Calls getPayServerAuthData with no arguments, the same native name that
        // GetPayServerAuthData calls with eight; OnLoginSuccess stores the result as the user
        // token.
        string result = SDKCall<string>("getPayServerAuthData");
        return result;
    }

    /// <summary>
    /// 当前获取不到productId
    /// </summary>
    /// <returns></returns>
    public string GetProudctId() {
        string result = SDKCall<string>("getProudctId");
        return result;
    }


    /// <summary>
    /// 退服对话框
    /// </summary>
    /// <param name="title"></param>
    /// <param name="content"></param>
    /// <param name="ok"></param>
    /// <param name="cancel"></param>
    /// <param name="okCall"></param>
    /// <param name="cancelCall"></param>
    public void ShowTips(string title, string content, string ok, string cancel, string okCall, string cancelCall) {
        // okCall and cancelCall are method names passed as strings to the native OnShowTips; _Exit
        // passes onShowTipsOK and onShowTipsCancel, which exist on PGMPSDKCallback.
        SDKCall("OnShowTips", title, content, ok, cancel, okCall, cancelCall);
    }

    //渠道于服务端校验接口
    public string GetPayServerAuthData(OrderInfo orderInfo, GameRoleInfo gameRoleInfo) {
        // Both arguments must be non-null because their fields are read directly, and GetProudctId
        // makes a second native call to fill the last argument.
        string result = SDKCall<string>("getPayServerAuthData", orderInfo.price, m_priceType, orderInfo.count, gameRoleInfo.serverName, gameRoleInfo.gameRoleID, orderInfo.cpOrderID, orderInfo.extrasParams, GetProudctId());
        return result;
    }

    public void UserInfo(UserInfo userInfo) {
        this.m_userInfo = userInfo;
    }

    public UserInfo UserInfo() {
        return this.m_userInfo;
    }
}

/*
 * pgmp的回调接口
 */
public class PGMPSDKCallback : MonoBehaviour {

    void Start() {
        Global.g_eventDispatcher.AddEventListener(EEventID.SDKLogin, _Login, this);
        Global.g_eventDispatcher.AddEventListener(EEventID.SDKLogout, _Logout, this);
        Global.g_eventDispatcher.AddEventListener(EEventID.SDKPay, _Pay, this);
        Global.g_eventDispatcher.AddEventListener(EEventID.SDKExit, _Exit, this);
    }
#region 写到空是为了挂回调
    /*
	 * 登陆成功回调
	 */
    public void OnLoginSuccess(string data) {
        // sLoginParam is filled in place, so if a later step throws, the fields already set stay
        // on it while LoginFailed is dispatched.
        StaticParam.CLoginParam var_cloginParam = StaticParam.sLoginParam;
        try {
            // A payload that is not a JSON object makes the cast yield null, so the next indexer
            // call throws and lands in the catch.
            JSONClass json = JSONNode.Parse(data) as JSONClass;
            var_cloginParam.SetUserId(json["guid"]);//这里改成了本身的标识Id
            var_cloginParam.SetUserToken(PGMPSDK.getInstance().GetServerCheckTokenData());
            var_cloginParam.SetChannelId(PGMPSDK.getInstance().GetChannelType());

            UserInfo var_userinfo = new UserInfo();
            var_userinfo.uid = var_cloginParam.GetUserId();
            var_userinfo.token = var_cloginParam.GetUserToken();
            // Only uid and token are set, and storing this user makes PGMPSDK.IsLogin true.
            PGMPSDK.getInstance().UserInfo(var_userinfo);

            Global.g_eventDispatcher.DispatchEvent(EEventID.LoginSuccess, var_cloginParam);
        } catch (Exception e) {
            Debug.LogError(e.ToString());
            // Any exception in the steps above becomes LoginFailed with a fixed message; the
            // exception itself is only logged.
            ErrorMsg e_ErrorMsg = new ErrorMsg();
            e_ErrorMsg.errMsg = "登录异常";
            StaticParam.CErrorMsgParam var_Param = StaticParam.sErrorMsgParam;
            var_Param.SetErrorMessage(e_ErrorMsg);
            Global.g_eventDispatcher.DispatchEvent(EEventID.LoginFailed, var_Param);
        }
    }

    private void OnLoginFailed(string data) {
        Debug.Log(" 登录失败: " + data);
        ErrorMsg e_ErrorMsg = new ErrorMsg();
        // Null or empty data leaves errMsg unset, and a parse error is only logged, so LoginFailed
        // is dispatched in every case.
        if (data != null && data.Length > 0) {
            try {
                JSONClass json = JSON.Parse(data) as JSONClass;
                e_ErrorMsg.errMsg = json["errorMsg"].Value;
            } catch (Exception e) {
                Debug.LogError(e.ToString());
            }
        }
        StaticParam.CErrorMsgParam var_Param = StaticParam.sErrorMsgParam;
        var_Param.SetErrorMessage(e_ErrorMsg);
        Global.g_eventDispatcher.DispatchEvent(EEventID.LoginFailed, var_Param);
        _Login(null);
    }

    //未登录就点击关闭
    public void OnNoLoginCloseListener() {

    }

    //检测权限之后启动游戏回调
    public void OnMAppPermissionAllGrantsGameStartListener() {

    }

    /**
     * 支付成功
     */
    public void PaySuccessListener(string data) {
        PurchaseVO purchaseVO = new PurchaseVO();
        JSONClass json = JSONNode.Parse(data) as JSONClass;
        purchaseVO.proudctId = json["proudctId"].ToString();
        // currencyType comes from PGMPSDK.m_priceType here, while NotCompleteConsumeListener reads
        // currencyType and num from the payload.
        purchaseVO.currencyType = PGMPSDK.getInstance().m_priceType;
        purchaseVO.orderId = json["orderId"].ToString();
        purchaseVO.extrasParams = json["extrasParams"].ToString();
        purchaseVO.roleId = json["roleId"].ToString();
        purchaseVO.serverName = json["serverName"].ToString();
        purchaseVO.price = json["price"].AsInt;

    }

    //当程序异常退出之前支付的操作然后针对  请确保订单为完成状态
    public void NotCompleteConsumeListener(string data) {
        JSONClass json = JSONNode.Parse(data) as JSONClass;
        PurchaseVO purchaseVO = new PurchaseVO();
        purchaseVO.proudctId = json["proudctId"].ToString();
        purchaseVO.currencyType = json["currencyType"].AsInt;
        purchaseVO.orderId = json["orderId"].ToString();
        purchaseVO.extrasParams = json["extrasParams"].ToString();
        purchaseVO.roleId = json["roleId"].ToString();
        purchaseVO.serverName = json["serverName"].ToString();
        purchaseVO.num = json["num"].AsInt;
        purchaseVO.price = json["price"].AsInt;
    }
#endregion

    /*
         * 登陆 
         */
    private void _Login(IParam param) {
    }

    /*
    * 注销登陆 
    */
    public void _Logout(IParam param) {
        Debug.Log("-----------------------------------切换账号-----------------------------------");
        PGMPSDK.getInstance().Logout();

    }

    /*
     * 购买点击
     */
    public void _Pay(IParam param) {
        if (param == null || !(param is StaticParam.CPayInfoParam)) {
            Debug.LogError("请求支付，但是支付信息为空");
            return;
        } 

        StaticParam.CPayInfoParam payInfo = (StaticParam.CPayInfoParam)param;
        OrderInfo orderInfo = payInfo.GetOrderInfo();
        GameRoleInfo roleInfo = payInfo.GetRoleInfo();

        if (orderInfo == null || roleInfo == null) {
            Debug.LogError("支付失败，订单信息：" + orderInfo + " 角色信息：" + roleInfo);
            //要撤回支付状态
            PayResult payResult = new PayResult() { orderId = "-1", extraParam = orderInfo == null ? string.Empty : orderInfo.extrasParams };
            payResult.cpOrderId = orderInfo == null ? "0" : orderInfo.cpOrderID;
        } else {
            // This branch is reached only with both values set, so PGMPSDK.Pay's own null check
            // passes and the native pay call is made.
            PGMPSDK.getInstance().Pay(orderInfo, roleInfo);
        }
    }

    /*
     * 退出游戏
     */
    public void _Exit(IParam param) {
        // Always shows the game's dialog, with no channel-dialog check; the last two strings are
        // the callback method names for its buttons.
        PGMPSDK.getInstance().ShowTips("提示", "是否退出游戏", "退出", "取消", "onShowTipsOK", "onShowTipsCancel");
    }

    //对话框退出游戏
    public void onShowTipsOK() {
    }

    //取消退出游戏
    public void onShowTipsCancel() {
    }
}
