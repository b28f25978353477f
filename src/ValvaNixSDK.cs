/*
 * Routes the game's SDK events on Android to a native helper library and keeps the login state
 * that the listener reports back. SetListener must run first. It records the listener GameObject's
 * name, announces that name through AndroidCallObject, registers the login callback with the
 * helper, and subscribes _Login, _Logout, _Pay and _Exit to the Tower event dispatcher. Each
 * handler fetches UnityPlayer.currentActivity and passes its raw JNI pointer, together with the
 * GameObject name and a callback method name, so results arrive later as calls to those named
 * methods on ValvaNixSDKListener. The listener writes back into this singleton through
 * SetChannelType and UserInfo.
 */
using UnityEngine;
using System.Runtime.InteropServices;
using SimpleJSON;
using Tower;

/// <summary>
/// Android bridge. Calls go to the native helper with a raw pointer to the current Unity activity.
/// Results come back by name to methods on the ValvaNixSDKListener object: LoginResult, PayResult
/// and ExitResult.
/// </summary>
public class ValvaNixSDK : SDKInterface {
	
	/// <summary>
	/// Lazily created by Instance. ValvaNixSDKListener reaches this same object through Instance to
	/// store channel and user data.
	/// </summary>
	private static ValvaNixSDK _instance;
	
	/// <summary>
	/// Set by the listener after a successful login and cleared to null on logout or exit.
	/// </summary>
	private UserInfo m_userInfo;
	/// <summary>
	/// Starts at "-1" and is overwritten both by SetChannelType after login and by every
	/// GetChannelType call.
	/// </summary>
	private string m_channelId = "-1";
	private string m_channelName = string.Empty;
	
	public ValvaNixSDK()
	{
	}
	
	public static ValvaNixSDK Instance {
		
		get{
            if (_instance == null) {
                _instance = new ValvaNixSDK();
            }
            return _instance;
		}
	}
	
	#region AndroidGameObject
	/// <summary>
	/// Native entry points in the gangaOnlineUnityHelper library; each one takes the activity's raw
	/// JNI pointer as its first argument.
	/// </summary>
	[DllImport("gangaOnlineUnityHelper")]
	private static extern void login(System.IntPtr contex,string customParams);
	
	[DllImport("gangaOnlineUnityHelper")]
	private static extern void logout(System.IntPtr contex,string customParams);
	
	[DllImport("gangaOnlineUnityHelper")]
	private static extern void exit(System.IntPtr contex,string customParams,string listener);
	
	[DllImport("gangaOnlineUnityHelper")]
	private static extern void setLoginListener(System.IntPtr contex,string gameObject,string listener);
	
	/// <summary>
	/// The listener strings passed to pay, exit and setLoginListener are method names on the
	/// listener GameObject, so they must match methods of ValvaNixSDKListener.
	/// </summary>
	[DllImport("gangaOnlineUnityHelper")]
	private static extern void pay(System.IntPtr contex,string gameObject,int unitPrice,string unitName,int cunt,string callBackInfo, string callBackUrl, string payResultListener);
	
	[DllImport("gangaOnlineUnityHelper")]
	private static extern void charge(System.IntPtr contex,string  gameObject, string itemName, int unitPrice, int count,string callBackInfo, string callBackUrl, string payResultListener);
	
	
	[DllImport("gangaOnlineUnityHelper")]
	private static extern void setRoleData(System.IntPtr contex, string roleId, string roleName, string roleLevel, string zoneId, string zoneName);
	
	[DllImport("gangaOnlineUnityHelper")]
	private static extern void setData(System.IntPtr context, string key , string value );
	
	#endregion

	/**
	 * gameObjectName 游戏的gameObject名字，供sdk调用unity的静态方法
	 */
	private string gameObjectName;
	/// <summary>
	/// A null listener throws at the first log line, before any state is changed.
	/// </summary>
	public void SetListener(ValvaNixSDKListener listener)
	{
		Debug.Log("-----------------------------------------ValvaNixSDK-------------------------------------------"+listener.gameObject.name);
		gameObjectName = listener.gameObject.name;
		// Passes the GameObject name to the Java side through AndroidCallObject before the native
		// login listener is registered.
		SDKCall ("gameInitSuccess", listener.gameObject.name);
        // The using blocks dispose the Java class and activity references once the native call
        // returns; every handler below repeats this pattern.
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {									
				// "LoginResult" must match a method name on ValvaNixSDKListener.
				setLoginListener(jo.GetRawObject(),listener.gameObject.name,"LoginResult");
            }
        }

	    // Calling SetListener again is tolerated: RemoveEventListenerOfObj drops this object's
	    // earlier subscriptions before the four are added again, so handlers are not doubled.
	    Tower.Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
	    Tower.Global.g_eventDispatcher.AddEventListener(EEventID.SDKLogin, _Login, this);
	    Tower.Global.g_eventDispatcher.AddEventListener(EEventID.SDKLogout, _Logout, this);
	    Tower.Global.g_eventDispatcher.AddEventListener(EEventID.SDKPay, _Pay, this);
	    Tower.Global.g_eventDispatcher.AddEventListener(EEventID.SDKExit, _Exit, this);
	}
	
	/// <summary>
	/// Both overloads forward to AndroidCallObject.Singleton; the generic overload returns the Java
	/// method's result converted to T.
	/// </summary>
	private void SDKCall(string method, params object[] param)
    {
		AndroidCallObject.Singleton.AndroidCallMethod(method, param);
    }
	
	private T SDKCall<T>(string method, params object[] param)
    {
		return AndroidCallObject.Singleton.AndroidCallMethod<T>(method, param);
    }
	/***
	* 登陆
	*/
	private void _Login(IParam param)
	{
		Debug.Log("登录-----------------------");
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))

        {

            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))

               {
			
				// The second argument is a fixed custom-params string, and the result comes back
				// through the LoginResult listener registered in SetListener.
				login(jo.GetRawObject(),"Login");
					
            }

        }
	}
	
	private void _Logout(IParam param)
	{	
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))

        {

            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))

               {					
				// No listener name is passed here; LoginResult treats a result of 0 as a logout
				// and clears the stored user.
				logout(jo.GetRawObject(),"LogOut");
            }

        }
	}
	
	
	private void _Pay(IParam param)
	{
		// Only a CPayInfoParam is accepted; null or any other IParam is logged and dropped without
		// reaching native code.
		if (param == null || !(param is StaticParam.CPayInfoParam))
		{
			Debug.LogError("请求支付，但是支付信息为空");
			return;
		}

		StaticParam.CPayInfoParam payInfoParam = (StaticParam.CPayInfoParam) param;

		OrderInfo orderInfo = payInfoParam.GetOrderInfo();
		GameRoleInfo gameRoleInfo = payInfoParam.GetRoleInfo();

		// A missing order or role also stops here, so Pay is reached only when both are present.
		if (orderInfo == null || gameRoleInfo == null)
		{
			Debug.LogError("支付失败，订单信息：" + orderInfo + " 角色信息：" + gameRoleInfo);
			PayResult result = new PayResult();
			result.orderId = "-1";
			result.extraParam = orderInfo == null ? null : orderInfo.extrasParams;
			result.cpOrderId = orderInfo == null ? "0" : orderInfo.cpOrderID;
			return;
		}
		Pay(orderInfo, gameRoleInfo);

	}
	
	/// <summary>
	/// Callable directly as well as through the SDKPay event; a null order or role returns
	/// silently.
	/// </summary>
	public void Pay(OrderInfo orderInfo,GameRoleInfo gameRoleInfo) 
	{	
		if (orderInfo == null || gameRoleInfo == null) {
			return;
		}
		

		// The amount is scaled by 100 and written back into orderInfo, so the caller's object
		// keeps the scaled value. The int cast then truncates any fraction: amount 6.5 becomes
		// 650.0 and money 650, while 0.015 becomes 1.5 and money 1.
		orderInfo.amount = orderInfo.amount * 100;
		// Count is forced to 1 whatever the order held.
		orderInfo.count = 1;
		string callBackUrl = orderInfo.callbackUrl;
		int money = (int)orderInfo.amount;

		Debug.Log  (orderInfo.price+"         "+ money+ "   orderInfo.count" + orderInfo.count+"  "+orderInfo.amount+"  price"+orderInfo.price);
		Debug.Log ("回调地址:" + callBackUrl);
		// Exceptions from the JNI lookup or the native call are logged and swallowed; no PayFailed
		// event is raised from here.
		try{
		    using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))

	        {

	            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
				
					{
	            	// extrasParams travels as the callBackInfo argument, "PayResult" names the
	            	// listener method that receives the outcome, and gameObjectName is the value
	            	// stored by SetListener.
	            	pay(jo.GetRawObject(),gameObjectName,money,orderInfo.goodsName,orderInfo.count,orderInfo.extrasParams,callBackUrl,"PayResult");
                }
	        }
		}catch (System.Exception e) {
			Debug.LogError(e);
		}
	}
	
	private void _Exit(IParam param)
	{
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))

        {

            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))

               {
				// ExitResult on the listener quits the application when the result is 0.
				exit(jo.GetRawObject(),gameObjectName,"ExitResult");
            }

        }
	}

	public override string GetChannelName()
	{
		return "valvanix_ChannelName";
	}

	public override string GetAppId ()
	{
		return base.GetAppId ();
	}
	
	/// <summary>
	/// The field is reset to "-1" just before the test, so every call asks the Java side for the
	/// id. Braces are trimmed from both ends and all hyphens are removed, so "{ab-12-cd}" becomes
	/// "ab12cd". A null result from GetChannelId would throw at Trim.
	/// </summary>
	public override string GetChannelType ()
	{
		Debug.Log("获取渠道id------------------------------------");
		m_channelId = "-1";
		if (m_channelId == "-1") {
			string tempId = SDKCall<string>("GetChannelId");
			
			char[] vv = { '{', '}'};
			tempId = tempId.Trim(vv);
			tempId = tempId.Replace("-", string.Empty);
			m_channelId = tempId;
		}

		return m_channelId;
	}

    /// <summary>
    /// Called by the listener with the channel id from a successful login; the next GetChannelType
    /// call overwrites it.
    /// </summary>
    public void SetChannelType(string id)
    {
        m_channelId = id;
    }

	public override int GetURLFileSize(string url)
	{
		return base.GetURLFileSize(url);
	}

	/// <summary>
	/// The setter and getter are overloads sharing the name UserInfo; the listener passes null on
	/// logout and on exit.
	/// </summary>
	public void UserInfo (UserInfo userInfo)
	{
		m_userInfo = userInfo;
	}
	
	public UserInfo UserInfo ()
	{
		return m_userInfo;
	}

	/// <summary>
	/// Sends role data twice. setRoleData gets the basic fields, then setData gets a JSON object
	/// whose key depends on roleInfo.type: "2" gives enterServer, "1" gives createrole, and
	/// anything else, null included, gives levelup.
	/// </summary>
	public override void UpdateRoleInfo(GameRoleInfo roleInfo, bool isCreate)
	{

		JSONClass roleClass = new JSONClass();
		roleClass.Add("roleId",roleInfo.gameRoleID);
		roleClass.Add("roleName",roleInfo.gameRoleName);
		roleClass.Add("roleLevel",roleInfo.gameRoleLevel);
		roleClass.Add("zoneId",roleInfo.serverID);
		roleClass.Add("zoneName",roleInfo.serverName);
		roleClass.Add("balance",roleInfo.gameRoleBalance);
		roleClass.Add("vip",roleInfo.vipLevel);
		// A null or empty party name is replaced by a fixed placeholder string.
		if(string.IsNullOrEmpty(roleInfo.partyName)){
			roleClass.Add("partyName","无帮派");
		}else{
			roleClass.Add("partyName",roleInfo.partyName);
		}

		// roleCreateTime must not be null here. Longer values are cut to their first 10
		// characters, and the cut value is written back into roleInfo.
		if (roleInfo.roleCreateTime.Length > 10) {
			roleInfo.roleCreateTime = roleInfo.roleCreateTime.Substring(0, 10);
		}

        roleClass.Add("roleCTime", roleInfo.roleCreateTime);
		

		// For a 13-digit millisecond count, keeping the first 10 digits leaves whole seconds, so
		// 1234567890123 becomes 1234567890.
		string nowTime = TimeUtils.currentMilliseconds (false ,false , false).ToString();
		if (nowTime.Length > 10) {
			nowTime = nowTime.Substring (0 ,10 );
		}
		roleClass.Add("roleLevelMTime",nowTime);

        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))

        {
           
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))

			{

				// setRoleData runs before setData on every call, and both receive the same
				// activity pointer.
				setRoleData(jo.GetRawObject(), roleInfo.gameRoleID, roleInfo.gameRoleName, roleInfo.gameRoleLevel, roleInfo.serverID, roleInfo.serverName);
				if(roleInfo.type=="2"){

					setData(jo.GetRawObject(),"enterServer",roleClass.ToString());
				}else if(roleInfo.type=="1") {

					setData(jo.GetRawObject(),"createrole",roleClass.ToString());

				}else{

					setData(jo.GetRawObject(),"levelup",roleClass.ToString());
				}
							
            }

        }
	}
	
	
}
