/*
 * Queues floating text tips and shows them one at a time as rising, fading pop-ups. Callers add
 * strings through the ShowTips overloads, which fill a config language template with abbreviated
 * numbers. They can also use showTipsStr, or showTipsNum, which spells a number as a run of
 * letters from a per-type table. Update takes one queued string every 0.3 seconds and hands it to
 * _AddTips. _AddTips reuses one of at most six clones of a template image, animates it upward,
 * then scales it to zero so it can be reused. The component stores itself as the static instance
 * in Awake and stops all work once destroyed.
 */
using System.Collections.Generic;
using UnityEngine;
using Data.Beans;
using System;

namespace Tower
{
    public class CExpAndGoldTips : MonoBehaviour
    {
        static private CExpAndGoldTips m_instance;

        private Transform m_img;
        private List<string> m_list;
        private int m_total;
        /// <summary>
        /// At most this many pop-up clones exist, and the same number caps the queue length before
        /// it is trimmed.
        /// </summary>
        private const int m_length = 6;
        private float m_time = 0.3f;
        private GameObject[] m_cloneList = new GameObject[m_length];
        private Vector3 m_pos;
        private Vector3 m_defaultPos;
        private bool m_destory;
        private Vector3 m_imgStartPos;

        /// <summary>
        /// For each type, the letter table that digits index into; filled in Awake.
        /// </summary>
        private Dictionary<EFontNumType, string[]> m_numTypeMap = new Dictionary<EFontNumType, string[]>();

        public enum EFontNumType
        {
            Exp = 1,
            DailyExp,
            Money,
        }

        static public CExpAndGoldTips GetInstance()
        {
            return m_instance;
        }

        public void Awake()
        {
            m_img = transform.Find("WindowContent/ZUIImage");
            m_defaultPos = m_img.localPosition;
            m_pos = new Vector3(-1000, 0, 0);
            m_imgStartPos = m_img.transform.localPosition;
            m_list = new List<string>();
            m_instance = this;
            m_destory = false;

            String[] expNumList = new string[] { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O" };
            String[] dailyExpNumList = new string[] { "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" };
            String[] moneyNumList = new string[] { "a", "b", "c", "d", "e", "f", "g", "h", "i", "j", "k", "l" };
            m_numTypeMap.Add(EFontNumType.Exp, expNumList);
            m_numTypeMap.Add(EFontNumType.DailyExp, dailyExpNumList);
            m_numTypeMap.Add(EFontNumType.Money, moneyNumList);
        }

        public void OnDestroy()
        {
            m_destory = true;
            m_list.Clear();
        }

        private string _GetNum(long num, EFontNumType type)
        {
            string numStr = String.Empty;
            if (num < 0)
            {
                // The sign is dropped: -42 is spelled the same as 42.
                num = Math.Abs(num);
            }
            char[] numArr = num.ToString().ToCharArray();
            for (int i = 0; i < numArr.Length; ++i)
            {
                // Each decimal digit selects the letter at that index in the type's table: 305 as
                // Money gives the entries at 3, 0 and 5, which are "d", "a" and "f".
                numStr += m_numTypeMap[type][int.Parse(numArr[i].ToString())];
            }
            return numStr;
        }

        /// <summary>
        /// Abbreviates large values to whole units of 10^4, 10^8 and 10^12, rounding down: 25000
        /// gives "2万" and 150000000 gives "1亿". Values under 10000 are printed in full.
        /// </summary>
        protected string NumberToString(int num)
        {
            string str;
            if (num >= 1000000000000L)
            {
                str = string.Format("{0}万亿", Mathf.Floor(num * 0.000000000001f));
            }
            else if (num >= 100000000)
            {
                str = string.Format("{0}亿", Mathf.Floor(num * 0.00000001f));
            }
            else if (num >= 10000)
            {
                str = string.Format("{0}万", Mathf.Floor(num * 0.0001f));
            }
            else
            {
                str = num.ToString();
            }
            return str;
        }

        /// <summary>
        /// Same thresholds and rounding as the int version, for values beyond the int range.
        /// </summary>
        protected string NumberToString(long num)
        {
            string str;
            if (num >= 1000000000000L)
            {
                str = string.Format("{0}万亿", Mathf.Floor(num * 0.000000000001f));
            }
            else if (num >= 100000000)
            {
                str = string.Format("{0}亿", Mathf.Floor(num * 0.00000001f));
            }
            else if (num >= 10000)
            {
                str = string.Format("{0}万", Mathf.Floor(num * 0.0001f));
            }
            else
            {
                str = num.ToString();
            }
            return str;
        }

        public void ShowTips(int id,int text)
        {
            // The abbreviated number fills the template's {0} placeholder.
            string str = string.Format(ConfigBean.getBean<t_languageBean,int>(id).t_content,NumberToString(text));
            m_list.Add(str);
        }

        public void ShowTips(int id, long text)
        {
            string str = string.Format(ConfigBean.getBean<t_languageBean, int>(id).t_content, NumberToString(text));
            m_list.Add(str);
        }

        public void ShowTips(int id,int exp,int add)
        {
            string str = string.Format(ConfigBean.getBean<t_languageBean, int>(id).t_content, NumberToString(exp), NumberToString(add));
            m_list.Add(str);
        }

        public void ShowTips(int id, long exp, int add)
        {
            string str = string.Format(ConfigBean.getBean<t_languageBean, int>(id).t_content, NumberToString(exp), NumberToString(add));
            m_list.Add(str);
        }
        public void showTipsStr(string strText)
        {
            m_list.Add(strText);
        }
        public void showTipsNum(EFontNumType numType, long num, long extraParam = 0, bool force = false)
        {
            string str = string.Empty;
            switch (numType)
            { 
                case EFontNumType.Exp:
                    t_mapBean mapBean = ConfigBean.getBean<t_mapBean, int>(EntityToLuaTools.GetMapID());
                    // Experience tips are shown only on maps whose config enables them, unless
                    // force is set.
                    if(mapBean.t_exp_show != 1 && force == false)
                    {
                        return;
                    }
                    // A zero amount queues nothing, because empty strings are not added below.
                    if (num == 0)
                    {
                        str = string.Empty;
                    }
                    else if (extraParam == 0)
                    {
                        str = string.Format("LK{0}", _GetNum(num, numType));
                    } 
                    else
                    {
                        // With an extra amount, both numbers are spelled with the Exp table
                        // between the fixed letter prefixes and separators.
                        str = string.Format("LK{0}M{1}ON", _GetNum(num, numType), _GetNum(extraParam, EFontNumType.Exp));
                    }
                    break;
                case EFontNumType.DailyExp:
                    str = string.Format("Z{0}", _GetNum(num, numType));
                    break;
                case EFontNumType.Money:
                    str = string.Format("lk{0}", _GetNum(num, numType));
                    break;
            }
            if(str != string.Empty)
            {
                m_list.Add(str);
            }
        }

        void Update()
        {
            // Nothing advances while the queue is empty, so the countdown resumes from where it
            // stopped when new tips arrive.
            if (m_destory || m_list.Count == 0)
            {
                return;
            }
            m_time -= Time.fixedDeltaTime;
            if (m_time < 0)
            {
                // One tip is shown per 0.3 seconds; the timer restarts at 0.3 rather than carrying
                // over the overshoot.
                _AddTips();
                m_time = 0.3f;

            }
        }

        private void _AddTips()
        {
            if (m_destory)
            {
                return;
            }
            // Once six or more tips wait, the three after the head are dropped: [a,b,c,d,e,f]
            // becomes [a,e,f].
            if (m_list.Count > m_length - 1)
            {
                //相同的知识出现次数最多一次,所以这个方法里一次最多只需清除3条
                for (int i = 0; i < 3; ++i)
                {
                    m_list.RemoveAt(1);
                }
            }
            GameObject clone = null;
            // Once all six clones exist, a clone counts as free only while its scale is zero; the
            // first free one is reset to the start position.
            if (m_total >= m_length)
            {
                for (int i = 0; i < m_total; ++i)
                {
                    if (m_cloneList[i].transform.localScale == Vector3.zero)
                    {
                        clone = m_cloneList[i];
                        clone.transform.localPosition = m_imgStartPos;
                        clone.transform.localScale = Vector3.one;
                        break;
                    }
                }
            }
            else
            {
                clone = Instantiate(m_img.gameObject);
                m_cloneList[m_total] = clone;
                clone.transform.SetParent(m_img.parent, false);
                clone.transform.localScale = Vector3.one;
                ++m_total;
            }
            // With no free clone, the head string stays queued and is tried again on the next
            // interval.
            if (clone == null)
            {
                return;
            }
            clone.SetActive(true);
            clone.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            var txt = clone.transform.Find("ZUIText").GetComponent("ZUIText") as ZUIText;
            txt.text = m_list[0];
            Debuger.Log("飘字", txt.text);

            m_list.RemoveAt(0);
            // The image and its text start transparent. The text then fades in over 0.1 s while
            // the clone rises 80 units in 1 s, and after 0.8 s the text fades out over 0.9 s.
            clone.gameObject.DOAlpha(0);
            txt.gameObject.DOAlpha(0);

            ulong timerId1 = CTimerManager.GetInstance().AddDelay(0.8f, this, (x) =>
            {
                // Timers may fire after OnDestroy; the flag makes them do nothing then.
                if (m_destory)
                {
                    return;
                }
                ulong timerId2 = CTimerManager.GetInstance().AddDelay(0.9f, this, (y) =>
                {
                    if (m_destory)
                    {
                        return;
                    }
                    // Scaling to zero marks the clone as free for reuse once its pop-up is over.
                    clone.transform.localPosition = m_defaultPos;
                    clone.transform.localScale = Vector3.zero;
                });
                txt.gameObject.DOAlpha(0, 0.9f);
            });
            
            txt.gameObject.DOAlpha(1, 0.1f);
            clone.transform.DOLocalMoveY(clone.transform.localPosition.y + 80, 1f);
        }
    }
}
