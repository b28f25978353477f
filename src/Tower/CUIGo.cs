/*
 * Adds UI helpers to CEntityGo. Animation playback is turned into a no-op. Images and texts are
 * set on a child found by path, queued like other setters until the real object exists. Images
 * load their atlas asynchronously, and texts apply only to the real object.
 */
using UnityEngine;
using UnityEngine.UI;
using static Tower.Resource;

namespace Tower
{
    public class CUIGo : CEntityGo
    {
        /// <summary>
        /// 播放动画
        /// </summary>
        /// <param name="aniName"></param>
        public override void PlayAnimation(string aniName, float fromTime = 0, float crossTime = 0.15f)
        {
            //GUI中的模型不播放动画
        }

        /// <summary>
        /// 设置ui图片
        /// </summary>
        public void SetImage(string path, string spriteName, string atlas)
        {
            // A missing atlas defaults to the sprite name.
            if (string.IsNullOrEmpty(atlas))
            {
                atlas = spriteName;
            }
            if (m_viewObj != null)
            {
                _SetImage(path, atlas, spriteName);
            }
            else
            {
                // Note the argument order: the command stores the atlas before the sprite name, to
                // match _SetImage, unlike SetImage's own parameters.
                CViewCmd<string, string, string> cmd = CClassCacheManager.New<CViewCmd<string, string, string>>();
                cmd.Init(path, atlas, spriteName, _SetImage);
                _AddCommand(cmd);
            }
        }
        private void _SetImage(string path, string atlas, string spriteName)
        {
            GameObject o = m_viewObj == null ? m_temObj : m_viewObj;
            // If the path is not found, the image is set on the root object instead.
            if (!string.IsNullOrEmpty(path))
            {
                Transform target = o.transform.Find(path);
                if (target != null)
                {
                    o = target.gameObject;
                }
            }
            if (o != null)
            {
                // The sprite is applied when the atlas arrives, as long as the target object still
                // exists. Nothing checks whether a newer image was requested since.
                _AskRes(atlas, delegate (string res)
                {   
                    
                    Image image = o.GetComponent<Image>();
                    if (image != null)
                    {
                        image.sprite = _GetObj(atlas, spriteName, typeof(Sprite)) as Sprite;
                    }
                }, delegate (IParam op)
                {
                    return o != null;
                });
            }
        }

        /// <summary>
        /// 设置ui文字
        /// </summary>
        public void SetText(string path, string str)
        {
            // Null becomes an empty string, so the label is cleared rather than skipped.
            if (string.IsNullOrEmpty(str))
            {
                str = string.Empty;
            }
            if (m_viewObj != null)
            {
                _SetText(path, str);
            }
            else
            {
                CViewCmd<string, string> cmd = CClassCacheManager.New<CViewCmd<string, string>>();
                cmd.Init(path, str, _SetText);
                _AddCommand(cmd);
            }
        }
        private void _SetText(string path, string str)
        {
            // Reads only the real object, so queued text waits for the replay on the real object.
            // A path that is not found falls back to the root.
            GameObject o = m_viewObj;
            if (o != null && !string.IsNullOrEmpty(path))
            {
                Transform target = o.transform.Find(path);
                if (target != null)
                {
                    o = target.gameObject;
                }
            }
            if (o != null)
            {
                Text tran = o.GetComponent<Text>();
                if (tran != null)
                {
                    tran.text = str;
                }
            }
        }
    }
}
