/*
 * Shows network latency as colored text. Init reads value ranges from a global config entry and
 * subscribes to network-response events. Each event decodes an integer from its payload and writes
 * a localized template, colored by the first range that contains the value. Close empties the
 * ranges and removes every listener registered for this object.
 */
using UnityEngine;
using Tower;
using System.Collections.Generic;
using Data.Beans;

public class PingWnd : MonoBehaviour {
    ZUIText m_txtPing;
    class CPingPram : IParam
    {
        public int top;
        public int bottom;
        public string color;
    }
    List<CPingPram> m_listParam = null;
    public virtual void Init()
    {
        m_listParam = new List<CPingPram>();
        if (m_txtPing == null)
        {
            m_txtPing = transform.Find("WindowContent/txtping").GetComponent<ZUIText>();
        }
       
       t_globalBean g_bean = ConfigBean.getBean<t_globalBean, int>(10263);
       // The entry holds groups separated by ';', each 'bottom+top+color'. For example,
       // '0+100+00FF00' becomes the range 0..100 shown in hex color 00FF00. A group without
       // exactly three parts is logged and skipped, but a bound that is not a number makes
       // int.Parse throw.
       string[] str_arr= g_bean.t_string_param.Split(';');
       for (int i = 0; i < str_arr.Length; i++)
       {
           string[] str_p = str_arr[i].Split('+');
           if (str_p != null && str_p.Length == 3)
           {
               CPingPram param = CClassCacheManager.New<CPingPram>();
               param.top = int.Parse(str_p[1]);
               // The first part is the lower bound and the second the upper, so the field order
               // differs from the text order.
               param.bottom = int.Parse(str_p[0]);
               param.color = str_p[2];
               m_listParam.Add(param);
           }
           else
           {
               Debuger.Err("全局表ping值参数异常");
           }

       }

       Global.g_eventDispatcher.AddEventListener((EEventID.eEventNetWorkResponse), _UpatePing, this);
    }

    void _UpatePing(IParam data)
    {
        StaticParam.NetowrkByte = (StaticParam.CNetworkByte)data;
        // Takes the first four bytes of the payload as an int in the machine's byte order, so the
        // payload must be a byte array of at least four bytes.
        int _value = System.BitConverter.ToInt32(StaticParam.NetowrkByte.m_content as byte[],0);

        for (int i = 0; i < m_listParam.Count; i++)
        {
            // Both bounds are inclusive and the first matching range wins. A value outside every
            // range leaves the previous text on screen.
            if (_value >= m_listParam[i].bottom && _value <=m_listParam[i].top)
            {
                string str_ping = ConfigBean.getBean<t_languageBean, int>(100036).t_content;
                str_ping = string.Format(str_ping, _value);
                string _str = string.Format("<color=#{0}>{1}</color>", m_listParam[i].color, str_ping);
                m_txtPing.text = _str;
                Debuger.Log("延迟", _str);
                break;
            }
        }
    }

    public void Close()
    {
        // After Close, Init must run again before ranges exist and events are handled.
        m_listParam.Clear();
        Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
    }
}
