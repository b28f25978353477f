/*
 * Bridges the game to a Java test-action object on Android. Init creates a single persistent
 * GameObject hosting this component, whose Awake fetches the Java singleton and initializes it
 * with the current Unity activity. AddTest forwards test options to Java once Init has run.
 * CheckAction takes a "path+id" string, checks that the GameObject at that path exists, and
 * reports the id to Java. Every failure is only logged.
 */
using System;
using UnityEngine;

public class TestManager : MonoBehaviour   
{
    private static TestManager testMgr;

    private int curTestId; // 当前操作的testId
    private AndroidJavaObject java; //Java TestAction

    public static void Init()
    {
        // Repeated calls are ignored, so only one host object and one Java binding are ever
        // created.
        if (testMgr != null) return;
        GameObject obj = new GameObject("[TestAction]");
        DontDestroyOnLoad(obj);
        testMgr = obj.AddComponent<TestManager>();
    }

    //注册测试选项
    public static void AddTest(int actId, string checkPath, int checkTime, int waitTime, float x, float y)
    {
        // Calls made before Init are logged and dropped, not queued.
        if (testMgr == null)
        {
            log("TestManager not Initialized");
            return;
        }
        testMgr.AddTestOption(actId, checkPath, checkTime, waitTime, x, y);
    }

    void Awake()
    {
        AndroidJavaClass testActionCls = new AndroidJavaClass("com.brasaro.system.TestAction");
        java = testActionCls.CallStatic<AndroidJavaObject>("GetInstance");
        AndroidJavaClass unityPlayerCls = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = unityPlayerCls.GetStatic<AndroidJavaObject>("currentActivity");
        java.Call("Init", activity);
        log("TestManager Initialized");
    }

    //add test option
    public void AddTestOption(int actId, string path, int checkTime, int waitTime, float x, float y)
    {
        java.Call("AddTestOption", actId, path, checkTime, waitTime, x, y);
    }

   
    // pathAndId : path + id
    public void CheckAction(string pathAndId)
    {
        if (string.IsNullOrEmpty(pathAndId))
        {
            log("Test path and id is null");
            return;
        }
        // The input must contain exactly one '+'. For example, "Canvas/Button+7" gives path
        // "Canvas/Button" and id 7, while "a+b+1" splits into three parts and is rejected.
        string[] sArr = pathAndId.Split(new char[] { '+' });
        if (sArr.Length != 2)
        {
            log("Test path and id is format not legal > "+pathAndId);
            return;
        }

        curTestId = 0;
        if (!int.TryParse(sArr[1], out curTestId))
        {
            log("Test id not legal > "+pathAndId);
            return;
        }
        if (!string.IsNullOrEmpty(sArr[0]))
        {
            // The whole path ("Canvas/Button" above) is looked up; an empty path counts as
            // success.
            sArr = sArr[0].Split(new char[] { '/' });
            GameObject obj = GameObject.Find(string.Join("/", sArr));
            if (obj == null)
            {
                log("检测条件失败 > "+pathAndId);
                return;
            }
        }
        log("检测条件成功 > "+pathAndId);
        // Java hears only about successes; every failure path returns before this call.
        java.Call("CheckSuccess", curTestId);
    }
    

    static void log(string msg)
    {
        Debug.Log("TestLog-----:" + msg);
    }
}
