/*
 * Exposes the CALBEBEX channel SDK through a lazily created singleton, forwarding most
 * SDKInterface calls to CALBEBEX.Instance held in sdk. Because sdk is typed SDKInterface, each
 * forwarded call runs CALBEBEX's override where one exists and the SDKInterface default otherwise,
 * so IsLowMemory returns true and GetAppId the placeholder id. Initialize(GameObject) must run
 * before SDK events are handled, since it gives CALBEBEX its listener and event subscriptions.
 */
using System;
using UnityEngine;
using calbebex;

/// <summary>
/// Forwards to the CALBEBEX instance and keeps no state of its own.
/// </summary>
public class SDKManager : SDKInterface
{
    private SDKInterface sdk;
    private static SDKManager instance;

    public SDKManager()
    {
        
        sdk = CALBEBEX.Instance;
        if (sdk == null)
        {
           Debug.Log("SDK GetIntance() == null");
        }
    }

    /// <summary>
    /// Declared without override, so it hides the base method rather than overriding it: a call
    /// through an SDKInterface reference reaches the empty base version, not this one.
    /// </summary>
    public void initNotification(bool containSpecail = false)
    {
        sdk.initNotification(containSpecail);
    }

    public override bool IsLowMemory()
    {
       return sdk.IsLowMemory();
    }

    /// <summary>
    /// Not the parameterless virtual Initialize. This one adds the listener component to gameObj
    /// and hands it to CALBEBEX.
    /// </summary>
    public void Initialize(GameObject gameObj)
    {
        // Each call adds another CALBEBEXListener; CALBEBEX.SetListener removes the listeners
        // registered for it before adding its handlers again.
        CALBEBEXListener listener = gameObj.AddComponent<CALBEBEXListener>();
        CALBEBEX.Instance.SetListener(listener);
    }

    public override void InstallApp(string path)
    {
        sdk.InstallApp(path);
    }

    public override bool IsDiskLowMemory()
    {
        return sdk.IsDiskLowMemory();
    }

    public override bool IsLogin()
    {
        return sdk.IsLogin();
    }

    public override int GetURLFileSize(string url)
    {
        return sdk.GetURLFileSize(url);
    }

    public override string GetChannelType()
    {
        return sdk.GetChannelType();
    }

    public override string GetChannelName()
    {
        return sdk.GetChannelName();
    }

    public override string GetChannelVersion()
    {
        return sdk.GetChannelVersion();
    }

    public static SDKManager Singleton
    {
        get
        {
            // Created on first access; the constructor captures CALBEBEX.Instance, which is itself
            // created on demand.
            if (instance == null)
            {
                instance = new SDKManager();
            }
            return instance;
        }
    }

    public override void UpdateRoleInfo(GameRoleInfo roleInfo, bool isCreate)
    {
        sdk.UpdateRoleInfo(roleInfo, isCreate);
    }

    internal int GetSDKType()
    {
        return 7;
    }

    public override string GetAppId()
    {
        return sdk.GetAppId();
    }

    /// <summary>
    /// CALBEBEX overrides none of the snakeAnalysis methods, so these calls reach the empty base
    /// versions.
    /// </summary>
    public void SnakeAnalysisRegister(string areaId, string serverId, string accountId, string registerAt, int level, int vipLevel)
    {
        this.sdk.snakeAnalysisRegister(areaId, serverId, accountId, registerAt, level, vipLevel);
    }

    public void SnakeAnalysisLogin(string areaId, string serverId, string accountId, string registerAt, int level, int vipLevel)
    {
        this.sdk.snakeAnalysisLogin(areaId, serverId, accountId, registerAt, level, vipLevel);
    }

    public void SnakeAnalysisPayment(int currencyAmount, int level, int vipLevel, String order)
    {
        this.sdk.snakeAnalysisPayment(currencyAmount, level, vipLevel, order);
    }

    public void SnakeAnalysisLevelUp(int level)
    {
        this.sdk.snakeAnalysisLevelUp(level);
    }

    public void SnakeAnalysisEvent(int type, String eventName, String payLoad)
    {
        this.sdk.snakeAnalysisEvent(type, eventName, payLoad);
    }
}
