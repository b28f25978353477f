/*
 * Lowers the render resolution on Android once Initialize runs, computing the target size only on
 * the first call and reusing it afterwards; other platforms are left untouched.
 */
using UnityEngine;

/// <summary>
/// 调整手机分辨率
/// </summary>
public class DeviceSetting
{ 
	#region 单例
	static DeviceSetting instance;
	public static DeviceSetting Singleton
	{
		get
		{
			if (instance == null) {
				instance = new DeviceSetting ();
			}
			return instance;
		}

	}
	#endregion

	/// <summary>
	/// 初始化成功
	/// </summary>
	public bool Inited { get; private set;}

	/// <summary>
	/// 初始化方法
	/// </summary>
	public void Initialize()
    {
		if (!Inited) {
			Inited = true;
			ResetScreenSize ();
		}
    }

    int m_scrWid = 0, m_scrHei = 0;
    #region 修改屏幕分辨率
    /// <summary>
    /// 重置屏幕分辨率
    /// </summary>
    public void ResetScreenSize()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (m_scrWid == 0 || m_scrHei == 0)
            {
                m_scrHei = Screen.width;

                // 安卓 720x1280
                if (Screen.width > 720)
                {
                    m_scrHei = 720;
                }
                else if (Screen.width > 640)
                {
                    m_scrHei = 640;
                }

                // Example: Screen.width 1440 is capped to 720, but 1440/1.5 is 960, so 960 is
                // used, keeping the downscale at most 1.5 times; with width 1080 the cap of 720
                // stands.
                if (m_scrHei < Screen.width / 1.5)
                {   // 屏幕比例是否超过 9:16
                    m_scrHei = (int)(Screen.width / 1.5f);
                }

                // Keeps the screen's aspect ratio: height 1920 over width 1080 times 720 gives
                // 1280.
                m_scrWid = (int)((float)Screen.height / (float)Screen.width * m_scrHei);
                Debuger.Log("Screen Size:", Screen.width, Screen.height, "-->", m_scrWid, m_scrHei);
            }

            Screen.SetResolution(m_scrHei, m_scrWid, true, 45);
        }
    }
    #endregion

}
