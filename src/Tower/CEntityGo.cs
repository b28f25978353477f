/*
 * Drives how an entity's view object looks and behaves: shader swaps for transparency, rim light,
 * through and phantom modes, animation, the collider and per-renderer materials. Each public
 * setter records the requested state in a field. It then either runs the matching private worker
 * on m_viewObj now or, without a view object, queues a CViewCmd bound to that worker through
 * _AddCommand. The transparency and rim workers choose a target shader from each renderer's
 * recorded original shader name. _RecordFormalInfo snapshots original shaders and materials,
 * _RevertSetting restores them, and _BeforeReload re-queues alpha and the last animation.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using static Tower.Resource;

namespace Tower
{
    public class CEntityGo : CGo
    {

        /// <summary>
        /// These names are compared with Shader.name and passed to Shader.Find, so they must match
        /// the shader assets exactly. A renderer whose shader name is not listed in a switch is
        /// left untouched.
        /// </summary>
        const string Shader_ETC_Trans_AlphaTest = "Tower/ETC Transparent AlphaTest";
        const string Shader_ECT_AlphaTest = "Tower/ETC AlphaTest";
        const string Shader_Trans_AlphaTest = "Tower/Transparent AlphaTest";
        const string Shader_AlphaTest = "Tower/AlphaTest";
        const string Shader_RGB = "Tower/UnTransparent";
        const string Shader_Trans_RGB = "Tower/Transparent";
        const string Shader_RGB_RimLight = "Tower/UnTransparentRimLight";
        const string Shader_AlphaTest_RimLight = "Tower/AlphaTestAndRimLight";
        const string Shader_ETC_AlphaTest_RimLight = "Tower/ETC AlphaTestAndRimLight";
        const string Shader_Through = "Tower/MasterUnTransparentOld";
        const string Shader_Phantom = "Tower/MasterUnTransparent";

        protected bool m_rim = false;
        /// <summary>
        /// Current transparency. 1 is opaque, and any value below 1 selects the transparent shader
        /// variants.
        /// </summary>
        protected float m_alpha;
        protected bool m_through = false;
        protected string m_aniName = null;
        protected bool m_phantom = false;
        /// <summary>
        /// Maps each clip name to its length in seconds. It is filled from the animator controller
        /// on the first _PlayAnimation and turns fromTime into a normalized time.
        /// </summary>
        protected Dictionary<string, float> m_aniTimeMap = new Dictionary<string, float>();
        /// <summary>
        /// Maps each renderer to the shader name it had when first recorded. The transparency and
        /// rim switches key on this name rather than the current shader, so a renderer moved to a
        /// rim or transparent shader still maps back to its own family.
        /// </summary>
        protected Dictionary<Renderer, string> m_orgShaderMap = new Dictionary<Renderer, string>();
        /// <summary>
        /// Maps each renderer to its original material. _RevertSetting uses it to restore
        /// materials, and _SetMaterial uses it to avoid returning an original through _ReturnRes.
        /// </summary>
        protected Dictionary<Renderer, Material> m_orgMatMap = new Dictionary<Renderer, Material>();
        /// <summary>
        /// Maps each material to the last material name requested for it. A pending _SetMaterial
        /// load applies only while this entry still matches, so the newest request wins.
        /// </summary>
        protected Dictionary<Material, string> m_askMatMap = new Dictionary<Material, string>();

        public override void FakeCtr(IParam param)
        {
            // The base setup runs first, then every visual flag goes back to its default and the
            // recorded shaders, materials and clip lengths are cleared.
            base.FakeCtr(param);
            this.m_alpha =  1f;
            this.m_rim = false;
            this.m_through = false;
            this.m_aniName = null;
            this.m_phantom = false;
            this.m_orgShaderMap.Clear();
            this.m_aniTimeMap.Clear();
            this.m_orgMatMap.Clear();
        }

        public override bool Unload(bool cache = true)
        {
            // The local state is reset and the entity detached from its parent only when the base
            // unload succeeds. The base result is returned unchanged.
            if (base.Unload(cache))
            {
                this.m_alpha = 1f;
                this.m_rim = false;
                this.m_through = false;
                this.m_aniName = null;
                this.m_phantom = false;
                this.m_orgShaderMap.Clear();
                this.m_aniTimeMap.Clear();
                this.m_orgMatMap.Clear();
                this.m_askMatMap.Clear();
                if (m_parentGo != null)
                {
                    m_parentGo.RemoveChild(this);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Snapshots the shader name and material of every non-sprite renderer, inactive ones
        /// included. Existing entries are kept, so the first value recorded for a renderer stays
        /// its original.
        /// </summary>
        protected override void _RecordFormalInfo()
        {
            base._RecordFormalInfo();
            GameObject obj = m_viewObj;
            if (obj == null)
            {
                return;
            }
            Renderer[] arrRen = obj.GetComponentsInChildren<Renderer>(true);
            if (arrRen == null)
            {
                return;
            }
            for (int i = 0; i < arrRen.Length; i++)
            {
                Renderer ren = arrRen[i];
                if (ren is SpriteRenderer)
                {
                    continue;
                }
                // The Unity bool conversion also rejects destroyed renderers and materials, not
                // only null references.
                if (ren && ren.material)
                {
                    if (!m_orgShaderMap.ContainsKey(ren))
                    {
                        m_orgShaderMap.Add(ren, ren.material.shader.name);
                    }
                    if (!m_orgMatMap.ContainsKey(ren))
                    {
                        m_orgMatMap.Add(ren, ren.material);
                    }
                }
            }
        }

        protected override void _RevertSetting()
        {
            // Recorded materials are put back where they differ. Then alpha is reset to opaque,
            // the collider is enabled and the root Animator is enabled, because
            // _PauseAnimation(true) sets enabled to true.
            base._RevertSetting();

               // The dictionary enumerator is walked by hand and disposed after the loop.
               var it = m_orgMatMap.GetEnumerator();
            while(it.MoveNext())
            {
                Renderer render = it.Current.Key;
                if(render is SpriteRenderer)
                {
                    continue;
                }
                if(render != null)
                {
                    if (render.material != it.Current.Value)
                    {
                        render.material = it.Current.Value;
                    }
                }
            }
            it.Dispose();
            // With value 1, _SetTransparent picks the opaque shader of each renderer's original
            // family.
            _SetTransparent(1f);
            _ToggleCollider(true);
            _PauseAnimation(true);
        }

        protected override void _BeforeReload()
        {
            // The stored alpha is always queued as a command here, even when a view object exists.
            CViewCmd<float> cmd = CClassCacheManager.New<CViewCmd<float>>();
            cmd.Init(m_alpha, _SetTransparent);
            _AddCommand(cmd);
            // The last requested animation is requested again from time 0 with a 0.15 crossfade,
            // before the base reload runs.
            if (!string.IsNullOrEmpty(m_aniName))
            {
                PlayAnimation(m_aniName, 0, 0.15f);
            }
            base._BeforeReload();
        }

        protected override void _AddChild(CGo childGo, string path)
        {
            // A new CEntityGo child receives the parent's non-default states. Default states
            // (false, false and alpha 1) are not pushed. Through is applied through the child's
            // worker directly, so the child's own m_through is left as it was. Rim goes through
            // SetRimLight and does set the child's m_rim.
            base._AddChild(childGo, path);
            CEntityGo child = childGo as CEntityGo;
            if (child != null)
            {
                if (m_through)
                {
                    child._SetThrough(m_through);
                }
                if (m_rim)
                {
                    child.SetRimLight(m_rim);
                }
                if (m_alpha < 1)
                {
                    child._SetTransparent(m_alpha);
                }
            }
        }

        public void SetTransparent(float value)
        {
            // Setting transparency clears the rim and through flags. A value equal to the stored
            // alpha is neither applied nor queued.
            m_rim = false;
            m_through = false;
            if (value != m_alpha)
            {
                m_alpha = value;
                if (m_viewObj != null)
                {
                    _SetTransparent(value);
                }
                else
                {
                    CViewCmd<float> cmd = CClassCacheManager.New<CViewCmd<float>>();
                    cmd.Init(value, _SetTransparent);
                    _AddCommand(cmd);
                }
            }
        }

        /// <summary>
        /// For each renderer, the original shader family is mapped to its transparent variant and
        /// _Alpha is set when value is below 1. Otherwise it is mapped to the opaque variant. For
        /// example, an original Tower/AlphaTest renderer at 0.5 gets Tower/Transparent AlphaTest
        /// with _Alpha 0.5, and at 1 gets Tower/AlphaTest back. Originals outside the three
        /// families are left alone.
        /// </summary>
        void _SetTransparent(float value)
        {
            GameObject obj = m_viewObj;
            if (obj == null)
            {
                return;
            }
            Renderer[] arrRen = obj.GetComponentsInChildren<Renderer>(true);
            if (arrRen == null)
            {
                return;
            }
            for (int i = 0; i < arrRen.Length; i++)
            {
                Renderer ren = arrRen[i];
                if (ren is SpriteRenderer)
                {
                    continue;
                }
                if (ren && ren.material)
                {
                    // A renderer seen here for the first time is recorded with its current shader
                    // name, because the switch below reads an entry for every renderer.
                    if (!m_orgShaderMap.ContainsKey(ren))
                    {
                        m_orgShaderMap.Add(ren, ren.material.shader.name);
                    }
                    switch (m_orgShaderMap[ren])
                    {
                        case Shader_RGB:
                        case Shader_Trans_RGB:
                            if (value < 1)
                            {
                                ren.material.shader = Shader.Find(Shader_Trans_RGB);
                                ren.material.SetFloat("_Alpha", value);
                            }
                            else
                            {
                                ren.material.shader = Shader.Find(Shader_RGB);
                            }
                            break;
                        case Shader_AlphaTest:
                        case Shader_Trans_AlphaTest:
                            if (value < 1)
                            {
                                ren.material.shader = Shader.Find(Shader_Trans_AlphaTest);
                                ren.material.SetFloat("_Alpha", value);
                            }
                            else
                            {
                                ren.material.shader = Shader.Find(Shader_AlphaTest);
                            }
                            break;
                        case Shader_ECT_AlphaTest:
                        case Shader_ETC_Trans_AlphaTest:
                            if (value < 1)
                            {
                                ren.material.shader = Shader.Find(Shader_ETC_Trans_AlphaTest);
                                ren.material.SetFloat("_Alpha", value);
                            }
                            else
                            {
                                ren.material.shader = Shader.Find(Shader_ECT_AlphaTest);
                            }
                            break;
                    }
                }
            }
        }

        public void SetRimLight(bool value, float rimValue = 0.3f)
        {
            // Any rim call clears the through flag. The rim width is only used when value differs
            // from the stored flag, so changing only rimValue while rim is on does nothing.
            m_through = false;
            if (m_rim != value)
            {
                m_rim = value;
                if (m_viewObj != null)
                {
                    _SetRimLight(value, rimValue);
                }
                else
                {
                    CViewCmd<bool, float> cmd = CClassCacheManager.New<CViewCmd<bool, float>>();
                    cmd.Init(value, rimValue, _SetRimLight);
                    _AddCommand(cmd);
                }
            }
        }

        /// <summary>
        /// When value is true, the original family maps to its rim light shader. When false, the
        /// normal shaders are rebuilt through _SetTransparent with the stored alpha. Nothing
        /// happens without a view object.
        /// </summary>
        public void _SetRimLight(bool value, float rimValue)
        {
            GameObject obj = m_viewObj;
            if (obj != null)
            {
                if (value)
                {
                    Renderer[] arrRen = obj.GetComponentsInChildren<Renderer>(true);
                    if (arrRen == null)
                    {
                        return;
                    }
                    for (int i = 0; i < arrRen.Length; i++)
                    {
                        Renderer ren = arrRen[i];
                        if (ren is SpriteRenderer)
                        {
                            continue;
                        }
                        if (ren && ren.material)
                        {
                            if (!m_orgShaderMap.ContainsKey(ren))
                            {
                                m_orgShaderMap.Add(ren, ren.material.shader.name);
                            }
                            switch (m_orgShaderMap[ren])
                            {
                                case Shader_RGB:
                                case Shader_Trans_RGB:
                                    ren.material.shader = Shader.Find(Shader_RGB_RimLight);
                                    break;
                                case Shader_AlphaTest:
                                case Shader_Trans_AlphaTest:
                                    ren.material.shader = Shader.Find(Shader_AlphaTest_RimLight);
                                    break;
                                case Shader_ECT_AlphaTest:
                                case Shader_ETC_Trans_AlphaTest:
                                    ren.material.shader = Shader.Find(Shader_ETC_AlphaTest_RimLight);
                                    break;
                            }
                            // _rimWidth is written to every non-sprite renderer with a material,
                            // including those whose shader was not swapped.
                            ren.material.SetFloat("_rimWidth", rimValue);
                        }
                    }
                }
                else
                {
                    _SetTransparent(m_alpha);
                }
            }
        }

        public virtual void SetThrough(bool through)
        {
            // Unlike the transparency and rim setters, this stores and applies the flag even when
            // it is unchanged.
            m_through = through;
            if (m_viewObj != null)
            {
                _SetThrough(through);
            }
            else
            {
                CViewCmd<bool> cmd = CClassCacheManager.New<CViewCmd<bool>>();
                cmd.Init(through, _SetThrough);
                _AddCommand(cmd);
            }
        }

        /// <summary>
        /// Stores the flag, then applies it now or queues it the same way as SetThrough.
        /// </summary>
        public virtual void SetPhantom(bool phantom)
        {
            m_phantom = phantom;
            if (m_viewObj != null)
            {
                _SetPhantom(phantom);
            }
            else
            {
                CViewCmd<bool> cmd = CClassCacheManager.New<CViewCmd<bool>>();
                cmd.Init(phantom, _SetPhantom);
                _AddCommand(cmd);
            }
        }

        /// <summary>
        /// Resets alpha to opaque and rim to off, then acts on renderers whose current shader is in
        /// the RGB family or already a phantom or through shader. Those are switched to the phantom
        /// shader when isTrue, or to the through shader otherwise. The check uses the current
        /// shader name, not the recorded original.
        /// </summary>
        void _SetPhantom(bool isTrue)
        {
            GameObject obj = m_viewObj;
            if (obj != null)
            {
                m_alpha = 1f;
                m_rim = false;
                Renderer[] arrRen = obj.GetComponentsInChildren<Renderer>(true);
                if (arrRen == null)
                {
                    return;
                }
                for (int i = 0; i < arrRen.Length; i++)
                {
                    Renderer ren = arrRen[i];
                    if (ren is SpriteRenderer)
                    {
                        continue;
                    }
                    // Only a null material is skipped here, and the renderer itself is not
                    // null-checked as in the other workers.
                    if (ren.material == null)
                    {
                        continue;
                    }
                    switch (ren.material.shader.name)
                    {
                        case Shader_RGB:
                        case Shader_Trans_RGB:
                        case Shader_RGB_RimLight:
                        case Shader_Phantom:
                        case Shader_Through:
                            if (!m_orgShaderMap.ContainsKey(ren))
                            {
                                m_orgShaderMap.Add(ren, ren.material.shader.name);
                            }
                            if (isTrue)
                            {
                                ren.material.shader = Shader.Find(Shader_Phantom);
                            }
                            else
                            {
                                ren.material.shader = Shader.Find(Shader_Through);
                            }
                            break;
                    }
                }
            }
        }

        void _SetThrough(bool through)
        {
            GameObject obj = m_viewObj;
            if (obj != null)
            {
                // Alpha is forced to 1, so the _SetTransparent call below always restores opaque
                // variants.
                m_alpha = 1f;
                m_rim = false;
                Renderer[] arrRen = obj.GetComponentsInChildren<Renderer>(true);
                if (arrRen == null)
                {
                    return;
                }
                for (int i = 0; i < arrRen.Length; i++)
                {
                    Renderer ren = arrRen[i];
                    if (ren is SpriteRenderer)
                    {
                        continue;
                    }
                    if (ren.material == null)
                    {
                        continue;
                    }
                    switch (ren.material.shader.name)
                    {
                        case Shader_RGB:
                        case Shader_Trans_RGB:
                        case Shader_RGB_RimLight:
                        case Shader_Phantom:
                        case Shader_Through:
                            if (!m_orgShaderMap.ContainsKey(ren))
                            {
                                m_orgShaderMap.Add(ren, ren.material.shader.name);
                            }
                            // With through true, a renderer not yet on the through shader is
                            // switched to it. If a renderer is already on it, _SetTransparent
                            // runs, and that call resets every renderer, not just this one. With
                            // through false, no shader is changed here.
                            if (through)
                            {
                                if (!ren.material.shader.name.Equals(Shader_Through))
                                {
                                    ren.material.shader = Shader.Find(Shader_Through);
                                }
                                else
                                {
                                    _SetTransparent(m_alpha);
                                }
                            }
                            break;
                    }
                }
            }
        }

        public void ShowAfterImage()
        {
            // Adds an AfterGhost component on first use, then starts the after image. Nothing is
            // queued when there is no view object.
            if (m_viewObj != null)
            {
                AfterGhost ghost = m_viewObj.GetComponent<AfterGhost>();
                if (ghost == null)
                {
                    ghost = m_viewObj.AddComponent<AfterGhost>();
                }
                ghost.DoAfterImage();
            }
        }

        public void EndAfterImage()
        {
            // Adds the component if it is missing, so ending before any start still goes through
            // AfterGhost. Nothing happens without a view object.
            if (m_viewObj != null)
            {
                AfterGhost ghost = m_viewObj.GetComponent<AfterGhost>();
                if (ghost == null)
                {
                    ghost = m_viewObj.AddComponent<AfterGhost>();
                }
                ghost.EndAfterImage();
            }
        }

        public virtual void PauseAnimation(bool pause)
        {
            // pause is passed on as the Animator's enabled value: true enables the Animator and
            // false disables it.
            if (m_viewObj != null)
            {
                _PauseAnimation(pause);
            }
            else
            {
                CViewCmd<bool> cmd = CClassCacheManager.New<CViewCmd<bool>>();
                cmd.Init(pause, _PauseAnimation);
                _AddCommand(cmd);
            }
        }

        void _PauseAnimation(bool play)
        {
            GameObject obj = m_viewObj;
            if (obj != null)
            {
                // Only the Animator on the root view object is touched, not any on child objects.
                Animator ani = obj.GetComponent<Animator>();
                if (ani == null)
                {
                    return;
                }
                ani.enabled = play;
            }
        }

        //play
        public virtual void PlayAnimation(string aniName, float fromTime = 0f, float crossTime = 0.15f)
        {
            // An empty name is logged and rejected before m_aniName changes, so _BeforeReload
            // keeps requesting the previous animation.
            if (string.IsNullOrEmpty(aniName))
            {
                Debuger.Err("要播放的动画为空");
                return;
            }
            // The name is stored even when playback is deferred, so _BeforeReload can request it
            // again after a reload.
            m_aniName = aniName;
            if (m_viewObj != null)
            {
                _PlayAnimation(aniName, fromTime, crossTime);
            }
            else
            {
                CViewCmd<string, float,float> cmd = CClassCacheManager.New<CViewCmd<string, float, float>>();
                cmd.Init(aniName,fromTime, crossTime, _PlayAnimation);
                _AddCommand(cmd);
            }
        }

        void _PlayAnimation(string aniName, float fromTime = 0f, float crossTime = 0.15f)
        {
            GameObject obj = m_viewObj;
            if (obj != null)
            {
                Animator ani = obj.GetComponent<Animator>();
                if (ani == null)
                {
                    return;
                }
                // Without a controller, there are no clips to measure or play, so only a warning
                // is logged.
                if (ani.runtimeAnimatorController == null)
                {
                    Debuger.Wrn("此动画上没有动画控制器",obj.name,aniName);
                    return;
                }
                // Clip lengths are read once and kept until RemoveAniTimeMap, FakeCtr or Unload
                // clears them. When clip names repeat, the first length is kept.
                if (m_aniTimeMap.Count == 0)
                {
                    AnimationClip[] arrClip = ani.runtimeAnimatorController.animationClips;
                    for (int i = 0; i < arrClip.Length; i++)
                    {
                        if (!m_aniTimeMap.ContainsKey(arrClip[i].name))
                        {
                            m_aniTimeMap.Add(arrClip[i].name, arrClip[i].length);
                        }
                    }
                }
                // Names missing from the controller's clips are ignored without a message.
                if (m_aniTimeMap.ContainsKey(aniName))
                {
                    // A positive fromTime jumps with no blend to fromTime divided by the clip
                    // length as a normalized offset, so fromTime 0.5 on a 2 second clip starts at
                    // 0.25. Otherwise playback crossfades from the start, with crossTime passed as
                    // Animator.CrossFade's normalized transition duration.
                    if (fromTime > 0)
                    {
                        ani.CrossFade(aniName, 0, -1, fromTime / m_aniTimeMap[aniName]);
                    }
                    else
                    {
                        ani.CrossFade(aniName, crossTime, -1, 0);
                    }
                }
            }
        }

        public void ToggleCollider(bool value)
        {
            if (m_viewObj != null)
            {
                _ToggleCollider(value);
            }
            else
            {
                CViewCmd<bool> cmd = CClassCacheManager.New<CViewCmd<bool>>();
                cmd.Init(value, _ToggleCollider);
                _AddCommand(cmd);
            }
        }

        void _ToggleCollider(bool value)
        {
            // Falls back to m_temObj when there is no view object, and toggles only the root
            // object's Collider.
            GameObject obj = m_viewObj == null ? m_temObj : m_viewObj;
            if (obj != null)
            {
                Collider coll = obj.GetComponent<Collider>();
                if (coll != null)
                {
                    coll.enabled = value;
                }
            }
        }

        public void SetMaterial(string matName, string pointName)
        {
            // Replaces the material on every renderer whose GameObject name equals pointName with
            // the resource named matName, loading it through _AskRes.
            if (m_viewObj != null)
            {
                _SetMaterial(matName, pointName);
            }
            else
            {
                CViewCmd<string, string> cmd = CClassCacheManager.New<CViewCmd<string, string>>();
                cmd.Init(matName, pointName, _SetMaterial);
                _AddCommand(cmd);
            }
        }

        public void RemoveAniTimeMap()
        {
            // Clearing the lengths makes the next _PlayAnimation read clip lengths from the
            // animator's controller again.
            m_aniTimeMap.Clear();
		}

		void _SetMaterial(string matName, string pointName)
		{
			GameObject obj = m_viewObj;
            if (obj == null)
            {
                return;
            }
            // Unlike the shader workers, sprite renderers are not skipped here.
            Renderer[] arrRen = obj.GetComponentsInChildren<Renderer>(true);
            if (arrRen == null)
            {
                return;
            }
            for (int i = 0; i < arrRen.Length; i++)
            {
                Renderer render = arrRen[i];
                if(render != null && render.material && render.material != null)
                {
                    // A renderer whose current material name already equals matName is skipped.
                    if(render.name == pointName && render.material.name != matName)
                    {
                        // The request is stored against the current material. A later request for
                        // the same material overwrites the name, so only the latest load passes
                        // the check below.
                        if(m_askMatMap.ContainsKey(render.material))
                        {
                            m_askMatMap[render.material] = matName;
                        }
                        else
                        {
                            m_askMatMap.Add(render.material, matName);
                        }
                        // On load, a material being replaced that is not one of the recorded
                        // originals is returned through _ReturnRes. The material from _GetObj for
                        // the loaded resource is then assigned.
                        _AskRes(matName, (string res) =>
                        {
                            if(render.material != null && !m_orgMatMap.ContainsValue(render.material))
                            {
                                _ReturnRes(render.material.name, null);
                            }
                            render.material = _GetObj(res, null) as Material;
                        }
                            , (IParam arg) =>
                            {
                                // Returns false when the view object or the renderer is gone.
                                // Otherwise it returns true only while the renderer's current
                                // material still maps to this matName.
                                bool result = m_viewObj == null || render == null;
                                if(result)
                                {
                                    return false;
                                }
                                return m_askMatMap.ContainsKey(render.material) && m_askMatMap[render.material] == matName;
                            });
                    }
                }
            }
		}
    }
}
