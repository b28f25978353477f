/*
 * Turns test mode on from a saved preference and lets a debug trigger switch it, storing the
 * choice in PlayerPrefs under one key. Init does its work only on the first call. AddTest forwards
 * to TestManager only while test mode is on.
 */
using UnityEngine;

/**@brief 测试环境用桥接*/
public class TestBridge
{
    private static bool initCalled = false;
    const string key = "TestBridge_Test";
    static bool testInited = false;

    public static void Init()
    {
        if (initCalled)
            return;
        initCalled = true;

        // -1 is the default when nothing has been saved; 1 means test mode was left on.
        int save = PlayerPrefs.GetInt(key, -1);
        if (save == 1)
        {
            testInited = true;
            Debuger.Log("测试模式已开启");
            TestManager.Init();
        }

        Debuger.AddTrigger("2,3,4,1,4,3,2,1", () =>{
            // The branch uses the value read when Init ran, not the preference as it is now.
            if (save < 0)
            {
                testInited = true;
                TestManager.Init();

                Debuger.Log("开启测试模式");
                PlayerPrefs.SetInt(key, 1);
            }
            else
            {
                testInited = false;
                TestManager.Init();

                Debuger.Log("关闭测试模式");
                PlayerPrefs.SetInt(key, -1);
            }
            // Save writes the change to disk right away.
            PlayerPrefs.Save();
        });
    }

    public static void AddTest(int actId, string checkPath, int checkTime, int waitTime, float x, float y)
    {
        if (testInited)
            TestManager.AddTest(actId, checkPath, checkTime, waitTime, x, y);
    }
}
