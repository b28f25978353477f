/*
 * Runs the game's startup sequence. Start creates a host GameObject and a separate Lua state that
 * loads startup.lua and shows a splash. When SplashEnd arrives, Lua's start function runs,
 * followed by a chain of callbacks: checkDiskMemory, checkVersoin, checkAppUpdate,
 * downloadFileList. Each step is started by the previous one's completion. Once the forced
 * resources are downloaded and their version saved, exit queues background checks, reads a UI
 * object and a release list from Lua, disposes the Lua state and host object, and runs the
 * caller's callback. When the login window opens, that UI object is destroyed and the listed
 * objects are returned after a delay.
 */
using UnityEngine;
using LuaInterface;
using System;
using Tower;

/// <summary>
/// 加载模块管理器
/// </summary>
public class StartUpManager 
{
    private static StartUpManager instance = null;

    public static StartUpManager Singleton
    {
        get
        {
            if (instance == null)
            {
                instance = new StartUpManager();
            }
            return instance;
        }
    }

    //-----------------------------------------

    private LuaInterface.LuaState luaState;
    private GameObject gameObject;

    private System.Action callback = null;

    private GameObject gameUIObject;

    /// <summary>
    /// Holds the names returned by Lua's exit function after splitting on '+'. Empty entries are
    /// skipped when the objects are released.
    /// </summary>
    private string[] toReleaseObj = null;

    public StartUpManager() {
        

    }



    private void goExit() {
        exit();
    }

    private void exit() {
        // Only these three downloaders are started here. BackFileList is given BeginBackDownLoad
        // as its callback, so the background download follows its own check.
        ServerList.Singleton.CheckUpdate(null, false);
        Notice.Singleton.CheckUpdate(null, false);
        BackFileList.Singleton.CheckUpdate(BackFileList.Singleton.BeginBackDownLoad, false);
        WWWLoader.Singleton.ReleaseCoroutine();


        LuaFunction checkGetUIObjFunc = luaState.GetFunction("getUIObj", true);
        checkGetUIObjFunc.BeginPCall();
        checkGetUIObjFunc.PCall();
        //get obj
        gameUIObject = (GameObject)checkGetUIObjFunc.CheckVariant();
        checkGetUIObjFunc.EndPCall();
        checkGetUIObjFunc.Dispose();

        LuaFunction checkExitFunc = luaState.GetFunction("exit", true);
        checkExitFunc.BeginPCall();
        checkExitFunc.PCall();
        string s = (string)checkExitFunc.CheckVariant();
        checkExitFunc.EndPCall();
        checkExitFunc.Dispose();

        // The GameObject destroyed next also carries the LuaLooper added in startStartUpLua, so
        // the looper goes away with the state it drove.
        luaState.Dispose();
        GameObject.Destroy(gameObject);

        // For example, "a+b+" gives "a", "b" and an empty entry, and onLoginWndOpen skips the
        // empty one.
        toReleaseObj = s.Split('+');

        if (callback != null) {
            callback();
        }
    }


    private void onLoginWndOpen(IParam param) {
        GameObject.Destroy(gameUIObject);

        if (toReleaseObj != null) {
            // The release runs 1.1 seconds later inside the delayed call. toReleaseObj is read
            // when the call runs, not when it is scheduled.
            CoroutineManager.Singleton.delayedCall(1.1f, () => {
                DeviceSetting.Singleton.Initialize();

                for (int i = 0; i < toReleaseObj.Length; i++) {
                    if (!string.IsNullOrEmpty(toReleaseObj[i])) {
                        SingletonTemplate<Resource>.Singleton.ReturnObj(toReleaseObj[i]);
                    }
                }
            });
        }

        // Removes the listeners registered with this object as owner, which includes
        // LoginWndOpen_Event and SplashEnd.
        Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
    }

    private void startStartUpLua() {
        luaState = new LuaInterface.LuaState();
        luaState.OpenLibs(LuaDLL.luaopen_pb);
        luaState.OpenLibs(LuaDLL.luaopen_struct);
        luaState.OpenLibs(LuaDLL.luaopen_lpeg);

        // _LOADED in the registry is Lua's table of loaded modules. Storing cjson and cjson.safe
        // in it lets Lua code require them by those names. LuaSetTop(0) then clears the stack.
        luaState.LuaGetField(LuaIndexes.LUA_REGISTRYINDEX, "_LOADED");
        luaState.OpenLibs(LuaDLL.luaopen_cjson);
        luaState.LuaSetField(-2, "cjson");

        luaState.OpenLibs(LuaDLL.luaopen_cjson_safe);
        luaState.LuaSetField(-2, "cjson.safe");
        luaState.LuaSetTop(0);
        // The looper is attached to the host object, so gameObject must exist before this runs;
        // Start creates it first.
        LuaLooper looper = gameObject.AddComponent<LuaLooper>();
        looper.luaState = luaState;
        LuaCoroutine.Register(luaState, looper);
        LuaBinder.Bind(luaState);
        luaState.Start();
        luaState.DoFile("startup.lua");

        // The listener is added before showSplash is called, so a SplashEnd raised during that
        // call still reaches onSplashEnd.
        Global.g_eventDispatcher.AddEventListener(EEventID.SplashEnd, onSplashEnd, this);


        LuaFunction showSplashFunc = luaState.GetFunction("showSplash", true);
        showSplashFunc.BeginPCall();
        showSplashFunc.PCall();
        showSplashFunc.EndPCall();
        showSplashFunc.Dispose();
    }

    private void onSplashEnd(IParam p) {
        LuaFunction startFunc = luaState.GetFunction("start", true);
        startFunc.BeginPCall();

        bool needForceUpdate = false;
        bool onElanding = false;
        bool encryptDevMode = false;

        
        // encryptDevMode is set to true here regardless of anything else. The three flags are
        // pushed in this order: onElanding, encryptDevMode, needForceUpdate.
        encryptDevMode = true;

        startFunc.Push(onElanding);
        startFunc.Push(encryptDevMode);
        startFunc.Push(needForceUpdate);

        startFunc.PCall();
        startFunc.EndPCall();
        startFunc.Dispose();

        //关键类， 由LUA传递的函数
        StartUpLuaBridge.Singleton.Init(luaState);
        //初始化起始path
        PathUtil.InitPath();
        //清除缓存
        Caching.CleanCache();
        WWWLoader.Singleton.UseCache = false;
        LocalConfig.Singleton.Init();

        //设置本地存储的版本版本
        VersionConfig.Singleton.SetUrlList(LocalConfig.Singleton.ConfigUrlList);
        StartUpLuaBridge.Singleton.SetVersion(
            LocalConfig.Singleton.AppVersion,
            LocalConfig.Singleton.ForceResVersion);

        checkDiskMemory();
    }

    private void checkDiskMemory(){
        // When the disk is low, yes re-runs this whole check and no quits the application.
        // Otherwise, if NeedUnloadBuildInRes is set, the forced resources are cleared first, and
        // then the version check starts.
        if( SDKManager.Singleton.IsDiskLowMemory()){
            StartUpLuaBridge.Singleton.ShowWriteFileErrorPopup(() => {
                checkDiskMemory();
                return;
            }, () => {
                Application.Quit();
                return;
            });
        } else if (LocalConfig.Singleton.NeedUnloadBuildInRes) {
            PathUtil.ClearForce();
            checkVersoin();
        } else {
            checkVersoin();
        }
    }

    // 版本文件
    private void checkVersoin(){
        VersionConfig.Singleton.CheckUpdate(checkAppUpdate, false);
    }

    //下载安卓更新包
    private void checkAppUpdate()
    {
        // Runs once the version file is checked. The new config URL list is saved locally, and
        // each downloader is reset to its version from the version file and given its URL list.
        // Only then does the app update check start, and downloadFileList runs when it completes.
        LocalConfig.Singleton.SetUrlList(VersionConfig.Singleton.ConfigUrlList);
        LocalConfig.Singleton.SaveToLocal();

        AppForceUpdater.Singleton.Reset(VersionConfig.Singleton.AppVersion);
        AppForceUpdater.Singleton.SetUrlList(VersionConfig.Singleton.AppUrlList);

        ForceFileList.Singleton.Reset(VersionConfig.Singleton.ForceResVersion);
        ForceFileList.Singleton.SetUrlList(VersionConfig.Singleton.ForceResUrlList);

        BackFileList.Singleton.Reset(VersionConfig.Singleton.BackResVersion);
        BackFileList.Singleton.SetUrlList(VersionConfig.Singleton.BackResUrlList);

        ServerList.Singleton.Reset(VersionConfig.Singleton.ServerListVersion);
        ServerList.Singleton.SetUrlList(VersionConfig.Singleton.ServerListUrlList);

        Notice.Singleton.Reset(VersionConfig.Singleton.NoticeVersion);
        Notice.Singleton.SetUrlList(VersionConfig.Singleton.NoticeUrlList);

        ForceFileList.Singleton.SetDownloadUrl(VersionConfig.Singleton.ForceDownloadUrlList);
        BackFileList.Singleton.SetDownloadUrl(VersionConfig.Singleton.BackDownloadUrlList);

        AppForceUpdater.Singleton.CheckUpdate(downloadFileList, false);
    }

    private void downloadFileList() {

        ForceFileList.Singleton.CheckUpdate(LocalConfig.Singleton.LocalForceResVersion,
            () =>{
                // The local forced resource version is advanced and saved only when ForceFileList
                // calls this callback.
                LocalConfig.Singleton.ForceResVersion = VersionConfig.Singleton.ForceResVersion;
                LocalConfig.Singleton.SaveToLocal();

                // exit runs 0.1 seconds later through goExit instead of being called inside this
                // callback.
                CoroutineManager.Singleton.delayedCall(0.1f, goExit);
            });
       
    }

    public void Start(System.Action callBack) {
        Global.g_eventDispatcher.AddEventListener(EEventID.LoginWndOpen_Event, onLoginWndOpen, this);

        Debuger.Log("channel:", SDKManager.Singleton.GetSDKType(), SDKManager.Singleton.GetChannelType(), SDKManager.Singleton.GetChannelName());
        // A second Start while the host object exists only logs an error. The login listener above
        // is still added on every call.
        if (gameObject == null) {
            callback = callBack;

            gameObject = new GameObject("[Game_StartUp]");

            startStartUpLua();
        } else {
            Debuger.Err("StartUpManager重复启动");
        }
    }
}
