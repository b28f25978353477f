/*
 * Bridges the game's SDK interface to native iOS functions that are linked into the player through
 * the __Internal import. selroTorCallback hands the callback GameObject's name to the native
 * initialize, and getInstance provides the one shared object whose m_userInfo decides IsLogin.
 * Login, logout, user center, account switch and exit reach native code only when running as the
 * iPhone player and otherwise do nothing. The other wrappers, including Pay, role updates, memory
 * checks and ShowTips, call native code on any platform, so they rely on the native symbols being
 * present.
 */
using UnityEngine;
using System.Runtime.InteropServices;
using SimpleJSON;
using Tower;

namespace selrotor
{
public class SelroToriOS : SDKInterface
{

		/// <summary>
		/// Each declaration binds to the function of the same name in the native code linked into
		/// the iOS build.
		/// </summary>
		[DllImport("__Internal")]
    	private static extern void initialize(string gameObj);
    	
    	[DllImport("__Internal")]
    	private static extern bool isSdkInited();
    	
    	[DllImport("__Internal")]
    	private static extern bool supportUserCenter();
  
    	[DllImport("__Internal")]
    	private static extern bool hasExitConfirm();
    	
    	[DllImport("__Internal")]
    	private static extern int login(string trans);
    	
    	[DllImport("__Internal")]
    	private static extern int logout();
    	
    	[DllImport("__Internal")]
    	private static extern void switchAccount();
    	
    	[DllImport("__Internal")]
    	private static extern int getAppID();
    	
    	[DllImport("__Internal")]
    	private static extern int getChannelID();
    	
    	[DllImport("__Internal")]
    	private static extern void pay(string productID, string productName, string productDesc,int count, double amount, string callbackUrl, string extras);
    	
    	[DllImport("__Internal")]
    	private static extern int getCurrentChannelType();
    	
    	[DllImport("__Internal")]
    	public static extern void updateRoleInfo(string serverID, string serverName, string gameRoleName, string gameRoleID, string gameUserBalance, string vipLevel, string gameUserLevel, string partyName);
    	
    	[DllImport("__Internal")]
    	public static extern void exitGame();
    	
    	[DllImport("__Internal")]
    	public static extern void showToolbar(int positionOption);
    	
    	[DllImport("__Internal")]
    	public static extern void HideToolbar();
    	
    	[DllImport("__Internal")]
    	public static extern int enterUserCenter(string trans);
    	
    	[DllImport("__Internal")]
    	private static extern string  deviceModel ();
    	
    	[DllImport("__Internal")]
    	public static extern int getInitStatus();
    	
    	[DllImport("__Internal")]
    	public static extern bool isLowMemory();
    	
    	[DllImport("__Internal")]
    	public static extern int getURLFileSize(string url);
    	
    	[DllImport("__Internal")]
    	public static extern long getPathFreeSpace();
    	
    	[DllImport("__Internal")]
    	public static extern void installApp(string path);
		
		[DllImport("__Internal")]
		public static extern void showTips(string title,string content,string ok,string cancel,string okCall,string cancelCall);
		
		private static SelroToriOS _instance;
    	private UserInfo m_userInfo;
    	
		
		/// <summary>
		/// Created on the first call and reused afterwards; the UserInfo stored here backs IsLogin.
		/// </summary>
		public static SelroToriOS getInstance() {
			if (_instance == null) {
				_instance = new SelroToriOS ();
			}
			return _instance;
		}
		
    	public void init() {
    	}
    	
		
		/// <summary>
		/// The GameObject name tells the native side where to send its callbacks; outside the
		/// iPhone player nothing is registered.
		/// </summary>
		public void selroTorCallback(SnakedkCallbackiOS gameObj) {
			
			string obj = gameObj.gameObject.name;
			
			if (UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer) {
				initialize(obj);
			}
		}
    	
    	public void OnLogin(string trans)  {
    		if (UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer) {
				login(trans);
			}
    	
    	}
    	
    	public void OnLogout() {
			if (UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer) {
				logout();
			}
    	
    	}
    	
    	/// <summary>
    	/// Unlike most of the wrappers, this one calls native code without a platform check.
    	/// </summary>
    	public bool HasExitConfirm()  {
			return hasExitConfirm();
    	}
    	
    	public bool SupportUserCenter()  {
			if (UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer) {
				return supportUserCenter();
			}
			// Outside the iPhone player, the user center is reported as unsupported.
			return false;
    	}
    	
    	public void OnUserCenter(string trans)  {
			if (UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer) {
				enterUserCenter(trans);
			}
    	
    	}
    	
    	public void AccountSwitch()  {
			if (UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer) {
				switchAccount();
			}
    	}

    	/// <summary>
    	/// A null order or role returns silently. Count and amount go to native code unchanged,
    	/// whereas ValvaNixSDK.Pay scales the amount by 100 and forces count to 1. Native
    	/// exceptions are logged and swallowed.
    	/// </summary>
    	public void Pay(OrderInfo orderInfo, GameRoleInfo gameRoleInfo) {
    		if (orderInfo == null || gameRoleInfo == null) {
	    		return;
    		}
			
			try {
				pay(orderInfo.goodsID, orderInfo.goodsName,orderInfo.goodsDesc,orderInfo.count, orderInfo.amount, orderInfo.callbackUrl, orderInfo.extrasParams);
	    	}catch (System.Exception e) {
				UnityEngine.Debug.LogError(e);
			}
    	}
    	
    	/// <summary>
    	/// Role data is sent only for a non-null role with a non-empty gameRoleID and serverID;
    	/// otherwise the method returns without logging.
    	/// </summary>
    	public void SetExtraData(GameRoleInfo gameRoleInfo) {
    	
    		if (gameRoleInfo == null) {
    			return;
    		}
    		
    		if (string.IsNullOrEmpty (gameRoleInfo.gameRoleID)) {
    			return;
    		}
    		
    		if (string.IsNullOrEmpty(gameRoleInfo.serverID)) {
				return;
    		}
    		UnityEngine.Debug.LogError(gameRoleInfo.ToString());
    		
    		try {
	    		// The native signature takes the server first and the role name before the role
	    		// id; the balance and level go to gameUserBalance and gameUserLevel.
	    		updateRoleInfo(
	    		gameRoleInfo.serverID, 
	    		gameRoleInfo.serverName, 
	    		gameRoleInfo.gameRoleName, 
	    		gameRoleInfo.gameRoleID, 
	    		gameRoleInfo.gameRoleBalance, 
	    		gameRoleInfo.vipLevel, 
	    		gameRoleInfo.gameRoleLevel, 
	    		gameRoleInfo.partyName);
			
			}catch (System.Exception e) {
				UnityEngine.Debug.LogError(e);
			}
    	}
    	
    	public void ExitGame() {
			if (UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer) {
	    		if (HasExitConfirm()) {
	    		}
	    		// exitGame is called only on the iPhone player.
	    		exitGame();
			}
    	
    	}
    	
		public override void Initialize ()
		{
		}
		
		//重写是否内存不足
		public override bool IsLowMemory()
		{
			return isLowMemory();
		}
		
		public override void InstallApp(string path)
		{
			installApp(path);
		}

		public override bool IsLogin ()
		{
			// The user counts as logged in once a UserInfo has been stored through UserInfo and
			// not cleared with null.
			return m_userInfo != null;
		}

		public override string GetChannelType ()
		{
			// The native channel id is an int and is returned here as its decimal string.
			return getChannelID().ToString();
		}
		
		public override string GetChannelName ()
		{
			return "snake_ChannelName";
		}
		
		public override string GetChannelVersion ()
		{
			return "0";
		}
		
		public override void UpdateRoleInfo (GameRoleInfo roleInfo , bool isCreate)
		{
			SetExtraData (roleInfo);
		}

		public override string GetAppId ()
		{

			return getAppID().ToString();
		}
	
		public override int GetURLFileSize(string url)
		{
			// Returns 0 without calling the native getURLFileSize.
			return 0;
		}
		
		public override bool IsDiskLowMemory()
		{
			long freeSpace = getPathFreeSpace();
			Debuger.Log("磁盘内存剩余：" , freeSpace);
			// Reports low disk space when the value is below 1,048,576 (1024 × 1024 × 1) in the
			// unit getPathFreeSpace uses, so 1,048,575 gives true and 1,048,576 gives false.
			return freeSpace < (1024L * 1024L * 1L);
		}
		
		public override void UnityLog(string log)
		{
			Debuger.Log(log);
		}
		
		public void UserInfo (UserInfo userInfo)
		{
			m_userInfo = userInfo;
		}
		
		public UserInfo UserInfo ()
		{
			return m_userInfo;
		}
		
		/// <summary>
		/// Passes the six strings straight to the native showTips, with no platform check.
		/// </summary>
		public void ShowTips(string title,string content,string ok,string cancel,string okCall,string cancelCall)
		{
			showTips(title, content, ok, cancel, okCall, cancelCall);
		}
	}
}
