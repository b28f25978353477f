/*
 * Extends CGo with an animator crossfade and a SpriteRenderer sprite. Both are queued like the
 * base setters until the real object exists. The current atlas and sprite pair is remembered so
 * repeated calls are skipped. Recycling clears the sprite, and Unload forgets the pair.
 */
using UnityEngine;
using UnityEngine.UI;
using static Tower.Resource;

namespace Tower
{
    public class CMap2DGridGo : CGo
    {
        /// <summary>
        /// 2d的Sprite用 
        /// </summary>
        private string m_atlas = null;
        /// <summary>
        /// 2d的Sprite用 
        /// </summary>
        private string m_sprite = null;
        #region 框架内部相关函数
        /// <summary>
        /// 显示对象回收时相关设置的重置
        /// </summary>
        protected override void _RevertSetting()
        {
            // After the base reset, the sprite is cleared. _SetSpriteRendererSprite with an empty
            // atlas also returns the sprite's texture resource.
            base._RevertSetting();
            _SetSpriteRendererSprite(null, null);

        }

        /// <summary>
        /// 卸载对象，回收
        /// </summary>
        /// <returns></returns>
        public override bool Unload(bool cache = true)
        {
            // The sprite memo is cleared only after the base Unload, so a later identical
            // SetSpriteRendererSprite call is not skipped as a duplicate.
            if (base.Unload(cache))
            {
                m_atlas = null;
                m_sprite = null;

                return true;
            }
            return false;
        }
        #endregion


        #region 对外函数
        //-------------------------------------
        /// <summary>
        /// 播放动画(2d gui)
        /// </summary>
        /// <param name="aniName"></param>
        public virtual void PlayAnimation(string aniName)
        {
            // An empty name logs an error and queues nothing.
            if (string.IsNullOrEmpty(aniName))
            {
                Debuger.Err("要播放的动画为空");
                return;
            }
            if (m_viewObj != null)
            {
                _PlayAnimation(aniName);
            }
            else
            {
                CViewCmd<string> cmd = CClassCacheManager.New<CViewCmd<string>>();
                cmd.Init(aniName, _PlayAnimation);
                _AddCommand(cmd);
            }
        }
        /// <summary>
        /// 播放动画(gui)  内部函数
        /// </summary>
        /// <param name="aniName"></param>
        private void _PlayAnimation(string aniName)
        {
            // Reads only the real object. A queued animation therefore does nothing on the
            // temporary object and plays when the commands are replayed on the real one.
            GameObject o = m_viewObj;
            if (o != null)
            {
                Animator animator = o.GetComponentInChildren<Animator>();
                if (animator == null)
                {
                    return;
                }
                if (animator.runtimeAnimatorController == null)
                {
                    Debuger.Wrn("此动画上没有动画控制器", o.name, aniName);
                    return;
                }
                // Crossfades over 0.15, measured in the animator's normalized time.
                animator.CrossFade(aniName, 0.15f);
            }
        }
        //-------------------------------------
        /// <summary>
        /// gui 设置spriteRenderer的图 (gui)
        /// </summary>
        public void SetSpriteRendererSprite(string atlas, string spriteName)
        {
            // Skips when both the atlas and the sprite name match the last request.
            if (m_atlas == atlas && spriteName == m_sprite)
            {
                return;
            }
            m_atlas = atlas;
            m_sprite = spriteName;
            if (m_viewObj != null)
            {
                _SetSpriteRendererSprite(atlas, spriteName);
            }
            else
            {
                CViewCmd<string, string> cmd = CClassCacheManager.New<CViewCmd<string, string>>();
                cmd.Init(atlas, spriteName, _SetSpriteRendererSprite);
                _AddCommand(cmd);
            }
        }
        /// <summary>
        /// gui 设置spriteRenderer的图  内部函数
        /// </summary>
        private void _SetSpriteRendererSprite(string atlas, string spriteName)
        {
            GameObject o = m_viewObj == null ? m_temObj : m_viewObj;
            if (o != null)
            {
                // The atlas is requested asynchronously. The checker rejects the result if the
                // captured object has been destroyed or a newer atlas or sprite pair has replaced
                // this one.
                if (!string.IsNullOrEmpty(atlas))
                {
                    _AskRes(atlas, delegate (string res)
                    {
                        SpriteRenderer sr = o.GetComponentInChildren<SpriteRenderer>();
                        if (sr != null)
                        {
                            sr.sprite = _GetObj(atlas, spriteName, typeof(Sprite)) as Sprite;
                        }
                    }, delegate (IParam op)
                    {
                        return o != null && m_atlas == atlas && m_sprite == spriteName;
                    });
                }
                else
                {
                    // An empty atlas clears the sprite and returns the resource named after its
                    // texture.
                    SpriteRenderer sr = o.GetComponentInChildren<SpriteRenderer>();
                    if (sr != null)
                    {
                        if (sr.sprite != null)
                        {
                            _ReturnRes(sr.sprite.texture.name);
                        }
                        sr.sprite = null;
                    }
                }
            }
        }
        #endregion
    }
}
