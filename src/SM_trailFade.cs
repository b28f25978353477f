/*
 * Drives a trail's "_TintColor" alpha from time accumulated in Update. The alpha rises from 0 to 1
 * over FadeInTime, holds at 1 for StayTime, then falls over FadeOutTime and keeps its last value
 * after that. reset zeroes the timers so a recycled effect fades in again from the start.
 */
using UnityEngine;
using Tower;
using DG.Tweening;


public class SM_trailFade : BaseRecycleAbleEffect
{
    public TrailRenderer ThisTrail;



    [Header("渐变时间")]
    public float FadeInTime = 0.1f;
    [Header("持续时间")]
    public float StayTime = 1f;
    [Header("消失时间")]
    public float FadeOutTime = 0.7f;
    private float mTimeElapsed = 0;
    private float mTimeElapsedLast = 0;
    private float mPercent = 0;
  



    protected override void doEffect()
    {
        base.doEffect();
        // Starts fully opaque on activation; the first Update then sets alpha from elapsed time.
        ThisTrail.material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, 1f));

        // The minimum keeps the divisions by FadeInTime here and in Update away from zero.
        if (FadeInTime < 0.01f)
        {
            FadeInTime = 0.01f;
        }

        mPercent = mTimeElapsed / FadeInTime;
        


    }
    void Update()
    {
        mTimeElapsed += Time.deltaTime;


        if (mTimeElapsed <= FadeInTime)
        {
            mPercent = mTimeElapsed / FadeInTime;
            ThisTrail.material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, mPercent));
        }

        //高亮期
        if (mTimeElapsed > FadeInTime && mTimeElapsed < FadeInTime + StayTime)
        {
            ThisTrail.material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, 1));
        }


        if (mTimeElapsed >= FadeInTime + StayTime && mTimeElapsed < FadeInTime + StayTime + FadeOutTime )
        {
            mTimeElapsedLast += Time.deltaTime;
            // mTimeElapsedLast counts only time inside the fade-out window. With FadeOutTime 0.7
            // and 0.35 s into the window, alpha is 1 - 0.35/0.7 = 0.5.
            mPercent = 1 - mTimeElapsedLast * 1f / FadeOutTime;
            ThisTrail.material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f,mPercent) );
        }




    }

    public override void reset()
    {
        mTimeElapsed = 0;
        mTimeElapsedLast = 0;
        mPercent = 0;

    }
}
