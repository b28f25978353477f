/*
 * Plays a frame-by-frame animation on a ZUIImage. Frames come either from a Sprite array or from
 * sprite names in one atlas, resolved through a delegate the caller supplies. An Initialize
 * overload chooses the source and rate and can start playback right away. The Start, Pause, Resume
 * and Stop methods only change IsRuning, Loop, BounceLoop and CurrentFameIndex, and FixedUpdate
 * advances that state by wall-clock time. Each displayed frame goes through showCurrentFrame,
 * which sets the image and then runs any callbacks registered for that index with
 * AddFrameCallBack.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using System.Collections.Generic;

[DisallowMultipleComponent]
public class ZUIFrameAnimation : ZUIImage
{
    /// <summary>
    /// 当前帧率(FPS)
    /// </summary>
    public float FrameRate { get; private set; }
    /// <summary>
    /// 是否正在播放中
    /// </summary>
    public bool IsRuning { get; private set; }
    /// <summary>
    /// 当前显示的是播放中的第几帧
    /// </summary>
    public int CurrentFameIndex { get; private set; }
    /// <summary>
    /// 资源共多少帧
    /// </summary>
    public int FrameCount
    {
        get
        {
            // The sprite array takes precedence. Every Initialize overload nulls the other source,
            // and the result is 0 when neither is set.
            if (null != frameSprites)
            {
                return frameSprites.Length;
            }
            if (null != frameNames)
            {
                return frameNames.Length;
            }
            return 0;
        }
    }

    /// <summary>
    /// 允许循环播放
    /// </summary>
    public bool Loop { get; private set; }
    /// <summary>
    /// 如果允许循环播放, 是否使用一直往访问播放至最后一帧后再从最后一帧往前播放至第一帧的方式
    /// </summary>
    public bool BounceLoop { get; private set; }
    /// <summary>
    /// 设置该帧处理的回调操作
    /// </summary>
    private Dictionary<int, Action> keyCallBacks = new Dictionary<int, Action>();
    /// <summary>
    /// 图片设置委托 (图集名称，图片名称)  用于外面的逻辑进行图片设置
    /// </summary>
    public Action<ZUIImage, string, string> SetImgeFunc;

    /// <summary>
    /// Returns a Sprite that is assigned to this image; it is used only when SetImgeFunc is null.
    /// </summary>
    public Func<string, string, Sprite> SpriteGetter;

    /// <summary>
    /// Name-based source: entry i is frame i, looked up in frameAtlas.
    /// </summary>
    private string[] frameNames;
    private string frameAtlas;
    /// <summary>
    /// 帧序列
    /// </summary>
    Sprite[] frameSprites;
    /// <summary>
    /// 上一次更新时间戳
    /// </summary>
    private DateTime lastFrameTime;
    /// <summary>
    /// 播放方向
    /// </summary>
    private bool forwardWay;
    /// <summary>
    /// 开始帧序列播放
    /// </summary>
    /// <param name="frames">帧序列</param>
    /// <param name="frameRate">帧率 (1秒显示几帧画面)</param>
    /// <param name="loop">是否循环播放</param>
    /// <param name="bounceLoop">开启循环后, 是否启用往返播放</param>
    /// <param name="startAnimationNow">是否立即开始播放</param>
    public void Initialize(Sprite[] frames, float frameRate, bool loop = true, bool bounceLoop = false, bool startAnimationNow = true)
    {
        // A null or empty array logs an error and leaves the previous source and playback state
        // untouched.
        if (null == frames || frames.Length == 0)
        {
            Debug.LogError("帧序列不能为空");
            return;
        }
        Loop = loop;
        frameNames = null;
        BounceLoop = bounceLoop;
        frameSprites = frames;
        // Clamped to a small positive minimum so that 1/FrameRate stays finite. A rate of 0 or
        // below shows one frame about every 10,000 seconds.
        FrameRate = Mathf.Max(frameRate, 0.0001f);
        // When false, the new source and rate are stored but IsRuning is left as it was; a Start
        // method must be called to play.
        if (startAnimationNow)
        {
            if (!loop)
            {
                StartAnimationOnce();
            }
            else
            {
                StartAnimationWithLoop(0, bounceLoop);
            }
        }
    }

    public void Initialize(string[] fraNames, string atlas, Action<ZUIImage, string, string> getImgDelegate, float frameRate, bool loop = true,
        bool bounceLoop = false, bool startAnimationNow = true)
    {
        Loop = loop;
        BounceLoop = bounceLoop;
        // There is no empty check here. A null names array makes FrameCount 0, and
        // showCurrentFrame then sets no sprite.
        frameNames = fraNames;
        frameAtlas = atlas;
        // SetImgeFunc receives this image, the atlas and the frame name, and sets the sprite
        // itself.
        SetImgeFunc = getImgDelegate;
        frameSprites = null;
        SpriteGetter = null;
        FrameRate = Mathf.Max(frameRate, 0.0001f);
        if (startAnimationNow)
        {
            if (!loop)
            {
                StartAnimationOnce();
            }
            else
            {
                StartAnimationWithLoop(0, bounceLoop);
            }
        }
    }

    public void Initialize(string[] fraNames, string atlas, Func<string, string, Sprite> spriteDelege, float frameRate, bool loop = true,
        bool bounceLoop = false, bool startAnimationNow = true)
    {
        Loop = loop;
        BounceLoop = bounceLoop;
        frameNames = fraNames;
        frameAtlas = atlas;
        // Clearing SetImgeFunc makes showCurrentFrame fall through to SpriteGetter.
        SetImgeFunc = null;
        frameSprites = null;
        SpriteGetter = spriteDelege;
        FrameRate = Mathf.Max(frameRate, 0.0001f);
        if (startAnimationNow)
        {
            if (!loop)
            {
                StartAnimationOnce();
            }
            else
            {
                StartAnimationWithLoop(0, bounceLoop);
            }
        }
    }

    /// <summary>
    /// 单次播放
    /// </summary>
    /// <param name="fromFrame">从第几帧开始播放</param>
    public void StartAnimationOnce(int fromFrame = 0)
    {
        this.Loop = false;
        this.IsRuning = true;
        this.CurrentFameIndex = fromFrame;
        // Shows fromFrame immediately. lastFrameTime is not reset, so the next step comes as soon
        // as one interval has passed since the last advance.
        this.showCurrentFrame();
    }

    /// <summary>
    /// 开启循环, 一直播放
    /// </summary>
    /// <param name="fromFrame">从第几帧开始播放</param>
    /// <param name="bounce">如果开启bounce, 那么播放至最后一帧后会从最后一帧开始往第一帧方向播放, 到第一帧后会再正向播放</param>
    public void StartAnimationWithLoop(int fromFrame = 0, bool bounce = false)
    {
        this.Loop = true;
        this.IsRuning = true;
        this.BounceLoop = bounce;
        // forwardWay keeps its old value. Starting at 0 while it is false flips it to forward on
        // the first step.
        this.CurrentFameIndex = fromFrame;
        this.showCurrentFrame();
    }

    /// <summary>
    /// 恢复上次播放状态
    /// </summary>
    public void ResumeAnimation()
    {
        // Continues from CurrentFameIndex without redrawing it.
        this.IsRuning = true;
    }

    /// <summary>
    /// 终止播放
    /// </summary>
    public void StopAnimation()
    {
        this.IsRuning = false;
        // The index resets to 0, but the displayed sprite stays as it was until a new frame is
        // shown.
        this.CurrentFameIndex = 0;
        this.Loop = false;
        this.BounceLoop = false;
    }

    /// <summary>
    /// 暂停播放
    /// </summary>
    public void PauseAnimation()
    {
        this.IsRuning = false;
    }

    /// <summary>
    /// 指定队列帧执行回调
    /// </summary>
    /// <param name="frame">队列帧</param>
    /// <param name="callback">回调函数</param>
    public void AddFrameCallBack(int frame, Action callback)
    {
        if (keyCallBacks.ContainsKey(frame))
        {
            // Further callbacks on the same frame are chained into one multicast delegate.
            keyCallBacks[frame] += callback;
        }
        else
        {
            keyCallBacks.Add(frame, callback);
        }
    }

    /// <summary>
    /// 移除队列帧执行回调 
    /// </summary>
    /// <param name="frame">队列帧</param>
    /// <param name="callback">回调函数</param>
    public void RemoveFrameCallBack(int frame, Action callback)
    {
        if (keyCallBacks.ContainsKey(frame))
        {
            // If the stored delegate equals callback alone, the key is removed. Otherwise callback
            // is subtracted from the chain, which leaves the chain unchanged when callback is not
            // in it.
            if (keyCallBacks[frame] == callback)
            {
                keyCallBacks.Remove(frame);
            }
            else
            {
                keyCallBacks[frame] -= callback;
            }

        }
    }

    void FixedUpdate()
    {
        // Polled each physics step while timing comes from DateTime.Now, so at most one frame
        // advances per FixedUpdate. Rates above the fixed-step rate are therefore capped by it.
        if (this.IsRuning)
        {
            tryShowNextFrame();
        }
    }

    // 尝试显示下一帧 (1/this.FrameRate)时间后显示新的帧画面,如果播放方式是单次播放就显示完就结束播放
    private void tryShowNextFrame()
    {
        // Example: FrameRate 12 gives an interval of 1000/12 ≈ 83.3 ms. Before any advance,
        // lastFrameTime holds DateTime's default value, so the first check passes at once.
        if ((DateTime.Now.Subtract(this.lastFrameTime).TotalMilliseconds) >= ((1f / this.FrameRate) * 1000))
        {
            this.lastFrameTime = DateTime.Now;
            if (!this.Loop)
            { // 如果非循环播放, 播完了当前帧就退出
                // Once mode with 3 frames shows 0, 1, 2. Reaching 3 stops playback without
                // redrawing, so frame 2 stays on screen and CurrentFameIndex is left at 3.
                CurrentFameIndex++;
                if (CurrentFameIndex >= FrameCount)
                {
                    IsRuning = false;
                    return;
                }
            }
            else
            {      // 如果是循环播放
                if (!this.BounceLoop)
                {   // 如果没开启往返播放
                    CurrentFameIndex++;
                    if (CurrentFameIndex >= FrameCount)
                    {
                        CurrentFameIndex = 0;
                    }
                }
                else
                { // 循环往返播放
                    if (this.forwardWay)
                    {
                        // Bounce example with 3 frames, started at 0 with forwardWay false: 1, 2,
                        // 1, 0, 1, 2, ... The end frames appear once per turn.
                        if (this.CurrentFameIndex == FrameCount - 1)
                        {
                            this.forwardWay = false;
                            this.CurrentFameIndex--;
                        }
                        else
                        {
                            this.CurrentFameIndex++;
                        }
                    }
                    else
                    {
                        if (this.CurrentFameIndex == 0)
                        {
                            this.forwardWay = true;
                            this.CurrentFameIndex++;
                        }
                        else
                        {
                            this.CurrentFameIndex--;
                        }
                    }
                }
            }
            showCurrentFrame();
        }
    }
    // 显示当面应该显示的帧画面
    private void showCurrentFrame()
    {
        // An index at or past the end draws nothing, but that index's callbacks still run.
        if(null != frameSprites && frameSprites.Length > CurrentFameIndex)
        {
            this.sprite = frameSprites[CurrentFameIndex];
        }
        else if (null != frameNames && frameNames.Length > CurrentFameIndex)
        {
            if (null != SetImgeFunc)
                SetImgeFunc(this, frameAtlas, frameNames[CurrentFameIndex]);
            else if (null != SpriteGetter)
            {
                this.sprite = SpriteGetter(frameAtlas, frameNames[CurrentFameIndex]);
            }
        }

        // Callbacks fire every time their frame is shown: on each loop pass, and also for the
        // start frame shown by the Start methods.
        if (keyCallBacks.ContainsKey(CurrentFameIndex) && null != keyCallBacks[CurrentFameIndex])
        {
            keyCallBacks[CurrentFameIndex]();
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        frameSprites = null;
        // Clearing IsRuning stops FixedUpdate from stepping; the callbacks are also dropped.
        IsRuning = false;
        Loop = false;
        BounceLoop = false;
        CurrentFameIndex = -1;
        keyCallBacks.Clear();
    }
}
