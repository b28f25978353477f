/*
 * Stores three float parts of one property value (base, attach and scale) and lets callers read or
 * write each part through a CDefender.EPropertyFlag instead of a named property. FakeCtr and
 * FakeDtr, overrides from IClassCache, both set all three parts to zero. An instance therefore
 * starts from zero after FakeCtr and holds zeros after FakeDtr.
 */
using Tower;
using UnityEngine;


public class CPropertyValue : IClassCache
{ 
    private float m_baseValue;
    private float m_attachValue;
    private float m_scaleValue;
    public CPropertyValue()
    {
        ;
    }

    public float baseValue
    {
        get { return m_baseValue; }
        set { m_baseValue = value; }
    }

    public float attachValue
    {
        get { return m_attachValue; }
        set { m_attachValue = value; }
    }

    public float scaleValue
    {
        get { return m_scaleValue; }
        set { m_scaleValue = value; }
    }

    /// <summary>
    /// The param argument is ignored, so every construction through this path gives the same
    /// all-zero state.
    /// </summary>
    public override void FakeCtr(IParam param)
    {
        m_baseValue = 0;
        m_attachValue = 0;
        m_scaleValue = 0;
    }

    public override  void FakeDtr()
    {
        m_baseValue = 0;
        m_attachValue = 0;
        m_scaleValue = 0;
    }
    /// <summary>
    /// Any flag other than ATTACH, BASE or PROPORTION returns 0. That result looks the same as a
    /// part that is really set to zero.
    /// </summary>
    public float GetPropertyByFlag(CDefender.EPropertyFlag flag)
    {
        switch (flag)
        {
            case CDefender.EPropertyFlag.ATTACH:
                return m_attachValue;
            case CDefender.EPropertyFlag.BASE:
                return m_baseValue;
            case CDefender.EPropertyFlag.PROPORTION:
                return m_scaleValue;
            default:
                return 0;
        }
    }

    /// <summary>
    /// A flag outside the three handled cases changes nothing and raises no error.
    /// </summary>
    public void SetPropertyByFlag( CDefender.EPropertyFlag flag ,float value)
    {
        switch (flag)
        {
            case CDefender.EPropertyFlag.ATTACH:
                m_attachValue = value;
                break;
            case CDefender.EPropertyFlag.BASE:
                m_baseValue = value;
                break;
            case CDefender.EPropertyFlag.PROPORTION:
                m_scaleValue = value;
                break;
            default:
                break;
        }
    }
}
