/*
 * A mesh effect that paints the graphic's vertices with a vertical gradient. Vertices at the
 * lowest y get bottomColor and vertices at the highest y get topColor, replacing their existing
 * colours. ModifyMesh reads the triangle stream, recolours it in place with ApplyGradient, and
 * writes it back.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
 
[DisallowMultipleComponent]
[RequireComponent(typeof(Graphic))]
public class ZUIGradient : BaseMeshEffect
{
    [SerializeField]
    private Color32 topColor = Color.white; //初始顶部颜色  
    [SerializeField]
    private Color32 bottomColor = Color.gray; //初始底部颜色
 
    //更改最低选项的rgb
    public void SetBottomColor(byte r, byte g, byte b)
    {
        // Alpha keeps its current value. The graphic is marked dirty so the new colour
        // appears at the next mesh rebuild.
        this.bottomColor.r = r;
        this.bottomColor.g = g;
        this.bottomColor.b = b;
        graphic.SetVerticesDirty();
    }
   
    public override void ModifyMesh(VertexHelper vh)
    {
        if (!IsActive())
        {
            return;
        }
        List<UIVertex> vertexList = new List<UIVertex>();
        vh.GetUIVertexStream(vertexList);
 
        int count = vertexList.Count;
        ApplyGradient(vertexList, 0 , count);
        // The helper is cleared before the recoloured list is added back as a triangle stream, so
        // vertices are not duplicated.
        vh.Clear();
        vh.AddUIVertexTriangleStream(vertexList);
    }
 
    //渐变实现的核心方法
    void ApplyGradient(List<UIVertex> vertexList, int start, int end)
    {
        if (vertexList.Count == 0)
        {
            return;
        }
 
        // Both bounds start from the first vertex, then widen to the lowest and highest y in the
        // range.
        float bottomY = vertexList[0].position.y;
        float topY = vertexList[0].position.y;
 
        //循环判断最终的上下位置方便后续的颜色裁剪使用
        for (int i = start; i < end; ++i)
        {
            float y = vertexList[i].position.y;
            if (y > topY)
            {
                topY = y;
            }
            else if (y < bottomY)
            {
                bottomY = y;
            }
        }
        float uiElementHeight = topY - bottomY;
        //开始渐变
        for (int i = start; i < end; ++i)
        {
            UIVertex uiVertex = vertexList[i];
            //何为颜色裁剪，就是你当前图片最底部是bottomColor，最顶部是topColor
            //然后lerp插入会按照值占比将图片进行颜色的插值找到最合适的位置为直接赋值颜色
            uiVertex.color =Color32.Lerp(bottomColor, topColor, (uiVertex.position.y - bottomY) / uiElementHeight);
            vertexList[i] = uiVertex;
        }
    }
}
