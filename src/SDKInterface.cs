/*
 * Base set of platform SDK calls with do-nothing bodies or fixed default returns, which subclasses
 * override per channel. SDKManager forwards to a CALBEBEX instance through this type, and CALBEBEX
 * overrides only GetChannelType and UpdateRoleInfo. Calls such as IsLogin, GetAppId or IsLowMemory
 * made through SDKManager therefore end at these defaults: false, the placeholder app id and true.
 */
using System;
using UnityEngine;

public class SDKInterface
{
    public virtual void Initialize()
    {
       
    }

    public virtual bool IsLowMemory()
    {
        return true;
    }

    public virtual void InstallApp(string path)
    {
        
    }

	public virtual bool IsLogin()
	{
		return false;
	}

	public virtual string GetChannelType()
	{
		return "-1";
	}

	public virtual string GetChannelName()
	{
		return "unknown_channel_name";
	}

	public virtual string GetChannelVersion()
	{
		return "unknown_channel_version";
	}

	public virtual void UpdateRoleInfo(GameRoleInfo roleInfo, bool isCreate)
	{
		
	}

	public virtual string GetAppId()
	{
		return "YOUR_APP_ID";
	}

	public virtual int GetURLFileSize(string url)
	{
		return 0;
	}

    public virtual bool IsDiskLowMemory()
    {
        return false;

    }

    public virtual void UnityLog(string log)
    {
        // The one default with an effect: it writes the text through Debuger.Log.
        Debuger.Log(log);
    }

    public virtual void initNotification(bool containSpecail = false)
    {

    }

    public virtual void snakeAnalysisRegister(string areaId, string serverId, string accountId, string registerAt, int level, int vipLevel)
    {

    }

    public virtual void snakeAnalysisLogin(string areaId, string serverId, string accountId, string registerAt, int level, int vipLevel)
    {

    }

    public virtual void snakeAnalysisPayment(int currencyAmount, int level, int vipLevel, string order)
    {

    }

    public virtual void snakeAnalysisLevelUp(int level)
    {

    }

    public virtual void snakeAnalysisEvent(int type, String eventName, String payLoad)
    {

    }
}
