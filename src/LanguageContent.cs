/*
 * Fills UI Text components with strings looked up by integer ID in the t_languageBean config
 * table. This happens once, when the owning object wakes, and then the component removes itself.
 */
using UnityEngine;
using UnityEngine.UI;
using Data.Beans;

[System.Serializable]
public class SLanguageContent
{
    public Text mText;
    public int mBeanID;

    public void load()
    {
        if (mText == null)
            return;

        // An ID of 0 counts as unset: an error is logged and the text keeps its current content.
        if (mBeanID == 0)
        {
            Debuger.Err("UI语言包的数据未填写，请正确填写");
        }
        else
        {
            mText.text = ConfigBean.getBean<t_languageBean, int>(mBeanID).t_content;
        }
    }
}

public class LanguageContent : MonoBehaviour
{
    public SLanguageContent[] mContents;

    void Awake()
    {
        if (mContents != null && mContents.Length != 0)
        {
            foreach (SLanguageContent content in mContents)
            {
                content.load();
            }
        }
        // Removes only this component, not the GameObject, so the texts are never reloaded
        // afterwards.
        Destroy(this);
    }
}
