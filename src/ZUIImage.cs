/*
 * Extends Image with two mutually exclusive material effects, gray and blur, plus a render queue
 * applied through SetRenderQueue. Each setter returns early on an unchanged value. Turning an
 * effect on clears the other's field and assigns its own material; turning it off resets the
 * material only if the other effect is also off. The gray material is picked by texture format,
 * and the blur material is destroyed in OnDestroy. Awake replays the serialized flags through the
 * setters so values set in the inspector take effect.
 */
using UnityEngine;

using UnityEngine.UI;

[AddComponentMenu("ZUI/OverSystem/ZUIImage", 3)]
public class ZUIImage : Image
{
    /// <summary>
    /// 置灰
    /// </summary>
    [SetProperty("Gray")]
    [SerializeField]
    bool gray = false;

    /// <summary>
    /// 置灰UI材质
    /// </summary>
    static Material m_GrayMaterial = null;

    /// <summary>
    /// 置灰UI材质(安卓压缩格式)
    /// </summary>
    static Material m_GrayETCMaterial = null;

    /// <summary>
    /// 模糊
    /// </summary>
    [SetProperty("Blur")]
    [SerializeField]
    bool blur = false;

    /// <summary>
    /// 模糊UI材质
    /// </summary>
    Material m_BlurMaterial = null;

    /// <summary>
    /// 填充响应最低透明度
    /// </summary>
    [SerializeField]
    float evtAlphaThreshold;

    /// <summary>
    /// 渲染队列
    /// </summary>
    [SetProperty("RenderQueue")]
    [SerializeField]
    int renderQueue = 3000;

    /// <summary>
    /// get/set property
    /// </summary>
    public bool Gray
    {
        get
        {
            return this.gray;
        }
        set
        {
            //值未变化
            if (this.gray == value)
            {
                return;
            }

            //赋值
            gray = value;

            //灰白
            if (this.gray)
            {
                //模糊置否
                blur = false;

                // A missing sprite counts as ETC and gets the ETC gray material; every other
                // texture format gets the plain one.
                bool isEtcTexture = sprite == null || (sprite.texture.format == TextureFormat.ETC_RGB4);

                //材质
                Material material;

                //ETC压缩格式
                if (isEtcTexture)
                {
                    //没有
                    if (m_GrayETCMaterial == null)
                    {
                        //就变灰
                        material = new Material(UIExtension.GetUIGrayShader(true));
                        // Both gray materials are created once and shared statically by every
                        // ZUIImage. Blur instead uses one material per ZUIImage, created on first
                        // use and reused afterwards.
                        m_GrayETCMaterial = material;
                    }
                    //有
                    else
                    {
                        //直接返回材质
                        material = m_GrayETCMaterial;
                    }
                }
                else
                {
                    //没有
                    if (m_GrayMaterial == null)
                    {
                        //就变灰
                        material = new Material(UIExtension.GetUIGrayShader(false));
                        m_GrayMaterial = material;
                    }
                    //有
                    else
                    {
                        //直接返回材质
                        material = m_GrayMaterial;
                    }
                }

                //材质
                this.material = material;

                //渲染队列
                this.SetRenderQueue(renderQueue);
            }
            //没有模糊
            else if (!blur)
            {
                // With no material set, Image falls back to its default material.
                this.material = null;
            }
        }
    }

    /// <summary>
    /// get/set property
    /// </summary>
    public bool Blur
    {
        get
        {
            return blur;
        }
        set
        {
            //值未变化
            if (this.blur == value)
            {
                return;
            }

            //赋值
            this.blur = value;

            //模糊
            if (this.blur)
            {
                //灰白置否
                this.gray = false;

                //模糊材质
                if (m_BlurMaterial == null)
                {
                    // Gray is cleared through its field rather than its setter, so no material
                    // reset happens before the blur material below is assigned. This material is
                    // created once per instance and kept when blur is turned off.
                    m_BlurMaterial = new Material(UIExtension.GetUIBlurShader(true));
                }
                Material material = m_BlurMaterial;

                //材质
                this.material = material;

                //渲染队列
                this.SetRenderQueue(renderQueue);
            }
            //没有灰白
            else if (!gray)
            {
                this.material = null;
            }
        }
    }

    /// <summary>
    /// get/set property
    /// </summary>
    public int RenderQueue
    {
        get
        {
            return renderQueue;
        }
        set
        {
            //值未变化
            if (this.renderQueue == value)
            {
                return;
            }

            //赋值
            this.renderQueue = value;

            //渲染队列
            this.SetRenderQueue(renderQueue);
        }
    }

    /// <summary>
    /// Awake
    /// </summary>
    override protected void Awake()
    {
        base.Awake();

        // Image's alpha hit test ignores touches on pixels whose alpha is below this serialized
        // threshold.
        alphaHitTestMinimumThreshold = evtAlphaThreshold;
        this.SetRenderQueue(renderQueue);

        //没有材质或者是默认的材质
        if (this.material == null || this.material == Image.defaultGraphicMaterial)
        {
            //灰度
            if (Gray)
            {
                //重新设置一次灰度 兼容编辑器
                Gray = !Gray;
                // Serialized flags bypass the setters, and the setters ignore unchanged values, so
                // the flag is flipped and flipped back to force its material on: a true Gray goes
                // false, then true, and ends with the gray material.
                Gray = !Gray;
            }
            //模糊
            else
            {
                // With Gray false, a false Blur goes true then false and ends with no material,
                // while a true Blur ends with the blur material.
                Blur = !Blur;
                Blur = !Blur;
            }
        }
    }

    /// <summary>
    /// OnDestroy
    /// </summary>
    override protected void OnDestroy()
    {
        base.OnDestroy();

        // Only the per-instance blur material is destroyed here; the static gray materials stay
        // alive. Outside play mode Destroy is not allowed, so DestroyImmediate is used there.
        if (m_BlurMaterial != null)
        {
            if (Application.isPlaying)
            {
                Destroy(m_BlurMaterial);
            }
            else
            {
                DestroyImmediate(m_BlurMaterial);
            }
            m_BlurMaterial = null;
        }
    }
}
