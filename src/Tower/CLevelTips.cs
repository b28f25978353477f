/*
 * Queues property gains and shows each one as a pop-up with the property's icon and a "+value"
 * text. ShowPropertyTips adds one id/value pair. Update dequeues one pair per interval, and
 * _AddTips puts it on one of at most nine reusable clones of a template image. When more than
 * three pairs wait, both the interval and the animation are shortened so a backlog clears quickly.
 * Clones are freed by being scaled to zero and moved back to the hidden start position.
 */
using System.Collections.Generic;
using UnityEngine;
using Data.Beans;
using System.Linq;
using System;


namespace Tower
{

    public class CLevelTips : MonoBehaviour
    {
        static private CLevelTips m_instance;

        private Transform m_img;
        private List<string> m_list;
        private int m_total;
        private const int m_length = 9;
        private float m_time = 0.3f;
        private GameObject[] m_cloneList = new GameObject[m_length];
        private Vector3 m_pos;

        private List<Dictionary<int, int>> m_propertyList = new List<Dictionary<int, int>>();

        private Vector3 m_defaultPos;
        private bool m_destory;

        static public CLevelTips GetInstance()
        {
            return m_instance;
        }

        public void Awake()
        {
            m_img = transform.Find("WindowContent/ZUIImage");
            m_defaultPos = m_img.localPosition;
            // The template is parked off to the side and hidden; clones start from this position.
            m_pos = new Vector3(-200, 0, 0);
            m_img.localPosition = m_pos;
            m_img.gameObject.SetActive(false);

            m_list = new List<string>();
            m_instance = this;
            m_destory = false;
        }

        public void OnDestroy()
        {
            m_destory = true;
            m_list.Clear();
            m_propertyList.Clear();
        }

        public void ShowTips(string text)
        {
            m_list.Add(text);
        }

        public void ShowPropertyTips(int propertyId ,int propertyValue)
        { 
            Dictionary<int, int> property = new Dictionary<int, int>();
            property.Add(propertyId, propertyValue);
            m_propertyList.Add(property);
        }


        void Update()
        {
            if (m_destory || m_propertyList.Count == 0)
            {
                return;
            }
            m_time -= Time.fixedDeltaTime;
            if (m_time < 0)
            {
                _AddTips();
                // With more than three pairs still queued, the next one comes after 0.01 s instead
                // of 0.3 s.
                if (m_propertyList.Count > 3)
                {
                    m_time = 0.01f;
                }
                else
                {
                    m_time = 0.3f;
                }
            }
        }

        private void _AddTips()
        {
            if (m_destory)
            {
                return;
            }
            GameObject clone = null;
            if (m_total >= m_length)
            {
                for (int i = 0; i < m_total; ++i)
                {
                    if (m_cloneList[i].transform.localScale == Vector3.zero)
                    {
                        clone = m_cloneList[i];
                        break;
                    }
                }
            }
            else
            {
                clone = Instantiate(m_img.gameObject);
                m_cloneList[m_total] = clone;
                clone.transform.SetParent(m_img.parent, false);
                // New clones start at scale zero, which also marks them free, so a clone made for
                // a pair that is dropped below can be reused later.
                clone.transform.localScale = Vector3.zero;
                ++m_total;
            }
            // With no free clone, the pair stays at the head of the queue and is retried on the
            // next interval.
            if (clone == null)
            {
                return;
            }

            t_propertyBean propertyBean = ConfigBean.getBean<t_propertyBean, int>(m_propertyList[0].Keys.First());
            // A property with no config or no UI pack is dropped without a pop-up.
            if (propertyBean == null || propertyBean.t_ui_pack.Equals(String.Empty))
            {
                m_propertyList.RemoveAt(0);
                return;
            }

            var txt = clone.transform.Find("ZUIText").GetComponent("ZUIText") as ZUIText;
            txt.text = string.Format("+{0}", m_propertyList[0].Values.First());
            LuaUITools.SetImageSprite(clone.GetComponent<ZUIImage>(), propertyBean.t_ui_picture, propertyBean.t_ui_pack);
            
            m_propertyList.RemoveAt(0);
            clone.transform.localScale = Vector3.one;
            clone.SetActive(true);
            
            clone.gameObject.DOAlpha(0);
            txt.gameObject.DOAlpha(0);

            // Timing depends on how many pairs remain after this one is removed. With more than
            // three left, fade-out starts after 0.3 s and lasts 0.03 s, with a 34.4-unit rise over
            // 0.3 s. Otherwise fade-out starts after 0.8 s and lasts 1.8 s, with a 240-unit rise
            // over 2.1 s.
            float value = m_propertyList.Count > 3 ? 0.3f : 0.8f;
            float delay = m_propertyList.Count > 3 ? 0.03f : 1.8f;
            float delay2 = m_propertyList.Count > 3 ? 0.3f : 2.1f;
            float offsetY = m_propertyList.Count > 3 ? 34.4f : 240f;
            ulong timerId1 = CTimerManager.GetInstance().AddDelay(value, this, (x) =>
            {
                if (m_destory)
                {
                    return;
                }
                Debuger.Log("升级提示淡入", txt.text, txt.color.a);
                ulong timerId2 = CTimerManager.GetInstance().AddDelay(delay, this, (y) =>
                {
                    if (m_destory)
                    {
                        return;
                    }
                    Debuger.Log("升级提示上升", txt.text, clone.transform.localPosition.y - m_pos.y, "淡出", txt.color.a);
                    // The clone's tweens are killed before it is reset, and scaling to zero then
                    // frees it for the next pair.
                    DotweenLua.Kill(clone, false);
                    clone.transform.localPosition = m_pos;
                    clone.transform.localScale = Vector3.zero; 
                });
                clone.gameObject.DOAlpha(0, delay);
                txt.gameObject.DOAlpha(0, delay);
            });

            clone.gameObject.DOAlpha(1, 0.2f);
            txt.gameObject.DOAlpha(1, 0.2f);
            clone.transform.DOLocalMoveY(clone.transform.localPosition.y + offsetY, delay2);


        }

    }
}
