/*
 * Inspector settings for a window: a group number, the windows to close when it opens or closes,
 * whether it can be hidden, whether it is full screen, and a layer. Its Layer values match the
 * UILayer values other than None by name and number, and layerToInt exposes that number.
 */
using UnityEngine;

public class WindowGroup : MonoBehaviour
{
    public enum Layer
    {
        Effect = 1,     // 个人效果层，特殊窗口层级
        Hold = 2,       // 个人效果层，主界面（伪）
        HUD = 3,        // 个人效果层
        Popup = 4,      // 个人弹窗
        Popup2 = 5,     // 个人效果弹窗，不互斥
        Guide = 6,      // 引导界面
        Loading = 7,    // 悬空转圈界面

        Notice = 8      // 公告栏公告条
    }

    [Header("分组")]
    public int group = 0;
    [Header("互斥（我打开时要关闭的窗口）")]
    public int[] rejection;
    [Header("依赖（我关闭时要关闭的窗口）")]
    public int[] dependent;
    [Header("是否能隐藏")]
    public bool canBeHide = false;
    [Header("是否是全屏")]
    public bool fullScreen = false;
    [Header("层级")]
    public Layer layer = Layer.Popup;

    public int layerToInt
    {
        get { return (int)layer; }
    }

}
