/*
 * Connects QuickSDK to the game's event system in both directions. SDK result callbacks become
 * events on Global.g_eventDispatcher, and login, pay and error data travel in shared StaticParam
 * objects that are refilled in place each time. Start subscribes to SDKLogin, SDKLogout, SDKPay
 * and SDKExit and forwards each one to the QuickSDK singleton. The UserInfo cached on that
 * singleton serves as login state: login success sets it, logout and exit success clear it, and
 * _Login checks it so an existing user is replayed instead of logging in again.
 */
using UnityEngine;
using quicksdk;
using Tower;

/**
 * QuickSDK的回调处理类，开发者需要继承QuickSDKListener，
 * 并重写相关接口以监听CuickSDK的初始化、登录、充值、注销、退出操作的结果
 * */
public class AndroidQuickEventHandler : QuickSDKListener {
    /** SDK切换账号成功 **/
    public override void onSwitchAccountSuccess(UserInfo userInfo) {
        Debug.Log("切换账号成功-----------------------");
    }
    /** 初始化失败回调 **/
    public override void onInitFailed(ErrorMsg message) {
        Debug.LogError("初始化失败" + message.errMsg);
        // Listeners get only the event id; the SDK's message is logged and not passed on.
        Global.g_eventDispatcher.DispatchEvent(EEventID.InitFailed, null);
    }
    /** 初始化成功回调 **/
    public override void onInitSuccess() {
        Debug.Log("初始化成功");
        Global.g_eventDispatcher.DispatchEvent(EEventID.InitSuccess, null);
    }
    /** 登录失败回调 **/
    public override void onLoginFailed(ErrorMsg errMsg) {
        StaticParam.CErrorMsgParam var_Param = StaticParam.sErrorMsgParam;
        var_Param.SetErrorMessage(errMsg);
        Global.g_eventDispatcher.DispatchEvent(EEventID.LoginFailed, var_Param);
        // With no cached user, _Login asks the SDK to log in again right after the failure is
        // reported.
        _Login(null);
    }
    /** 登录成功回调 **/
    public override void onLoginSuccess(UserInfo userInfo) {
        // A null user returns before anything is cached or dispatched, so no LoginSuccess event
        // fires.
        if (userInfo == null) {
            Debug.LogError("收到sdk登录成功回调，但是用户信息为空");
            return;
        }

        Debug.Log("登录成功");

        QuickSDK.getInstance().UserInfo(userInfo);

        StaticParam.CLoginParam var_cloginParam = StaticParam.sLoginParam;
        var_cloginParam.SetChannelId(QuickSDK.getInstance().channelType() + "");
        var_cloginParam.SetUserId(userInfo.uid);
        var_cloginParam.SetUserName(userInfo.userName);
        var_cloginParam.SetUserToken(userInfo.token);


        Debug.Log(var_cloginParam.GetChannelId() + " , " + var_cloginParam.GetUserId() + " , " + var_cloginParam.GetUserName());

        Global.g_eventDispatcher.DispatchEvent(EEventID.LoginSuccess, var_cloginParam);
    }
    /** 充值取消回调 **/
    public override void onPayCancel(PayResult payResult) {
        Debug.Log("购买取消");
        // Cancel, failure and success all fill the same sPayResultParam, so only the event id
        // tells them apart.
        StaticParam.CPayResultParam var_Param = StaticParam.sPayResultParam;
        var_Param.SetpayResult(payResult);
        Global.g_eventDispatcher.DispatchEvent(EEventID.PayCancel, var_Param);
    }
    /** 充值失败回调 **/
    public override void onPayFailed(PayResult payResult) {
        Debug.LogError("购买失败" + payResult.ToString());
        StaticParam.CPayResultParam var_Param = StaticParam.sPayResultParam;
        var_Param.SetpayResult(payResult);
        Global.g_eventDispatcher.DispatchEvent(EEventID.PayFailed, var_Param);
    }
    /** 充值成功回调 **/
    public override void onPaySuccess(PayResult payResult) {
        if (payResult == null) {
            Debug.LogError("收到购买成功的回调，但是订单信息为空");
            return;
        }

        Debug.Log("购买成功");
        StaticParam.CPayResultParam var_Param = StaticParam.sPayResultParam;
        var_Param.SetpayResult(payResult);
        Global.g_eventDispatcher.DispatchEvent(EEventID.PaySuccess, var_Param);

    }
    /** 注销失败回调 **/
    public override void onLogoutFailed() {
        Debug.LogError("注销失败");
        Global.g_eventDispatcher.DispatchEvent(EEventID.LogoutFailed, null);
    }
    /** 注销成功回调 **/
    public override void onLogoutSuccess() {
        Debug.Log("注销成功");
        QuickSDK.getInstance().UserInfo(null);
        Global.g_eventDispatcher.DispatchEvent(EEventID.LogoutSuccess, null);
    }
    /** 退出失败回调 **/
    public override void onExitFailed() {
        Debug.LogError("退出失败");
    }
    /** 退出成功回调 **/
    public override void onExitSuccess() {
        Debug.Log("退出成功");
        QuickSDK.getInstance().UserInfo(null);
        Application.Quit();
    }
    /** 退出对话框选择退出按钮回调 **/
    public override void onShowTipsOK() {
        // Its name matches the OK callback string that _Exit passes to ShowTips, just as
        // onShowTipsCancel matches the cancel one.
        QuickSDK.getInstance().exit();
    }

    public override void onShowTipsCancel() {

    }

    void Start() {
        Global.g_eventDispatcher.AddEventListener(EEventID.SDKLogin, _Login, this);
        Global.g_eventDispatcher.AddEventListener(EEventID.SDKLogout, _Logout, this);
        Global.g_eventDispatcher.AddEventListener(EEventID.SDKPay, _Pay, this);
        Global.g_eventDispatcher.AddEventListener(EEventID.SDKExit, _Exit, this);
    }

    /*
     * 登陆 
     */
    public void _Login(IParam param) {
        // With a cached user the SDK is not asked again: onLoginSuccess is replayed, which refills
        // sLoginParam and dispatches LoginSuccess.
        if (QuickSDK.getInstance().UserInfo() == null) {
            QuickSDK.getInstance().login();
        } else {
            onLoginSuccess(QuickSDK.getInstance().UserInfo());
        }
    }

    /*
    * 注销登陆 
    */
    public void _Logout(IParam param) {
        QuickSDK.getInstance().logout();

    }

    /*
     * 购买点击
     */
    public void _Pay(IParam param) {

        // A null or wrongly typed param is only logged, and no PayFailed event is sent.
        if (param == null || !(param is StaticParam.CPayInfoParam)) {
            Debug.LogError("请求支付，但是支付信息为空");
            return;
        }

        StaticParam.CPayInfoParam payInfo = (StaticParam.CPayInfoParam)param;
        OrderInfo orderInfo = payInfo.GetOrderInfo();
        GameRoleInfo roleInfo = payInfo.GetRoleInfo();

        // A missing order or role is reported through onPayFailed with a built PayResult: orderId
        // is "-1", and with no order cpOrderId is "0" and extraParam is empty. Example: an order
        // with cpOrderID "A1" but no role gives cpOrderId "A1" and the order's extrasParams.
        if (orderInfo == null || roleInfo == null) {
            Debug.LogError("支付失败，订单信息：" + orderInfo + " 角色信息：" + roleInfo);
            //要撤回支付状态
            PayResult payResult = new PayResult();
            payResult.orderId = "-1";
            payResult.extraParam = orderInfo == null ? string.Empty : orderInfo.extrasParams;
            payResult.cpOrderId = orderInfo == null ? "0" : orderInfo.cpOrderID;
            onPayFailed(payResult);
        } else {
            QuickSDK.getInstance().pay(orderInfo, roleInfo);
        }
    }

    /*
     * 退出游戏
     */
    public void _Exit(IParam param) {
        // Channels with their own exit dialog exit at once; otherwise the game's two-button dialog
        // is shown, with onShowTipsOK and onShowTipsCancel named as its callbacks.
        if (QuickSDK.getInstance().isChannelHasExitDialog()) {
            QuickSDK.getInstance().exit();
        } else {
            //弹出退出框，询问玩家是否退出
            QuickSDK.getInstance().ShowTips("提示", "是否退出游戏", "退出", "取消", "onShowTipsOK", "onShowTipsCancel");
        }
    }

    /**
     * SDK所有权限授权成功，游戏可以开始
     */
    #region QuickSDKListener接口回调
    public void ReCheck() {
        // Starts a login only when the SDK's own IsLogin is false; _Login then still checks the
        // cached UserInfo first.
        if (!QuickSDK.getInstance().IsLogin()) {
            _Login(null);
        }
    }
    #endregion
}
