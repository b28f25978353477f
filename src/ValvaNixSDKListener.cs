/*
 * Turns JSON strings sent from the Android side into game events on the Tower dispatcher.
 * LoginResult, PayResult and ExitResult each parse the string, read an integer "result" field and
 * branch on its value. Success and failure are dispatched with shared StaticParam objects, which
 * are overwritten in place rather than created for each call. Login and logout also write the
 * user, token and channel id back into the ValvaNixSDK singleton. In those three methods and in
 * onInitSuccess, any exception raised while handling a message is logged and turned into the
 * matching failure event.
 */
using UnityEngine;
using Tower;
using SimpleJSON;

/// <summary>
/// Receives Android callbacks by method name on the GameObject registered through
/// ValvaNixSDK.SetListener. Renaming LoginResult, PayResult or ExitResult breaks that routing.
/// </summary>
public class ValvaNixSDKListener
	:MonoBehaviour{

	void Start(){

	}
	
	
	void OnDestroy() {
	}

	
	#region Android -> Unity
	void CreateResult()
	{
		Debug.Log("-----------------------------CreateResult =");
	}
	
	/**
	 * 登陆回调
	 */
	void LoginResult(string result)
	{
		Debug.Log("-----------------------------loginResult");

		try
		{
			// The cast to JSONClass throws if the top level is not a JSON object; that lands in
			// the catch below and raises LoginFailed.
			JSONClass Siter = (JSONClass)JSONNode.Parse(result);
			int state = Siter["result"].AsInt;
			// A result of 0 is handled as a logout, 1 as a successful login, and 2 as a failure
			// that is only logged; other values do nothing.
			if(state == 0)
			{
				Debug.Log("ValvaNixSDKListener退出登录---------------");
				// The full message string is handed on, and onLogoutSuccess clears the stored user
				// and dispatches LogoutSuccess.
				onLogoutSuccess(result);
			}
			else if( state == 1)//登陆成功 / 查询登陆信息成功
			{

				// userinfo is serialized back to text and parsed again so that its fields can be
				// read as a JSONClass.
				object obj =  JSONNode.Parse(Siter["userinfo"].ToString());
                JSONClass objClass = obj as JSONClass;

                Debug.Log("登录成功------------------------");
                // sLoginParam is a shared static instance; its fields are overwritten here and
                // that same object is dispatched.
                StaticParam.CLoginParam param = StaticParam.sLoginParam;
                // channeluserid becomes the user id, token becomes the user token, and channelid
                // becomes the channel id.
                param.SetUserId(objClass["channeluserid"].Value);
				Debug.Log(objClass["id"]);
				Debug.Log(objClass["channelid"]);
				Debug.Log(objClass["channeluserid"].Value+" channeluserid    ");

                param.SetUserToken(objClass["token"].Value);
                param.SetChannelId(objClass["channelid"].Value);

                // The channel id is pushed into ValvaNixSDK and the user is stored there before
                // LoginSuccess fires, so handlers of that event already see both.
                ValvaNixSDK.Instance.SetChannelType(param.GetChannelId());
                UserInfo userInfo = new UserInfo();
                userInfo.uid = param.GetUserId();
                userInfo.token = param.GetUserToken();
                ValvaNixSDK.Instance.UserInfo(userInfo);
                //登录成功
                Tower.Global.g_eventDispatcher.DispatchEvent(EEventID.LoginSuccess, param);
			}
            else if (state == 2)
			{
				//登陆失败
                Debug.Log("ValvaNixSDKListener登录失败---------------");
			}
		}
		catch(System.Exception e)
		{
			Debug.LogError(e.ToString());
            // Failure uses the separate shared sErrorMsgParam, so LoginFailed handlers receive a
            // CErrorMsgParam.
            ErrorMsg errMsg = new ErrorMsg();
            errMsg.errMsg = "登录异常";
            StaticParam.CErrorMsgParam param = StaticParam.sErrorMsgParam;
            param.SetErrorMessage(errMsg);
            Tower.Global.g_eventDispatcher.DispatchEvent(EEventID.LoginFailed, param);
		}
	}
	
	/**
	 * 支付回调
	 */
	void PayResult(string result)
	{
		Debug.Log("-----------------------------PayResult =" + result);
		try
		{
			JSONClass Siter = (JSONClass)JSONNode.Parse(result);
			int state = Siter["result"].AsInt;
			// PayFailed carries different parameter types: a CPayResultParam for result 1, and a
			// CErrorMsgParam when it comes from the catch.
			StaticParam.CPayResultParam param = StaticParam.sPayResultParam;

			if(state == 0) //支付成功
			{
				Debug.Log("支付成功");
				if (result == null || result.Length == 0)
                {
                    Debug.LogError("收到支付成功的回调，但是订单信息为空");
					return;
                }
                // On success, the whole raw JSON string is stored as extraParam in the shared pay
                // result.
                param.GetPayResult().extraParam = result;
                Tower.Global.g_eventDispatcher.DispatchEvent(EEventID.PaySuccess,param);

			}
			else if(state == 1)//支付失败
			{
				Debug.Log("支付失败");
                // Clearing the field keeps the shared object from still holding the string of an
                // earlier success.
                param.GetPayResult().extraParam = null;
                Tower.Global.g_eventDispatcher.DispatchEvent(EEventID.PayFailed,param);
			}
			else if(state == 2)//返回支付订单号
			{
				// A result of 2 is only logged, and no event is dispatched.
				Debug.Log("返回支付订单号");
			}
		}
		catch(System.Exception e)
		{
			Debug.LogError(e.ToString());
            ErrorMsg errMsg = new ErrorMsg();            
            errMsg.errMsg = "支付异常";
            StaticParam.CErrorMsgParam param = StaticParam.sErrorMsgParam;
            param.SetErrorMessage(errMsg);
            Tower.Global.g_eventDispatcher.DispatchEvent(EEventID.PayFailed, param);
		}
	}
	
	/**
	 * 退出游戏回调
	 */
	void ExitResult(string result)
	{
		Debug.Log("-----------------------------ExitResult =" + result);
		try
		{
			JSONClass Siter = (JSONClass)JSONNode.Parse(result);
			int state = Siter["result"].AsInt;
			StaticParam.CPayResultParam param = StaticParam.sPayResultParam;
        
			// A result of 0 clears the stored user and then quits the application; a result of 1
			// is only logged.
			if(state == 0) //退出成功
			{
				Debug.Log("退出成功");
                ValvaNixSDK.Instance.UserInfo(null);
                Application.Quit();

			}
			else if(state == 1) //退出失败
			{
				Debug.Log("退出失败");
                
			}
		}
		catch(System.Exception e)
		{
			Debug.LogError(e.ToString());
            ErrorMsg errMsg = new ErrorMsg();           
            errMsg.errMsg = "退出异常";
            StaticParam.CErrorMsgParam param = StaticParam.sErrorMsgParam;
            param.SetErrorMessage(errMsg);
            // ExitFailed is raised only from this catch; a result of 1 raises nothing.
            Tower.Global.g_eventDispatcher.DispatchEvent(EEventID.ExitFailed, param);
		}
	}

    /*---------------渠道全新API回调-----------------*/
    /****
     * 初始化成功回调
     */
    public void onInitSuccess(string data)
    {
        Debug.Log("ValvaNixSDKListener初始化成功---------------");
        StaticParam.CLoginParam param = StaticParam.sLoginParam;
        try
        {
            //登录成功后会返回json data
            JSONClass state = (JSONClass)JSONNode.Parse(data);
			// The user id comes from the nested "data" object, which is re-parsed from its text,
			// while the token is read from the top level.
			string infoData = state["data"].ToString();
            JSONClass infoMsg = (JSONClass)JSONNode.Parse(infoData);
			param.SetUserId(infoMsg["uuid"].Value);
            param.SetUserToken(state["token"].Value);

            // The channel id is fixed to "-1" on this path.
            param.SetChannelId("-1");

            UserInfo info = new UserInfo();
            info.uid = param.GetUserId();
            info.token = param.GetUserToken();

            // Unlike LoginResult, this path does not store the user or the channel id in
            // ValvaNixSDK before dispatching LoginSuccess.
            Tower.Global.g_eventDispatcher.DispatchEvent(EEventID.LoginSuccess, param);
			
		}
        catch (System.Exception e)
        {
            Debug.LogError(e.ToString());
            ErrorMsg errMsg = new ErrorMsg();
            errMsg.errMsg = "登录异常";
            StaticParam.CErrorMsgParam errParam = StaticParam.sErrorMsgParam;
            errParam.SetErrorMessage(errMsg);
            Tower.Global.g_eventDispatcher.DispatchEvent(EEventID.LoginFailed, errParam);
        }
        
    }

    /****
     * 初始化失败回调
     */
    public void onInitFailed(string msg)
    {
        JSONNode objNode = JSONNode.Parse(msg);
        ErrorMsg errMsg = new ErrorMsg();
        errMsg.errMsg = objNode["msg"].Value;


        Debug.Log("ValvaNixSDKListener初始化失败---------------");

    }

    /****
     * 登录成功回调
     */
    public void onLoginSuccess(string msg)
    {
        JSONNode objNode = JSONNode.Parse(msg);
        UserInfo userInfo = new UserInfo();
        userInfo.uid = objNode["userId"].Value;
        userInfo.token = objNode["userToken"].Value;
        userInfo.userName = objNode["userName"].Value;
        userInfo.errMsg = objNode["msg"].Value;
        Debug.Log("ValvaNixSDKListener登录成功---------------");

	}
	
	
    /****
     * 登录失败回调
     */
    public void onLoginFailed(string msg)
    {
        JSONNode objNode = JSONNode.Parse(msg);
        ErrorMsg errMsg = new ErrorMsg();
        errMsg.errMsg = objNode["msg"].Value;
        Debug.Log("ValvaNixSDKListener登录失败---------------");
    }

    /****
    * 退出成功回调
    */
    public void onLogoutSuccess(string msg)
    {
        JSONNode objNode = JSONNode.Parse(msg);
        UserInfo userInfo = new UserInfo();

        // The singleton's user is cleared before the event fires, so handlers already see the
        // logged-out state.
        ValvaNixSDK.Instance.UserInfo(null);
        Debug.Log("退出登录成功。。。。。。。。。。");
        // LogoutSuccess is dispatched with a null parameter, so its handlers must not dereference
        // it.
        Tower.Global.g_eventDispatcher.DispatchEvent(EEventID.LogoutSuccess, null);
    }

    /****
    * 退出失败回调
    */
    public void onLogoutFailed(string msg)
    {
        JSONNode objNode = JSONNode.Parse(msg);
        ErrorMsg errMsg = new ErrorMsg();
        errMsg.errMsg = objNode["msg"].Value;
        Debug.Log("ValvaNixSDKListener登出失败---------------");
    }

    /***
     支付成功回调
     ***/
    public void onPaySuccess(string msg)
    {
        JSONNode objNode = JSONNode.Parse(msg);
        PayResult payResult = new PayResult();
        payResult.cpOrderId = objNode["cpOrderId"].Value;
        payResult.orderId = objNode["orderId"].Value;
        payResult.extraParam = objNode["extraParam"].Value;
    }

    /****
    支付失败回调
    ****/
    public void onPayFailed(string msg)
    {
        JSONNode objNode = JSONNode.Parse(msg);
        PayResult payResult = new PayResult();
        payResult.cpOrderId = objNode["cpOrderId"].Value;
        payResult.orderId = objNode["orderId"].Value;
        payResult.extraParam = objNode["extraParam"].Value;
    }

    /***
    支付取消回调
    ***/
    public void onPayCancel(string msg)
    {
        JSONNode objNode = JSONNode.Parse(msg);
        PayResult payResult = new PayResult();
        payResult.cpOrderId = objNode["cpOrderId"].Value;
        payResult.orderId = objNode["orderId"].Value;
        payResult.extraParam = objNode["extraParam"].Value;
    }

    public void onExitSuccess(string msg)
    {
    }

    public void onExitFailed(string msg)
    {
    }


	/***
	展示拦截层提示点击回调
	***/
	public void onShowTipsOK(string msg){
		
	}
	
	#endregion
	
}
