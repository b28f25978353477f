/*
 * Registers a click handler on this object that calls Lua "MountUpDown" with true. After a delay
 * read from global config 19024, it raises one click on the object by itself and then hides it.
 */
using Data.Beans;
using Tower;
using UnityEngine;
using UnityEngine.EventSystems;

public class GuideRideOnScript : MonoBehaviour
{
    private float _dirTime = ConfigBean.getBean<t_globalBean,int>(19024).t_int_param;//自动点击上下坐骑按钮的等待时间
    private float _time;
    private bool _flag;

    private void Awake()
    {
        ZUIEventListener.AddCallback( gameObject,(go, eventData) =>
        {
            LuaBrigde.GetInstance().CallLua("MountUpDown",true);
        },ZUIEventType.Click);
    }

    private void Update()
    {
        // _flag stops the timer after the one automatic click, so the click never repeats even if
        // the object is shown again.
        if (_flag) return;
        _time += Time.deltaTime;
        if (_time >= _dirTime)
        {
            _flag = true;
            LuaUIListener.InvokeEvent(gameObject,ZUIEventType.Click);
            gameObject.SetActive(false);
        }
    }
}
