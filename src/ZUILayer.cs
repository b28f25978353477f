/*
 * Sets the layer named by Layer on this object and every descendant, inactive ones included, in
 * Awake and again on each assignment through Layer; an empty name changes nothing.
 */
using UnityEngine;

/// <summary>
/// 同步修改所有的子对象的层级
/// </summary>
[DisallowMultipleComponent]
public class ZUILayer : MonoBehaviour
 {
	[SerializeField, SetProperty("Layer")]
	string LayerName;
	public string Layer
	{
		get
		{
			return LayerName;
		}
		set
		{
			LayerName = value;
			updateLayer();
		}
	}

	void Awake()
	{
		updateLayer();
	}

	void updateLayer()
	{
		if (!string.IsNullOrEmpty(LayerName))
		{
			Transform[] transgra = gameObject.GetComponentsInChildren<Transform>(true);
			foreach (var tran in transgra)
			{
				tran.gameObject.layer = LayerMask.NameToLayer(LayerName);
			}
		}
	}
 }
