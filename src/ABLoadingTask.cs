/*
 * Tracks the loading of one asset bundle by resource name and, once its GameAsset arrives,
 * restores the references recorded in the asset's holder list before reporting completion. Begin
 * asks ABManager to load the bundle. NotifyResLoaded receives the loaded GameAsset, takes a
 * reference on it and calls setupAsset, which either finishes at once or walks each HolderMeta
 * entry. Shader properties are written back in place, while every other entry requests its
 * dependency from ResManager and is patched in setup when that request calls back. revertedNum and
 * askedNum count the restored and requested entries; when they meet, end fires the accumulated
 * finish callbacks with the resource name and releases the reference.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ABLoadingTask {

	/// <summary>
	/// Set by Begin; AddFinishCallBack can only lower it from true to false, never raise it again.
	/// </summary>
	bool loadAsync;
	/// <summary>
	/// Multicast delegate: every callback added through AddFinishCallBack runs on each call to end,
	/// receiving resName.
	/// </summary>
	System.Action<string> outCallBack;
	System.Action<string, AssetBundle> resCallBack;

	/// <summary>
	/// revertedNum counts holder entries already restored and askedNum those requested;
	/// dependencies count as loaded once revertedNum reaches askedNum.
	/// </summary>
	int revertedNum;
	int askedNum;

	public string resName { get; private set; }
	public GameAsset gameAsset { get; private set; }

	/// <summary>
	/// Only stores the name and callbacks; nothing loads until Begin is called.
	/// </summary>
	public ABLoadingTask(string resourceName, System.Action<string, AssetBundle> onResLoaded, System.Action<string> outCB)
	{
		resName = resourceName;
		resCallBack = onResLoaded;
		outCallBack = outCB;
	}

	/// <summary>
	/// resCallBack goes straight to ABManager; the task itself learns of the loaded asset only
	/// through NotifyResLoaded.
	/// </summary>
	public void Begin(bool async)
	{
		loadAsync = async;
		ABManager.Singleton.LoadAB(resName, resCallBack, async);
	}

	public bool GetAsync() 
	{
		return loadAsync;
	}

	/// <summary>
	/// Adds another waiter. If the task is running asynchronously and this waiter needs a
	/// synchronous load, the task switches to synchronous: with no GameAsset yet the bundle is
	/// requested again synchronously, otherwise setupAsset is run again on the asset already held.
	/// </summary>
	public void AddFinishCallBack(System.Action<string> outCB, bool async)
	{
		outCallBack += outCB;
		if (loadAsync && !async) {
			loadAsync = async;
			if (gameAsset == null) {
				ABManager.Singleton.LoadAB(resName, resCallBack, async);
			} else {
				setupAsset();
			}
		}
	}

	/// <summary>
	/// Only a GameAsset whose resName matches is kept, referenced and set up; others leave the task
	/// unchanged. Returns whether the held asset has all dependencies restored, or false while none
	/// is held.
	/// </summary>
	public bool NotifyResLoaded(GameAsset ga)
	{
		if (ga.resName == resName) {
			gameAsset = ga;
			gameAsset.AddRef(false);
			setupAsset();
		}
		if (gameAsset == null) {
			return false;
		} else {
			return gameAsset.allDepLoaded;
		}
	}

	/// <summary>
	/// A failed asset counts as finished so callers stop waiting on it; otherwise finished means
	/// all dependencies are restored.
	/// </summary>
	public bool IsAllLoaded()
	{
        if (gameAsset == null) {
			return false;
		} else {
            if (!gameAsset.success) {
                return true;
            }
            return gameAsset.allDepLoaded;
		}
	}

	/// <summary>
	/// A failed or already complete asset ends at once. Otherwise askedNum grows by the whole entry
	/// count before any entry is processed, because entries that finish synchronously inside the
	/// loop (ShaderProperty always does) would otherwise compare revertedNum against a too-small
	/// askedNum and end early. With no holder entries nothing ends here.
	/// </summary>
	void setupAsset()
	{
		if (gameAsset != null) {
            if (!gameAsset.success) {
				end();
				return;
			}
			if (gameAsset.allDepLoaded) {
				end();
			} else {
				if (gameAsset.holder != null && gameAsset.holder.holdList != null && gameAsset.holder.holdList.Count > 0) {
					List<HolderMeta> holds = gameAsset.holder.holdList;
					askedNum += holds.Count;
					for (int i = 0, imax = holds.Count; i < imax; ++i) {
						revertDependence(gameAsset.mainAsset, holds[i]);
					}
				}
			}
		}
	}

	/// <summary>
	/// ShaderProperty entries are restored immediately: for each MaterialHolder the shader is
	/// looked up by name and each saved property is written back according to its type. Every other
	/// entry type loads the dependency named by paramList[0] through ResManager and finishes in
	/// setup.
	/// </summary>
	void revertDependence(UnityEngine.Object obj, HolderMeta hi)
	{
		if (hi.type == AssetRevertType.ShaderProperty) {
			Renderer ren = null;
			Material mat = obj as Material;
			GameObject go = obj as GameObject;
			// For a GameObject, the Renderer at childPath supplies the material by matIdx for each
			// MaterialHolder, replacing the Material cast, which serves only when obj itself is a
			// Material.
			if (go != null) {
				ren = ResourceUtils.GetComponent<Renderer>(go.transform, hi.childPath, null);
			}
			for (int i = 0, imax = hi.matList.Count; i < imax; ++i) {
				MaterialHolder matH = hi.matList[i];
				if (ren != null) {
					mat = ren.sharedMaterials[matH.matIdx];
				}
				mat.shader = Shader.Find(matH.shaderName);
				for (int k = 0, kmax = matH.properties.Count; k < kmax; ++k) {
					MatPropertyInfo proInfo = matH.properties[k];
					switch (proInfo.proType) {
					case MatPropertyInfo.ProColor:
						mat.SetColor(proInfo.property, proInfo.valueColor);
						break;
					case MatPropertyInfo.ProFloat:
						mat.SetFloat(proInfo.property, (float)proInfo.valueFloat);
						break;
					case MatPropertyInfo.ProInt:
						mat.SetFloat(proInfo.property, (float)proInfo.valueFloat);
						break;
					case MatPropertyInfo.ProVector:
						mat.SetVector(proInfo.property, proInfo.valueVec4);
						break;
					case MatPropertyInfo.ProTexture:
						mat.SetTexture(proInfo.property, proInfo.texture);
						break;
					case MatPropertyInfo.ProTextureScale:
						mat.SetTextureScale(proInfo.property, proInfo.valueVec2);
						break;
					case MatPropertyInfo.ProTextureOffset:
						mat.SetTextureOffset(proInfo.property, proInfo.valueVec2);
						break;
					}
				}
			}
			// Same completion check as at the end of setup; whichever entry brings revertedNum up
			// to askedNum triggers end.
			revertedNum ++;
			gameAsset.allDepLoaded = revertedNum >= askedNum;
			if (gameAsset.allDepLoaded) {
				end();
			}
		} else {
			// The lambda captures obj and hi so setup knows where to attach the resource once it
			// is ready; loadAsync decides how the dependency is requested.
			ResManager.Singleton.RequestDep(hi.paramList[0], (res) => {
				setup(obj, res, hi);
			}, loadAsync, false);
		}
	}

	/// <summary>
	/// Attaches the loaded dependency to the component found under hi.childPath, with paramList[1]
	/// passed as an extra lookup argument. Each case fills only a slot that is still null, leaving
	/// existing references alone. Sprite cases fetch by paramList[0] plus a sprite name in
	/// paramList[2] (paramList[3] for button and title states) instead of res. right records
	/// whether the entry fit the asset's kind.
	/// </summary>
	void setup(UnityEngine.Object obj, string res, HolderMeta hi)
	{
		bool right = false;
		GameObject go = obj as GameObject;
		switch (hi.type) 
		{
		case AssetRevertType.UITextFont:
			if (go != null) {
				right = true;
				Text t = ResourceUtils.GetComponent<Text>(go.transform, hi.childPath, hi.paramList[1]);
				// Falls back to the built-in Arial font when the loaded object is not a Font.
				if (t.font == null) {
					Font f = ResManager.Singleton.GetLoadedObj(res, null, null) as Font;
					if (f != null)
						t.font = f;
					else
						t.font = Resources.GetBuiltinResource<Font>("Arial.ttf");
				}
			}
			break;
		case AssetRevertType.ZUIRichTextFont:
			if (go != null) {
				right = true;
				ZUIRichText t = ResourceUtils.GetComponent<ZUIRichText>(go.transform, hi.childPath, hi.paramList[1]);
				if (t.font == null) {
					Font f = ResManager.Singleton.GetLoadedObj(res, null, null) as Font;
					if (f != null)
						t.font = f;
					else
						t.font = Resources.GetBuiltinResource<Font>("Arial.ttf");
				}
			}
			break;
		case AssetRevertType.AnimatorRTCtrl:
			if (go != null) {
				right = true;
				Animator anim = ResourceUtils.GetComponent<Animator>(go.transform, hi.childPath, hi.paramList[1]);
				if (anim.runtimeAnimatorController == null) {
					anim.runtimeAnimatorController = ResManager.Singleton.GetLoadedObj(res, null, null) as RuntimeAnimatorController;
				}
			}
			break;
		case AssetRevertType.UIImageSprite:
			if (go != null) {
				right = true;
				Image i = ResourceUtils.GetComponent<Image>(go.transform, hi.childPath, hi.paramList[1]);
				if (i.sprite == null) {
					i.sprite = ResManager.Singleton.GetLoadedObj(hi.paramList[0], hi.paramList[2], typeof(Sprite)) as Sprite;
				}
			}
			break;
		case AssetRevertType.SpriteRendererSprite:
			if (go != null) {
				right = true;
				SpriteRenderer sr = ResourceUtils.GetComponent<SpriteRenderer>(go.transform, hi.childPath, hi.paramList[1]);
				if (sr.sprite == null) {
					sr.sprite = ResManager.Singleton.GetLoadedObj(hi.paramList[0], hi.paramList[2], typeof(Sprite)) as Sprite;
				}
			}
			break;
		case AssetRevertType.PrefabMatTex:
			if (go != null) {
				right = true;
				Renderer ren = ResourceUtils.GetComponent<Renderer>(go.transform, hi.childPath, hi.paramList[1]);
				// paramList[2] is the material slot index and paramList[3] the texture property
				// name; the index is checked against the shared material array before use.
				int matIdx = int.Parse(hi.paramList[2]);
				Material[] mats = ren.sharedMaterials;
				if (mats != null && mats.Length > matIdx) {
					if (mats[matIdx].GetTexture(hi.paramList[3]) == null) {
						mats[matIdx].SetTexture(hi.paramList[3], ResManager.Singleton.GetLoadedObj(res, null, null) as Texture);
					}
				}
				else
				{
					Debug.LogWarning(resName + " 还原材质出错：" + hi.paramList[1]);
				}
			}
			break;
		case AssetRevertType.MeshOnFilter:
			if (go != null) {
				right = true;
				MeshFilter ren = ResourceUtils.GetComponent<MeshFilter>(go.transform, hi.childPath, hi.paramList[1]);
				if (ren.sharedMesh == null) {
					ren.sharedMesh = ResManager.Singleton.GetLoadedObj(res, null, null) as Mesh;
				}
			}
			break;
		case AssetRevertType.MeshCollider:
			if (go != null) {
				right = true;
				MeshCollider clider = ResourceUtils.GetComponent<MeshCollider>(go.transform, hi.childPath, hi.paramList[1]);
				if (clider.sharedMesh == null) {
					clider.sharedMesh = ResManager.Singleton.GetLoadedObj(res, null, null) as Mesh;
				}
			}
			break;
		case AssetRevertType.SkinnedMeshRenderer:
			if (go != null) {
				right = true;
				SkinnedMeshRenderer ren = ResourceUtils.GetComponent<SkinnedMeshRenderer>(go.transform, hi.childPath, hi.paramList[1]);
				if (ren.sharedMesh == null) {
					ren.sharedMesh = ResManager.Singleton.GetLoadedObj(res, null, null) as Mesh;
				}
			}
			break;
		// The only case that needs obj to be a Material rather than a GameObject; paramList[1]
		// names the texture property.
		case AssetRevertType.MaterialTex:
			{
				Material rm = obj as Material;
				if (rm != null) {
					right = true;
					if (rm.GetTexture (hi.paramList [1]) == null) {
						rm.SetTexture (hi.paramList [1], ResManager.Singleton.GetLoadedObj (res, null, null) as Texture);
					}
				}
			}
			break;
		case AssetRevertType.ButtonWrapSprite:
			if (go != null) {
				Button btn = ResourceUtils.GetComponent<Button>(go.transform, hi.childPath, hi.paramList[1]);
				// SpriteState is a struct, so this copy is edited and assigned back to
				// btn.spriteState afterwards; paramList[2] picks highlighted (1), pressed (2) or
				// disabled (3).
				SpriteState ss = btn.spriteState;
				switch (hi.paramList [2]) {
				case "1":
					right = true;
					if (ss.highlightedSprite == null) {
						ss.highlightedSprite = ResManager.Singleton.GetLoadedObj (hi.paramList [0], hi.paramList [3], typeof(Sprite)) as Sprite;
					}
					break;
				case "2":
					right = true;
					if (ss.pressedSprite == null) {
						ss.pressedSprite = ResManager.Singleton.GetLoadedObj (hi.paramList [0], hi.paramList [3], typeof(Sprite)) as Sprite;
					}
					break;
				case "3":
					right = true;
					if (ss.disabledSprite == null) {
						ss.disabledSprite = ResManager.Singleton.GetLoadedObj (hi.paramList [0], hi.paramList [3], typeof(Sprite)) as Sprite;
					}
					break;
				}
				btn.spriteState = ss;
			}
			break;
		case AssetRevertType.ZUITitleChangeSprite:
			if (go != null) {
				right = true;
				var tog = ResourceUtils.GetComponent<ZUITitleChangeSpriteExtend>(go.transform, hi.childPath, hi.paramList[1]);
				// paramList[2] picks the selected (1) or unselected (2) sprite.
				switch (hi.paramList [2]) {
				case "1":
					right = true;
					if (tog.SelectedSprite == null) {
						tog.SelectedSprite = ResManager.Singleton.GetLoadedObj (hi.paramList [0], hi.paramList [3], typeof(Sprite)) as Sprite;
					}
					break;
				case "2":
					right = true;
					if (tog.UnSelectSprite == null) {
						tog.UnSelectSprite = ResManager.Singleton.GetLoadedObj (hi.paramList [0], hi.paramList [3], typeof(Sprite)) as Sprite;
					}
					break;
				}
			}
			break;
		default:
			Debug.LogWarning("未知的AssetRevertType：" + hi.type);
			break;
		}
		if (!right) {
			Debug.LogError("还原信息与ab不匹配：" + resName);
		}
		// Counted even for mismatched or unknown entries, so a bad entry does not leave the task
		// waiting for completion.
		revertedNum ++;
		gameAsset.allDepLoaded = revertedNum >= askedNum;
		if (gameAsset.allDepLoaded) {
			end();
		}
	}

	/// <summary>
	/// Resolves the component on root itself when path is empty, otherwise on the child found by
	/// Transform.Find.
	/// </summary>
	T getComponent<T>(Transform root, string path) where T:UnityEngine.Component
	{
		if (string.IsNullOrEmpty(path)) {
			return root.GetComponent<T>();
		} else {
			return root.Find(path).GetComponent<T>();
		}
	}

	/// <summary>
	/// Requires gameAsset to be set; releases the reference taken in NotifyResLoaded after
	/// notifying the waiters.
	/// </summary>
	void end()
	{
		if (outCallBack != null) {
			outCallBack(resName);
		}
		gameAsset.RemoveRef(false);
	}
}
