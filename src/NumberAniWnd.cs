/*
 * Shows floating combat numbers and labels. Awake builds a digit-to-glyph table for each style and
 * a pool of six hidden clones of the "Ani" template. ShowNum takes the first inactive clone, or
 * clones a new one when all are busy, and turns on one child chosen by direction. It places that
 * child over the target in canvas units, writes glyph text chosen by show type, and hides the
 * clone after 0.95s, which returns it to the pool. calculateFix refreshes the screen scale on
 * every world-to-canvas conversion.
 */
using System.Collections.Generic;
using System;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine;
using Tower;
public class NumberAniWnd : MonoBehaviour
{
	private ZUIText m_numberText;

	/// <summary>
	/// The values double as the int type argument of _GetNum, so ShowNum's literals must match
	/// them; for example 6 selects the Huang table.
	/// </summary>
	public enum EFontNumType
	{
		Hong = 1,
		Lan = 2,
		Zi = 3,
		Lv = 4,
		BaoJi = 5,  //爆击
		Huang = 6,  //黄
		HuiXinYiJi = 7 //暴击
	}

	//用来获取血条数字特效所对应的字典
	private Dictionary<EFontNumType, string[]> m_numTypeMap = new Dictionary<EFontNumType, string[]>();

	//数字列表dng00
	private List<ZUIText> m_txtList = new List<ZUIText>();

	//出现的数字克隆预设体
	private List<GameObject> m_gameObjectList = new List<GameObject>();
	private GameObject m_gameObject;

	private static NumberAniWnd m_instance = null;

	int scrWid;
	int scrHei;
	public UnityEngine.UI.CanvasScaler canvasScaler;
	float stuiPoint = 1.001f;
	/// <summary>
	/// This is only the starting pool size; ShowNum adds clones when all are busy and nothing
	/// removes them.
	/// </summary>
	int m_txtNum = 6;//数字和警告文本预设体的的数量

	public static NumberAniWnd GetInstance()
	{
		return m_instance;
	}

	void Awake()
	{
		m_instance = this;

		string[] temp = { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9", "-" };
		m_numTypeMap.Add(EFontNumType.Hong, temp);

		temp = new string[] { "a", "b", "c", "d", "e", "f", "g", "h", "i", "j", "k" };
		m_numTypeMap.Add(EFontNumType.Lan, temp);

		temp = new string[] { "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" };
		m_numTypeMap.Add(EFontNumType.Zi, temp);

		temp = new string[] { "p", "q", "r", "s", "t", "u", "v", "w", "x", "y", "z" };
		m_numTypeMap.Add(EFontNumType.Lv, temp);

		temp = new string[] { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K" };
		m_numTypeMap.Add(EFontNumType.BaoJi, temp);

		temp = new string[] { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K" };
		m_numTypeMap.Add(EFontNumType.HuiXinYiJi, temp);
        
        temp = new string[] { ":",";","<","=",">","?", "L", "M", "N", "O", "[" };
		m_numTypeMap.Add(EFontNumType.Huang, temp);

        m_numberText = transform.Find("Ani/Number").GetComponent<ZUIText>();
		m_gameObject = transform.Find("Ani").gameObject;
		m_numberText.gameObject.SetActive(false);
		//克隆伤害数字特效预设体
		for (int i = 0; i < m_txtNum; i++)
		{
			GameObject go = _InstanseGameObject();
			// Clones copy the template's active state, so each one is switched off here; ShowNum
			// treats an inactive clone as free.
			go.gameObject.SetActive(false);
			m_gameObjectList.Add(go);
		}
        
		calculateFix();
    }
	
	public void ShowNum(StaticParam.CBattleNumberAniParam aniParam)
	{
		// int.MinValue is rejected because Math.Abs in _GetNum would throw OverflowException for
		// it.
		if (aniParam.m_deltaHP <= int.MinValue)
		{
			Debug.LogError("伤害超过int的取值范围: 不显示伤害数字.........");
			return;
		}
		ZUIText text = null;
		GameObject aniobj = null;

		#region  弹数值字的预设体的生成或查询
		//查询没有使用的数字预设体
		for (int i=0; i<m_gameObjectList.Count; i++)
		{
			if (!m_gameObjectList[i].gameObject.activeSelf)
			{
				aniobj = m_gameObjectList[i];
				break;
			}
		}

		//判断存了几个物体id
		if (aniobj == null)
		{
			// All clones are showing, so a new one joins the pool for good.
			aniobj = _InstanseGameObject();
			m_gameObjectList.Add(aniobj);
		}
		#endregion

		int allChildNum = aniobj.transform.childCount;
		// All children are hidden first, so only the child picked below shows, whatever this clone
		// displayed last time.
		for (int i=0; i<allChildNum; i++)
		{
			aniobj.transform.GetChild(i).gameObject.SetActive(false);
		}

		#region 判断弹的是数值还是警告文本的
		string type = string.Empty;
		// 1 picks child "Numberyou", -1 picks "Number" and any other value picks "Numberzj"; the
		// clone needs a child with that exact name.
		if(aniParam.m_showDir == 1)
		{
			type = "Numberyou";
		}
		else if(aniParam.m_showDir == -1) {
			type = "Number";
		}
		else
		{
			type = "Numberzj";
		}

		Animator animator = null;
		animator = aniobj.transform.Find(type).GetComponent<Animator>();
		text = aniobj.transform.Find(type).GetComponent<ZUIText>();
		text.gameObject.SetActive(true);
		#endregion

		aniobj.gameObject.SetActive(true);

		///根据屏幕大小算出的弹数值大小
		RectTransform rect = aniobj.GetComponent<RectTransform>();
		//取目标头顶上的坐标位置
		Vector3 pos = WorldToScreenPoint(aniParam.m_postion);

		// Unity's int Random.Range excludes the upper bound, so each axis is offset by -80 to 79
		// units.
		float y = UnityEngine.Random.Range(-80, 80);
		float x = UnityEngine.Random.Range(-80, 80);
		//设置数值位置
		rect.anchoredPosition = new Vector3(pos.x + x, pos.y + y, pos.z);
		Vector3 target = aniParam.m_target;

		text.color = Color.white;

		#region 出字体的状态和主题描述
		// Each case adds a prefix glyph and maps the amount through one table; e.g. case 11 with
		// -45 gives "-45", since Hong maps digits to themselves, and case 29 with 123 uses Lan and
		// gives "kbcd".
		switch (aniParam.m_showType)
		{
		case 11:		// 普通伤害
		case 12:		// 暴击伤害
		case 16:		// 受到最终伤害 
			text.gameObject.SetActive(true);
			text.text = "-" + _GetNum(aniParam.m_deltaHP, 1);
			break;
		case 13:		// 无 不处理
			break;
		case 14:		// 闪避
		case 24:		// 中毒或者内出血
			text.gameObject.SetActive(true);
			text.text = "|";
			break;
		case 15:		// 短暂霸体
			text.gameObject.SetActive(true);
			text.text = "z" + _GetNum(aniParam.m_deltaHP, 4);
			break;
		case 21:		// 缓速
			text.gameObject.SetActive(true);
			text.text = _GetNum(aniParam.m_deltaHP, 6);
			break;
		case 22:		// 加速
			text.gameObject.SetActive(true);
			text.text = "K" + _GetNum(aniParam.m_deltaHP, 5);
			break;
		case 23:		// 持续时间
			text.gameObject.SetActive(true);
			text.text = "@" + _GetNum(aniParam.m_deltaHP, 7);
			break;
		case 25:		// 加血
			text.gameObject.SetActive(true);
			text.text =  _GetNum(aniParam.m_deltaHP, 4);
			break;
		case 26:		// 加能量
			text.gameObject.SetActive(true);
			text.text = "Z" + _GetNum(aniParam.m_deltaHP, 3);
			break;
		case 28:
			Debug.Log("===========>>>>>>>>>buff飘字" + aniParam.m_describe);
			text.gameObject.SetActive(true);
			text.text = "}";
			break;
		case 29:
			text.gameObject.SetActive(true);
			text.text = "k" + _GetNum(aniParam.m_deltaHP, 2);
			break;
		}

		#endregion
		aniobj.gameObject.SetActive(true);
		Debug.Log("飘字窗 " + aniParam.m_showType + " " + aniParam.m_deltaHP + " " + type + " " + text.text);

		//0.95s显示时间
		CTimerManager.GetInstance().AddDelay(0.95f, this, (param) =>
		{
			// A destroyed clone compares equal to null in Unity, so the hide is skipped then.
			if (aniobj == null)
			{
				return;
			}
			aniobj.gameObject.SetActive(false);
		});
	}
	/// <summary>
	/// Uses the absolute value, and each decimal digit d becomes element d of the table, e.g.
	/// _GetNum(-307, 3) gives "SPW"; type must be 1 to 7 or the lookup throws.
	/// </summary>
	private string _GetNum(int num, int type)
	{
		string str = string.Empty;
		if(num < 0)
		{
			num = Math.Abs(num);
		}
		char[] nums = num.ToString().ToCharArray();
		for (int i = 0; i < nums.Length; i++)
		{
			str += m_numTypeMap[(EFontNumType)type][int.Parse(nums[i].ToString())];
		}
		return str;
	}

	/// <summary>
	/// Cancels every delay this window registered, so pending hides do not fire after Clear.
	/// </summary>
	public void Clear()
	{
		//移除掉没有用完的tween动效
		CTimerManager.GetInstance().RemoveObj(this, false);
		for (int i = 0; i < m_txtList.Count; i++)
		{
			m_txtList[i].transform.DOKill();
		}
		m_txtList.Clear();
		m_instance = null;
	}

	private ZUIText _InstantiateNum()
	{
		ZUIText txt = GameObject.Instantiate(m_numberText.gameObject).GetComponent<ZUIText>();
		txt.transform.SetParent(transform, false);
		return txt;
	}

	private GameObject _InstanseGameObject()
	{
		GameObject go = GameObject.Instantiate(m_gameObject);
		go.transform.SetParent(transform, false);

		return go;
	}

	void calculateFix()
	{
		//根据当前的屏幕比 和uiroot的屏幕比进行对比缩放
		scrWid = Screen.width;
		scrHei = Screen.height;
		// stuiPoint starts at 1.001, so the first call with a scaler computes the ratio; a result
		// at or below 1 is then kept, one above 1 is recomputed each call. E.g. reference 1280×720
		// on 1920×1080 with match 0.5 gives about 0.667.
		if (stuiPoint > 1 && canvasScaler != null)
		{
			//计算缩放比
			stuiPoint = (1 - canvasScaler.matchWidthOrHeight) * (canvasScaler.referenceResolution.x / scrWid)
				+ canvasScaler.matchWidthOrHeight * (canvasScaler.referenceResolution.y / scrHei);
		}
	}

	/// <summary>
	/// Shifts the origin to screen centre and scales to canvas units: on 1920×1080 with ratio
	/// 0.667, screen point (1440, 810) becomes (320, 180); with no camera it returns zero.
	/// </summary>
	private Vector3 WorldToScreenPoint(Vector3 wPos, Camera camera = null)
	{
		if (camera == null)
			camera = Camera.main;

		if (camera == null)
			return Vector3.zero;

		calculateFix();
		//将坐标进行缩放
		Vector3 pos = camera.WorldToScreenPoint(wPos);
		pos.x = (pos.x - scrWid * 0.5f) * stuiPoint;
		pos.y = (pos.y - scrHei * 0.5f) * stuiPoint;
		pos.z = 0;

		return pos;
	}
}
