/*
 * Describes one cell of the 2D map view and loads or unloads its sprite object. FakeCtr places the
 * cell at the centre of its grid slot on the X/Z plane. Show loads the sprite once and marks the
 * cell shown. Dispose unloads it only if it was shown.
 */
using UnityEngine;

namespace Tower
{
public class Map2DGridParam : IParam
{
    public int                                  x;
    public int                                  y;
    public string                               gridCellResName;
    public string                               gridResName = string.Empty;
    public Vector2                              vt          = Vector2.zero;

    public Map2DGridParam()                     {}
}

public class CMap2DGrid : IClassCache
{
    string          m_gridResName;      //格子资源
    string          m_gridCellResName;

    int             m_x;                //格子ID
    int             m_y;

    Vector3         m_pos;              //格子位置
    Vector3         m_rotation;         //格子方向

    bool            m_showing;          //是否显示
    int             m_mapId;            //哪个地图的
    
    /// <summary>
    /// Created with the cell and kept across FakeCtr calls, so a cached cell reuses the same
    /// display object.
    /// </summary>
    CMap2DGridGo m_showObj = CClassCacheManager.New<CMap2DGridGo>();

    public override void FakeCtr(IParam data)
    {
        base.FakeCtr(data);

        Map2DGridParam mParam   = (Map2DGridParam)data;
        this.m_gridResName      = mParam.gridResName;
        this.m_gridCellResName  = mParam.gridCellResName;
        this.m_x                = mParam.x;
        this.m_y                = mParam.y;
        // Cell centre: with x = 3 and a 5.12 cell size, X = 3 × 5.12 + 2.56 = 17.92, and Y stays
        // 0.
        this.m_pos.Set(m_x * mParam.vt.x + mParam.vt.x/2, 0, m_y * mParam.vt.y + mParam.vt.y/2);
        this.m_rotation.Set(90,0,0);

        this.m_showing          = false;
    }

    public int GetX()
    {
        return m_x;
    }

    public int GetY()
    {
        return m_y;
    }

    public bool Showing(IParam param = null)
    {
        // Load callback for the object. It returns the OneParam made in Show to the class cache.
        // It reports true only while the cell is still shown and the passed name matches this
        // cell's sprite name.
        var mParam = (OneParam)param;
        string gridCellResName = (string)mParam.value;        
        CClassCacheManager.Delete(param);
        return (m_showing && (gridCellResName == this.m_gridCellResName));
    }

    //格子可见
    public void Show(CGo parent)
    {
        if (m_showing)
        {
            return;
        }
        // The flag is set before loading, so a repeated Show returns early instead of loading
        // again.
        m_showing = true;
        OneParam mParam = CClassCacheManager.New<OneParam>();
        mParam.value = m_gridCellResName;
        m_showObj.Load(m_gridResName, null, Showing, mParam);
        m_showObj.SetSpriteRendererSprite(m_gridCellResName, m_gridCellResName);
        m_showObj.SetRotation(m_rotation);
        m_showObj.SetPosition(m_pos);
        m_showObj.SetParent(parent);
    }

    public void Hide()
    {

    }

    public void Dispose()
    {                          
        if (!m_showing)
        {
            return;
        }
        m_showing = false;
        m_showObj.Unload();
    }

}





}
