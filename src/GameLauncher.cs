using UnityEngine;
using LuaInterface;
using Data.Beans;
using System;
using Object = UnityEngine.Object;
using Data;
using Data.Containers;
using Tower;

/// <summary>
/// Launcher of the game. Manager ResManager's lifecycle.
/// </summary>
public class GameLauncher : BaseBehaviour
{
    /// <summary>
    /// singleton
    /// </summary>
    public static GameLauncher Singleton
    {
        get; private set;
    }

    private LuaLooper loop;
    private LuaState luaState;
    private LuaFunction pauseFunc;
    private LuaFunction destroyFunc;
    private LuaFunction levelLoadedFunc;

    private long pauseTime = 0;

    /// <summary>
    /// Unity life cycle: Awake
    /// </summary>
    public override void Awake()
    {
        base.Awake();

        //singleton creation
        Singleton = this;

        // set random seed
        UnityEngine.Random.InitState((int)(DateTime.Now.Ticks / 10000 % 1000000));

        //初始化静态配置
        ConfigManager.Singleton.LoadBean();
        GameDataManager.Instance.t_display_settingContainer.loadDataFromBin();
        CEntityDisplaySetting.GetInstance();

        //保证不会被隐藏
        DontDestroyOnLoad(gameObject);

        //A 提升主工程(dll加载工程)优先级
        Application.backgroundLoadingPriority = ThreadPriority.High;

        initManagers();

        LuaManager.Singleton.LoadScripts();
        LuaFileUtils.Instance = new LuaScriptLoader();

        //init resources
        StartUpManager.Singleton.Start(startGame);
    }

    private void launchLua()
    {
        luaState = new LuaState();

        this.openLibs();

        luaState.LuaSetTop(0);

        LuaCoroutine.Register(luaState, this);
        LuaBinder.Bind(luaState);

        loop = gameObject.AddComponent<LuaLooper>();
        loop.luaState = luaState;

        luaState.Start();

        luaState.DoFile("main.lua");

        LuaFunction initFunc = luaState.GetFunction("init");
        initFunc.BeginPCall();
		bool highDevice = false;
		bool isGod = false;
		bool lowDevice = false;
#if UNITY_IOS
        lowDevice = true;
#endif
		initFunc.Push(isGod);
		initFunc.Push(lowDevice);
		initFunc.Push(highDevice);
		initFunc.Push(VersionConfig.isInAuditing);
        initFunc.PCall();
        initFunc.EndPCall();
        initFunc.Dispose();
        initFunc = null;

        pauseFunc = luaState.GetFunction("pause");    // is not void function
        destroyFunc = luaState.GetFunction("destroy");  // is not void function
        levelLoadedFunc = luaState.GetFunction("levelLoaded");  // is not void function
    }

    /// <summary>
    /// start game logic
    /// </summary>
    private void startGame()
    {
        LuaManager.Singleton.LoadScripts();
        ConfigManager.Singleton.LoadBean();
        this.launchLua();
        GameManagerInCS gmg = gameObject.AddComponent<GameManagerInCS>();
        GameDataManager.Instance.loadAll();
        CMapSetting.Initialize();
        LuaParam.Initialize();
        StaticParam.Initialize();

        //C 降低主工程等级
        Application.backgroundLoadingPriority = ThreadPriority.Normal;
    }

    private void initManagers()
    {
        
        Debuger.Enabled = true;
        Debug.logger.logEnabled = true;

        QualitySettings.SetQualityLevel(2);
        Debug.Log(QualitySettings.GetQualityLevel() + "              当前品质等级                     ");

        Application.logMessageReceived += Debuger.OnSystemLog;

        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Application.runInBackground = true;

       

        int targetFrameRate = 30;
        t_globalBean globalBean = ConfigBean.getBean<t_globalBean, int>(19071);
        if (globalBean != null)
        {
            targetFrameRate = globalBean.t_int_param;
        }
        Application.targetFrameRate = targetFrameRate;
        QualitySettings.vSyncCount = 0;

        gameObject.AddComponent<CoroutineManager>();
        SDKManager.Singleton.Initialize(gameObject);
    }

    private void openLibs()
    {
        luaState.OpenLibs(LuaDLL.luaopen_pb);
        luaState.OpenLibs(LuaDLL.luaopen_struct);
        luaState.OpenLibs(LuaDLL.luaopen_lpeg);

        luaState.LuaGetField(LuaIndexes.LUA_REGISTRYINDEX, "_LOADED");
        luaState.OpenLibs(LuaDLL.luaopen_cjson);
        luaState.LuaSetField(-2, "cjson");

        luaState.OpenLibs(LuaDLL.luaopen_cjson_safe);
        luaState.LuaSetField(-2, "cjson.safe");
    }

    /// <summary>
    /// Unity life cycle: OnApplicationPause
    /// </summary>
    /// <param name="paused">If set to <c>true</c> paused.</param>
    public override void OnApplicationPause(bool paused)
    {
        base.OnApplicationPause(paused);

        if (pauseFunc != null)
        {
            pauseFunc.BeginPCall();
            pauseFunc.Push(paused);
            pauseFunc.PCall();
            pauseFunc.EndPCall();
        }

        if (paused == false)
        {
            if (DeviceSetting.Singleton.Inited)
            {
                DeviceSetting.Singleton.ResetScreenSize();
            }
            if (YoumeTalkService.GetInstance().Inited)
            {
                YoumeTalkService.GetInstance().ResumeChannel();
                YoumeIMManager.GetInstance().OnResume();
            }
        }
        else
        {
            if (YoumeTalkService.GetInstance().Inited)
            {
                YoumeTalkService.GetInstance().PauseChannel();
                YoumeIMManager.GetInstance().OnPause();
            }
        }

        var e = CClassCacheManager.New<BoolParam>();
        e.value = paused;
        Global.g_eventDispatcher.DispatchEvent(EEventID.ApplicationPause_Event, e);
        CClassCacheManager.Delete(e);
    }

    /// <summary>
    /// Unity life cycle: OnLevelWasLoaded
    /// </summary>
    /// <param name="level">Level.</param>
    public override void OnLevelWasLoaded(int level)
    {
        base.OnLevelWasLoaded(level);

        if (levelLoadedFunc != null)
        {
            levelLoadedFunc.BeginPCall();
            levelLoadedFunc.Push(level);
            levelLoadedFunc.PCall();
            levelLoadedFunc.EndPCall();
        }
    }

    /// <summary>
    /// Lua GC
    /// </summary>
    public void LuaGC()
    {
        if (luaState != null)
        {
            luaState.LuaGC(LuaGCOptions.LUA_GCCOLLECT);
        }
    }

    /// <summary>
    /// Getter of LuaState
    /// </summary>
    public LuaState GetLuaState()
    {
        return luaState;
    }

    /// <summary>
    /// Unity life cycle: OnDestroy
    /// </summary>
    protected override void OnDestroy()
    {
        base.OnDestroy();

        if (destroyFunc != null)
        {
            destroyFunc.BeginPCall();
            destroyFunc.PCall();
            destroyFunc.EndPCall();
        }

        if (luaState != null)
        {
            luaState.Dispose();
        }

        //清除所有的资源
        ResManager.Singleton.GC(true);
        //检查所有资源的引用计数
        ResManager.Singleton.DebugAllAssetRefNow();
        ThreadHandler.StopAll();
        NetworkManager.GetInstance().StopNetworkManager();
        NetworkManager.GetOtherInstance().StopNetworkManager();
        NetworkManager.GetChatInstance().StopNetworkManager();
    }
}
