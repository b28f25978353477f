/*
 * Fills one list row of intimacy levels. Show takes a record and the owning window from datas,
 * then writes title, intimacy value and description into the three texts that CacheComponents
 * found, each in the record's color. Show writes to those fields, so CacheComponents must run
 * first.
 */
using Data.Beans;
using UnityEngine;

public class IntimacyItem : ZUIListCellView
{
    private ZUIText m_txtlevel;

    private ZUIText m_txtintimacy;

    private ZUIText m_txtdes;

    private int m_level;

    private t_qinmiBean data;

    private FriendsWnd m_friendsWnd;

    public override void Show()
    {
        base.Show();
        this.data = (this.datas[0] as t_qinmiBean);
        this.m_friendsWnd = (this.datas[1] as FriendsWnd);
        // With no record, the row keeps whatever text it showed before.
        if (this.data == null)
        {
            return;
        }
        this.m_txtlevel.text = this.GetColorString(this.data.t_opp_title, this.data.t_color);
        this.m_txtintimacy.text = this.GetColorString(this.data.t_intimacy.ToString(), this.data.t_color);
        // t_des is used as a language-table key; when no entry matches, the raw number is shown
        // instead.
        t_languageBean t_languageBean = ConfigBean.getBean<t_languageBean, int>(this.data.t_des);
        if (t_languageBean != null)
        {
            this.m_txtdes.text = this.GetColorString(t_languageBean.t_content, this.data.t_color);
        }
        else
        {
            this.m_txtdes.text = this.GetColorString(this.data.t_des.ToString(), this.data.t_color);
        }
    }

    /// <summary>
    /// Wraps text in a rich-text color tag, e.g. ("5", "#ff0000") gives
    /// "&lt;color=#ff0000&gt;5&lt;/color&gt;".
    /// </summary>
    public string GetColorString(string str, string color)
    {
        return string.Format("<color={0}>{1}</color>", color, str);
    }

    public override void CacheComponents()
    {
        base.CacheComponents();
        this.m_txtlevel = base.getChild("txt1").GetComponent<ZUIText>();
        this.m_txtintimacy = base.getChild("txt2").GetComponent<ZUIText>();
        this.m_txtdes = base.getChild("txt3").GetComponent<ZUIText>();
    }

    public override void ClearComponents()
    {
        base.ClearComponents();
    }
}
